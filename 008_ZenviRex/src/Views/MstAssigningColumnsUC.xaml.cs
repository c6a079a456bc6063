/*
 * Maintains assignments of master columns to form types: it lists the existing assignments in a
 * grid and lets the user save, edit or delete them. The constructor builds the layout through the
 * designer and loads three lookup lists (form types, columns, tabs). It then fills the grid; the
 * combo-box Loaded handler binds those lists later. Header button clicks reach HButtonProcess,
 * which saves, updates or clears, and grid menu clicks reach MenuItemClick, which edits or
 * deletes. Editing copies the selected row into the header values held in _configData and swaps
 * Save for Update. Saving and updating read those same header values back, validate them, build
 * SQL text and run it, then reload the grid and clear the header.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Collections.Generic;
using System.Windows;

using System.Xml.Linq;
using BelveLin.Helpers;
using System.Data;
using System.Linq;
using ZenviRex.Controls;
using System;
using CalveRel.Constants;
using System.Windows.Controls;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using System.Text;

namespace ZenviRex.Views
{
    /// <summary>
    /// Passes itself to the designer as `this` and overrides the base handlers. Each override first
    /// checks that Address starts with "H" (header controls) and then branches on the column name.
    /// </summary>
    public class MstAssigningColumnsUC : IMstInterfaces
    {
        /// <summary>
        /// Shared by every handler: HeaderColsList is searched to find controls by name, and
        /// _headerData holds the current header values that edit fills and that save or update
        /// read.
        /// </summary>
        public FMstFeaturesData _configData;
        private LandevelMstDesigner _dh;
        internal FIMstDevExpHelper _dexph;

        /// <summary>
        /// Loaded once in the constructor. They serve both as combo-box sources and as lookup
        /// tables when EditProcess maps a grid row back to combo selections.
        /// </summary>
        private List<CommonMstData> mstTypeList;
        private List<CommonMstData> columnIdList;
        private List<CommonMstData> ftabList;
        /// <summary>
        /// Starts at 0 and is passed to PrepareUpdationQuery when an update runs.
        /// </summary>
        private int editcoulmnId;
        public MstAssigningColumnsUC()
        {
            editcoulmnId = 0;
            _configData = new FMstFeaturesData(0);
            _dh = new LandevelMstDesigner(this);
            // System-defined columns must be added to _configData before Design builds the
            // controls from it.
            MstAssigningColumnsDesign assigningColumnsDesign = new MstAssigningColumnsDesign(this);
            assigningColumnsDesign.GetSystemDefinedColumns(_configData);
            Design();
            this.Loaded += LandevelCreateMstTypeUC_Loaded;
            // Controls exist only after Design, so the button lookup has to come after it. This
            // puts the form in new-entry mode: Save visible, Update collapsed.
            UpdateButtonVisibilityCollapsedProcess();
            // The lists are filled inside the constructor, before the control is loaded into the
            // visual tree, so the combo-box Loaded handler finds them populated.
            mstTypeList = GetTypeIdsList();
            columnIdList = GetExistingList();
            ftabList = GetFTabList();
            GetExistsData();

        }

        /// <summary>
        /// Calls the stored procedure with an empty Data element and the Get_MstAssignedColumns
        /// transaction type. It binds the result to the body grid only when rows come back; on a
        /// null or empty result the grid keeps whatever it showed before.
        /// </summary>
        private void GetExistsData()
        {
            MstBFD mstBFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            XElement messageObj = new XElement("Data");

            DataConnHelper db = new DataConnHelper();


            DataTable existColumnsData = db.GetDataTableFromDataBase(SPName.FI_SP_GetMstCore.ToString(), messageObj,
                TransType.Get_MstAssignedColumns.ToString());

            if (existColumnsData != null && existColumnsData.Rows.Count > 0)
            {
                _dexph.AssignMstDataTableGridControl(mstBFD, existColumnsData);
            }
        }

        /// <summary>
        /// Reads the column master ordered by name. Convert.ToInt32 accepts any numeric column type
        /// for ColumnId. A null or empty table yields an empty list.
        /// </summary>
        private List<CommonMstData> GetExistingList()
        {
            List<CommonMstData> list = new List<CommonMstData>();


            string sqlStr = " select ColumnId as ColumnId, ColumnName as ColumnName from dbo.FI_Mst_ColumnMst order by ColumnName";


            GetDataBaseResultHelper dbhelper = new GetDataBaseResultHelper();

            DataTable dtChal = dbhelper.GetDataTableByQuery(sqlStr);


            if (dtChal != null && dtChal.Rows.Count > 0)
            {
                for (int i = 0; i < dtChal.Rows.Count; i++)
                {
                    CommonMstData _cmdt = new CommonMstData();
                    _cmdt.Id = Convert.ToInt32(dtChal.Rows[i]["ColumnId"]);
                    _cmdt.Name = dtChal.Rows[i]["ColumnName"].ToString();

                    list.Add(_cmdt);
                }
            }

            return list;
        }


        /// <summary>
        /// Ids are 1-based positions in the order Enum.GetValues returns, which is by underlying
        /// value, not the enum values themselves. For example, members A = 0 and B = 5 get ids 1
        /// and 2.
        /// </summary>
        public List<CommonMstData> GetFDataTypeList()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            int id = 0;
            foreach (FDataTypes item in Enum.GetValues(typeof(FDataTypes)))
            {
                id++;
                CommonMstData _cmdt = new CommonMstData();
                _cmdt.Name = item.ToString();
                _cmdt.Id = id;

                list.Add(_cmdt);
            }

            return list;
        }
        /// <summary>
        /// Uses the same 1-based numbering, so every tab item has Id &gt; 0 and passes
        /// HeaderValidation. Tabs are stored by Name, so EditProcess matches them by Name rather
        /// than Id.
        /// </summary>
        public List<CommonMstData> GetFTabList()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            int id = 0;
            foreach (FTabs item in Enum.GetValues(typeof(FTabs)))
            {
                id++;
                CommonMstData _cmdt = new CommonMstData();
                _cmdt.Name = item.ToString();
                _cmdt.Id = id;

                list.Add(_cmdt);
            }

            return list;
        }

        /// <summary>
        /// Same 1-based numbering as the other enum lists, here over the column types.
        /// </summary>
        public List<CommonMstData> GetFcolumnTypeList()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            int id = 0;
            foreach (LandevelColumnTypes item in Enum.GetValues(typeof(LandevelColumnTypes)))
            {
                id++;
                CommonMstData _cmdt = new CommonMstData();
                _cmdt.Name = item.ToString();
                _cmdt.Id = id;

                list.Add(_cmdt);
            }

            return list;
        }

        /// <summary>
        /// Same 1-based numbering, here over the event types.
        /// </summary>
        public List<CommonMstData> GetEventTypesList()
        {
            List<CommonMstData> list = new List<CommonMstData>();
            int id = 0;
            foreach (FMstEventTypes item in Enum.GetValues(typeof(FMstEventTypes)))
            {
                id++;
                CommonMstData _cmdt = new CommonMstData();
                _cmdt.Name = item.ToString();
                _cmdt.Id = id;

                list.Add(_cmdt);
            }

            return list;
        }
        /// <summary>
        /// Unlike GetExistingList, this uses direct casts: TypeId must come back as int and Name as
        /// a non-null string. A DBNull name throws InvalidCastException.
        /// </summary>
        public List<CommonMstData> GetTypeIdsList()
        {
            List<CommonMstData> list = new List<CommonMstData>();


            // Unions tool master rows with menu items of MenuItemTypeId 1. The ORDER BY applies to
            // the combined result, so both sources are sorted together by Name. If two rows share
            // a TypeId, EditProcess picks the first in this order.
            string sqlStr = " select Name,TypeId  from dbo.FI_Mst_ToolMst" + System.Environment.NewLine +
                " union all" + System.Environment.NewLine +
                " select MenuItemName as Name,MenuItemId as TypeId from dbo.Menu  where MenuItemTypeId = 1 order by Name";


            GetDataBaseResultHelper dbhelper = new GetDataBaseResultHelper();

            DataTable dtChal = dbhelper.GetDataTableByQuery(sqlStr);


            if (dtChal != null && dtChal.Rows.Count > 0)
            {
                for (int i = 0; i < dtChal.Rows.Count; i++)
                {
                    CommonMstData _cmdt = new CommonMstData();
                    _cmdt.Id = (int)dtChal.Rows[i]["TypeId"];
                    _cmdt.Name = (string)dtChal.Rows[i]["Name"];

                    list.Add(_cmdt);
                }
            }

            return list;
        }
        /// <summary>
        /// Switches to new-entry mode. A missing control, or one that is not a Button, is skipped
        /// without error.
        /// </summary>
        private void UpdateButtonVisibilityCollapsedProcess()
        {
            var saveBtn = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), "Save") as UIElement;
            if (saveBtn != null)
            {
                if (saveBtn is Button)
                {
                    (saveBtn as Button).Visibility = Visibility.Visible;
                }
            }

            var updateButton = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updateButton != null)
            {
                if (updateButton is Button)
                {
                    (updateButton as Button).Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The mirror of UpdateButtonVisibilityCollapsedProcess: it hides Save and shows Update for
        /// edit mode. Called at the end of EditProcess.
        /// </summary>
        private void SaveAndUpdateButtonsVisibilityForUpdateProcess()
        {
            var saveBtn = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), "Save") as UIElement;
            if (saveBtn != null)
            {
                if (saveBtn is Button)
                {
                    (saveBtn as Button).Visibility = Visibility.Collapsed;
                }
            }

            var updateButton = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), "Update") as UIElement;
            if (updateButton != null)
            {
                if (updateButton is Button)
                {
                    (updateButton as Button).Visibility = Visibility.Visible;
                }
            }
        }
        private void LandevelCreateMstTypeUC_Loaded(object sender, RoutedEventArgs e)
        {
            FirstControlFocus();
        }
        /// <summary>
        /// A fresh helper is made with default(...) on each call, so nothing is kept between calls.
        /// </summary>
        private void FirstControlFocus()
        {
            LandevelMstDesignerHelper _fmdh = default(LandevelMstDesignerHelper);
            _fmdh.FirstControlFocus(this._configData.HeaderColsList.ToArray());
        }
        private void Design()
        {
            // Replaces the control's whole content with the designer's output. Any control lookup
            // by column name depends on this having run.
            this.Content = _dh.MstDesignProcess(_configData);
        }
        /// <summary>
        /// Binds the cached lists to the header combos named Columns (column master), HMstType
        /// (form types) and TabName (tabs). Other combos are left as they are, and the method
        /// returns 0 in every case.
        /// </summary>
        public override int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Columns":
                            _dexph.SetItemssourceToList(sender, this.columnIdList);
                            break;
                        case "HMstType":
                            _dexph.SetItemssourceToList(sender, this.mstTypeList);
                            break;
                        case "TabName":
                            _dexph.SetItemssourceToList(sender, this.ftabList);
                            break;
                        default:
                            break;
                    }

                }
            }
            return 0;

        }
        /// <summary>
        /// Header check boxes get no extra handling here; every call ends in the base handler.
        /// </summary>
        public override int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {

                }
            }
            return base.HCheckBoxProcess(sender, columnData, rowData, configData);
        }

        /// <summary>
        /// The linked controls are shown only when the DataType means "Combo" or "CustomCombo", and
        /// collapsed for every other type. When no DataType is selected, they keep their current
        /// visibility.
        /// </summary>
        private void DataTypeProcess(FMstColumnPropertiesData columnData)
        {
            // The selected DataType item's Name is passed through FDataTypeNames.Meant. The result
            // is compared against the two combo type names.
            string datatype = CalroVio.Enums.FDataTypeNames.Meant(_configData._headerData.GetCMDTValue(FTMstCols.DataType.ToString()).Name);

            if (!string.IsNullOrEmpty(datatype))
            {
                if (datatype == "Combo" || datatype == "CustomCombo")
                {
                    // Only linked controls whose parent is a StackPanel are toggled; any other
                    // parent is left unchanged.
                    if (columnData.LinkedColumnsList != null && columnData.LinkedColumnsList.Count() > 0)
                    {
                        for (int i = 0; i < columnData.LinkedColumnsList.Count(); i++)
                        {
                            if (columnData.LinkedColumnsList[i].ParentElement != null)
                            {
                                if (columnData.LinkedColumnsList[i].ParentElement is StackPanel)
                                    (columnData.LinkedColumnsList[i].ParentElement as StackPanel).Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
                else
                {
                    if (columnData.LinkedColumnsList != null && columnData.LinkedColumnsList.Count() > 0)
                    {
                        for (int i = 0; i < columnData.LinkedColumnsList.Count(); i++)
                        {
                            if (columnData.LinkedColumnsList[i].ParentElement != null)
                            {
                                if (columnData.LinkedColumnsList[i].ParentElement is StackPanel)
                                    (columnData.LinkedColumnsList[i].ParentElement as StackPanel).Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }


        public override int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return base.HLostKeyboardFocus(sender, columnData, rowData, configData);
        }


        /// <summary>
        /// Only the header DataType combo triggers the linked-control toggle. The base handler runs
        /// afterwards for every selection change.
        /// </summary>
        public override int HComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == FTMstCols.DataType.ToString())
                    {
                        DataTypeProcess(columnData);
                    }
                }
            }

            return base.HComboBoxSelectionChangedProcess(sender, columnData, rowData, configData);
        }

        public override object MenuItemClick(object sender, object gridControl)
        {
            return MenuItemClicksProcess(sender, gridControl);
        }
        /// <summary>
        /// Dispatches on the bar button's Content text: "Modify" edits and "Delete" deletes. Other
        /// captions, non-string content or other sender types do nothing, and the result is always
        /// null.
        /// </summary>
        private object MenuItemClicksProcess(object sender, object gridControl)
        {
            if (sender != null)
            {
                CustomBarButtonItem barBtn = sender as CustomBarButtonItem;
                if (barBtn != null)
                {
                    string content = barBtn.Content as string;
                    if (content != null)
                    {
                        switch (content)
                        {
                            case "Modify":
                                EditProcess(sender, gridControl);
                                break;
                            case "Delete":
                                DeleteProcess(sender, gridControl);
                                break;

                        }
                    }
                }
            }



            return null;
        }
        /// <summary>
        /// Copies the current grid row into the header values. After this, Update writes back to
        /// the same row through EntityId.
        /// </summary>
        private void EditProcess(object sender, object gridControl)
        {
            DataRow selectedItem = this._dexph.GetCurrentItemOfGridControl(gridControl);
            if (selectedItem != null && selectedItem.ItemArray != null)
            {
                if (selectedItem.Table.Columns.Contains(FTMstCols.EntityId.ToString()))
                {
                    // EntityId is stored as its string form, tagged Int32.
                    // PrepareMstAssigningColumnUpdateQuery later reads it back as a string and
                    // parses it to a long.
                    this._configData._headerData.AddMemberToDict(FTMstCols.EntityId.ToString(), FDataTypes.Int32.ToString(), selectedItem[FTMstCols.EntityId.ToString()].ToString());
                }
                if (selectedItem.Table.Columns.Contains(FTMstCols.ColumnId.ToString()))
                {
                    string coulmnId = selectedItem[FTMstCols.ColumnId.ToString()].ToString();
                    // Matches by string comparison of ids. For example, a row ColumnId of 7 gives
                    // "7", which selects the item whose Id.ToString() is "7". With no match the
                    // Columns selection is cleared.
                    var filteredList = columnIdList.Where(x => x.Id.ToString().Equals(coulmnId)).ToList();

                    if (filteredList != null && filteredList.Count > 0)
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.Columns.ToString(), filteredList[0]);
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.Columns.ToString(), null);
                    }
                }



                // This column is read without a Contains check, so the grid table must include
                // MstTypeId. Indexing a missing column throws ArgumentException.
                string MstType = selectedItem[FTMstCols.MstTypeId.ToString()].ToString();
                var filteredList2 = mstTypeList.Where(x => x.Id.ToString().Equals(MstType)).ToList();
                if (filteredList2 != null && filteredList2.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(FTMstCols.HMstType.ToString(), filteredList2[0]);

                }
                else
                {
                    // On a miss, this clears the HMstType key, the same key the hit branch sets,
                    // so a form type that is no longer listed leaves no selection in place.
                    _configData._headerData.AssignKeyValue(FTMstCols.HMstType.ToString(), null);
                }



                // Width and Position are copied as text. The save and update queries read them
                // back through GetIntTValue.
                if (selectedItem.Table.Columns.Contains(FTMstCols.Width.ToString()))
                {
                    _configData._headerData.AssignKeyValue(FTMstCols.Width.ToString(), selectedItem[FTMstCols.Width.ToString()].ToString());
                }
                if (selectedItem.Table.Columns.Contains(FTMstCols.Position.ToString()))
                {
                    _configData._headerData.AssignKeyValue(FTMstCols.Position.ToString(), selectedItem[FTMstCols.Position.ToString()].ToString());
                }



                if (selectedItem.Table.Columns.Contains(FTMstCols.TabName.ToString()))
                {
                    string TabName = selectedItem[FTMstCols.TabName.ToString()].ToString();
                    // Tabs are matched by Name because the stored value is the tab's name text, as
                    // PrepareMstAssigningColumnQuery writes it.
                    var filteredList = ftabList.Where(x => x.Name.Equals(TabName)).ToList();
                    if (filteredList != null && filteredList.Count > 0)
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.TabName.ToString(), filteredList[0]);
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(FTMstCols.TabName.ToString(), null);
                    }
                }
                // Runs only after every header value is set, so the form enters edit mode already
                // filled.
                SaveAndUpdateButtonsVisibilityForUpdateProcess();
            }
        }



        /// <summary>
        /// Makes the ColumnName text box writable and the DataType combo enabled again. A missing
        /// control, or one of another type, is skipped.
        /// </summary>
        private void ClearProcess()
        {
            object columnNameControl = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), FTMstCols.ColumnName.ToString());
            if (columnNameControl != null)
            {
                if (columnNameControl is TextBox)
                {
                    (columnNameControl as TextBox).IsReadOnly = false;
                }
            }
            object dataTypeControl = _dh.GetControlByColumnName(this._configData.HeaderColsList.ToArray(), FTMstCols.DataType.ToString());
            if (dataTypeControl != null)
            {
                if (dataTypeControl is ComboBox)
                {
                    (dataTypeControl as ComboBox).IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Acts only when the row has an EntityId that parses as a long. Because the parsed number
        /// is what goes into the statement, for example 42 gives "... where EntityId = 42".
        /// Otherwise nothing happens.
        /// </summary>
        private void DeleteProcess(object sender, object gridControl)
        {
            DataRow selectedItem = this._dexph.GetCurrentItemOfGridControl(gridControl);
            if (selectedItem != null && selectedItem.ItemArray != null)
            {
                long entityId;
                if (selectedItem.Table.Columns.Contains(FTMstCols.EntityId.ToString())
                    && long.TryParse(selectedItem[FTMstCols.EntityId.ToString()].ToString(), out entityId))
                {
                    string sqlStr = " delete from dbo.FI_Mst_DataStructure where EntityId = " + entityId;

                    GetDataBaseResultHelper dbhelper = new GetDataBaseResultHelper();
                    var retVal = dbhelper.ExecuteQueryFromDB(sqlStr);

                    // An empty result from ExecuteQueryFromDB is treated as success. Only then is
                    // the row removed from the local table, the grid refreshed and a message
                    // shown. Any other result leaves the row in place with no message.
                    if (string.IsNullOrEmpty(retVal))
                    {
                        selectedItem.Delete();
                        MstBFD mstBFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                        _dexph.RefreshBodyDataSource(mstBFD);
                        MSGHelper _msgh = default(MSGHelper);
                        _msgh.MessageBox(MessageType.Success, " Assigned Column Removed Successfully.");
                    }
                }
            }
        }
        /// <summary>
        /// Routes the header buttons. For Clear, the order is: empty the header values, return to
        /// new-entry mode, then unlock the ColumnName and DataType fields.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Save":
                            SaveProcess();
                            break;
                        case "Update":
                            UpdateProcess();
                            break;
                        case "Clear":
                            _dh._fdh.HeaderClearProcess(this._configData);
                            UpdateButtonVisibilityCollapsedProcess();
                            ClearProcess();
                            break;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// HeaderValidation shows its own message when it fails. The duplicate check runs only
        /// after it passes. On success the grid is reloaded and the header cleared; the buttons
        /// stay in new-entry mode, since Save is only visible in that mode.
        /// </summary>
        private void SaveProcess()
        {
            if (HeaderValidation())
            {
                if (AssignColumnValidation())
                {
                    string sqlStr = PrepareSavingQuery();

                    GetDataBaseResultHelper dbhelper = new GetDataBaseResultHelper();
                    var retVal = dbhelper.ExecuteQueryFromDB(sqlStr);

                    if (string.IsNullOrEmpty(retVal))
                    {
                        GetExistsData();
                        _dh._fdh.HeaderClearProcess(this._configData);
                        MSGHelper _msgh = default(MSGHelper);
                        _msgh.MessageBox(MessageType.Success, "Column Created Successfully.");
                    }
                }
                else
                {
                    // Reached when AssignColumnValidation returns false, which includes any
                    // non-"0" result from the stored procedure.
                    MSGHelper _msgh = default(MSGHelper);
                    _msgh.MessageBox(MessageType.Success, "MstType And Column Already Exists.");

                }
            }
        }
        /// <summary>
        /// Runs only HeaderValidation, not the duplicate check that Save uses. After a successful
        /// update it reloads the grid, clears the header and returns to new-entry mode.
        /// </summary>
        private void UpdateProcess()
        {
            if (HeaderValidation())
            {
                string sqlStr = PrepareUpdationQuery(this.editcoulmnId);

                GetDataBaseResultHelper dbhelper = new GetDataBaseResultHelper();
                var retVal = dbhelper.ExecuteQueryFromDB(sqlStr);

                if (string.IsNullOrEmpty(retVal))
                {
                    GetExistsData();
                    _dh._fdh.HeaderClearProcess(this._configData);
                    UpdateButtonVisibilityCollapsedProcess();
                    MSGHelper _msgh = default(MSGHelper);
                    _msgh.MessageBox(MessageType.Success, "Column Updated Successfully.");
                }
            }
        }

        /// <summary>
        /// Checks in a fixed order, MstType, then Columns, then TabName, and stops at the first
        /// item whose Id is not positive, showing that field's message. An unselected item is
        /// expected to carry Id 0 or less.
        /// </summary>
        private bool HeaderValidation()
        {
            CommonMstData selItem1 = _configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString());
            if (selItem1.Id > 0)
            {
                CommonMstData selItem2 = _configData._headerData.GetCMDTValue(FTMstCols.Columns.ToString());
                if (selItem2.Id > 0)
                {
                    CommonMstData selItem3 = _configData._headerData.GetCMDTValue(FTMstCols.TabName.ToString());
                    if (selItem3.Id > 0)
                    {
                        return true;

                    }
                    MSGHelper _msgh4 = default(MSGHelper);
                    _msgh4.MessageBox(MessageType.Success, " Please enter TabName.");
                    return false;
                }
                MSGHelper _msgh3 = default(MSGHelper);
                _msgh3.MessageBox(MessageType.Success, " Please enter Columns.");
                return false;
            }
            MSGHelper _msgh2 = default(MSGHelper);
            _msgh2.MessageBox(MessageType.Success, " Please enter MstType.");
            return false;
        }

        /// <summary>
        /// Sends the chosen TypeId and ColumnId to the stored procedure's
        /// Validate_MstAssignedColumns transaction. Only the exact string "0" counts as no existing
        /// pair. For example, "1" or a null result returns false and blocks the save.
        /// </summary>
        private bool AssignColumnValidation()
        {
            long colId = _configData._headerData.GetCMDTValue(FTMstCols.Columns.ToString()).Id;
            long mstTypeId = _configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).Id;


            XElement parm1 = new XElement("Data",
                new XAttribute("TypeId", mstTypeId),
                new XAttribute(FTMstCols.ColumnId.ToString(), colId));

            DataConnHelper db = new DataConnHelper();


            var retVal = db.GetResultFromDataBase(SPName.FI_SP_GetMstCore.ToString(), parm1,
                TransType.Validate_MstAssignedColumns.ToString());

            if (retVal == "0")
            {
                return true;
            }
            return false;


        }
        /// <summary>
        /// Wraps the insert statement; AppendLine adds a trailing newline to it.
        /// </summary>
        private string PrepareSavingQuery()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.AppendLine(PrepareMstAssigningColumnQuery());


            return strBuilder.ToString();

        }




        /// <summary>
        /// Wraps the update statement built by PrepareMstAssigningColumnUpdateQuery, which finds
        /// the target row by EntityId from the header values.
        /// </summary>
        private string PrepareUpdationQuery(int columnId)
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.AppendLine(PrepareMstAssigningColumnUpdateQuery());


            return strBuilder.ToString();

        }

        /// <summary>
        /// Builds the insert for FI_Mst_DataStructure from the header values. Ids are added as
        /// numbers, while the tab name is added as its Name text wrapped in single quotes.
        /// </summary>
        private string PrepareMstAssigningColumnQuery()
        {
            Dictionary<string, object> keyValuesMessage = new Dictionary<string, object>();

            keyValuesMessage.Add(FTMstTableColumns.MstTypeId.ToString(), this._configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).Id);
            keyValuesMessage.Add(FTMstCols.ColumnId.ToString(), this._configData._headerData.GetCMDTValue(FTMstCols.Columns.ToString()).Id);
            keyValuesMessage.Add(FTMstTableColumns.TabName.ToString(), "'" + this._configData._headerData.GetCMDTValue(FTMstCols.TabName.ToString()).Name + "'");
            // Position and Width come from GetIntTValue, which reads back the text that
            // EditProcess or the user put in those fields.
            keyValuesMessage.Add(FTMstTableColumns.Position.ToString(), this._configData._headerData.GetIntTValue(FTMstCols.Position.ToString()));
            keyValuesMessage.Add(FTMstTableColumns.Width.ToString(), this._configData._headerData.GetIntTValue(FTMstCols.Width.ToString()));

            PrepareQueryHelper prepareQueryHelper = default(PrepareQueryHelper);

            return prepareQueryHelper.PrepareInsertQuery(FTMstTables.FI_Mst_DataStructure.ToString(), keyValuesMessage);
        }



        /// <summary>
        /// Uses the same value set as the insert, limited to one row by EntityId.
        /// </summary>
        private string PrepareMstAssigningColumnUpdateQuery()
        {
            Dictionary<string, object> keyValuesMessage = new Dictionary<string, object>();

            keyValuesMessage.Add(FTMstTableColumns.MstTypeId.ToString(), this._configData._headerData.GetCMDTValue(FTMstCols.HMstType.ToString()).Id);
            keyValuesMessage.Add(FTMstCols.ColumnId.ToString(), this._configData._headerData.GetCMDTValue(FTMstCols.Columns.ToString()).Id);
            keyValuesMessage.Add(FTMstTableColumns.TabName.ToString(), "'" + this._configData._headerData.GetCMDTValue(FTMstCols.TabName.ToString()).Name + "'");
            keyValuesMessage.Add(FTMstTableColumns.Position.ToString(), this._configData._headerData.GetIntTValue(FTMstCols.Position.ToString()));
            keyValuesMessage.Add(FTMstTableColumns.Width.ToString(), this._configData._headerData.GetIntTValue(FTMstCols.Width.ToString()));

            long entityId;
            // If EntityId is missing or not numeric, TryParse leaves 0, giving " where EntityId
            // =0". For example, "42" gives " where EntityId =42".
            long.TryParse(this._configData._headerData.GetStringTValue(FTMstCols.EntityId.ToString()), out entityId);
            string whereQuery = " where " + FTMstTableColumns.EntityId.ToString() + " =" + entityId;
            PrepareQueryHelper prepareQueryHelper = default(PrepareQueryHelper);

            return prepareQueryHelper.PrepareUpdateQuery(FTMstTables.FI_Mst_DataStructure.ToString(), keyValuesMessage, whereQuery);
        }


    }
}
