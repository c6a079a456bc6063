/*
 * Runs report functions written as C# source at run time. The first call for a function name
 * compiles its source in memory, creates the class funName + ".Landevel" and caches the instance
 * in the static DynamicClassDictionary. Later calls with that name reuse the cached instance and
 * ignore funCode. Either way, the instance's public Process method is found by reflection and the
 * caller's values are converted to its parameter types by GetParametes. The result is returned,
 * with the last out value passed back through outparameter. Errors are shown in a message box and
 * give null.
 */
using GarbeVik.Models;
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// The struct holds no state; the cache lives in the static DynamicClassDictionary.
    /// </summary>
    public struct FV2ReportHelper : System.IDisposable
    {
        /// <summary>Holds nothing to release; lets callers scope it in a using block.</summary>
        public void Dispose() { }

        /// <summary>
        /// Returns Process's result, or null when any parameter is null, when there is neither a
        /// cached instance nor source, when Process is missing, or when an error occurs.
        /// </summary>
        public object RunTimeMethodCallingProcess(object[] parameters, string funName, string funCode, out string outparameter)
        {
            outparameter = string.Empty;
            object result = null;
            // A single null in parameters skips everything and returns null, with outparameter
            // left empty.
            if (!parameters.Contains(null))
            {
                if (CheckDynamicClassDictionaryExists(funName))
                {
                    try
                    {
                        object obj = DynamicClassDictionary.ClassDic[funName];

                        MethodInfo mi = null;
                        if (obj != null)
                        {
                            mi = obj.GetType().GetMethod("Process");
                        }

                        if (mi != null)
                        {
                            ParameterInfo[] parms = mi.GetParameters();

                            // When Process takes a different number of parameters than were
                            // supplied, one "" is appended for each out string parameter. The
                            // by-ref type name is "String&", hence Contains rather than Equals;
                            // e.g. Process(string a, decimal b, out string r) called with two
                            // values gets a third slot holding "".
                            if (parms != null && parms.Length != parameters.Length)
                            {
                                foreach (ParameterInfo parm in parms)
                                {
                                    if (parm.Attributes.Equals(ParameterAttributes.Out) && parm.ParameterType.Name.ToString().Contains("String"))
                                    {
                                        parameters = parameters.Concat(new string[] { "" }).ToArray();
                                    }
                                }
                            }

                            // prmArray is kept in a variable because Invoke writes out values back
                            // into it, and that slot is read after the call.
                            object[] prmArray = GetParametes(parameters, parms);

                            result = mi.Invoke(obj, prmArray);
                            // The out value is read only when Process returned non-null; a null
                            // result leaves outparameter empty.
                            if (result != null)
                            {
                                bool returnParm = false;

                                if (parms != null)
                                {
                                    foreach (ParameterInfo parm in parms)
                                    {
                                        // Any out parameter, of any type, makes the code read the
                                        // last array slot, which holds the out value only when the
                                        // out parameter comes last.
                                        if (parm.Attributes.Equals(ParameterAttributes.Out))
                                        {
                                            returnParm = true;
                                        }
                                    }
                                    if (returnParm)
                                    {
                                        if (prmArray[prmArray.Count() - 1] != null)
                                        {
                                            outparameter = prmArray[prmArray.Count() - 1].ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Check function " + funName + " " + parameters + "\n" + ex.ToString());
                    }
                }
                else
                {
                    try
                    {
                        // Nothing is compiled when the source or name is null or empty, and the
                        // result stays null.
                        if (funCode != null && !string.IsNullOrEmpty(funCode) && funName != null && !string.IsNullOrEmpty(funName))
                        {
                            // The source is compiled in memory as a library rather than an
                            // executable; the function source can use types from the assemblies
                            // added below.
                            var cdp = new CSharpCodeProvider(new Dictionary<string, string> { { "CompilerVersion", "v3.5" } });
                            var compilerparms = new CompilerParameters
                            {
                                GenerateExecutable = false,
                                GenerateInMemory = true,
                            };
                            compilerparms.ReferencedAssemblies.Add("System.dll");
                            compilerparms.ReferencedAssemblies.Add("System.Data.dll");
                            compilerparms.ReferencedAssemblies.Add("System.Core.dll");
                            compilerparms.ReferencedAssemblies.Add("System.Runtime.Serialization.dll");
                            compilerparms.ReferencedAssemblies.Add("System.Xml.dll");

                            string[] code = { funCode };
                            var compilerResult = cdp.CompileAssemblyFromSource(compilerparms, code);
                            // Any compiler error raises an exception that the catch below turns
                            // into a message box; nothing is cached in that case.
                            if (compilerResult.Errors.Count > 0)
                            {
                                throw new Exception("Mission failed!");
                            }
                            // The source must define a class Landevel inside a namespace equal to
                            // funName. Otherwise CreateInstance gives null, that null is still
                            // cached, and later calls with this name return null without compiling
                            // again.
                            object obj = compilerResult.CompiledAssembly.CreateInstance(funName + ".Landevel");

                            // ContainsKey keeps Add from throwing on a name that is already
                            // cached.
                            if (!DynamicClassDictionary.ClassDic.ContainsKey(funName))
                            {
                                DynamicClassDictionary.ClassDic.Add(funName, obj);
                            }

                            MethodInfo mi = null;
                            if (obj != null)
                            {
                                mi = obj.GetType().GetMethod("Process");
                            }

                            if (mi != null)
                            {
                                ParameterInfo[] parms = mi.GetParameters();

                                if (parms != null && parms.Length != parameters.Length)
                                {
                                    foreach (ParameterInfo parm in parms)
                                    {
                                        if (parm.Attributes.Equals(ParameterAttributes.Out) && parm.ParameterType.Name.ToString().Contains("String"))
                                        {
                                            parameters = parameters.Concat(new string[] { "" }).ToArray();
                                        }
                                    }
                                }

                                object[] prmArray = GetParametes(parameters, parms);

                                result = mi.Invoke(obj, prmArray);

                                if (result != null)
                                {
                                    bool returnParm = false;

                                    if (parms != null)
                                    {
                                        foreach (ParameterInfo parm in parms)
                                        {
                                            if (parm.Attributes.Equals(ParameterAttributes.Out))
                                            {
                                                returnParm = true;
                                            }
                                        }
                                        if (returnParm)
                                        {
                                            if (prmArray[prmArray.Count() - 1] != null)
                                            {
                                                outparameter = prmArray[prmArray.Count() - 1].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Check function " + funName + " " + parameters + "\n" + ex.ToString());
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the Invoke argument array, one slot per supplied value, and converts each value
        /// by its declared parameter type name. String takes ToString, with null becoming "".
        /// Decimal and Int32 are parsed with TryParse, so unparsable text becomes 0; e.g. "12.5"
        /// gives 12.5m and "abc" gives 0. Any other type, including out parameters whose type name
        /// ends in "&amp;", is passed unchanged.
        /// </summary>
        private object[] GetParametes(object[] parameters, ParameterInfo[] parInfo)
        {
            // args has the length of parameters, not of parInfo. A Process with more parameters
            // than supplied values throws IndexOutOfRangeException here, and the caller reports
            // it; with parInfo null every slot stays null.
            object[] args = new object[parameters.Count()];
            if (parInfo != null)
            {
                int i = 0;
                foreach (ParameterInfo parm in parInfo)
                {
                    if (parm.ParameterType.Name.ToString().Equals("String"))
                    {
                        if (parameters[i] != null)
                        {
                            args[i] = parameters[i].ToString();
                        }
                        else
                        {
                            args[i] = string.Empty;
                        }
                    }
                    else if (parm.ParameterType.Name.ToString().Equals("Decimal"))
                    {
                        decimal sh = 0;
                        if (parameters[i] != null)
                        {
                            decimal.TryParse(parameters[i].ToString(), out sh);
                            args[i] = sh;
                        }
                        else
                        {
                            args[i] = 0;
                        }

                    }
                    else if (parm.ParameterType.Name.ToString().Equals("Int") || parm.ParameterType.Name.ToString().Equals("Int32"))
                    {
                        int sh = 0;
                        if (parameters[i] != null)
                        {
                            int.TryParse(parameters[i].ToString(), out sh);
                            args[i] = sh;
                        }
                        else
                        {
                            args[i] = 0;
                        }

                    }
                    else
                    {
                        args[i] = parameters[i];
                    }
                    i++;
                }
            }
            return args;
        }
        /// <summary>
        /// The Count &gt; 0 test is only a shortcut; the answer is the same as ContainsKey.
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

        /// <summary>
        /// Shared by every FV2ReportHelper value for the life of the process and keyed by function
        /// name.
        /// </summary>
        public static class DynamicClassDictionary
        {
            public static Dictionary<string, object> ClassDic = new Dictionary<string, object>();
        }
    }
}
