/*
 * Holds small helpers for keyboard focus and a runtime function runner. KeyDownEventsHelper and
 * FControlsFocusHelper move focus to the next element, to the first DataGrid cell, or to a
 * screen's first header control. FV2Helper compiles C# source text into an in-memory assembly on
 * the first call for a function name and caches the created instance in the static
 * DynamicClassDictionary under that name. Later calls reuse the cached instance and invoke its
 * Process method by reflection, returning the result plus a trailing string out value.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using TellaDex.Helpers;
using ZenviRex.MastersData;

namespace ZenviRex.ToolHelper
{
    public struct KeyDownEventsHelper
    {
        /// <summary>
        /// Marks the event handled only when focus actually moved, so the key keeps its normal
        /// routing when there is nowhere to go. e may be null.
        /// </summary>
        public void MoveToNextUIElement(KeyEventArgs e)
        {
            var request = new TraversalRequest(FocusNavigationDirection.Next);

            if (Keyboard.FocusedElement is UIElement focusedElement)
            {
                if (focusedElement.MoveFocus(request))
                {
                    if (e != null)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
    }

    public struct FControlsFocusHelper
    {
        /// <summary>
        /// Focuses the grid, and when the cell at row 0, column 0 exists, makes it current and
        /// starts editing it. An empty grid only receives focus.
        /// </summary>
        public void GotFocusToBodyDataGrid(DataGrid dgBody)
        {
            dgBody.Focus();
            var cell = DataGridHelper.GetCell(dgBody, 0, 0);
            if (cell != null)
            {
                dgBody.CurrentCell = new DataGridCellInfo(cell);
                dgBody.BeginEdit();
            }
        }

        /// <summary>
        /// configData and its HeaderColsList must be non-null. The columns are handed to
        /// FirstControlFocus as an array.
        /// </summary>
        public void ScreenOpenFirstControlGotFocus(FMstFeaturesData configData)
        {
            var fDH = new Helpers.LandevelMstDesignerHelper();
            fDH.FirstControlFocus(configData.HeaderColsList.ToArray());
        }
    }

    public static class DynamicClassDictionary
    {
        /// <summary>
        /// Shared across the whole process and never cleared here. Keys are function names and
        /// values are the compiled instances.
        /// </summary>
        public static Dictionary<string, object> ClassDic = new Dictionary<string,object>();
    }

    public struct FV2Helper
    {
        /// <summary>
        /// Returns Process's return value, or null when nothing was invoked or an exception was
        /// shown in a message box. outparameter receives the last array element as text only when
        /// that return value is non-null.
        /// </summary>
        public object RunTimeMethodCallingProcess(object[] parameters, string funName, string funCode, out string outparameter)
        {
            outparameter = string.Empty;
            object obj = null;
            if (CheckDynamicClassDictionaryExists(funName) == true)
            {
                try
                {
                    object objClass = DynamicClassDictionary.ClassDic[funName];
                    MethodInfo methodInfo = null;

                    if (objClass != null)
                    {
                        methodInfo = objClass.GetType().GetMethod("Process");
                    }

                    if (methodInfo != null)
                    {
                        var methodParameters = methodInfo.GetParameters();
                        // When the argument count differs from what Process declares, an empty
                        // string is appended for each out parameter of string type, so Invoke gets
                        // a matching array. For example, with 2 arguments and Process(a, b, out
                        // string r), one slot is added and r is read back from index 2.
                        if (methodParameters != null && methodParameters.Length != parameters.Length)
                        {
                            foreach (var methodParameter in methodParameters)
                            {
                                if (methodParameter.Attributes.Equals(ParameterAttributes.Out) && methodParameter.ParameterType.Name.ToString().Contains("String"))
                                {
                                    parameters = parameters.Concat(new string[] { "" }).ToArray();
                                }
                            }
                        }

                        obj = methodInfo.Invoke(objClass, parameters);
                        // Reflection writes out arguments back into the array, so the last element
                        // holds the out value after Invoke.
                        if (obj != null && parameters[parameters.Count() - 1] != null)
                        {
                            outparameter = parameters[parameters.Count() - 1].ToString();
                        }
                    }
                  }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.ToString());
                }
            }
            else
            {
                try
                {
                    // Compiles only when both the source and the name are non-empty. Otherwise
                    // null is returned with an empty out value.
                    if (funCode != null && !string.IsNullOrEmpty(funCode) && funName != null && !string.IsNullOrEmpty(funName))
                    {
                        CSharpCodeProvider provider = new CSharpCodeProvider(new Dictionary<string, string> {  { "CompilerVersion", "v3.5" } } );
                        CompilerParameters parameters1 = new CompilerParameters();
                        parameters1.GenerateExecutable = false;
                        parameters1.GenerateInMemory = true;
                        parameters1.ReferencedAssemblies.Add("System.dll");
                        parameters1.ReferencedAssemblies.Add("System.Data.dll");
                        parameters1.ReferencedAssemblies.Add("System.Runtime.Serialization.dll");
                        parameters1.ReferencedAssemblies.Add("System.Xml.dll");

                        string code = funCode;
                        CompilerResults results = provider.CompileAssemblyFromSource(parameters1, code);
                        if (results.Errors.Count != 0)
                        {
                            // Any compile error jumps to the catch below, which shows the
                            // exception text, and nothing is cached.
                            throw new Exception("Mission failed!");
                        }

                        // The source must declare a class Landevel inside a namespace named
                        // exactly funName. CreateInstance returns null when no such type exists.
                        object objClass = results.CompiledAssembly.CreateInstance(funName + ".Landevel");
                        // The instance is cached even when null, and an existing entry is kept.
                        // Because the lookup checks only the key, a cached null makes later calls
                        // return null without compiling again.
                        if (DynamicClassDictionary.ClassDic.ContainsKey(funName) == false)
                        {
                            DynamicClassDictionary.ClassDic.Add(funName, objClass);
                        }
                        MethodInfo methodInfo = null;
                        if (objClass != null)
                        {
                            methodInfo = objClass.GetType().GetMethod("Process");
                        }

                        if (methodInfo != null)
                        {
                            var methodParameters = methodInfo.GetParameters();
                            if (methodParameters != null && methodParameters.Length != parameters.Length)
                            {
                                foreach (var methodParameter in methodParameters)
                                {
                                    if (methodParameter.Attributes.Equals(ParameterAttributes.Out) && methodParameter.ParameterType.Name.ToString().Contains("String"))
                                    {
                                        parameters = parameters.Concat(new string[] { "" }).ToArray();
                                    }
                                }
                            }

                            obj = methodInfo.Invoke(objClass, parameters);
                            if (obj != null && parameters[parameters.Count() - 1] != null)
                            {
                                outparameter = parameters[parameters.Count() - 1].ToString();
                            }

                        }
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.ToString());
                }
            }
            return obj;
        }

        /// <summary>
        /// The Count check only short-circuits the empty case, so the result always equals
        /// ContainsKey.
        /// </summary>
        public bool CheckDynamicClassDictionaryExists(string functionName)
        {
            if (DynamicClassDictionary.ClassDic.Count > 0)
            {
                if (DynamicClassDictionary.ClassDic.ContainsKey(functionName))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
