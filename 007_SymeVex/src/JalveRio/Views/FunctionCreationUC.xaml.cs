/*
 * A WPF user control for creating, browsing, editing and test-running named C# functions stored in
 * the Fusil_Functions table. Form fields are bound through _headerData, and the list on the side
 * is filled from treelist. Find filters that list in memory. Double-clicking an item loads it into
 * the form, remembers the item in editLvitem and switches Save to Update. Save and Update validate
 * the fields, escape single quotes and build insert or update SQL through helper classes. Check
 * compiles the code box in memory, creates the Fusil class and invokes its Process method with
 * comma-separated test arguments.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using System;
using System.Data;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Newtonsoft.Json;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for FunctionCreationUC.xaml
    /// </summary>
    public partial class FunctionCreationUC : UserControl
    {
        #region Gl_Variables
        /// <summary>
        /// Model bound to wpheader; the handlers read and reset its Component, FunctionName,
        /// FunctionParameter, FunctionCode and FunctionId instead of reading the controls directly.
        /// </summary>
        FunctionData _headerData;
        /// <summary>
        /// Snapshot of the saved functions taken by ListViewData; Find filters this list rather
        /// than querying the database again.
        /// </summary>
        List<FunctionData> treelist;
        /// <summary>
        /// List item last double-clicked; Update reads the original function name from its Tag to
        /// build the WHERE clause.
        /// </summary>
        ListViewItem editLvitem;
        ToolUserTransHelper _th;
        ToolDesignerHelper _tth;
        MSGHelper _msgh = new MSGHelper();

        /// <summary>
        /// Kept so the double-click handler can select the matching string from the combo's own
        /// ItemsSource.
        /// </summary>
        List<string> componentList;
        #endregion
        /// <summary>
        /// FunctionCreationUC constructor.
        /// </summary>
        public FunctionCreationUC()
        {
            InitializeComponent();
            _th = new ToolUserTransHelper();
            _headerData = new FunctionData();
            treelist = new List<FunctionData>();
            // The same list instance becomes the combo's ItemsSource, so a component selected
            // later is always one of these strings.
            componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = componentList;
            wpheader.DataContext = _headerData;
            // Fills the list before the user can search, because Find only looks at treelist.
            ListViewData();
            txtFunctionParameter1.TextWrapping = TextWrapping.Wrap;
            this.comboComponent.Focus();
        }

        #region ListView_Data
        /// <summary>
        /// Function is used to set the list of Functions in ListView
        /// </summary>
        private void ListViewData()
        {
            // Items are cleared first so that calling this again from Clear does not duplicate
            // entries.
            lvFunction.Items.Clear();
            treelist = _th.GetFunctionsList();
            foreach (var item in treelist)
            {
                ListViewItem lvitem = new ListViewItem();
                // Each item gets its own double-click handler, and the FunctionData kept in Tag is
                // what the edit path reads back.
                lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                lvitem.Content = item.FunctionName;
                lvitem.Tag = item;
                lvFunction.Items.Add(lvitem);
            }
        }
        #endregion
        #region Btn_Click
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // An empty entry is rejected with a warning, but the box is still cleared and
            // refocused below.
            if (!string.IsNullOrEmpty(txtFunctionParameter.Text))
            {
                if (!string.IsNullOrEmpty(_headerData.FunctionParameter))
                {
                    // Each entry is prefixed with "@@#" and entries are comma-separated, so adding
                    // "a" and then "b" gives "@@#a,@@#b".
                    _headerData.FunctionParameter = _headerData.FunctionParameter + ",@@#" + txtFunctionParameter.Text;
                }
                else
                {
                    // A null or empty list concatenates as an empty string, so the first entry "a"
                    // gives "@@#a" with no leading comma.
                    _headerData.FunctionParameter = _headerData.FunctionParameter + "@@#" + txtFunctionParameter.Text;
                }
            }
            else
            {
               _msgh.MessageBox(MessageType.W, "Please Enter Function Parameter.");
            }
            txtFunctionParameter.Text = "";
            txtFunctionParameter.Focus();
        }

        /// <summary>
        /// Save Button click logic - Used to Save Function Data into DataBase
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Field checks run before the uniqueness query, so no database call is made while a
            // field is missing.
            if (FieldsValidation())
            {
                if (FunctionNameValidation(_headerData.FunctionName))
                {
                    StringBuilder _sb = new StringBuilder();
                    _sb.Append(PrepareFusilFunctionsQuery());
                    // An empty return from the execute helper is treated as success; any other
                    // return leaves the form unchanged and shows no message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(_sb.ToString())))
                    {
                        _msgh.MessageBox(MessageType.W, "Function Saved Succesfully.");
                        Clear();
                    }
                }
                else
                {
                   _msgh.MessageBox(MessageType.W, "Function Name Already Exists. Please Enter Another Name");
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // For example O'Neil becomes O''Neil; null is passed through as null rather than
            // becoming an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// FunctionName validation 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool FunctionNameValidation(string name)
        {
            // The query yields 1 when a row with this name exists and 0 otherwise.
            string qry = " If exists(select * from dbo." + FTables.Fusil_Functions + " Where  FunctionName ='" + EscapeSqlValue(name) + "') select 1 else select 0 ";
            String isIdExists = new GetDataBaseResultHelper().GetResultFromDB(qry);
            // True means the name is free: either the query returned exactly "0" or the helper
            // returned null or empty. A result of "1", or any other text, returns false.
            if (!string.IsNullOrEmpty(isIdExists))
            {
                if (isIdExists.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Preparation method of Fusil Functions Insert Query.
        /// </summary>
        /// <returns></returns>
        private string PrepareFusilFunctionsQuery()
        {
            // The code is escaped inside FunctionCodeString, so it is not passed through
            // EscapeSqlValue again; a second pass would turn each doubled quote into four.
            string fncd = FunctionCodeString();
            string cpnt = _headerData.Component;
            Dictionary<string, object> _keyvalues = new Dictionary<string, object>();
            // Each value is wrapped in single quotes here, so PrepareInsertQuery receives finished
            // SQL literals keyed by column name.
            _keyvalues.Add("FunctionName", "'" + EscapeSqlValue(_headerData.FunctionName) + "'");
            _keyvalues.Add("FunctionParameter", "'" + EscapeSqlValue(_headerData.FunctionParameter) + "'");
            _keyvalues.Add("FunctionCode", "'" + fncd + "'");
            _keyvalues.Add("ComponentName", "'" + EscapeSqlValue(cpnt) + "'");

            return new PrepareQueryHelper().PrepareInsertQuery(FTables.Fusil_Functions.ToString(), _keyvalues);
        }

        /// <summary>
        /// Function is used to convert function code into json 
        /// we will getting error while geeting single quotes that's wy we checking that condition
        /// </summary>
        /// <returns></returns>
        private string FunctionCodeString()
        {
            // The code is wrapped as {"parameters":{"parameter":{"FunctionCode":...}}} so that the
            // stored column holds JSON rather than raw source.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("FunctionCode", _headerData.FunctionCode);
            // Json.NET does not escape single quotes by default, so they are doubled here before
            // serialization to keep the JSON usable inside a quoted SQL literal. For example, var
            // s='x'; becomes var s=''x'';.
            List<KeyValuePair<string, object>> source = dict.Where(x => x.Value.ToString().Contains("'")).ToList();
            if (source.Count > 0)
            {
                foreach (KeyValuePair<string, object> keyValuePair in source)
                    dict[keyValuePair.Key] = (object)keyValuePair.Value.ToString().Replace("'", "''");
            }
            string fncd = JsonConvert.SerializeObject((object)new
            {

                parameters = new { parameter = dict }
            }).ToString();
            return fncd;
        }




        /// <summary>
        /// Checks the four fields in a fixed order: component, name, parameters, code. Only the
        /// first missing one is reported and focused, and true is returned only when all four are
        /// non-empty.
        /// </summary>
        private bool FieldsValidation()
        {
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.FunctionName))
                {
                    if (!string.IsNullOrEmpty(_headerData.FunctionParameter))
                    {
                        if (!string.IsNullOrEmpty(_headerData.FunctionCode))
                        {
                            return true;
                        }
                        else
                        {
                           _msgh.MessageBox(MessageType.W, "Please Enter Function Code.");
                            txtFunctionCode.Focus();
                        }
                    }
                    else
                    {
                       _msgh.MessageBox(MessageType.W, "Please Enter Function Parameters.");
                        // The parameter list is built with the Add button rather than typed, so
                        // focus goes to txtFunctionParameter1 instead of the entry box.
                        txtFunctionParameter1.Focus();
                    }
                }
                else
                {
                   _msgh.MessageBox(MessageType.W, "Please Enter Function Name.");
                    txtFunctionName.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.W, "Please Select Component. ");
                this.comboComponent.Focus();
            }
            return false;
        }

        /// <summary>
        /// Depends on editLvitem, which only the double-click handler sets; that handler is also
        /// what makes this button visible.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                StringBuilder _sb = new StringBuilder();
                string fncd = FunctionCodeString();
                string cptn = _headerData.Component;

                if (!string.IsNullOrEmpty(fncd))
                {
                    FunctionData reData = editLvitem.Tag as FunctionData;
                    if (reData != null)
                    {
                        // The uniqueness check runs only when the name was changed, so keeping the
                        // same name does not fail against the row being edited.
                        if (!string.Equals(reData.FunctionName, _headerData.FunctionName) && !FunctionNameValidation(_headerData.FunctionName))
                        {
                            _msgh.MessageBox(MessageType.W, "Function Name Already Exists. Please Enter Another Name");
                            return;
                        }
                        Dictionary<string, object> _keyvalues = new Dictionary<string, object>();
                        _keyvalues.Add("FunctionName", "'" + EscapeSqlValue(_headerData.FunctionName) + "'");
                        _keyvalues.Add("FunctionCode", "'" + fncd + "'");
                        _keyvalues.Add("FunctionParameter", "'" + EscapeSqlValue(_headerData.FunctionParameter) + "'");
                        _keyvalues.Add("ComponentName", "'" + EscapeSqlValue(cptn) + "'");
                        // The WHERE clause uses the name stored in the item's Tag, so renaming a
                        // function updates its old row instead of inserting a new one.
                        _sb.Append(new PrepareQueryHelper().PrepareUpdateQuery(FTables.Fusil_Functions.ToString(), _keyvalues, " where FunctionName = '" + EscapeSqlValue(reData.FunctionName) + "'"));
                    }
                    // Success is again judged by an empty return, after which Clear reloads the
                    // list so the renamed or edited entry appears.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(_sb.ToString())))
                    {
                        _msgh.MessageBox(MessageType.W, "Function Updated Successfully.");
                        Clear();
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.W, "Function Name Already Exists In This Type. Please Enter Another Function Name.");
                }
            }
        }

        /// <summary>
        /// Returns true when no row has this name under a different component. For example, if "X"
        /// exists only under "A", then ("X","A") gives 0 and true, while ("X","B") gives 1 and
        /// false; an empty result also returns true.
        /// </summary>
        private bool ToolFucntionNameCheckInUpdate(string name, string componentName)
        {
            string qry = " If exists(select * from dbo." + FTables.Fusil_Functions + " Where  FunctionName ='" + EscapeSqlValue(name) + "' and ComponentName NOT IN('" + EscapeSqlValue(componentName) + "')) select 1 else select 0 ";
            String isUserId = new GetDataBaseResultHelper().GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(isUserId))
            {
                if (isUserId.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Function is used to clear entered data in controls
        /// </summary>
        private void Clear()
        {
            // Resetting FunctionId to 0 along with the text fields means nothing from the
            // previously edited function stays in the model.
            _headerData.FunctionId = 0;
            _headerData.FunctionName = string.Empty;
            _headerData.FunctionParameter = string.Empty;
            _headerData.FunctionCode = string.Empty;
            // Null rather than an empty string, so the combo shows no selection instead of looking
            // for a "" item.
            _headerData.Component = null;
            txtSearch.Clear();
            // The list is rebuilt from the database, so Find, which searches only treelist, sees
            // every saved function.
            ListViewData();
            comboComponent.Focus();
            // Switches back to insert mode; Update becomes visible again only after another
            // double-click.
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            lvFunction.Items.Clear();
            // Matching is a case-insensitive substring test on the name, so "ADD" finds
            // "addTotal", and an empty search box matches every function.
            List<FunctionData> res = treelist.Where(x => x.FunctionName.ToLower().Contains(txtSearch.Text.ToLower())).ToList();
            if (res != null && res.Count > 0)
            {
                foreach (var eachRes in res)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = eachRes.FunctionName;
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = eachRes;
                    lvFunction.Items.Add(lvitem);
                }
            }
        }

        /// <summary>
        /// Function is used to set selected ListView item data on Controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The sender is kept even when its Tag is missing, and the buttons below still switch
            // to Update mode.
            editLvitem = sender as ListViewItem;
            if (editLvitem != null)
            {
                if (editLvitem.Tag != null)
                {
                    FunctionData fndata = editLvitem.Tag as FunctionData;
                    if (fndata != null)
                    {
                        _headerData.FunctionName = fndata.FunctionName;
                        _headerData.FunctionId = fndata.FunctionId;
                        // Name and id come from the list snapshot, but the parameter list and code
                        // are fetched fresh by name, so edits saved since the list was built are
                        // picked up.
                        FunctionData fdata = _th.GetFunctionData(fndata.FunctionName);
                        _headerData.FunctionParameter = fdata.FunctionParameter;
                        _headerData.FunctionCode = fdata.FunctionCode;
                        // The stored component name is matched against componentList so the combo
                        // receives an item from its own ItemsSource. A name not in that list
                        // leaves the combo without a selection.
                        List<string> modedata = componentList.Where(x => x.Equals(fndata.Component)).ToList();
                        if (modedata != null && modedata.Count > 0)
                        {
                            _headerData.Component = modedata[0];
                        }
                        else
                        {
                            _headerData.Component = null;
                        }
                    }
                }
            }
            btnSave.Visibility = Visibility.Collapsed;
            btnUpdate.Visibility = Visibility.Visible;
        }
        #endregion

        private void btnfunParClear_Click(object sender, RoutedEventArgs e)
        {
            // Only the accumulated parameter list is emptied; name, code and component are kept.
            _headerData.FunctionParameter = string.Empty;
        }

        #region Notepad_Logic
        private void miNotepad_Click(object sender, RoutedEventArgs e)
        {
            this.NotepadCallingProcess();
        }

        private void NotepadCallingProcess()
        {
        }

        #endregion

        private void btnAdd_Click_1(object sender, RoutedEventArgs e)
        {
            // Builds the comma-separated test arguments that CheckFunction splits. Adding "5" and
            // then "abc" gives "5,abc", and adding an empty entry leaves a trailing comma, which
            // becomes an empty final argument.
            if (!string.IsNullOrEmpty(txtcheckparms.Text))
            {
                txtcheckparms.Text = txtcheckparms.Text + "," + txtcheckparameter.Text;
            }
            else
            {
                txtcheckparms.Text = txtcheckparameter.Text;
            }
            this.txtcheckparameter.Text = string.Empty;
        }

        private void btncheckClear_Click(object sender, RoutedEventArgs e)
        {
            this.txtcheckparms.Text = string.Empty;
            this.txtcheckparameter.Text = string.Empty;
        }

        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckFunction();
        }

        /// <summary>
        /// The code box must contain a namespace named exactly like the function name, with a class
        /// Fusil that has a public instance method Process. With test arguments the method is run
        /// and its result shown; without them, only compilation and lookup are checked.
        /// </summary>
        private void CheckFunction()
        {
            try
            {
                if (txtFunctionName.Text != null && !string.IsNullOrEmpty(txtFunctionName.Text))
                {
                    if (txtFunctionCode.Text != null && !string.IsNullOrEmpty(txtFunctionCode.Text))
                    {

                        var version = Environment.Version;
                        // Environment.Version 4.0.30319, for example, yields "v4.0" as the
                        // requested compiler version.
                        string cv = string.Format("{0}.{1}", version.Major, version.Minor);
                        Dictionary<string, string> compilerOptions = new Dictionary<string, string>();
                        if (!string.IsNullOrEmpty(cv))
                        {
                            compilerOptions.Add("CompilerVersion", "v" + cv);
                        }
                        else
                        {
                            compilerOptions.Add("CompilerVersion", "v3.5");
                        }

                        CSharpCodeProvider codeProvider = new CSharpCodeProvider(compilerOptions);
                        CompilerParameters parameters = new CompilerParameters
                        {
                            GenerateExecutable = false,
                            GenerateInMemory = true,
                        };

                        // Only these framework assemblies and the four DLLs from the application
                        // folder are available to the compiled code; any other reference fails to
                        // compile.
                        parameters.ReferencedAssemblies.Add("System.dll");
                        parameters.ReferencedAssemblies.Add("System.Data.dll");
                        parameters.ReferencedAssemblies.Add("System.Runtime.Serialization.dll");
                        parameters.ReferencedAssemblies.Add("System.Xml.dll");
                        parameters.ReferencedAssemblies.Add("System.Core.dll");

                        parameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "FI_DataLib.dll");
                        parameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "CalroVio.dll");
                        parameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "FI_TransDesigner.dll");
                        parameters.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "TellaDex.dll");
                        string str = this.txtFunctionCode.Text;
                        CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, new[] { str });
                        // Any compiler diagnostic, warnings included, throws a marker exception
                        // that the catch block below maps to "Function Code Error."
                        if (results.Errors.Count != 0)
                        {
                            throw new Exception("Mission failed!");
                        }

                        // CreateInstance returns null when no type with this full name exists,
                        // which sends control to the namespace-mismatch message.
                        var instance = results.CompiledAssembly.CreateInstance(this.txtFunctionName.Text + ".Fusil");
                        MethodInfo method = null;
                        if (instance != null)
                        {
                            // GetMethod by name alone throws AmbiguousMatchException if Process is
                            // overloaded; the catch block shows that exception's full text.
                            method = instance.GetType().GetMethod("Process");
                        }
                        if (method != null)
                        {
                            if (!string.IsNullOrEmpty(this.txtcheckparms.Text))
                            {
                                ParameterInfo[] parInfo = method.GetParameters();
                                object[] parametres = null;
                                object temp;
                                // Arguments are split on commas only, so a value cannot itself
                                // contain a comma, and each piece starts as a string.
                                object[] parameters1 = this.txtcheckparms.Text.Split(',');
                                parametres = parameters1;
                                var tempObj = GetParametes(parametres, parInfo);
                                // An argument count that does not match, or an exception thrown
                                // inside Process, surfaces as an exception shown in full by the
                                // catch block.
                                temp = method.Invoke(instance, tempObj);
                                if (temp != null)
                                {
                                    // A Dictionary<string,string> result is shown as "k1:v1 ,
                                    // k2:v2" in the dictionary's enumeration order; any other
                                    // result type uses its ToString, and a null result leaves
                                    // txtresult unchanged.
                                    Dictionary<string, string> result = temp as Dictionary<string, string>;
                                    if (result != null)
                                    {
                                        string a = string.Empty;
                                        for (int j = 0; j < result.Count; j++)
                                        {
                                            var s = result.ElementAt(j);
                                            if (string.IsNullOrEmpty(a))
                                            {
                                                a = s.Key + ":" + s.Value;
                                            }
                                            else
                                            {
                                                a = a + " , " + s.Key + ":" + s.Value;
                                            }
                                        }
                                        this.txtresult.Text = a;
                                    }
                                    else
                                    {
                                        this.txtresult.Text = temp.ToString();
                                    }
                                }

                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.W, "Given code is CORRECT.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.W, "Function Name and Namespace should be same.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.W, "Function Code Should not be empty.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.W, "Function Name Should not be empty.");
                }

            }
            catch (Exception ex)
            {
                // The marker message separates compile failures from runtime errors, which are
                // shown with their full exception text.
                if (ex.Message.ToString().Contains("Mission failed!"))
                {
                    _msgh.MessageBox(MessageType.W, "Function Code Error.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.W, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Setting parameters of CS function.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="parInfo"></param>
        /// <returns></returns>
        private object[] GetParametes(object[] parameters, ParameterInfo[] parInfo)
        {
            if (parameters == null)
            {
                parameters = new object[parInfo.Count()];
            }
            if (parameters != null)
            {
                // The output array has one slot per supplied argument and is filled in parameter
                // order. Supplied values beyond the method's parameter count remain null, and
                // Invoke then rejects the count.
                object[] tempPar = new object[parameters.Count()];
                if (parInfo != null)
                {
                    int i = 0;
                    foreach (ParameterInfo par in parInfo)
                    {
                        if (par.ParameterType.Name.ToString().Equals("String"))
                        {
                            if (parameters[i] != null)
                            {
                                tempPar[i] = parameters[i].ToString();
                            }
                            else
                            {
                                tempPar[i] = string.Empty;
                            }
                        }
                        else if (par.ParameterType.Name.ToString().Equals("Decimal"))
                        {
                            decimal dateparms;
                            if (parameters[i] != null)
                            {
                                // The parse uses the current culture, so the decimal separator the
                                // user types must match it; a failed parse leaves dateparms at 0.
                                decimal.TryParse(parameters[i].ToString(), out dateparms);
                                tempPar[i] = dateparms;
                            }
                            else
                            {
                                tempPar[i] = 0;
                            }
                        }
                        else if (par.ParameterType.Name.ToString().Equals("Int") || par.ParameterType.Name.ToString().Equals("Int32"))
                        {
                            int intparms = 0;
                            if (parameters[i] != null)
                            {
                                int.TryParse(parameters[i].ToString(), out intparms);
                                tempPar[i] = intparms;
                            }
                            else
                            {
                                tempPar[i] = 0;
                            }
                        }
                        else
                        {
                            tempPar[i] = parameters[i];
                        }
                        i++;
                    }
                }
                return tempPar;
            }
            return null;
        }


        private void btngetmstId_Click(object sender, RoutedEventArgs e)
        {
            // An empty name does nothing, leaving any previously shown id in place.
            if (!string.IsNullOrEmpty(txtmstName.Text))
            {
                string qry = "Select MstId from mst where name ='" + EscapeSqlValue(txtmstName.Text) + "'";
                string res = new GetDataBaseResultHelper().GetResultFromDB(qry);
                // An empty or null lookup result clears the id box, so a stale id is not left
                // beside a name that matched nothing.
                if (!string.IsNullOrEmpty(res))
                {
                    txtMstId.Text = res;
                }
                else
                {
                    txtMstId.Text = string.Empty;
                }
            }
        }

        private void txtcsCopy_Click(object sender, RoutedEventArgs e)
        {
            // Copies the current session's connection string to the clipboard.
            Clipboard.SetText(LoginUserSession._connectionString);
        }

        /// <summary>
        /// Shows the parameters hint text when the textbox is emptied, otherwise clears its background.
        /// </summary>
        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                if (String.IsNullOrEmpty(textBox.Text))
                {
                    // The hint is set as real text, not as a watermark, so the box never stays
                    // empty. Setting it raises this handler again, and since the text is now
                    // non-empty, that second pass clears the background.
                    textBox.Text = (string)this.FindResource("txtParameters");
                }
                else
                {
                    textBox.Background = null;
                }
            }
        }

    }
}
