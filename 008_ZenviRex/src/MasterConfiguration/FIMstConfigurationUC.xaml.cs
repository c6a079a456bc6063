/*
 * Lets a user edit the stored screen configuration of one master for one user role, then saves it
 * back. The constructor builds the layout from _configData through the designer and attaches one
 * shared context menu to both column tabs. Get, RestoreDefault and the Win_Loaded path fill three
 * tab bodies: two column tabs and a properties tab. Popups for group and default values hand the
 * edited row and their own feature data between the open call and the Ok handler through fields.
 * Rows are loaded Unchanged and are flagged Modified only when marked or edited, and only Modified
 * rows are serialised into the JSON that is saved.
 */
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using ZenviRex.Views;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.MasterConfiguration
{
    public class FIMstConfigurationUC : IMstInterfaces
    {
        /// <summary>
        /// Feature data of the main screen. Its _headerData holds the selected Master and UserRole,
        /// and it is passed to GetBFD to reach each tab body.
        /// </summary>
        public FMstFeaturesData _configData;
        /// <summary>
        /// Builds grids from feature data. Its _fdh clears all bodies of _configData before they
        /// are refilled.
        /// </summary>
        LandevelMstDesigner _dh;
        /// <summary>
        /// Resolves a tab body by name and gives access to its data table and row count. It also
        /// attaches the context menu.
        /// </summary>
        FIMstDevExpHelper _dexph;
        /// <summary>
        /// Loaded once in the constructor and handed unchanged to every UserRole combo box that
        /// loads.
        /// </summary>
        public List<CommonMstData> userrolesList;
        /// <summary>
        /// Main window opened by GettingConfigurationValuesOfSelectedTransactionNew.
        /// SaveProcess(int) closes it after a successful save.
        /// </summary>
        CustomWindow win;
        /// <summary>
        /// Set to true after every Save button press, whether or not validation passed, and again
        /// by SaveMsgAndClearProcess.
        /// </summary>
        public bool saveClicked = false;
        MSGHelper _msgh;
        /// <summary>
        /// Supplies feature data for the Get and RestoreDefault buttons. When it is null, an empty
        /// FMstFeaturesData(0) is used instead.
        /// </summary>
        readonly IMstConfig _ifusilConfig;
        /// <summary>
        /// One menu shared by both column tabs. Its Tag is expected to hold the DataRowView the
        /// menu was opened on, and both click handlers read it.
        /// </summary>
        ContextMenu defValcontextMenu;
        /// <summary>
        /// Row whose group value popup is open. HComboBoxLoadedProcess also reads it to fill and
        /// preselect the GroupValue combo while the popup builds.
        /// </summary>
        DataRow _groupValRowData;
        /// <summary>
        /// Feature data behind the group value popup. btnOk_Click reads the chosen list from it.
        /// </summary>
        FMstFeaturesData gvconfigData;
        /// <summary>
        /// Row whose default value popup is open. DVOKClickProcess writes the chosen value back
        /// into it.
        /// </summary>
        DataRow _defValRowData;
        /// <summary>
        /// Feature data behind the default value popup. It is seeded with the current value and
        /// read back on Ok.
        /// </summary>
        FMstFeaturesData dvconfigData;
        /// <summary>
        /// Column name of the row being edited in the default value popup. Both the seeding switch
        /// and the read-back switch choose their header key from it.
        /// </summary>
        string _rowColName;
        CustomWindow dvcwin;
        /// <summary>
        /// Configuration handed to GettingConfigurationValuesOfSelectedTransactionNew. It is held
        /// here until Win_Loaded can put it into the bodies.
        /// </summary>
        FMstFeaturesData _transconfigData;
        /// <summary>
        /// The order matters: the system columns must be in _configData before Design builds the
        /// grid, and the context menu is attached only after the bodies exist. A failure is shown
        /// to the user and then rethrown, so the caller still sees the exception.
        /// </summary>
        public FIMstConfigurationUC(IMstConfig iconfig)
        {
            try {
                defValcontextMenu = new ContextMenu { Background = (System.Windows.Media.Brush)System.Windows.Media.Brushes.LightYellow };
                _ifusilConfig = iconfig;
                _configData = new FMstFeaturesData(0);
                _dh = new LandevelMstDesigner(this);
                FIMstConfigDesign configdesign = new FIMstConfigDesign();
                // Adds the system-defined columns to _configData, so the grid built by Design
                // includes them.
                configdesign.GetSystemDefinedColumns(_configData);
                userrolesList = GetUserRolesList();
                Design();
                                // Each tab gets its own new pair of menu items, but both tabs
                                // share defValcontextMenu and therefore share its Tag.
                                MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
                _dexph.AddContextMenuToDefaultValue(bfd, defValcontextMenu, GetDefValMenuItem(), GetGroupValMenuItem());
                MstBFD bfd1 = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName1.ToString(), _configData);
                _dexph.AddContextMenuToDefaultValue(bfd1, defValcontextMenu, GetDefValMenuItem(), GetGroupValMenuItem()); }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); throw; }
        }
        private MenuItem GetGroupValMenuItem()
        {
            var menuItem = new MenuItem() { Name = "AssignGroupValue", Header = "Assign Group Value" };
            menuItem.Click += assGVMenuItem_Click;
            return menuItem;
        }
        /// <summary>
        /// Opens the group value popup for the row under the menu. Only rows whose MstTypeGroup
        /// converts to a number greater than zero are handled, so rows that are not backed by a
        /// master are ignored.
        /// </summary>
        void assGVMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (defValcontextMenu.Tag != null)
            {
                var row = defValcontextMenu.Tag as DataRowView;
                if (row != null)
                {
                    var dataRow = row.Row;
                    int mstTypeId = 0;
                    mstTypeId = Convert.ToInt32(dataRow[FIMstConfigEnums.MstTypeGroup.ToString()]);
                    if (mstTypeId > 0)
                    {
                        GetGroupValueWindow(mstTypeId, dataRow);
                    }
                }
            }
        }
        /// <summary>
        /// The row is stored before the popup is built, because HComboBoxLoadedProcess reads
        /// _groupValRowData while the popup's GroupValue combo loads. The popup's columns depend on
        /// the row's DataType. The dialog is modal, and btnOk_Click applies the result.
        /// </summary>
        void GetGroupValueWindow(int mstTypeId, DataRow rowData)
        {
            _groupValRowData = rowData;
            if (mstTypeId > 0)
            {
                string colName = rowData[FIMstConfigEnums.ColumnName.ToString()].ToString();
                gvconfigData = new FMstFeaturesData(0);
                gvconfigData = new FIMstConfigDesign(this).GetGroupValueCols(gvconfigData,  rowData["DataType"].ToString());
                // This local win shadows the field of the same name, so the main window reference
                // stays intact.
                CustomWindow win = new CustomWindow(_dh.MstDesignProcess(gvconfigData), "Ok", "Close", "Assign " + colName + " Group Value") { Height = 300, Width = 300 };
                win.btnOk.Click += btnOk_Click;
                win.ShowDialog();
            }
        }
        /// <summary>
        /// Joins the list held in the popup's GroupValue value into a comma-separated name string
        /// and id string. For example, items {4,"A"} and {9,"B"} give "A,B" and "4,9", and an empty
        /// list writes two empty strings. Assigning a column turns an Unchanged row into Modified,
        /// so the row will be saved.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_groupValRowData != null)
            {
                FMstValuesData Gval = gvconfigData._headerData.GetValue(FIMstConfigEnums.GroupValue.ToString());
                if (Gval != null && Gval.TValue != null && Gval.TValue is List<CommonMstData>)
                {
                    string nameStr = string.Empty;
                    string idStr = string.Empty;
                    List<CommonMstData> list = Gval.TValue as List<CommonMstData>;
                    // Only the last item gets no trailing comma, which keeps the id string in the
                    // exact form that GetGroupValuesList splits and matches.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i + 1 < list.Count)
                        {
                            nameStr = nameStr + list[i].Name + ",";
                            idStr = idStr + list[i].Id.ToString() + ",";
                        }
                        else
                        {
                            nameStr = nameStr + list[i].Name;
                            idStr = idStr + list[i].Id.ToString();
                        }
                    }
                    // Each target column is written only if the row's table has it.
                    if (_groupValRowData.Table.Columns.Contains(FIMstConfigEnums.GroupValue.ToString()))
                    {
                        _groupValRowData[FIMstConfigEnums.GroupValue.ToString()] = nameStr;
                    }
                    if (_groupValRowData.Table.Columns.Contains(FIMstConfigEnums.GroupValueIds.ToString()))
                    {
                        _groupValRowData[FIMstConfigEnums.GroupValueIds.ToString()] = idStr;
                    }
                }
            }
        }
        private MenuItem GetDefValMenuItem()
        {
            var menuItem = new MenuItem() { Name = "AssignDefaultValue", Header = "Assign Default Value" };
            menuItem.Click += assDVMenuItem_Click;
            return menuItem;
        }
        /// <summary>
        /// Before the default value popup opens, a dependent column gets the current default of its
        /// parent. LocationId takes the default id of the WarehouseId row, and BinId or
        /// "StorageBin" takes that of the LocationId row. For example, if the WarehouseId row has
        /// DefaultValueId "12", clicking LocationId sets row["WarehouseId"] = 12, which
        /// GetDefaultValueWindow then places into the popup.
        /// </summary>
        void assDVMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (defValcontextMenu.Tag != null)
            {
                var row = defValcontextMenu.Tag as DataRowView;
                if (row != null)
                {
                    var dataRow = row.Row;
                    int mstTypeId = 0;
                    if (dataRow != null)
                    {
                        mstTypeId = Convert.ToInt32(dataRow[FIMstConfigEnums.MstTypeGroup.ToString()]);
                    }
                    if (mstTypeId > 0)
                    {
                        string colName = dataRow[FIMstConfigEnums.ColumnName.ToString()].ToString();
                        // The parent rows are looked up only in the first column tab
                        // (TabItemName), not in TabItemName1.
                        MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
                        CommonMstData cmst = new CommonMstData();
                        if (colName.Equals(CalroVio.Enums.FCols.LocationId.ToString()))
                        {
                            DataTable dTable = _dexph.GetBodyDataSource(bfd);
                            if (dTable != null && dTable.Rows.Count > 0)
                            {
                                var tmpDRow = dTable.AsEnumerable().Where(x => x[FIMstConfigEnums.ColumnName.ToString()].Equals(CalroVio.Enums.FCols.WarehouseId.ToString())).ToList();
                                if (tmpDRow != null && tmpDRow.Count > 0)
                                {
                                    long id = 0;
                                    string strval = tmpDRow[0][FIMstConfigEnums.DefaultValue.ToString()].ToString();
                                    // TryParse leaves id at 0 when the parent has no default id,
                                    // so an empty parent passes 0.
                                    long.TryParse(tmpDRow[0][FIMstConfigEnums.DefaultValueId.ToString()].ToString(), out id);
                                    cmst.Id = id;
                                    cmst.Name = strval;
                                    if (!dataRow.Table.Columns.Contains(FIMstConfigEnums.ColumnName.ToString()))
                                    {
                                        dataRow.Table.Columns.Add(FIMstConfigEnums.ColumnName.ToString());
                                    }
                                    // Writes into the clicked row's column named after the parent
                                    // column, such as "WarehouseId". That column name comes from
                                    // the parent row's ColumnName value.
                                    dataRow[tmpDRow[0][FIMstConfigEnums.ColumnName.ToString()].ToString()] = cmst.Id;
                                }
                            }
                        }
                        if (colName.Equals(CalroVio.Enums.FCols.BinId.ToString()) || colName.Equals("StorageBin"))
                        {
                            DataTable dTable = _dexph.GetBodyDataSource(bfd);
                            if (dTable != null && dTable.Rows.Count > 0)
                            {
                                var tmpDRow = dTable.AsEnumerable().Where(x => x[FIMstConfigEnums.ColumnName.ToString()].Equals(CalroVio.Enums.FCols.LocationId.ToString())).ToList();
                                if (tmpDRow != null && tmpDRow.Count > 0)
                                {
                                    long id = 0;
                                    string strval = tmpDRow[0][FIMstConfigEnums.DefaultValue.ToString()].ToString();
                                    long.TryParse(tmpDRow[0][FIMstConfigEnums.DefaultValueId.ToString()].ToString(), out id);
                                    cmst.Id = id;
                                    cmst.Name = strval;
                                    if (!dataRow.Table.Columns.Contains(FIMstConfigEnums.ColumnName.ToString()))
                                    {
                                        dataRow.Table.Columns.Add(FIMstConfigEnums.ColumnName.ToString());
                                    }
                                    dataRow[tmpDRow[0][FIMstConfigEnums.ColumnName.ToString()].ToString()] = cmst.Id;
                                }
                            }
                        }
                        // The popup title and key selection use the clicked row's own ColumnName.
                        GetDefaultValueWindow(mstTypeId, dataRow, dataRow[FIMstConfigEnums.ColumnName.ToString()].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Builds the default value popup from the type id, column, assigned group ids and data
        /// type, then seeds it with the row's current default. For LocationId and BinId, the parent
        /// id stored on the row is added under the parent's key, and the current value is
        /// preselected under the column's own key. Other columns use the DefaultValue key: a
        /// master-backed row gets an id/name pair, and a plain row gets its text.
        /// </summary>
        void GetDefaultValueWindow(int mstTypeId, DataRow rowData, string colName)
        {
            _rowColName = colName;
            _defValRowData = rowData;
            dvconfigData = new FMstFeaturesData(0);
            // The row's GroupValueIds string, which may be empty, is passed to GetDefaultValueCols
            // so the popup is built with the row's assigned groups.
            string GroupValueIds = _defValRowData[FIMstConfigEnums.GroupValueIds.ToString()].ToString();
            dvconfigData = new FIMstConfigDesign(this).GetDefaultValueCols(dvconfigData, mstTypeId, colName, GroupValueIds,rowData["DataType"].ToString());
            CustomGrid grid = _dh.MstDesignProcess(dvconfigData);
            string colstr = string.Empty;
            // Picks the parent column to seed: WarehouseId for LocationId and LocationId for
            // BinId. The default branch is not used further, because only the two named columns
            // reach the parent-seeding branch.
            switch (_rowColName)
            {
                case "LocationId":
                    colstr = CalroVio.Enums.FCols.WarehouseId.ToString();
                    break;
                case "BinId":
                    colstr = CalroVio.Enums.FCols.LocationId.ToString();
                    break;
                default:
                    colstr = FIMstConfigEnums.DefaultValue.ToString();
                    break;
            }
            if (_rowColName.Equals(CalroVio.Enums.FCols.LocationId.ToString()) || _rowColName.Equals(CalroVio.Enums.FCols.BinId.ToString()))
            {
                // The parent value is added as a String member and taken straight from the row's
                // parent column, which assDVMenuItem_Click filled.
                dvconfigData._headerData.AddMemberToDict(colstr, CalroVio.Enums.FDataTypes.String.ToString(), _defValRowData[colstr]);
                CommonMstData cmst = new CommonMstData();
                long id = 0;
                string strval = _defValRowData[FIMstConfigEnums.DefaultValue.ToString()].ToString();
                long.TryParse(_defValRowData[FIMstConfigEnums.DefaultValueId.ToString()].ToString(), out id);
                cmst.Id = id;
                cmst.Name = strval;
                // A current default is preselected only when its id parses to a value greater than
                // 0. Empty, "0" or non-numeric ids leave the popup unselected.
                if (id > 0)
                {
                    dvconfigData._headerData.AssignKeyValue(_rowColName, cmst);
                }
            }
            else
            {
                // A master-backed row (MstTypeGroup greater than 0) preselects an id/name pair.
                // Other rows get the raw DefaultValue text.
                if (Convert.ToInt32(_defValRowData[FIMstConfigEnums.MstTypeGroup.ToString()]) > 0)
                {
                    CommonMstData cmst = new CommonMstData();
                    long id = 0;
                    string strval = _defValRowData[FIMstConfigEnums.DefaultValue.ToString()].ToString();
                    long.TryParse(_defValRowData[FIMstConfigEnums.DefaultValueId.ToString()].ToString(), out id);
                    cmst.Id = id;
                    cmst.Name = strval;
                    if (id > 0)
                    {
                        dvconfigData._headerData.AssignKeyValue(FIMstConfigEnums.DefaultValue.ToString(), cmst);
                    }
                }
                else
                {
                    string strval = _defValRowData[FIMstConfigEnums.DefaultValue.ToString()].ToString();
                    dvconfigData._headerData.AssignKeyValue(FIMstConfigEnums.DefaultValue.ToString(), strval);
                }
            }
            dvcwin = new CustomWindow(grid, "Ok", "Close", "Assign " + colName + " Default Value") { Height = 300, Width = 300 };
            // The window is kept in dvcwin, and Ok runs DVOKClickProcess.
            dvcwin.btnOk.Click += btnDefValuOk_Click;
            dvcwin.ShowDialog();
        }
        void btnDefValuOk_Click(object sender, RoutedEventArgs e)
        {
            DVOKClickProcess();
        }
        /// <summary>
        /// Reads the chosen value back under the same key GetDefaultValueWindow used: LocationId,
        /// BinId or DefaultValue. A master-backed row gets both DefaultValue (the name) and
        /// DefaultValueId (the id). Other rows get only the DefaultValue text. Any of these writes
        /// marks an Unchanged row as Modified, so it is included on save.
        /// </summary>
        void DVOKClickProcess()
        {
            if (_defValRowData != null)
                {
                    string colstr = string.Empty;
                    // This switch must stay in step with the one in GetDefaultValueWindow. A key
                    // mismatch would read a value the popup never held.
                    switch (_rowColName)
                    {
                        case "LocationId":
                            colstr = CalroVio.Enums.FCols.LocationId.ToString();
                            break;
                        case "BinId":
                            colstr = CalroVio.Enums.FCols.BinId.ToString();
                            break;
                        default:
                            colstr = FIMstConfigEnums.DefaultValue.ToString();
                            break;
                    }
                    if (Convert.ToInt32(_defValRowData[FIMstConfigEnums.MstTypeGroup.ToString()]) > 0)
                    {
                        CommonMstData cmst = dvconfigData._headerData.GetCMDTValue(colstr);
                        if (_defValRowData.Table.Columns.Contains(FIMstConfigEnums.DefaultValue.ToString()))
                        {
                            _defValRowData[FIMstConfigEnums.DefaultValue.ToString()] = cmst.Name;
                        }
                        if (_defValRowData.Table.Columns.Contains(FIMstConfigEnums.DefaultValueId.ToString()))
                        {
                            _defValRowData[FIMstConfigEnums.DefaultValueId.ToString()] = cmst.Id;
                        }
                    }
                    else
                    {
                        string strVal = dvconfigData._headerData.GetStringTValue(colstr);
                        if (_defValRowData.Table.Columns.Contains(FIMstConfigEnums.DefaultValue.ToString()))
                        {
                            _defValRowData[FIMstConfigEnums.DefaultValue.ToString()] = strVal;
                        }
                    }
                }
        }
        /// <summary>
        /// Row edits in any body are always accepted, with an empty error message.
        /// </summary>
        public bool CheckRowEditEndingData(MstBFD bfd, FMstDynamicData rowData, out string errorMsg)
        {
            errorMsg = string.Empty;
            return true;
        }
        public List<CommonMstData> GetUserRolesList()
        {
            GetMstListHelper lhelper = new GetMstListHelper();
            return lhelper.GetUserRolesList();
        }
        /// <summary>
        /// Puts the grid built from _configData into this control's Content. The tab bodies that
        /// GetBFD resolves come from this layout.
        /// </summary>
        void Design()
        {
            this.Content = _dh.MstDesignProcess(_configData);
        }
        /// <summary>
        /// A keystroke in a text box whose column address starts with "B" flags its row as
        /// Modified. Rows loaded by the Assign methods are Unchanged, so this is what puts edited
        /// rows into the save filter.
        /// </summary>
        public override int BTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, System.Windows.Input.KeyEventArgs e, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("B") && rowData != null)
            {
                DataRow _row = rowData as DataRow;
                if (_row.RowState != DataRowState.Modified)
                {
                    _row.SetModified();
                }
            }
            return 0;
        }
        /// <summary>
        /// Marks the row Modified again when a "B" text box loses focus, so edits made without a
        /// tracked keystroke are still saved.
        /// </summary>
        public override int BLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("B") && rowData != null)
            {
                (rowData as DataRow).SetModified();
            }
            return 0;
        }
        /// <summary>
        /// Fills header ("H") combo boxes as they load. GroupValue gets the groups of the open
        /// row's master type, with that row's ids preselected. UserRole gets the cached role list.
        /// Other columns are left alone.
        /// </summary>
        public override int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData,FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "GroupValue":
                            {
                                int mstTypeId = 0;
                                if (_groupValRowData != null)
                                {
                                    mstTypeId = Convert.ToInt32(_groupValRowData[FIMstConfigEnums.MstTypeGroup.ToString()]);
                                }
                                // If no group popup row is set, mstTypeId stays 0 and the stored
                                // row reference is passed through as is.
                                var mstgroups = GetGroupValuesList(mstTypeId, _groupValRowData);
                                ComboBox cb = sender as ComboBox;
                                if (cb != null)
                                {
                                    cb.ItemsSource = mstgroups;
                                }
                            }
                            break;
                        case "UserRole":
                            var userrolesList = this.userrolesList;
                            ComboBox cb1 = sender as ComboBox;
                            if (cb1!=null)
                            {
                                cb1.ItemsSource = userrolesList;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// Dispatches header button presses by column name to Save, Get or RestoreDefault. Any
        /// other button does nothing.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        SaveProcess();
                        break;
                    case "Get":
                        GetProcess(sender);
                        break;
                    case "RestoreDefault":
                        RestoreDefaultProcess(sender);
                        break;
                    default:
                        break;
                }
            }
            return 1;
        }
        /// <summary>
        /// Builds the combo items from every group of the master type. An item is marked Selected
        /// when its id appears in the row's comma-separated GroupValueIds. For example, "3,7"
        /// against MstIds 3, 5 and 7 selects 3 and 7. Ids are compared as exact strings, so they
        /// must be formatted as btnOk_Click writes them.
        /// </summary>
        List<CommonMstData> GetGroupValuesList(long mstTypeId, DataRow rowData)
        {
            GetMstListHelper lhelper = new GetMstListHelper();
            DataTable dTable = lhelper.GetAllMstGroupsList(mstTypeId);
            List<CommonMstData> cmdlist = new List<CommonMstData>();
            string[] ids = null;
            string strIds = rowData[FIMstConfigEnums.GroupValueIds.ToString()].ToString();
            if (!string.IsNullOrEmpty(strIds))
            {
                ids = strIds.Split(',');
            }
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                CommonMstData cmd = new CommonMstData();
                cmd.Id = Convert.ToInt64(dTable.Rows[i]["MstId"]);
                cmd.Name = dTable.Rows[i]["Name"].ToString();
                if (ids != null)
                {
                    if (ids.Contains(cmd.Id.ToString()))
                    {
                        cmd.Selected = true;
                    }
                }
                cmdlist.Add(cmd);
            }
            return cmdlist;
        }
        /// <summary>
        /// Requires a Master and a UserRole. It then takes the restore-default configuration from
        /// _ifusilConfig, clears all bodies, and refills the header, column and properties tabs.
        /// Rows come back Modified only where the data flags them.
        /// </summary>
        void RestoreDefaultProcess(object sender)
        {
            if (HeaderValidation())
            {
                FMstFeaturesData configData;
                if (_ifusilConfig != null)
                {
                    configData = _ifusilConfig.GetMstConfigRestoreClick(sender);
                }
                else
                {
                    configData = new FMstFeaturesData(0);
                }
                // Clearing first keeps the Assign methods from appending to rows already shown.
                _dh._fdh.BodyClearProcess(_configData);
                MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
                AssignHeaderConfigData(configData, bfd);
                MstBFD bfd1 = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName1.ToString(), _configData);
                AssignBodyConfigData(configData, bfd1);
                MstBFD bfdProperty = _dexph.GetBFD(CalroVio.Enums.FTabs.PropertiesTab.ToString(), _configData);
                AssignPropertiesConfigData(configData, bfdProperty);
            }
        }
        /// <summary>
        /// Saves under the selected Master's id, which serves as the menu item id. saveClicked is
        /// set even when validation fails.
        /// </summary>
        void SaveProcess()
        {
            if (Validation())
            {
                SaveProcess(Convert.ToInt32(_configData._headerData.GetCMDTValue(FIMstConfigEnums.Master.ToString()).Id));
            }
            saveClicked = true;
        }
        /// <summary>
        /// Passes when the header is valid and either column tab has at least one row. The
        /// properties tab is not counted, so a save with only properties rows is refused.
        /// </summary>
        bool Validation()
        {
            if (HeaderValidation())
            {
                MstBFD headerbfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
                MstBFD bodybfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName1.ToString(), _configData);
                if (_dexph.GetRowsCountOfBody(headerbfd) > 0 || _dexph.GetRowsCountOfBody(bodybfd) > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Body Shold not be empty.");
                }
            }
            return false;
        }
        /// <summary>
        /// Checks Master first and then UserRole. Only the first missing selection is reported.
        /// </summary>
        bool HeaderValidation()
        {
            if (_configData._headerData.GetCMDTValue(FIMstConfigEnums.Master.ToString()).Id > 0)
            {
                if (_configData._headerData.GetCMDTValue(FIMstConfigEnums.UserRole.ToString()).Id > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please Select User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please Select Transaction.");
            }
            return false;
        }
        /// <summary>
        /// A non-empty JSON string is written, and an empty result from the database helper is
        /// treated as success. The success steps run in order: message and clear, refresh of the
        /// menu item with refreshClicked raised around the call, then closing the main window.
        /// </summary>
        void SaveProcess(int menuItemId)
        {
            var inputstr = GetXElementForScreenConfigurationDataNew(menuItemId);
            if (!string.IsNullOrEmpty(inputstr))
            {
                string result = SaveConfigInTransConfiguration(menuItemId, inputstr);
                if (string.IsNullOrEmpty(result))
                {
                    SaveMsgAndClearProcess();
                    LoginUserSession.refreshClicked = true;
                    FMstValidationHelper _fmsth = new FMstValidationHelper();
                    _fmsth.NewMenuCallingWhenRefreshTransaction(menuItemId);
                    this.win.Close();
                    LoginUserSession.refreshClicked = false;
                }
            }
        }
        /// <summary>
        /// Replaces the stored configuration for this menu item, user role and category 0 in one
        /// batch: the delete runs first, then an insert of the JSON. The JSON is placed inside an
        /// N'...' literal, which relies on GetXElementForScreenConfigurationDataNew having doubled
        /// its single quotes. The helper's string result is returned to the caller, which reads an
        /// empty string as success.
        /// </summary>
        string SaveConfigInTransConfiguration(int menuItemId, string inputstr)
        {
            long userRoleId = _configData._headerData.GetCMDTValue(FIMstConfigEnums.UserRole.ToString()).Id;
            string query = "delete from dbo.FMstConfiguration Where MenuItemId = " + menuItemId.ToString() + " and UserRoleId = " + userRoleId.ToString() + " and Category = 0"
                + System.Environment.NewLine
                + " Insert into dbo.FMstConfiguration values (" + menuItemId.ToString() + "," + userRoleId.ToString() + ",N'" + inputstr + "',0)";
            return new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
        }        
        /// <summary>
        /// Builds one JSON object of the form {config:{MenuItemId, UserRoleId, header:[...],
        /// body:[...], propertise:[...]}}. Each array holds only the Modified rows of its tab.
        /// Unchanged rows are left out, so the save holds only the edited or flagged entries.
        /// </summary>
        string GetXElementForScreenConfigurationDataNew(int menuItemId)
        {
            var configDictItems = new Dictionary<string, object>();
            configDictItems.Add("MenuItemId", menuItemId);
            configDictItems.Add("UserRoleId", _configData._headerData.GetCMDTValue(FIMstConfigEnums.UserRole.ToString()).Id);
            MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
            DataTable body1DTable = _dexph.GetBodyDataSource(bfd);
            List<Dictionary<string, object>> saveTabItemNameList = new List<Dictionary<string, object>>();
            if (body1DTable != null && body1DTable.Rows.Count > 0)
            {
                // RowState is the only selection rule here. Rows that are Added or Deleted are not
                // serialised.
                var datarows = body1DTable.AsEnumerable().Where(x => x.RowState == DataRowState.Modified).ToList();
                if (datarows != null && datarows.Count > 0)
                {
                    for (int i = 0; i < datarows.Count; i++)
                    {
                        // The saved default for a master-backed row is its id, and "0" becomes
                        // empty. Any other row saves its name text. For example, MstTypeGroup 5
                        // with DefaultValueId "0" saves "", and MstTypeGroup 0 with DefaultValue
                        // "Box" saves "Box".
                        string defVal = string.Empty;
                        string defValId = datarows[i][FIMstConfigEnums.DefaultValueId.ToString()].ToString();
                        string defValName = datarows[i][FIMstConfigEnums.DefaultValue.ToString()].ToString();
                        if (Convert.ToInt64(datarows[i][FIMstConfigEnums.MstTypeGroup.ToString()]) > 0)
                        {
                            if(!defValId.Equals("0"))
                            {
                                defVal = defValId;
                            }
                        }
                        else
                        {
                            defVal = defValName;
                        }
                        Dictionary<string, object> dictItems = new Dictionary<string, object>();
                        // RNo is the 1-based position among the modified rows, not the row's
                        // position in the table.
                        dictItems.Add("RNo", i + 1);
                        dictItems.Add("ColumnName", datarows[i][FIMstConfigEnums.ColumnName.ToString()]);
                        dictItems.Add("Caption", datarows[i][FIMstConfigEnums.Caption.ToString()]);
                        dictItems.Add("DefaultValue", defVal);
                        dictItems.Add("GroupValue", datarows[i][FIMstConfigEnums.GroupValueIds.ToString()]);
                        dictItems.Add("Height", datarows[i][FIMstConfigEnums.Height.ToString()]);
                        dictItems.Add("Width", datarows[i][FIMstConfigEnums.Width.ToString()]);
                        dictItems.Add("IsHidden", datarows[i][FIMstConfigEnums.IsHidden.ToString()]);
                        dictItems.Add("IsReadOnly", datarows[i][FIMstConfigEnums.IsReadOnly.ToString()]);
                        dictItems.Add("IsRequired", datarows[i][FIMstConfigEnums.IsRequired.ToString()]);
                        dictItems.Add("Position", datarows[i][FIMstConfigEnums.Position.ToString()]);
                        dictItems.Add("ShowInReport", datarows[i][FIMstConfigEnums.ShowInReport.ToString()]);
                        dictItems.Add("TabName", datarows[i][FIMstConfigEnums.TabName.ToString()]);
                        // Doubles every single quote so the value survives the SQL N'...' literal.
                        // For example, "Cust'Code" becomes "Cust''Code", and the database then
                        // stores it as "Cust'Code". Changed values become strings, and the rest
                        // keep their original type.
                        var valList = dictItems.Where(x => x.Value.ToString().Contains("'")).ToList();
                        if(valList.Count > 0)
                        {
                            foreach (var val in valList)
                            {
                                dictItems[val.Key] = val.Value.ToString().Replace("'", "''");
                            }
                        }
                        saveTabItemNameList.Add(dictItems);
                    }
                }
            }            
            // The second column tab saves a different field set. It has no DefaultValue, Height or
            // ShowInReport, but it adds MstTypeGroup and DuplicateValidation.
            List<Dictionary<string, object>> saveTabItemName1List = new List<Dictionary<string, object>>();
            MstBFD bfd1 = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName1.ToString(), _configData);
            DataTable body2DTable = _dexph.GetBodyDataSource(bfd1);
            if (body2DTable != null && body2DTable.Rows.Count > 0)
            {
                var datarows = body2DTable.AsEnumerable().Where(x => x.RowState == DataRowState.Modified).ToList();
                if (datarows != null && datarows.Count > 0)
                {
                    for (int i = 0; i < datarows.Count; i++)
                    {
                        Dictionary<string, object> dictItems = new Dictionary<string, object>();
                        dictItems.Add("RNo", i + 1);
                        dictItems.Add("ColumnName", datarows[i][FIMstConfigEnums.ColumnName.ToString()]);
                        dictItems.Add("Caption", datarows[i][FIMstConfigEnums.Caption.ToString()]);
                        dictItems.Add("GroupValue", datarows[i][FIMstConfigEnums.GroupValueIds.ToString()]);
                        dictItems.Add("Width", datarows[i][FIMstConfigEnums.Width.ToString()]);
                        dictItems.Add("IsHidden", datarows[i][FIMstConfigEnums.IsHidden.ToString()]);
                        dictItems.Add("IsReadOnly", datarows[i][FIMstConfigEnums.IsReadOnly.ToString()]);
                        dictItems.Add("IsRequired", datarows[i][FIMstConfigEnums.IsRequired.ToString()]);
                        dictItems.Add("Position", datarows[i][FIMstConfigEnums.Position.ToString()]);
                        dictItems.Add("TabName", datarows[i][FIMstConfigEnums.TabName.ToString()]);
                        dictItems.Add("MstTypeGroup", datarows[i][FIMstConfigEnums.MstTypeGroup.ToString()]);
                        dictItems.Add("DuplicateValidation", datarows[i][FIMstConfigEnums.DuplicateValidation.ToString()]);
                        var valList = dictItems.Where(x => x.Value.ToString().Contains("'")).ToList();
                        if (valList.Count > 0)
                        {
                            foreach (var val in valList)
                            {
                                dictItems[val.Key] = val.Value.ToString().Replace("'", "''");
                            }
                        }
                        saveTabItemName1List.Add(dictItems);
                    }
                }
            }
            // Properties rows save only the tab, group box name, caption and hidden flag.
            List<Dictionary<string, object>> savePropertiseTabList = new List<Dictionary<string, object>>();
            MstBFD bfdPropertise = _dexph.GetBFD(CalroVio.Enums.FTabs.PropertiesTab.ToString(), _configData);
            DataTable bodyPropertisesDTable = _dexph.GetBodyDataSource(bfdPropertise);
            if (bodyPropertisesDTable != null && bodyPropertisesDTable.Rows.Count > 0)
            {
                var datarows = bodyPropertisesDTable.AsEnumerable().Where(x => x.RowState == DataRowState.Modified).ToList();
                if (datarows != null && datarows.Count > 0)
                {
                    for (int i = 0; i < datarows.Count; i++)
                    {
                        Dictionary<string, object> dictItems = new Dictionary<string, object>();
                        dictItems.Add("RNo", i + 1);
                        dictItems.Add("TabName", datarows[i][FIMstConfigEnums.TabName.ToString()]);
                        dictItems.Add("GBName", datarows[i][FIMstConfigEnums.GBName.ToString()]);
                        dictItems.Add("Caption", datarows[i][FIMstConfigEnums.Caption.ToString()]);
                        dictItems.Add("IsHidden", datarows[i][FIMstConfigEnums.IsHidden.ToString()]);
                        var valList = dictItems.Where(x => x.Value.ToString().Contains("'")).ToList();
                        if (valList.Count > 0)
                        {
                            foreach (var val in valList)
                            {
                                dictItems[val.Key] = val.Value.ToString().Replace("'", "''");
                            }
                        }
                        savePropertiseTabList.Add(dictItems);
                    }
                }
            }
            // Each part is wrapped in its own top-level "config" object so that merging combines
            // them under one config property. The array names differ, so Union never mixes entries
            // between arrays.
            var DictItemstoJsonheader = JsonConvert.SerializeObject(new { config = new { header = saveTabItemNameList } });
            var DictItemstoJsonconfig = JsonConvert.SerializeObject(new { config = configDictItems });
            var DictItemstoJsonbody = JsonConvert.SerializeObject(new { config = new { body = saveTabItemName1List } });
            var DictItemstoJsonpropertise = JsonConvert.SerializeObject(new { config = new { propertise = savePropertiseTabList } });

            JObject jObject = JObject.Parse(DictItemstoJsonconfig);
            JObject header1 = JObject.Parse(DictItemstoJsonheader);
            JObject body1 = JObject.Parse(DictItemstoJsonbody);
            JObject propertise1 = JObject.Parse(DictItemstoJsonpropertise);

            jObject.Merge(header1, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObject.Merge(body1, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObject.Merge(propertise1, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });

            return jObject.ToString();
        }

        /// <summary>
        /// Clears all bodies after a successful save, so stale Modified rows cannot be saved twice.
        /// </summary>
        void SaveMsgAndClearProcess()
        {
            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Configuration saved successfully.");
            _dh._fdh.BodyClearProcess(_configData);
            saveClicked = true;
        }
        /// <summary>
        /// Clears the bodies before validating, so a failed validation leaves them empty. It then
        /// loads the configuration stored for the selected menu item and user role through
        /// FMstApplyScreenConfigHelper. Every outcome of the JSON check ends in
        /// AssignBodyDataSource.
        /// </summary>
        void GetProcess(object sender)
        {
            int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FIMstConfigEnums.Master.ToString()).Id);
            long userRoleId = _configData._headerData.GetCMDTValue(FIMstConfigEnums.UserRole.ToString()).Id;
            LandevelMenuItemData fmenu = new LandevelMenuItemData();
            var list = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
            if(list.Count>0)
            {
                fmenu = list[0];
            }
            _dh._fdh.BodyClearProcess(_configData);
            if (HeaderValidation())
            {
                FMstFeaturesData configData;
                if (_ifusilConfig != null)
                {
                    configData = _ifusilConfig.GetMstConfigBtnClick(sender);
                }
                else
                {
                    configData = new FMstFeaturesData(0);
                }
                // Starts from the configuration given by _ifusilConfig, or an empty one, and
                // passes that configuration's own Category into the lookup.
                configData = new FMstApplyScreenConfigHelper().GetMstConfigurationValues(menuItemId, userRoleId, configData, configData.Category);
                if (!string.IsNullOrEmpty(configData.configJSONFormat))
                {
                    JArray jArray = JsonConvert.DeserializeObject<JArray>(configData.configJSONFormat);
                    if (jArray != null && jArray.Children().Count() > 0)
                    {
                        AssignBodyDataSource(configData);
                    }
                    else
                    {
                        AssignBodyDataSource(configData);
                    }
                }
                else
                {
                    AssignBodyDataSource(configData);
                }
            }
        }
        /// <summary>
        /// Header columns go to the first column tab. Body definitions go to the second column tab
        /// and the properties tab. Nothing is cleared here, so the caller must clear first.
        /// </summary>
        void AssignBodyDataSource(FMstFeaturesData configData)
        {
            if (configData.HeaderColsList != null && configData.HeaderColsList.Count > 0)
            {
                MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
                HeadercolsListAssignToBody(configData.HeaderColsList, bfd);
            }
            if (configData.BfdList != null && configData.BfdList.Count() > 0)
            {
                MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName1.ToString(), _configData);
                AssignBodyConfigData(configData, bfd);
                MstBFD bfd1 = _dexph.GetBFD(CalroVio.Enums.FTabs.PropertiesTab.ToString(), _configData);
                AssignPropertiesConfigData(configData, bfd1);
            }
        }
        /// <summary>
        /// Opens the main window over this control, sized to the work area less 100 in each
        /// direction. For example, a 1920x1040 work area gives 1820x940. Filling is deferred to
        /// Loaded so the bodies exist when rows are added. Errors are shown and not rethrown.
        /// </summary>
        public void GettingConfigurationValuesOfSelectedTransactionNew(FMstFeaturesData transconfigData)
        {
            try
            {
                _transconfigData = transconfigData;
                int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FIMstConfigEnums.Master.ToString()).Id);
                _dh._fdh.BodyClearProcess(_configData);
                win = new FI_MessageLib.Default.CustomWindow(this, string.Empty, "Close", "Master Configuration");
                win.Height = System.Windows.SystemParameters.WorkArea.Height - 100;
                win.Width = System.Windows.SystemParameters.WorkArea.Width - 100;
                win.Loaded += Win_Loaded;
                win.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Fills all three tabs from the configuration stored by
        /// GettingConfigurationValuesOfSelectedTransactionNew.
        /// </summary>
        public void Win_Loaded(object sender, RoutedEventArgs e)
        {
            MstBFD bfd = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName.ToString(), _configData);
            AssignHeaderConfigData(_transconfigData, bfd);
            MstBFD bfd1 = _dexph.GetBFD(CalroVio.Enums.FTabs.TabItemName1.ToString(), _configData);
            AssignBodyConfigData(_transconfigData, bfd1);
            MstBFD bfdProperty = _dexph.GetBFD(CalroVio.Enums.FTabs.PropertiesTab.ToString(), _configData);
            AssignPropertiesConfigData(_transconfigData, bfdProperty);
        }
        void AssignHeaderConfigData(FMstFeaturesData transconfigData, MstBFD bfd)
        {
            HeadercolsListAssignToBody(transconfigData.HeaderColsList, bfd);
        }
        /// <summary>
        /// Ensures the id, type and DataType columns exist, then adds one row per header column,
        /// resolving group ids to names. AcceptChanges makes each new row Unchanged. SetModified
        /// then re-flags only rows marked IsRowModified, so only those and later edits are saved.
        /// The other target columns must already exist in the table.
        /// </summary>
        void HeadercolsListAssignToBody(List<FMstColumnPropertiesData> headerColsList, MstBFD bfd)
        {
            DataTable dtbl = _dexph.GetBodyDataSource(bfd);
            if (!dtbl.Columns.Contains(FIMstConfigEnums.GroupValueIds.ToString()))
            {
                dtbl.Columns.Add(FIMstConfigEnums.GroupValueIds.ToString());
            }
            if (!dtbl.Columns.Contains(FIMstConfigEnums.DefaultValueId.ToString()))
            {
                dtbl.Columns.Add(FIMstConfigEnums.DefaultValueId.ToString());
            }
            if (!dtbl.Columns.Contains(FIMstConfigEnums.MstTypeGroup.ToString()))
            {
                dtbl.Columns.Add(FIMstConfigEnums.MstTypeGroup.ToString());
            }
            if (!dtbl.Columns.Contains("DataType"))
            {
                dtbl.Columns.Add("DataType");
            }
            for(int i = 0; i < headerColsList.Count(); i++)
            {
                DataRow row = dtbl.NewRow();
                row[FIMstConfigEnums.ColumnName.ToString()] = headerColsList[i].ColumnName;
                row[FIMstConfigEnums.Caption.ToString()] = headerColsList[i].Caption;
                row["DataType"] = headerColsList[i].DataType;
                row[FIMstConfigEnums.Position.ToString()] = headerColsList[i].Position;
                row[FIMstConfigEnums.GroupValueIds.ToString()] = headerColsList[i].GroupValue;
                // Makes one name lookup per group id, so loading costs one lookup for each id
                // listed.
                string gvaluenames = GetGroupValueNames(headerColsList[i].GroupValue);
                row[FIMstConfigEnums.GroupValue.ToString()] = gvaluenames;
                {
                    row[FIMstConfigEnums.DefaultValue.ToString()] = headerColsList[i].CommonMst.Name;
                    row[FIMstConfigEnums.DefaultValueId.ToString()] = headerColsList[i].CommonMst.Id;
                    row[FIMstConfigEnums.MstTypeGroup.ToString()] = headerColsList[i].MstTypeGroup.Id;
                }
                row[FIMstConfigEnums.IsRequired.ToString()] = headerColsList[i].IsRequired;
                row[FIMstConfigEnums.IsHidden.ToString()] = headerColsList[i].IsHidden;
                row[FIMstConfigEnums.IsReadOnly.ToString()] = headerColsList[i].IsReadOnly;
                row[FIMstConfigEnums.ShowInReport.ToString()] = headerColsList[i].ShowInReport;
                row[FIMstConfigEnums.TabName.ToString()] = headerColsList[i].Address;
                row[FIMstConfigEnums.Height.ToString()] = headerColsList[i].Height;
                row[FIMstConfigEnums.Width.ToString()] = headerColsList[i].Width.ToString();
                row[FIMstConfigEnums.TableName.ToString()] = headerColsList[i].TableName.ToString();
                row[FIMstConfigEnums.TableColumnName.ToString()] = headerColsList[i].TableColumnName.ToString();
                dtbl.Rows.Add(row);
                // Without this step every loaded row would stay Added and be skipped by the
                // Modified filter on save.
                row.AcceptChanges();
                if (headerColsList[i].IsRowModified)
                {
                    row.SetModified();
                }
            }
        }
        /// <summary>
        /// Flattens the body columns of every entry in BfdList into the single second-tab table.
        /// Unlike the header tab, no default value fields are set, and DuplicateValidation is
        /// added. The same AcceptChanges then SetModified rule decides what gets saved.
        /// </summary>
        void AssignBodyConfigData(FMstFeaturesData transconfigData, MstBFD bfd)
        {
            DataTable dtbl = _dexph.GetBodyDataSource(bfd);
            if (!dtbl.Columns.Contains(FIMstConfigEnums.GroupValueIds.ToString()))
            {
                dtbl.Columns.Add(FIMstConfigEnums.GroupValueIds.ToString());
            }
            if (!dtbl.Columns.Contains(FIMstConfigEnums.MstTypeGroup.ToString()))
            {
                dtbl.Columns.Add(FIMstConfigEnums.MstTypeGroup.ToString());
            }
            if (!dtbl.Columns.Contains("DataType"))
            {
                dtbl.Columns.Add("DataType");
            }
            for (int j = 0; j < transconfigData.BfdList.Count(); j++)
            {
                for (int i = 0; i < transconfigData.BfdList[j].bodyColsList.Count(); i++)
                {
                    DataRow row = dtbl.NewRow();
                    row[FIMstConfigEnums.ColumnName.ToString()] = transconfigData.BfdList[j].bodyColsList[i].ColumnName;
                    row[FIMstConfigEnums.Caption.ToString()] = transconfigData.BfdList[j].bodyColsList[i].Caption;
                    row["DataType"] = transconfigData.BfdList[j].bodyColsList[i].DataType;
                    row[FIMstConfigEnums.Position.ToString()] = transconfigData.BfdList[j].bodyColsList[i].Position;
                    row[FIMstConfigEnums.GroupValueIds.ToString()] = transconfigData.BfdList[j].bodyColsList[i].GroupValue;
                    string gvaluenames = GetGroupValueNames(transconfigData.BfdList[j].bodyColsList[i].GroupValue);
                    row[FIMstConfigEnums.GroupValue.ToString()] = gvaluenames;
                    {
                        row[FIMstConfigEnums.MstTypeGroup.ToString()] = transconfigData.BfdList[j].bodyColsList[i].MstTypeGroup.Id;
                    }
                    row[FIMstConfigEnums.IsRequired.ToString()] = transconfigData.BfdList[j].bodyColsList[i].IsRequired;
                    row[FIMstConfigEnums.IsHidden.ToString()] = transconfigData.BfdList[j].bodyColsList[i].IsHidden;
                    row[FIMstConfigEnums.IsReadOnly.ToString()] = transconfigData.BfdList[j].bodyColsList[i].IsReadOnly;
                    row[FIMstConfigEnums.TabName.ToString()] = transconfigData.BfdList[j].bodyColsList[i].Address;
                    row[FIMstConfigEnums.Height.ToString()] = transconfigData.BfdList[j].bodyColsList[i].Height;
                    row[FIMstConfigEnums.Width.ToString()] = transconfigData.BfdList[j].bodyColsList[i].Width.ToString();
                    row[FIMstConfigEnums.TableName.ToString()] = transconfigData.BfdList[j].bodyColsList[i].TableName.ToString();
                    row[FIMstConfigEnums.TableColumnName.ToString()] = transconfigData.BfdList[j].bodyColsList[i].TableColumnName.ToString();
                    row[FIMstConfigEnums.DuplicateValidation.ToString()] = transconfigData.BfdList[j].bodyColsList[i].DuplicateValidation;
                    dtbl.Rows.Add(row);
                    row.AcceptChanges();
                    if (transconfigData.BfdList[j].bodyColsList[i].IsRowModified)
                    {
                        row.SetModified();
                    }
                }
            }
        }
        /// <summary>
        /// Adds one properties row per header tab except the one whose address is HeaderTab, then
        /// one row per body definition. Rows are flagged Modified only when the data marks them.
        /// </summary>
        void AssignPropertiesConfigData(FMstFeaturesData transconfigData, MstBFD bfd)
        {
            DataTable dtbl = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < transconfigData.HfdList.Count; i++)
            {
                if (!transconfigData.HfdList[i].address.Equals(CalroVio.Enums.FTabs.HeaderTab.ToString()))
                {
                    DataRow row = dtbl.NewRow();
                    row[FIMstConfigEnums.TabName.ToString()] = transconfigData.HfdList[i].address;
                    row[FIMstConfigEnums.GBName.ToString()] = transconfigData.HfdList[i].TabItemName;
                    row[FIMstConfigEnums.Caption.ToString()] = transconfigData.HfdList[i].TabCaption;
                    row[FIMstConfigEnums.IsHidden.ToString()] = transconfigData.HfdList[i].IsHidden;
                    dtbl.Rows.Add(row);
                    row.AcceptChanges();
                    if (transconfigData.HfdList[i].IsRowModified)
                    {
                        row.SetModified();
                    }
                }
            }
            for (int i = 0; i < transconfigData.BfdList.Count; i++)
            {
                DataRow row = dtbl.NewRow();
                row[FIMstConfigEnums.TabName.ToString()] = transconfigData.BfdList[i].address;
                row[FIMstConfigEnums.GBName.ToString()] = transconfigData.BfdList[i].TabName;
                row[FIMstConfigEnums.Caption.ToString()] = transconfigData.BfdList[i].TabCaption;
                row[FIMstConfigEnums.IsHidden.ToString()] = transconfigData.BfdList[i].IsHidden;
                dtbl.Rows.Add(row);
                row.AcceptChanges();
                if (transconfigData.BfdList[i].IsRowModified)
                {
                    row.SetModified();
                }
            }
        }
        /// <summary>
        /// Copies each non-null TValue into TEditValue. Entries whose value is null are left as
        /// they are.
        /// </summary>
        void AssignEditTValueForRowData(Dictionary<string, FMstValuesData> finalDict)
        {
            if (finalDict != null && finalDict.Count() > 0)
            {
                for (int i = 0; i < finalDict.Count(); i++)
                {
                    KeyValuePair<string, FMstValuesData> item = finalDict.ElementAt(i);
                    object objval = item.Value.TValue;
                    if (objval != null)
                    {
                        item.Value.TEditValue = objval;
                    }
                }
            }
        }
        /// <summary>
        /// Turns a comma-separated id list into names by looking up each id in turn. For example,
        /// "3,7" gives name(3) + "," + name(7). A null or empty input gives "".
        /// </summary>
        string GetGroupValueNames(string groupValueIds)
        {
            string values = string.Empty;
            if (!string.IsNullOrEmpty(groupValueIds))
            {
                var gvaluelist = groupValueIds.Split(',');
                if (gvaluelist != null && gvaluelist.Count() > 0)
                {
                    for (int i = 0; i < gvaluelist.Count(); i++)
                    {
                        string name = new GetMstListHelper().GetMstNameById(gvaluelist[i]);
                        if (i + 1 < gvaluelist.Count())
                        {
                            values = values + name + ",";
                        }
                        else
                        {
                            values = values + name;
                        }
                    }
                }
            }
            return values;
        }
    }
}
