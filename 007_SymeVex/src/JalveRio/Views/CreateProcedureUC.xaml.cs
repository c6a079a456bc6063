/*
 * Provides a screen for writing, saving and editing SQL Server stored procedures and recording
 * each one in a registry table along with its component. The list on the left is filled from that
 * registry and cached in treelist, which the Find button filters without going back to the
 * database. Double-clicking an entry reads the procedure's definition and parameters back from the
 * server's catalog views into the shared _headerData object that the header panel is bound to.
 * Save runs a generated CREATE statement and inserts a registry row. Update runs ALTER, then
 * replaces the registry row.
 */
using TeltaZa.Helpers;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for CreateProcedureUC.xaml
    /// </summary>
    public partial class CreateProcedureUC : UserControl
    {
        /// <summary>
        /// Single instance bound as the header panel's DataContext; every handler reads and writes
        /// through it instead of touching the text boxes directly.
        /// </summary>
        ProcedureData _headerData;
        /// <summary>
        /// Cached registry rows from the last ListViewData call; btnFind_Click filters this copy.
        /// </summary>
        List<FToolMstData> treelist;
        /// <summary>
        /// Last list item that was double-clicked.
        /// </summary>
        ListViewItem editLvitem;
        ToolDesignerHelper _tth;
        MSGHelper _msgh;

        /// <summary>
        /// Component names offered in comboComponent; a loaded procedure's component is shown only
        /// if it appears in this list.
        /// </summary>
        List<string> _componentList;
        public CreateProcedureUC()
        {
            InitializeComponent();
            _headerData = new ProcedureData();
            treelist = new List<FToolMstData>();
            
            // The DataContext is set before the lists are loaded so that later writes to
            // _headerData show up in the bound fields.
            wpheader.DataContext = _headerData;
            DataTypesList();
            ComboProcedureDataType.ItemsSource = DataTypesList();
            ListViewData();
            txtProcedureParameter1.TextWrapping = TextWrapping.Wrap;

            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;
            comboComponent.Focus();
        }

        private void txtProcedureParameter_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marks the input as handled, which drops it, whenever any typed character is not a
            // letter or digit; underscores and punctuation are therefore refused too.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }

        /// <summary>
        /// Returns true for an empty string, since the loop then has nothing to reject.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {

            String validCharacters = text;
            foreach (char ch in validCharacters)
            {
                if (!Char.IsLetterOrDigit(ch))
                {
                    return false;
                }
            }
            return true;
        }

        private void txtProcedureParameter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space does not reach PreviewTextInput in WPF, so it has to be blocked separately
            // here.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rebuilds the list from the database on each call and also refreshes the treelist cache,
        /// so Find searches the fresh rows.
        /// </summary>
        private void ListViewData()
        {
            lvFunction.Items.Clear();
            treelist = GetFToolMstList();
            foreach (FToolMstData data in treelist)
            {
                ListViewItem lvitem = new ListViewItem();
                lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                lvitem.Content = data.Name;
                // The Tag carries the full row so the double-click handler can recover the name
                // and component.
                lvitem.Tag = data;
                lvFunction.Items.Add(lvitem);
            }
        }

        /// <summary>
        /// Reads every registry row ordered by SPName; a null or empty result gives an empty list
        /// rather than null.
        /// </summary>
        public List<FToolMstData> GetFToolMstList()
        {
            //Query to get mstData List 
            List<FToolMstData> fToolMstDataList = new List<FToolMstData>();
            string spSQLQuery = "select * from dbo." + FTables.LandevelStoredProcedures.ToString() + " Order by SPName ";
            DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(spSQLQuery);

            if (result != null && result.Rows.Count > 0)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    FToolMstData fToolMstData = new FToolMstData();
                    fToolMstData.Name = result.Rows[i]["SPName"].ToString();
                    // typeId is converted through its string form, so a null or non-numeric value
                    // throws here.
                    fToolMstData.Id = Convert.ToInt32(result.Rows[i]["typeId"].ToString());
                    fToolMstData.Component = result.Rows[i]["ComponentName"].ToString();
                    fToolMstDataList.Add(fToolMstData);
                }
            }
            return fToolMstDataList;
        }

        /// <summary>
        /// Loads the clicked procedure into edit mode. The name becomes read-only so Update alters
        /// the same object, and Save is hidden because re-creating an existing procedure would
        /// clash.
        /// </summary>
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;
            if (editLvitem != null && editLvitem.Tag != null)
            {
                FToolMstData fndata = editLvitem.Tag as FToolMstData;
                if (fndata != null)
                {
                    txtProcedureName.IsReadOnly = true;
                    _headerData.ProcedureName = fndata.Name;

                    // GetProcedureData fills _headerData itself and returns that same instance, so
                    // the next two assignments only matter when it returns a fresh empty object
                    // because no definition was found.
                    ProcedureData detials = GetProcedureData(_headerData.ProcedureName);

                    _headerData.ProcedureParameter = detials.ProcedureParameter;

                    _headerData.ProcedureCode = detials.ProcedureCode;

                    // The registry TypeId decides whether editing is allowed: "0" hides Update.
                    // Rows written by this screen always get TypeId 1.
                    string spSQLQueryCheck = " select TypeId from dbo." + FTables.LandevelStoredProcedures.ToString() + " where SPName ='" + EscapeLiteral(_headerData.ProcedureName) + "'";
                    string Result = new GetDataBaseResultHelper().GetResultFromDB(spSQLQueryCheck);
                    if (!string.IsNullOrEmpty(Result) && Result.Equals("0"))
                    {
                        btnUpdate.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        btnUpdate.Visibility = Visibility.Visible;
                    }                    
                   
                    // The component is selected only when it matches an entry in the combo list
                    // exactly. Otherwise it is cleared, so saving will ask for a component again.
                    List<string> _selectedComponent = _componentList.Where(x => x.Equals(fndata.Component)).ToList();
                    if (_selectedComponent != null && _selectedComponent.Count > 0)
                    {
                        _headerData.Component = _selectedComponent[0];
                    }
                    else
                    {
                        _headerData.Component = null;
                    }
                }
            }
            btnSave.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Joins the module definition with its parameters, giving one row per parameter with the
        /// same definition repeated on each. The left join still returns a single row with an empty
        /// Inputs value when there are no parameters. The body text is taken from the first row,
        /// and the parameter list is rebuilt by joining the Inputs values with commas.
        /// </summary>
        public ProcedureData GetProcedureData(string SPName)
        {
            //Query to get ProcedureData 
            string sqlSPQuery1 = " SELECT m.definition as SPQuery,'Inputs' = ISNULL(name+' '+type_name(user_type_id),'')  FROM sys.sql_modules AS m "
            + Environment.NewLine + " left join sys.parameters p on m.object_id = p.object_id "
            + Environment.NewLine + " where m.object_id = object_id('" + EscapeLiteral(SPName) + "') order by parameter_id";

            DataTable result1 = new GetDataBaseResultHelper().GetDataTableByQuery(sqlSPQuery1);

            if (result1 != null && result1.Rows.Count > 0)
            {
                _headerData.ProcedureParameter = string.Empty;
                _headerData.ProcedureName = SPName;
                string SPQuery = result1.Rows[0]["SPQuery"].ToString();
                Get(SPQuery);
                for (int i = 0; i < result1.Rows.Count; i++)
                {
                    string param = result1.Rows[i]["Inputs"].ToString();
                    // type_name returns the bare type without a length or precision, so fixed
                    // sizes are added back. For example, rows "@Id int" and "@Name nvarchar"
                    // become "@Id int,@Name nvarchar(max)".
                    if (param.Contains("nvarchar"))
                    {
                        param = param + "(max)";
                    }
                    else if (param.Contains("decimal"))
                    {
                        param = param + "(18,6)";
                    }
                    if (!string.IsNullOrEmpty(_headerData.ProcedureParameter))
                    {
                        _headerData.ProcedureParameter = _headerData.ProcedureParameter + "," + param;
                    }
                    else
                    {
                        _headerData.ProcedureParameter = param;
                    }
                }
                return _headerData;
            }
            return new ProcedureData();

        }

        /// <summary>
        /// Extracts the text between the marker comments that CreateAndUpdateSPName writes around
        /// the user's code, so the editor shows only that part and not the generated wrapper.
        /// </summary>
        private void Get(string text)
        {
            _headerData.ProcedureCode = betweenStrings(text, "---StartQuery", "---EndQuery").Trim();
        }

        /// <summary>
        /// Returns the text between the first start marker and the next end marker after it. For
        /// "a---StartQuery X ---EndQuery", p1 is 14 and the result is " X ". If the end marker is
        /// missing, p2 is -1, Substring throws, and an empty string is returned. An empty end
        /// returns everything after the start marker.
        /// </summary>
        public static string betweenStrings(string text, string start, string end)
        {
            try
            {
                int p1 = text.IndexOf(start) + start.Length;
                int p2 = text.IndexOf(end, p1);

                if (end == "") return (text.Substring(p1));
                else return text.Substring(p1, p2 - p1);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null passes through unchanged.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a new list on every call; callers reassign ItemsSource with it to clear the
        /// combo's current selection.
        /// </summary>
        private List<string> DataTypesList()
        {
            return new List<string>() { "nvarchar(max)", "Int", "bigint", "decimal", "datetime" };
        }

        /// <summary>
        /// Creates the procedure under the cp_ prefix. The registry row is inserted only when the
        /// CREATE execution returns null or empty, which is treated as success.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {

            if (FieldsValidation())
            {
                string SpName = DynamicSPs.cp_.ToString() + _headerData.ProcedureName;
                if (string.IsNullOrEmpty(CreateAndUpdateSPName("Create", SpName)))
                {
                    string sqlInsertQueryForLandevelSP = PrepareLandevelStoredProceduresInsert();

                    new GetDataBaseResultHelper().ExecuteQueryFromDB(sqlInsertQueryForLandevelSP);
                    _msgh.MessageBox(MessageType.Information, "Stored Procedure Saved Succesfully.");
                    Clear();
                }

            }
        }

        /// <summary>
        /// Checks component, then name, then code, and stops at the first missing one, showing a
        /// message and moving focus to that field.
        /// </summary>
        private bool FieldsValidation()
        {
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.ProcedureName))
                {
                    if (!string.IsNullOrEmpty(_headerData.ProcedureCode))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please Enter Query.");
                        txtProcedureCode.Focus();
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Enter SP Name.");
                    txtProcedureName.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Component.");
                comboComponent.Focus();
            }
            return false;
        }

        /// <summary>
        /// Uses LIKE, so % and _ in the name act as wildcards. Any non-empty result counts as an
        /// existing name.
        /// </summary>
        private bool SPNameValidation(string spName)
        {
            string msSQLSpCheck = "Select  ProcedureName from LandevelStoredProcedures where ProcedureName like('" + EscapeLiteral(spName) + "')";
            if (!string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(msSQLSpCheck)))
            {
                _msgh.MessageBox(MessageType.Information, "Stored Procedure Name Already Existed.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a CREATE or ALTER statement from _headerData, with the parameter list placed
        /// directly after the name and the user's code wrapped in a transaction inside TRY/CATCH.
        /// The ---StartQuery and ---EndQuery lines must stay exactly as written, because
        /// betweenStrings looks for them when the procedure is loaded again. A ] in the name is
        /// doubled so the bracketed identifier stays intact.
        /// </summary>
        private string CreateAndUpdateSPName(string procedureType, string SPName)
        {
            string Builder = "" + procedureType + " Procedure [dbo].[" + (SPName == null ? SPName : SPName.Replace("]", "]]")) + "] " + Environment.NewLine + _headerData.ProcedureParameter + Environment.NewLine
                             + " as Begin " + Environment.NewLine
                                    + "   SET NOCOUNT ON " + Environment.NewLine
                               + " SET XACT_ABORT ON " + Environment.NewLine
                               + " BEGIN TRY " + Environment.NewLine
                               + " BEGIN TRANSACTION " + Environment.NewLine
                             + "---StartQuery" + Environment.NewLine
                                 + _headerData.ProcedureCode + Environment.NewLine
                                + "---EndQuery" + Environment.NewLine
                              + " COMMIT " + Environment.NewLine
                            + " END TRY " + Environment.NewLine
                            + " BEGIN CATCH " + Environment.NewLine
                            + " SELECT ERROR_MESSAGE() " + Environment.NewLine
                            + " IF @@TRANCOUNT > 0 " + Environment.NewLine
                            + " ROLLBACK " + Environment.NewLine
                            + " END CATCH " + Environment.NewLine
                          + " END ";

            return new GetDataBaseResultHelper().ExecuteQueryFromDB(Builder);
        }

        /// <summary>
        /// Adds the cp_ prefix to the registry name so that it matches the name used in
        /// btnSave_Click. The string values are passed already quoted because the helper receives
        /// them as ready-made SQL fragments.
        /// </summary>
        private string PrepareLandevelStoredProceduresInsert()
        {
            Dictionary<string, object> valuesPloatAndItsValue = new Dictionary<string, object>();
            valuesPloatAndItsValue.Add("SPName", "'" + DynamicSPs.cp_ + EscapeLiteral(_headerData.ProcedureName) + "'");
            valuesPloatAndItsValue.Add("TypeId", 1);
            valuesPloatAndItsValue.Add("ComponentName", "'" + EscapeLiteral(_headerData.Component) + "'");
            PrepareQueryHelper PrepareQuery = new PrepareQueryHelper();
            return PrepareQuery.PrepareInsertQuery(FTables.LandevelStoredProcedures.ToString(), valuesPloatAndItsValue);
        }

        /// <summary>
        /// Runs ALTER on the name as loaded, which already includes the prefix. This is why this
        /// path does not add cp_ the way Save does.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                string success = CreateAndUpdateSPName("Alter", _headerData.ProcedureName);
                if (string.IsNullOrEmpty(success))
                {
                    StringBuilder Builder = new StringBuilder();
                    // Deleting and then inserting in one batch replaces the registry row. It also
                    // resets TypeId to 1 and stores the component currently selected.
                    Builder.AppendLine("Delete from dbo." + FTables.LandevelStoredProcedures.ToString() + " where SPName = '" + EscapeLiteral(_headerData.ProcedureName) + "'");
                    Builder.AppendLine(PrepareLandevelStoredProceduresUpdate());

                    new GetDataBaseResultHelper().ExecuteQueryFromDB(Builder.ToString());
                    _msgh.MessageBox(MessageType.Information, "Stored Procedure Updated Succesfully.");
                    Clear();
                }
            }
        }

        /// <summary>
        /// Same as the insert builder except that the name is used as-is, without adding the
        /// prefix.
        /// </summary>
        private string PrepareLandevelStoredProceduresUpdate()
        {
            Dictionary<string, object> valuesPloatAndItsValue = new Dictionary<string, object>();
             valuesPloatAndItsValue.Add("SPName", "'" + EscapeLiteral(_headerData.ProcedureName) + "'");
            valuesPloatAndItsValue.Add("TypeId", 1);
            valuesPloatAndItsValue.Add("ComponentName", "'" + EscapeLiteral(_headerData.Component) + "'");
            PrepareQueryHelper PrepareQuery = new PrepareQueryHelper();
            return PrepareQuery.PrepareInsertQuery(FTables.LandevelStoredProcedures.ToString(), valuesPloatAndItsValue);
        }

        /// <summary>
        /// Besides clearing the fields, this restores the Save button and hides Update, which Clear
        /// itself leaves alone.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
            btnUpdate.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Resets _headerData, unlocks the name box and reloads the list from the database, so a
        /// just-saved procedure appears in it.
        /// </summary>
        private void Clear()
        {
            _headerData.Component = null;
            _headerData.ProcedureId = 0;
            _headerData.ProcedureName = string.Empty;
            _headerData.ProcedureParameter = string.Empty;
            ComboProcedureDataType.ItemsSource = null;
            ComboProcedureDataType.ItemsSource = DataTypesList();
           _headerData.ProcedureCode = string.Empty;
            txtProcedureName.IsReadOnly = false;
            txtSearch.Clear();
            ListViewData();
            txtProcedureName.Focus();
        }

        /// <summary>
        /// Case-insensitive substring match on the cached names; an empty search box matches every
        /// entry.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            lvFunction.Items.Clear();
            List<FToolMstData> fnData = treelist.Where(x => x.Name.ToLower().Contains(txtSearch.Text.ToLower())).ToList();
            if (fnData != null && fnData.Count > 0)
            {
                foreach (var data in fnData)
                {
                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Content = data.Name;
                    // Items rebuilt here need the same double-click handler as those created in
                    // ListViewData.
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Tag = data;
                    lvFunction.Items.Add(lvitem);
                }
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtProcedureParameter.Text) && ComboProcedureDataType.SelectedValue != null)
            {
                if (!string.IsNullOrEmpty(_headerData.ProcedureParameter))
                {
                    _headerData.ProcedureParameter = _headerData.ProcedureParameter + ",@" + txtProcedureParameter.Text + " " + ComboProcedureDataType.SelectedValue?.ToString();

                }
                else
                {
                    _headerData.ProcedureParameter = _headerData.ProcedureParameter + "@" + txtProcedureParameter.Text + " " + ComboProcedureDataType.SelectedValue?.ToString();
                }

                txtProcedureParameter.Text = "";
                // Resetting ItemsSource clears the chosen data type, so the next parameter has to
                // pick its own.
                ComboProcedureDataType.ItemsSource = null;
                ComboProcedureDataType.ItemsSource = DataTypesList();
                txtProcedureParameter.Focus();
            }
            else if (string.IsNullOrEmpty(txtProcedureParameter.Text) && ComboProcedureDataType.SelectedValue == null)
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter Input and DataType.");
                txtProcedureParameter.Focus();
            }
            else if (string.IsNullOrEmpty(txtProcedureParameter.Text))
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter Input");
                txtProcedureParameter.Focus();
            }
            else if (ComboProcedureDataType.SelectedValue == null)
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter DataType.");
                ComboProcedureDataType.Focus();
            }

        }

        /// <summary>
        /// Clears the whole parameter list; there is no way to remove a single parameter.
        /// </summary>
        private void btnfunParClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.ProcedureParameter = string.Empty;
        }

        private void miNotepad_Click(object sender, RoutedEventArgs e)
        {
            NotepadCallingProcess();
        }
        private void NotepadCallingProcess()
        {
        }
    }
}
