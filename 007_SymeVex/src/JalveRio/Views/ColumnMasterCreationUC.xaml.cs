/*
 * Lets a user create and edit rows of the column master table (FS_T_ColumnMst) from a WPF form
 * whose data context is a single ColumnMstData. The constructor loads existing rows into the list
 * view and fills the combo boxes from enums and helper lists. Save validates the fields, checks
 * that the name is unique and inserts through PrepareQueryHelper. Double-clicking a list item
 * reads the full row back into the same ColumnMstData and switches the form to Update mode, and
 * Clear switches it back to Save mode. The two checkboxes (non-posting and system table) decide
 * which save path runs and which table and column controls are shown.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using JalveRio.Helpers;
using JalveRio.Models;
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
    /// Interaction logic for ColumnMasterCreationUC.xaml
    /// </summary>
    public partial class ColumnMasterCreationUC : UserControl
    {
        /// <summary>
        /// Set as the data context of wpheader, so every handler reads the form's current values
        /// from it and writes loaded or reset values back into it.
        /// </summary>
        private ColumnMstData _headerData;
        private List<string> columnTypeList;      
        private ToolUserTransHelper _th;
        private ToolDesignerHelper _tth;
        private List<FunctionData> funNamesList;
        private List<MstType> mstTypeGroupList;
        /// <summary>
        /// In-memory copy of the rows loaded at startup plus the rows saved in this session. Find
        /// filters this list rather than querying the database again.
        /// </summary>
        private List<ColumnMstData> treelist;
        /// <summary>
        /// The list item last double-clicked. UpdateListViewData writes the edited values back into
        /// it and its Tag after a successful update.
        /// </summary>
        private ListViewItem editLvitem;
        private List<string> dataTypeList;
        private List<string> eventTypeList;
        private PrepareQueryHelper _pqh;
        private MSGHelper _msgh;
        /// <summary>
        /// Column names of the selected system table, reloaded whenever the table selection changes
        /// or the system table box is checked.
        /// </summary>
        private List<string> systablesColsList;
        
        /// <summary>
        /// Also used on double-click to map a stored ComponentName back to one of the entries the
        /// component combo offers.
        /// </summary>
        private List<string> componentTypesList;
        
        public ColumnMasterCreationUC()
        {
            InitializeComponent();

            _headerData = new ColumnMstData();
            wpheader.DataContext = _headerData;
            _th = new ToolUserTransHelper();
            treelist = new List<ColumnMstData>();
            // Only needs the database, so it can run before the combo boxes are filled.
            ListViewData();
            dataTypeList = new List<string>();
            // One entry per enum name. The same strings are what DataTypeValidation and
            // comboDataType_SelectionChanged compare against.
            foreach (FusilTransDataTypes sm in Enum.GetValues(typeof(FusilTransDataTypes)))
            {
                dataTypeList.Add(sm.ToString());
            }
            comboDataType.ItemsSource = dataTypeList;
            columnTypeList = new List<string>();
            foreach (FusilColumnTypes ct in Enum.GetValues(typeof(FusilColumnTypes)))
            {
                columnTypeList.Add(ct.ToString());
            }
            comboColumnType.ItemsSource = columnTypeList;
            funNamesList = _th.GetFunctionsList();
            comboFunction.ItemsSource = funNamesList;
            // Wired here instead of in markup. Chbxsystable_Checked and Chbxsystable_Unchecked
            // keep the system table controls in step with this box.
            chbxsystable.Checked += Chbxsystable_Checked;
            chbxsystable.Unchecked += Chbxsystable_Unchecked;
            // A new column starts out as non-posting.
            _headerData.NonPostingColumn = 1;

            // GetEventTypesList also stores its list in eventTypeList, which the double-click
            // handler later searches.
            comboEventType.ItemsSource = GetEventTypesList(); ;
            mstTypeGroupList = _tth.GetMstTypeGroupList();
            comboMstType.ItemsSource = mstTypeGroupList;

            componentTypesList = _tth.GetComponentsList();
            comboComponent.ItemsSource = componentTypesList;
            comboComponent.Focus();
        }

        /// <summary>
        /// Rebuilds eventTypeList from the FEventTypes names on every call and returns that same
        /// instance.
        /// </summary>
        private List<string> GetEventTypesList()
        {
            eventTypeList = new List<string>();
            foreach (FEventTypes ft in Enum.GetValues(typeof(FEventTypes)))
            {
                eventTypeList.Add(ft.ToString());
            }
            return eventTypeList;
        }

        /// <summary>
        /// Reloads the list from the database. Each item carries its ColumnMstData in Tag and the
        /// double-click handler, which is what makes it editable.
        /// </summary>
        private void ListViewData()
        {
            lvColumns.Items.Clear();
            treelist = GetColumnsData();
            foreach (var td in treelist)
            {
                ListViewItem tempitem = new ListViewItem();
                tempitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                tempitem.Content = td.ColumnName;
                tempitem.Tag = td;
                lvColumns.Items.Add(tempitem);
            }
        }

        /// <summary>
        /// Reads every row ordered by ColumnName but copies only ColumnName, DataType and
        /// ComponentName. The full row is read again on double-click. Returns an empty list when
        /// the query yields null or no rows.
        /// </summary>
        private List<ColumnMstData> GetColumnsData()
        {
            List<ColumnMstData> tempList = new List<ColumnMstData>();
            string query = "select * from dbo." + FTables.FS_T_ColumnMst.ToString() + " Order by ColumnName ";
            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
            DataTable dt = gdh.GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ColumnMstData tempCnddta = new ColumnMstData();
                    tempCnddta.ColumnName = dt.Rows[i]["ColumnName"].ToString();
                    tempCnddta.DataType = dt.Rows[i]["DataType"].ToString();
                    // A database NULL arrives as DBNull.Value, which is not null. It passes this
                    // check and its ToString gives an empty string.
                    if(dt.Rows[i]["ComponentName"]!=null)
                    {
                        tempCnddta.Component = dt.Rows[i]["ComponentName"].ToString();
                    }
                    tempList.Add(tempCnddta);
                }
            }
            return tempList;
        }

        /// <summary>
        /// Runs FieldsValidation, then the uniqueness check, then exactly one save path. If neither
        /// checkbox is checked, nothing is saved and no message is shown.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                if (ColumnNameValidation(_headerData.ColumnName))
                {
                    // The non-posting path takes precedence, and the return keeps the system table
                    // path from also inserting the same column.
                    if (chbxNonPostingColumns.IsChecked == true)
                    {
                        NonPostingColumns();
                        return;
                    }
                    if (chbxsystable.IsChecked == true)
                    {
                        CreateColumnInSystemTable();
                        return;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Fusil, "Column Name Already Exists. Please Enter Another Name.");
                    txtColumnName.Focus();
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL string literal, e.g.
        /// a'b becomes a''b. Null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The query returns 1 if a row with this name exists and 0 otherwise. The method returns
        /// true (name is free) for "0" or for an empty or null result, and false for "1" or any
        /// other text.
        /// </summary>
        private bool ColumnNameValidation(string name)
        {
            string query = " If exists(select * from dbo." + FTables.FS_T_ColumnMst.ToString() + " Where  ColumnName ='" + EscapeSqlValue(name) + "') select 1 else select 0 ";
            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
            string res = gdh.GetResultFromDB(query);
            if (!string.IsNullOrEmpty(res))
            {
                if (res.Equals("0"))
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
        /// Inserts the row. GetResultFromDB returning empty or null is taken as success, and any
        /// returned text as failure. On success the new name is appended to the list and the form
        /// is reset for the next entry.
        /// </summary>
        private void NonPostingColumns()
        {
            StringBuilder squery = new StringBuilder();
            squery.Append(InsertFusilColumnProperties());

            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
            string res = gdh.GetResultFromDB(squery.ToString());
            if (string.IsNullOrEmpty(res))
            {
                _msgh.MessageBox(MessageType.Fusil, "Column Created Succesfully.");

                AddFunDataToTreeAfterSave();
                Clear();
            }
            else
            {
                _msgh.MessageBox(MessageType.Fusil, "Please check details.");
            }
        }
        /// <summary>
        /// Same insert as NonPostingColumns, but only after a system table and then a table column
        /// are chosen. A missing table is reported before a missing column.
        /// </summary>
        private void CreateColumnInSystemTable()
        {
            if (!string.IsNullOrEmpty(_headerData.SysTableName))
            {
                if (!string.IsNullOrEmpty(_headerData.SysTableColumnName))
                {
                    StringBuilder squery = new StringBuilder();
                    squery.Append(InsertFusilColumnProperties());
                    GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
                    string res = gdh.GetResultFromDB(squery.ToString());
                    if (string.IsNullOrEmpty(res))
                    {
                        _msgh.MessageBox(MessageType.Fusil, "Column Created Succesfully.");

                        AddFunDataToTreeAfterSave();
                        Clear();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Fusil, "Please check details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Fusil, "Please Select TableColumn");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Fusil, "Please Select Table");
            }
        }

        /// <summary>
        /// Maps form properties to table columns and lets PrepareInsertQuery build the statement.
        /// String values go through GetStringValueForPosting, while MstTypeId and NonPostingColumn
        /// are passed as they are. It reads _headerData.Function.FunctionName and
        /// _headerData.MstType.Id directly, so both objects must be set before this runs.
        /// </summary>
        private string InsertFusilColumnProperties()
        {
            Dictionary<string, dynamic> dic = new Dictionary<string, dynamic>();
            dic.Add("ColumnName", _pqh.GetStringValueForPosting(_headerData.ColumnName));
            dic.Add("DataType", _pqh.GetStringValueForPosting(_headerData.DataType));
            dic.Add("ColumnType", _pqh.GetStringValueForPosting(_headerData.ColumnType));
            dic.Add("FunctionName", _pqh.GetStringValueForPosting(_headerData.Function.FunctionName));
            dic.Add("MstTypeId", _headerData.MstType.Id);
            dic.Add("Formula", _pqh.GetStringValueForPosting(_headerData.Formula));
            dic.Add("TableName", _pqh.GetStringValueForPosting(_headerData.SysTableName));
            dic.Add("TableColumnName", _pqh.GetStringValueForPosting(_headerData.SysTableColumnName));
            dic.Add("NonPostingColumn", _headerData.NonPostingColumn);
            dic.Add("EventType", _pqh.GetStringValueForPosting(_headerData.EventType));
            dic.Add("ComponentName", _pqh.GetStringValueForPosting(_headerData.Component));
            return _pqh.PrepareInsertQuery(FTables.FS_T_ColumnMst.ToString(), dic);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }
        /// <summary>
        /// Empties the form and returns it to Save mode: Save shown, Update hidden, name and data
        /// type editable, non-posting checked, and the system table box hidden.
        /// </summary>
        private void Clear()
        {
            _headerData.ColumnName = string.Empty;
            _headerData.DataType = null;
            _headerData.EventType = null;
            _headerData.Caption = string.Empty;
            _headerData.MstType = null;
            _headerData.TableName = null;
            _headerData.Formula = string.Empty;
            _headerData.ColumnType = null;
            _headerData.Function = null;
            _headerData.ExistingTable = 0;
            _headerData.NonPostingColumn = 0;
            _headerData.SystemTable = 0;
            chbxsystable.IsEnabled = true;
            txtColumnName.IsEnabled = true;
            comboDataType.IsEnabled = true;
            chbxNonPostingColumns.IsChecked = true;
            _headerData.Component = null;

            chbxNonPostingColumns.Visibility = Visibility.Visible;
            chbxNonPostingColumns.IsEnabled = true;
            chbxsystable.Visibility = Visibility.Collapsed;
            btnSave.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Collapsed;
            comboComponent.Focus();

        }

        /// <summary>
        /// Skips the name uniqueness check because the name box is locked in edit mode and the
        /// UPDATE finds its row by ColumnName.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                StringBuilder squery = new StringBuilder();
                // UpdateColumnPropertiesData already executes the UPDATE. The returned text is
                // sent again below, and an empty result is taken as success.
                squery.Append(UpdateColumnPropertiesData());

                GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
                string result = gdh.GetResultFromDB(squery.ToString());
                // On a non-empty result no message is shown and the form stays in edit mode.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Fusil, "Column Updated SuccessFully.");
                    UpdateListViewData();
                    Clear();
                    btnUpdate.Visibility = Visibility.Collapsed;
                    btnSave.Visibility = Visibility.Visible;
                }                
            }
        }

        /// <summary>
        /// Same check as ColumnNameValidation, except that the row whose EntityId matches the
        /// form's is left out. This lets a row keep its own name.
        /// </summary>
        private bool ColumnNameCheckInUpdate(string name)
        {
            string query = " If exists(select * from dbo." + FTables.FS_T_ColumnMst.ToString() + " Where  ColumnName ='" + EscapeSqlValue(name) + "' and EntityId != "+_headerData.EntityId+") select 1 else select 0 ";
            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
            string res = gdh.GetResultFromDB(query);
            if (!string.IsNullOrEmpty(res))
            {
                if (res.Equals("0"))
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
        /// Copies the edited values into the edited item's caption and its Tag object, so the list
        /// reflects the update without reloading from the database.
        /// </summary>
        private void UpdateListViewData()
        {
            if (editLvitem != null)
            {
                editLvitem.Content = _headerData.ColumnName;
                if (editLvitem.Tag != null)
                {
                    ColumnMstData cmd = editLvitem.Tag as ColumnMstData;
                    if(cmd != null)
                    {

                        cmd.ColumnName = _headerData.ColumnName;
                        cmd.Caption = _headerData.Caption;
                        cmd.ColumnName = _headerData.ColumnName;
                        cmd.DataType = _headerData.DataType;
                        cmd.ColumnType = _headerData.ColumnType;
                        cmd.MstType.Id = _headerData.MstType.Id; ;
                        cmd.MstType.Name = _headerData.MstType.Name;
                        cmd.Formula = _headerData.Formula;

                        // A non-posting column keeps the non-posting box checked after the update.
                        if (_headerData.NonPostingColumn == 1)
                        {
                            chbxNonPostingColumns.IsChecked =true;
                        }
                        cmd.Function.FunctionName = _headerData.Function.FunctionName;

                        cmd.Component = _headerData.Component;
                    }
                   
                }
            }
        }

        /// <summary>
        /// The WHERE clause finds the row by ColumnName. ColumnName, TableName, TableColumnName and
        /// NonPostingColumn are not part of the SET list, so an update never changes them.
        /// </summary>
        private string UpdateColumnPropertiesData()
        {
            Dictionary<string, dynamic> dic = new Dictionary<string, dynamic>();
            dic.Add("DataType", _pqh.GetStringValueForPosting(_headerData.DataType));
            dic.Add("ColumnType", _pqh.GetStringValueForPosting(_headerData.ColumnType));
            dic.Add("MstTypeId", _headerData.MstType.Id);
            dic.Add("Formula", _pqh.GetStringValueForPosting(_headerData.Formula));
            dic.Add("FunctionName", _pqh.GetStringValueForPosting(_headerData.Function.FunctionName));
            dic.Add("EventType", _pqh.GetStringValueForPosting(_headerData.EventType));
            dic.Add("ComponentName", _pqh.GetStringValueForPosting(_headerData.Component));

            string query = _pqh.PrepareUpdateQuery(FTables.FS_T_ColumnMst.ToString(), dic, " Where ColumnName = '" + EscapeSqlValue(_headerData.ColumnName) + "'");
            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
            gdh.ExecuteQueryFromDB(query);
            return query;
        }

        /// <summary>
        /// Checks in a fixed order (component, column name, data type, column type) and stops at
        /// the first failure. Each step shows its own message. Only a missing component moves focus
        /// back to its combo.
        /// </summary>
        private bool FieldsValidation()
        {
            if(!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.ColumnName))
                {
                    if (DataTypeValidation())
                    {
                        if(ColumnTypeValidation())
                        {
                            return true;
                        }
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Fusil, "Please enter Column Name.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Fusil, "Please Select Component.");
                comboComponent.Focus();   
            }
            return false;
        }

        /// <summary>
        /// A Function column needs a function name and a Formula column needs formula text. Any
        /// other type passes. Example: ColumnType "Formula" with an empty Formula shows "Please
        /// Enter Formula." and returns false.
        /// </summary>
        private bool ColumnTypeValidation()
        {
            bool cflag = false;
            if (!string.IsNullOrEmpty(_headerData.ColumnType))
            {
                if (_headerData.ColumnType.Equals(FusilColumnTypes.Function.ToString()))
                {
                    if (!string.IsNullOrEmpty(_headerData.Function.FunctionName))
                    {
                        cflag = true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Fusil, "Please Select Function.");
                        return false;
                    }
                }
                else if(_headerData.ColumnType.Equals(FusilColumnTypes.Formula.ToString()))
                {
                    if (!string.IsNullOrEmpty(_headerData.Formula))
                    {
                        cflag = true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Fusil, "Please Enter Formula.");
                        return false;
                    }
                }
                else
                {
                    cflag = true;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Fusil, "Please Select Column Type.");
            }
            return cflag;
        }

        /// <summary>
        /// Master and MasterList data types need a master type with Id above 0. Example: DataType
        /// "Master" with MstType.Id 0 shows "Please Select Mst Type." and returns false. Other data
        /// types pass as soon as one is chosen.
        /// </summary>
        private bool DataTypeValidation()
        {
            bool dflag = false;
            if (!string.IsNullOrEmpty(_headerData.DataType))
            {
                if (_headerData.DataType.Equals(FusilTransDataTypes.Master.ToString()) || _headerData.DataType.Equals(FusilTransDataTypes.MasterList.ToString()))
                {
                    if (_headerData.MstType.Id > 0)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Fusil, "Please Select Mst Type.");
                        return false;
                    }
                }
                else
                {
                    dflag = true;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Fusil, "Please Select DataType.");

            }
            return dflag;
        }

        /// <summary>
        /// Re-reads the whole row for the clicked name, with the master type name resolved by
        /// dbo.MstTypeGroupName. Each stored value is mapped to the matching entry of the list that
        /// feeds its combo, so the combos show the loaded row. The form then switches to Update
        /// mode.
        /// </summary>
        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = sender as ListViewItem;
            if (editLvitem != null)
            {
                if (editLvitem.Tag != null)
                {
                    ColumnMstData sv = editLvitem.Tag as ColumnMstData;

                    if (sv != null)
                    {
                        if (sv.ColumnName != null)
                        {
                            string query = "select *, ISNULL(dbo.MstTypeGroupName(MstTypeId),'') as MstTypeName, FunctionName as FunctionName  from dbo." + FTables.FS_T_ColumnMst.ToString() + "  Where ColumnName = '" + EscapeSqlValue(sv.ColumnName) + "'";
                            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
                            DataTable dt = gdh.GetDataTableByQuery(query);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                _headerData.ColumnName = sv.ColumnName;

                                if (dt.Columns.Contains("FunctionName"))
                                {
                                    string funid = dt.Rows[0]["FunctionName"].ToString();
                                    // Matches by FunctionName and takes the FunctionData instance
                                    // from funNamesList. With no match the function is cleared.
                                    List<FunctionData> temp = funNamesList.Where(x => x.FunctionName.Equals(funid)).ToList();
                                    if (temp.Count() > 0)
                                    {
                                        _headerData.Function = temp[0];
                                    }
                                    else
                                    {
                                        _headerData.Function = null;
                                    }
                                }
                                if (dt.Columns.Contains("ColumnType"))
                                {
                                    // With no matching column type the previous value is left in
                                    // place, unlike the function and event type lookups, which
                                    // clear theirs.
                                    List<string> temp = columnTypeList.Where(x => x.Equals(dt.Rows[0]["ColumnType"].ToString())).ToList();
                                    if (temp.Count() > 0)
                                    {
                                        _headerData.ColumnType = temp[0];
                                    }
                                }

                                if (dt.Columns.Contains("EventType"))
                                {
                                    List<string> temp = eventTypeList.Where(x => x.Equals(dt.Rows[0]["EventType"].ToString())).ToList();
                                    if (temp.Count() > 0)
                                    {
                                        _headerData.EventType = temp[0];
                                    }
                                    else
                                    {
                                        _headerData.EventType = null;
                                    }
                                }
                                if (dt.Columns.Contains("MstTypeId"))
                                {
                                    string funid = dt.Rows[0]["MstTypeId"].ToString();
                                    // Compares the Id as text with the stored MstTypeId, e.g. Id 5
                                    // matches "5". With no match the previous master type stays.
                                    List<MstType> temp = mstTypeGroupList.Where(x => x.Id.ToString().Equals(funid)).ToList();
                                    if (temp.Count() > 0)
                                    {
                                        _headerData.MstType = temp[0];
                                    }
                                   
                                }
                                if (dt.Columns.Contains("Formula"))
                                {
                                    _headerData.Formula = dt.Rows[0]["Formula"].ToString();
                                }
                                if (dt.Columns.Contains("NonPostingColumn"))
                                {
                                    // "1" means non-posting: the box stays checked but locked and
                                    // the data type stays editable. Anything else is a posting
                                    // column: the box is unchecked and locked, and both name and
                                    // data type are locked.
                                    if (dt.Rows[0]["NonPostingColumn"].ToString().Equals("1"))
                                    {
                                        chbxNonPostingColumns.IsChecked = true;
                                        chbxNonPostingColumns.IsEnabled = false;
                                        comboDataType.IsEnabled = true;
                                    }
                                    else
                                    {
                                        chbxNonPostingColumns.IsChecked = false;
                                        chbxNonPostingColumns.IsEnabled = false;
                                        txtColumnName.IsEnabled = false;
                                        comboDataType.IsEnabled = false;
                                    }
                                }
                                // The system table choice is not edited here, and the name is
                                // always locked because the UPDATE finds the row by it.
                                chbxsystable.Visibility = Visibility.Collapsed;
                                combosysTable.Visibility = Visibility.Collapsed;
                                combosysTableColumn.Visibility = Visibility.Collapsed;
                                txtColumnName.IsEnabled = false;
                                btnSave.Visibility = Visibility.Collapsed;
                                btnUpdate.Visibility = Visibility.Visible;
                                if (dt.Columns.Contains("DataType"))
                                {
                                    if (dataTypeList == null)
                                    {
                                        dataTypeList = new List<string>();
                                        dataTypeList.Add(dt.Rows[0]["DataType"].ToString());
                                    }
                                    List<string> temp = dataTypeList.Where(x => x.Equals(dt.Rows[0]["DataType"].ToString())).ToList();
                                    if (temp.Count() > 0)
                                    {
                                        _headerData.DataType = temp[0];
                                    }
                                }
                                if (dt.Columns.Contains("ComponentName"))
                                {
                                    // A stored component missing from componentTypesList clears
                                    // the component, which FieldsValidation then rejects on
                                    // update.
                                    List<string> temp = componentTypesList.Where(x => x.Equals(dt.Rows[0]["ComponentName"].ToString())).ToList();
                                    if (temp != null && temp.Count() > 0)
                                    {
                                        
                                        _headerData.Component = temp[0];
                                    }
                                    else
                                    {
                                        _headerData.Component = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting Handled cancels the whole text chunk if any character in it is not a letter or
        /// digit. For example "a_b" is rejected entirely.
        /// </summary>
        private void txtColumnName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }
        /// <summary>
        /// Empty text has no characters to reject, so it returns true.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (char c in text)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Space is blocked at the key level as well, so column names never contain spaces.
        /// </summary>
        private void txtColumnName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the panel for the chosen column type and clears the value belonging to the type
        /// that was hidden. This keeps a stale formula or function from being saved with another
        /// type.
        /// </summary>
        private void comboColumnType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.ColumnType != null && _headerData.ColumnType.Equals("Function"))
            {
                spFunction.Visibility = Visibility.Visible;
                spFunParameters.Visibility = Visibility.Visible;
                spFormula.Visibility = Visibility.Collapsed;
                _headerData.Formula = string.Empty;
            }
            else if (_headerData.ColumnType != null && _headerData.ColumnType.Equals("Formula"))
            {
                spFormula.Visibility = Visibility.Visible;
                spFunction.Visibility = Visibility.Collapsed;
                spFunParameters.Visibility = Visibility.Collapsed;
                _headerData.Function.FunctionParameter = string.Empty;
                _headerData.Function = null;
            }
            else
            {
                spFunction.Visibility = Visibility.Collapsed;
                spFunParameters.Visibility = Visibility.Collapsed;
                _headerData.Function.FunctionParameter = string.Empty;
                _headerData.Function = null;
                spFormula.Visibility = Visibility.Collapsed;
                _headerData.Formula = string.Empty;
            }
        }

        /// <summary>
        /// Copies FunctionParameter from the catalog entry with the same name into the selected
        /// function. With no match the parameter is emptied.
        /// </summary>
        private void comboFunction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(_headerData.Function!=null)
            {
                List<FunctionData> temp = funNamesList.Where(x => x.FunctionName.Equals(_headerData.Function.FunctionName)).ToList();
                if (temp != null && temp.Count() > 0)
                {                    
                    _headerData.Function.FunctionParameter = temp[0].FunctionParameter;
                }
                else
                {
                    _headerData.Function.FunctionParameter = string.Empty;
                }
            }
           
        }

        /// <summary>
        /// Master and MasterList show the master type panel. Every other type hides it and clears
        /// MstType. Currency additionally forces a non-posting column and locks that box.
        /// </summary>
        private void comboDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.DataType != null)
            {
                if (_headerData.DataType.Equals(FusilTransDataTypes.Master.ToString()) || _headerData.DataType.Equals(FusilTransDataTypes.MasterList.ToString()))
                {
                    spMstType.Visibility = Visibility.Visible;
                }
                else
                {
                    spMstType.Visibility = Visibility.Collapsed;
                    _headerData.MstType = null;
                    if (_headerData.DataType.Equals(FusilTransDataTypes.Currency.ToString()))
                    {
                        _headerData.NonPostingColumn = 1;
                        chbxNonPostingColumns.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the saved column to both the list view and treelist, so Find sees it without a
        /// reload. Its Tag holds only the name and component, and the full row is read on
        /// double-click.
        /// </summary>
        private void AddFunDataToTreeAfterSave()
        {
            ListViewItem tempitem = new ListViewItem();
            tempitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            tempitem.Content = _headerData.ColumnName;
            ColumnMstData cmd = new ColumnMstData();
            cmd.ColumnName = _headerData.ColumnName;
            cmd.Component = _headerData.Component;
            tempitem.Tag = cmd;
            treelist.Add(cmd);

            lvColumns.Items.Add(tempitem);
        }

        /// <summary>
        /// Case-insensitive substring filter over treelist. For example, a search for "amt" matches
        /// "TotalAmt", and an empty search shows every cached row. Items are rebuilt with the
        /// double-click handler attached.
        /// </summary>
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            lvColumns.Items.Clear();
            List<ColumnMstData> tempTreelist = treelist.Where(x => x.ColumnName.ToLower().Contains(txtSearch.Text.ToLower())).ToList();
            if (tempTreelist != null && tempTreelist.Count > 0)
            {
                foreach (var td in tempTreelist)
                {
                    ListViewItem tempitem = new ListViewItem();
                    tempitem.Content = td.ColumnName;
                    tempitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    tempitem.Tag = td;
                    lvColumns.Items.Add(tempitem);
                }
            }
        }

        /// <summary>
        /// Hides the system table controls. In Save mode it also resets the data type unless it is
        /// Currency, which itself requires non-posting, and rebinds a fresh list of all data type
        /// names.
        /// </summary>
        private void chbxNonPostingColumns_Checked(object sender, RoutedEventArgs e)
        {
            chbxsystable.Visibility = Visibility.Collapsed;
            combosysTable.Visibility = Visibility.Collapsed;
            combosysTableColumn.Visibility = Visibility.Collapsed;
            if (btnSave.Visibility == Visibility.Visible)
            {
                if (!FusilTransDataTypes.Currency.ToString().Equals(_headerData.DataType))
                {
                    _headerData.DataType = null;                   

                    List<string> tpdatatypelist = new List<string>();
                    foreach (FusilTransDataTypes sm in Enum.GetValues(typeof(FusilTransDataTypes)))
                    {
                        tpdatatypelist.Add(sm.ToString());
                    }
                    comboDataType.ItemsSource = tpdatatypelist;
                }
            }
        }

        /// <summary>
        /// Shows the system table controls. Setting the system table box to checked raises
        /// Chbxsystable_Checked, which loads the table list.
        /// </summary>
        private void chbxNonPostingColumns_Unchecked(object sender, RoutedEventArgs e)
        {
            chbxsystable.Visibility = Visibility.Visible;
            chbxsystable.IsChecked = true;
            combosysTable.Visibility = Visibility.Visible;
            combosysTableColumn.Visibility = Visibility.Visible;
            List<string> datatypelist = new List<string>();
            foreach (FusilTransDataTypes sm in Enum.GetValues(typeof(FusilTransDataTypes)))
            {
                datatypelist.Add(sm.ToString());
            }
            comboDataType.ItemsSource = datatypelist;
        }
        /// <summary>
        /// Hides and empties the table choice and checks the non-posting box again, so one of the
        /// two boxes is always back in a checked state.
        /// </summary>
        private void Chbxsystable_Unchecked(object sender, RoutedEventArgs e)
        {
            chbxsystable.IsChecked = false;
            combosysTable.Visibility = Visibility.Collapsed;
            combosysTableColumn.Visibility = Visibility.Collapsed;
            combosysTable.ItemsSource = null;
            chbxNonPostingColumns.IsChecked = true;
        }

        /// <summary>
        /// Loads the selectable tables and the column list for whatever table is currently in
        /// SysTableName.
        /// </summary>
        private void Chbxsystable_Checked(object sender, RoutedEventArgs e)
        {
            combosysTable.Visibility = Visibility.Visible;
            combosysTableColumn.Visibility = Visibility.Visible;
            combosysTable.ItemsSource = GetFToolMstList();
            systablesColsList = _tth.GetTableColNamesList(_headerData.SysTableName);
            combosysTableColumn.ItemsSource = systablesColsList;
        }

        /// <summary>
        /// Lists base tables whose names do not match FS_T%. In LIKE the underscore matches any
        /// single character, so a name such as FSxT... is also excluded.
        /// </summary>
        public List<string> GetFToolMstList()
        {
            List<string> ftoolmasterlists = new List<string>();
            string query = "select table_name from INFORMATION_SCHEMA.TABLES where TABLE_TYPE ='Base Table' and table_name not Like ('FS_T%') ";
            GetDataBaseResultHelper gdh = new GetDataBaseResultHelper();
            DataTable dt = gdh.GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ftoolmasterlists.Add(dt.Rows[i]["table_name"].ToString());
                }
            }
            return ftoolmasterlists;
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            _tth.TableColumnsList(_headerData.Tables);
        }

        /// <summary>
        /// Reloads the column list for the newly chosen table. A null selection leaves the previous
        /// list in place.
        /// </summary>
        private void combosysTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_headerData.SysTableName !=null)
            {
                systablesColsList = _tth.GetTableColNamesList(_headerData.SysTableName);
                combosysTableColumn.ItemsSource = systablesColsList;
            }
        }
    }
}
