/*
 * A WPF user control for viewing and assigning per-role menu rights. It loads active user roles
 * into a main combo and a copy combo, and places five grid controls (masters, transactions,
 * reports, tools, settings) in the tab items. A grid is filled by writing the chosen role's Id
 * under the UserRoleId key of that grid's option dictionary and calling ViewReport. Saving turns
 * the rows of all five grids into one XML document that is tagged with the main combo's role and
 * sent to a batch stored procedure. Loading a grid from the copy combo and then saving is how one
 * role's rights are copied onto another.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for FI_UserRightsUC.xaml
    /// </summary>
    public partial class FI_UserRightsUC : UserControl
    {
        /// <summary>
        /// Shared by both combos as their ItemsSource, so the main and copy selections are drawn
        /// from the same role objects.
        /// </summary>
        private List<CommonMstData> userRoleList;
        /// <summary>
        /// Role type of the main combo's role. It is refreshed on every main selection change, is 0
        /// when the lookup finds nothing, and is read only by ToolsConfigForAdmin.
        /// </summary>
        private long _userRoleTypeId;
        /// <summary>
        /// All information and error messages in this control go through this helper.
        /// </summary>
        private MSGHelper _msgh;

        /// <summary>
        /// These five grids are created in GetTabControlsDesign. ClearProcess, the load handlers
        /// and the save path all dereference them, so that method must run before any of those.
        /// </summary>
        private GetMastersGridControlUC dgMaster;
        private GetTransactionsGridControlUC dgTransaction;
        private GetReportsGridControlUC dgReport;
        private GetToolsGridControlUC dgTools;
        private GetSettingsGridControlUC dgSettings;
        /// <summary>
        /// Written into the VS attribute of every UR row element built for saving.
        /// </summary>
        private string VS;

        public FI_UserRightsUC()
        {
            InitializeComponent();
            // This empty list is replaced straight away by the list that GetUserRoleList returns.
            userRoleList = new List<CommonMstData>();
            userRoleList = GetUserRoleList();
            comboUserRole.ItemsSource = userRoleList;
            comboCopyUserRole.ItemsSource = userRoleList;
            comboUserRole.SelectionChanged += ComboUserRole_SelectionChanged;
            comboCopyUserRole.SelectionChanged += ComboCopyUserRole_SelectionChanged;
            // Builds the five grids and places them in the tabs. Everything that clears, loads or
            // saves depends on this having run first.
            GetTabControlsDesign();
            VS = "UR";
        }

        /// <summary>
        /// Each grid is built with option 0 and with the layout that its design object's
        /// ReportDesign(0) returns, then set as the content of its tab.
        /// </summary>
        private void GetTabControlsDesign()
        {
            int dgMasterParam = 0;
            GetMastersGridControlDesignUC dgMasterDesign = new GetMastersGridControlDesignUC();
            dgMaster = new GetMastersGridControlUC(dgMasterParam, dgMasterDesign.ReportDesign(dgMasterParam));
            tabItemMasters.Content = dgMaster;


            int dgTransactionsParam = 0;
            GetTransactionsGridControlDesignUC dgTransactionsDesign = new GetTransactionsGridControlDesignUC();
            dgTransaction = new GetTransactionsGridControlUC(dgTransactionsParam, dgTransactionsDesign.ReportDesign(dgTransactionsParam));
            // Only the transactions grid is shifted up by 30 units through a negative top margin.
            dgTransaction.Margin = new Thickness(0, -30, 0, 0);
            tabItemTransactions.Content = dgTransaction;

            int reportParam = 0;
            GetReportsGridControlDesignUC dgReportDesign = new GetReportsGridControlDesignUC();
            dgReport = new GetReportsGridControlUC(reportParam, dgReportDesign.ReportDesign(reportParam));
            tabItemReports.Content = dgReport;

            int toolsParam = 0;
            GetToolsGridControlDesignUC tolsDesign = new GetToolsGridControlDesignUC();
            dgTools = new GetToolsGridControlUC(toolsParam, tolsDesign.ReportDesign(toolsParam));
            tabItemTools.Content = dgTools;

            int settingsParam = 0;
            GetSettingsGridControlDesignUC dgSettingsDesign = new GetSettingsGridControlDesignUC();
            dgSettings = new GetSettingsGridControlUC(settingsParam, dgSettingsDesign.ReportDesign(settingsParam));
            tabItemSettings.Content = dgSettings;
        }

        /// <summary>
        /// A change to no selection is ignored. Otherwise the grids are emptied so rows of the
        /// previous role can't be saved under the new one, the role type is looked up, and the
        /// Tools tab and button are shown or hidden to match.
        /// </summary>
        private void ComboUserRole_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboUserRole.SelectedItem != null)
            {
                ClearProcess();
                _userRoleTypeId = GetUserRoleTypeId();
                // Any exception raised inside this block is shown as an error message instead of
                // leaving the handler.
                try
                {
                    if (_userRoleTypeId.Equals(Convert.ToInt64(MstIdsEnum.Admin)))
                    { }
                }
                catch (Exception ex)
                {
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
                ToolsConfigForAdmin();
            }
        }

        /// <summary>
        /// Choosing another copy role empties every grid, so rows loaded from the previous copy
        /// role are not mixed with the next load.
        /// </summary>
        private void ComboCopyUserRole_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Does nothing unless UserValidationHelper.ValidationForAdminUser() is true, in which case
        /// the current visibility of the Tools tab and button is kept. Otherwise it shows both only
        /// for the StoreAdmin and SystemAdmin role types and collapses them for other types or when
        /// no role is selected.
        /// </summary>
        private void ToolsConfigForAdmin()
        {
            if (UserValidationHelper.ValidationForAdminUser())
            {
                if (comboUserRole.SelectedItem != null)
                {
                    if (_userRoleTypeId == Convert.ToInt64(MstIdsEnum.StoreAdmin) || _userRoleTypeId == Convert.ToInt64(MstIdsEnum.SystemAdmin))
                    {
                        tabItemTools.Visibility = Visibility.Visible;
                        btnGetTools.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        tabItemTools.Visibility = Visibility.Collapsed;
                        btnGetTools.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    tabItemTools.Visibility = Visibility.Collapsed;
                    btnGetTools.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Runs a single-value query on MstUserRoleType using the selected role's MstId. The result
        /// is 0 when nothing is selected, when the Id is not positive, when the result is empty, or
        /// when the text does not parse, because TryParse leaves 0 on failure. For example, "7"
        /// gives 7 and "x" gives 0.
        /// </summary>
        private long GetUserRoleTypeId()
        {
            long returnValue = 0;
            if (comboUserRole.SelectedItem != null)
            {
                CommonMstData data = comboUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    string inputCsql = @"select UserRoleTypeId from dbo.MstUserRoleType where MstId = " + data.Id.ToString() + @"";
                    string result = new GetDataBaseResultHelper().GetResultFromDB(inputCsql);
                    if (result != null && !string.IsNullOrEmpty(result))
                    {
                        long.TryParse(result, out returnValue);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Turns the MstTypeId.UserRole enum into its int value and hands it to
        /// GetUserRolesByRoleType.
        /// </summary>
        private List<CommonMstData> GetUserRoleList()
        {
            int userRoleTypeId = Convert.ToInt32(MstTypeId.UserRole);
            return GetUserRolesByRoleType(userRoleTypeId);
        }

        /// <summary>
        /// Joins Mst with MstUserRoleType and keeps rows of the given type whose GroupId is 0 and
        /// inactive is 0. Rows whose role type is StoreAdmin or SystemAdmin are left out. The
        /// numeric ids are written straight into the SQL text. A null table gives an empty list.
        /// Each row is stamped with the requested typeId, so every returned item has the same
        /// TypeId.
        /// </summary>
        public List<CommonMstData> GetUserRolesByRoleType(int typeId)
        {
            List<CommonMstData> returnValue = new List<CommonMstData>();
            string sql = @"select a.MstId as MstId, Name as Name,ParentId as ParentId from dbo.Mst a
join dbo.MstUserRoleType b on a.MstId = b.MstId
where TypeId=" + typeId.ToString() + @" and GroupId=0 and inactive =0
and b.UserRoleTypeId not in (" + Convert.ToInt64(MstIdsEnum.StoreAdmin).ToString() + @" , " + Convert.ToInt64(MstIdsEnum.SystemAdmin).ToString() + ")";
            DataTable dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
            if (dataTable != null)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    CommonMstData cmd = GetCMD(dataTable.Rows[i]);
                    cmd.TypeId = typeId;
                    returnValue.Add(cmd);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a role item from one row. MstId and ParentId go through Convert.ToInt64, and Name
        /// goes through ToString, so a DBNull name becomes an empty string.
        /// </summary>
        public CommonMstData GetCMD(DataRow dr)
        {
            return new CommonMstData(Convert.ToInt64(dr["MstId"]), dr["Name"].ToString()) { ParentId = Convert.ToInt64(dr["ParentId"]) };
        }

        /// <summary>
        /// Loads the masters grid for the main combo's role, or asks the user to pick a role when
        /// there is no selection or the Id is not positive. In either case the masters tab (index
        /// 0) is brought to the front.
        /// </summary>
        private void btnGetMasters_Click(object sender, RoutedEventArgs e)
        {
            if (comboUserRole.SelectedItem != null)
            {
                CommonMstData data = comboUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetMasterProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
            }
            tabControlUserRights.SelectedIndex = 0;
        }

        /// <summary>
        /// The ContainsKey check uses Add the first time and overwrites on later loads, so the
        /// dictionary keeps one UserRoleId entry holding the latest role's Id. ViewReport then runs
        /// with that entry in place. The entry stays after ClearProcess, which clears only the grid
        /// body.
        /// </summary>
        private void GetMasterProcess(CommonMstData userRole)
        {
            if (!dgMaster.reportData._reportOptData._MyDict.ContainsKey(UserRightsCols.UserRoleId.ToString()))
            {
                dgMaster.reportData._reportOptData._MyDict.Add(UserRightsCols.UserRoleId.ToString(), userRole.Id);
            }
            else
            {
                dgMaster.reportData._reportOptData._MyDict[UserRightsCols.UserRoleId.ToString()] = userRole.Id;
            }
            dgMaster.ViewReport();
        }

        /// <summary>
        /// Same checks as btnGetMasters_Click, for the transactions grid. Tab index 1 is selected
        /// whatever the outcome.
        /// </summary>
        private void btnGetTransactions_Click(object sender, RoutedEventArgs e)
        {
            if (comboUserRole.SelectedItem != null)
            {
                CommonMstData data = comboUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetTransactionProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
            }
            tabControlUserRights.SelectedIndex = 1;
        }

        /// <summary>
        /// Same upsert of UserRoleId and reload as GetMasterProcess, for the transactions grid.
        /// </summary>
        private void GetTransactionProcess(CommonMstData userRole)
        {
            if (!dgTransaction.reportData._reportOptData._MyDict.ContainsKey(UserRightsCols.UserRoleId.ToString()))
            {
                dgTransaction.reportData._reportOptData._MyDict.Add(UserRightsCols.UserRoleId.ToString(), userRole.Id);
            }
            else
            {
                dgTransaction.reportData._reportOptData._MyDict[UserRightsCols.UserRoleId.ToString()] = userRole.Id;
            }
            dgTransaction.ViewReport();
        }

        /// <summary>
        /// Same checks as btnGetMasters_Click, for the reports grid. Tab index 2 is selected
        /// whatever the outcome.
        /// </summary>
        private void btnGetReports_Click(object sender, RoutedEventArgs e)
        {
            if (comboUserRole.SelectedItem != null)
            {
                CommonMstData data = comboUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetReportProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
            }
            tabControlUserRights.SelectedIndex = 2;
        }

        /// <summary>
        /// Same upsert of UserRoleId and reload as GetMasterProcess, for the reports grid.
        /// </summary>
        private void GetReportProcess(CommonMstData userRole)
        {
            if (!dgReport.reportData._reportOptData._MyDict.ContainsKey(UserRightsCols.UserRoleId.ToString()))
            {
                dgReport.reportData._reportOptData._MyDict.Add(UserRightsCols.UserRoleId.ToString(), userRole.Id);
            }
            else
            {
                dgReport.reportData._reportOptData._MyDict[UserRightsCols.UserRoleId.ToString()] = userRole.Id;
            }
            dgReport.ViewReport();
        }

        /// <summary>
        /// Same checks as btnGetMasters_Click, for the settings grid, which sits at tab index 3.
        /// </summary>
        private void btnGetSettings_Click(object sender, RoutedEventArgs e)
        {
            if (comboUserRole.SelectedItem != null)
            {
                CommonMstData data = comboUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetSettingsProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
            }
            tabControlUserRights.SelectedIndex = 3;
        }

        /// <summary>
        /// Same upsert of UserRoleId and reload as GetMasterProcess, for the settings grid.
        /// </summary>
        private void GetSettingsProcess(CommonMstData userRole)
        {
            if (!dgSettings.reportData._reportOptData._MyDict.ContainsKey(UserRightsCols.UserRoleId.ToString()))
            {
                dgSettings.reportData._reportOptData._MyDict.Add(UserRightsCols.UserRoleId.ToString(), userRole.Id);
            }
            else
            {
                dgSettings.reportData._reportOptData._MyDict[UserRightsCols.UserRoleId.ToString()] = userRole.Id;
            }
            dgSettings.ViewReport();
        }

        /// <summary>
        /// Unlike the other load buttons, this one switches to the tools tab (index 4) only when
        /// the combo has a selection. With no selection the current tab stays.
        /// </summary>
        private void btnGetTools_Click(object sender, RoutedEventArgs e)
        {
            if (comboUserRole.SelectedItem != null)
            {
                CommonMstData data = comboUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetToolsProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
                }
                tabControlUserRights.SelectedIndex = 4;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select User Role.");
            }
        }

        /// <summary>
        /// Same upsert of UserRoleId and reload as GetMasterProcess, for the tools grid.
        /// </summary>
        private void GetToolsProcess(CommonMstData userRole)
        {
            if (!dgTools.reportData._reportOptData._MyDict.ContainsKey(UserRightsCols.UserRoleId.ToString()))
            {
                dgTools.reportData._reportOptData._MyDict.Add(UserRightsCols.UserRoleId.ToString(), userRole.Id);
            }
            else
            {
                dgTools.reportData._reportOptData._MyDict[UserRightsCols.UserRoleId.ToString()] = userRole.Id;
            }
            dgTools.ViewReport();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            SaveProcess();
        }

        /// <summary>
        /// Saving needs at least one grid with rows. The XML is built and sent to the batch
        /// procedure with the Save transaction type. A null or empty reply counts as success: admin
        /// sync tasks are updated, the same XML is stored in the screen save history, a message
        /// names the main combo's role, and the grids are cleared. Any other reply shows an error,
        /// and exceptions are shown as messages.
        /// </summary>
        private void SaveProcess()
        {
            try
            {
                MstListHelper helper = new MstListHelper();
                // Checks the same unfiltered body tables that GetInputURDataXElementForSave reads
                // later, so the check and the saved content agree.
                if (dgMaster._design.GetBodyDataSourceWithoutFilter().Rows.Count > 0 ||
                    dgTransaction._design.GetBodyDataSourceWithoutFilter().Rows.Count > 0 ||
                    dgReport._design.GetBodyDataSourceWithoutFilter().Rows.Count > 0 ||
                    dgSettings._design.GetBodyDataSourceWithoutFilter().Rows.Count > 0 ||
                    dgTools._design.GetBodyDataSourceWithoutFilter().Rows.Count > 0)
                {
                    XElement xeData = GetInputURDataXElementForSave();
                    // The procedure reports success by returning nothing. Any returned text is
                    // treated as a failure, and in that case the grids are kept.
                    if (string.IsNullOrEmpty(new DataConnHelper().GetResultFromDataBase(OldSPNames.spForExecInBatchService.ToString(), xeData, OldTransTypes.Save.ToString())))
                    {
                        // These two calls run only after a successful save, and both identify the
                        // screen by MenuItemId.UserRights.
                        helper.UpdateSyncAdminTasks(MenuItemId.UserRights.GetHashCode());
                        helper.SaveFScreenSaveHistory(MenuItemId.UserRights.GetHashCode(), xeData, "");
                        _msgh.MessageBox(MessageType.Information, "Rights assigned seccussfully to The User '" + (comboUserRole.SelectedItem as CommonMstData).Name + "'");
                        // Clearing after success means pressing Save again needs a fresh load,
                        // because with all grids empty the check above fails.
                        ClearProcess();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the data.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please assign Rights to a User atleast Masters Or Transactions Or Reports Or Settings.");
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// The root URData element carries the main combo's role Id. Grids are visited in the order
        /// masters, transactions, reports, settings, tools. Each grid with rows adds one
        /// MenuItemTypeData marker followed by one UR element per row, all as direct siblings under
        /// the root. For example, 2 master rows and 1 report row give the children: masters marker,
        /// UR RNo 1, UR RNo 2, reports marker, UR RNo 1.
        /// </summary>
        private XElement GetInputURDataXElementForSave()
        {
            // With no main role selected, the cast yields null. Reading Id then throws, and
            // SaveProcess's catch shows the message before anything is sent.
            XElement InputData = new XElement("URData",
                                        new XAttribute("UserRoleId", (comboUserRole.SelectedItem as CommonMstData).Id));

            DataTable masters = dgMaster._design.GetBodyDataSourceWithoutFilter();
            if (masters != null && masters.Rows.Count > 0)
            {
                XElement xeTransTypeData = new XElement("MenuItemTypeData",
                    new XAttribute("MenuItemTypeId", MenuItemTypeIdsEnum.MastersGridReport.GetHashCode()));
                InputData.Add(xeTransTypeData);

                // The row counter restarts at 1 for each grid, so an RNo is unique only inside one
                // grid's section.
                int mRno = 0;
                foreach (DataRow data in masters.Rows)
                {
                    mRno = mRno + 1;
                    XElement xeTrans = GetDataXElementForTheGivenRowData(data, mRno, MenuItemTypeIdsEnum.MastersGridReport.GetHashCode());
                    InputData.Add(xeTrans);
                }
            }

            DataTable transactions = dgTransaction._design.GetBodyDataSourceWithoutFilter();
            if (transactions != null && transactions.Rows.Count > 0)
            {
                XElement xeTransTypeData = new XElement("MenuItemTypeData",
                    new XAttribute("MenuItemTypeId", MenuItemTypeIdsEnum.TransactionsGridReport.GetHashCode()));
                InputData.Add(xeTransTypeData);

                int tRno = 0;
                foreach (DataRow data in transactions.Rows)
                {
                    tRno = tRno + 1;
                    XElement xeTrans = GetDataXElementForTheGivenRowData(data, tRno, MenuItemTypeIdsEnum.TransactionsGridReport.GetHashCode());
                    InputData.Add(xeTrans);
                }
            }

            DataTable reports = dgReport._design.GetBodyDataSourceWithoutFilter();
            if (reports != null && reports.Rows.Count > 0)
            {
                XElement xeTransTypeData = new XElement("MenuItemTypeData",
                    new XAttribute("MenuItemTypeId", MenuItemTypeIdsEnum.ReportsGridReport.GetHashCode()));
                InputData.Add(xeTransTypeData);

                int rRno = 0;
                foreach (DataRow data in reports.Rows)
                {
                    rRno = rRno + 1;
                    XElement xeTrans = GetDataXElementForTheGivenRowData(data, rRno, MenuItemTypeIdsEnum.ReportsGridReport.GetHashCode());
                    InputData.Add(xeTrans);
                }
            }

            DataTable settings = dgSettings._design.GetBodyDataSourceWithoutFilter();
            if (settings != null && settings.Rows.Count > 0)
            {
                XElement xeTransTypeData = new XElement("MenuItemTypeData",
                   new XAttribute("MenuItemTypeId", MenuItemTypeIdsEnum.SettingsGridReport.GetHashCode()));
                InputData.Add(xeTransTypeData);

                int sRno = 0;
                foreach (DataRow data in settings.Rows)
                {
                    sRno = sRno + 1;
                    XElement xeTrans = GetDataXElementForTheGivenRowData(data, sRno, MenuItemTypeIdsEnum.SettingsGridReport.GetHashCode());
                    InputData.Add(xeTrans);
                }
            }

            DataTable eTools = dgTools._design.GetBodyDataSourceWithoutFilter();
            if (eTools != null && eTools.Rows.Count > 0)
            {
                XElement xeTransTypeData = new XElement("MenuItemTypeData",
                   new XAttribute("MenuItemTypeId", MenuItemTypeIdsEnum.ToolsGridReport.GetHashCode()));
                InputData.Add(xeTransTypeData);

                int tRno = 0;
                foreach (DataRow data in eTools.Rows)
                {
                    tRno = tRno + 1;
                    XElement xeTrans = GetDataXElementForTheGivenRowData(data, tRno, MenuItemTypeIdsEnum.ToolsGridReport.GetHashCode());
                    InputData.Add(xeTrans);
                }
            }

            return InputData;
        }

        /// <summary>
        /// Builds one row element. TransId and UserRoleId both hold the main combo's role Id, while
        /// VN (as text) and RNo both hold the row number. Each numeric column is read with "as
        /// int?", so only a boxed Int32 keeps its value: DBNull, or a number stored as another type
        /// such as Int64, becomes 0. For example, CanView stored as Int32 1 gives 1, and as DBNull
        /// gives 0. MenuItemTypeId comes from the row's own column, and Module is always empty.
        /// </summary>
        private XElement GetDataXElementForTheGivenRowData(DataRow data, int rno, int menuItemTypeId)
        {
            return new XElement("UR",
                                new XAttribute("TransId", (comboUserRole.SelectedItem as CommonMstData).Id),
                                new XAttribute("VS", this.VS),
                                new XAttribute("VN", rno.ToString()),
                                new XAttribute("RNo", rno),
                                new XAttribute("UserRoleId", (comboUserRole.SelectedItem as CommonMstData).Id),
                                new XAttribute("MenuItemId", (data["MenuItemId"] as int?).GetValueOrDefault()),
                                new XAttribute("MenuItemName", data["MenuItemName"]),
                                new XAttribute("MenuItemCaption", data["MenuItemCaption"]),
                                new XAttribute("MenuItemTypeId", (data["MenuItemTypeId"] as int?).GetValueOrDefault()),
                                new XAttribute("CanView", (data["CanView"] as int?).GetValueOrDefault()),
                                new XAttribute("CanSave", (data["CanSave"] as int?).GetValueOrDefault()),
                                new XAttribute("CanEdit", (data["CanEdit"] as int?).GetValueOrDefault()),
                                new XAttribute("CanPrintDesign", (data["CanPrintDesign"] as int?).GetValueOrDefault()),
                                new XAttribute("CanPrint", (data["CanPrint"] as int?).GetValueOrDefault()),
                                new XAttribute("CanReprint", (data["CanReprint"] as int?).GetValueOrDefault()),
                                new XAttribute("CanConfiguration", (data["CanConfiguration"] as int?).GetValueOrDefault()),
                                new XAttribute("CanExport", (data["CanExport"] as int?).GetValueOrDefault()),
                                new XAttribute("CanEmail", (data["CanEmail"] as int?).GetValueOrDefault()),
                                new XAttribute("CanDelete", (data["CanDelete"] as int?).GetValueOrDefault()),
                                new XAttribute("CanCancel", (data["CanCancel"] as int?).GetValueOrDefault()),
                                new XAttribute("LockDays", (data["LockDays"] as int?).GetValueOrDefault()),
                                new XAttribute("CanEditAuth", (data["CanEditAuth"] as int?).GetValueOrDefault()),
                                new XAttribute("CanDeleteAuth", (data["CanDeleteAuth"] as int?).GetValueOrDefault()),
                                new XAttribute("Import", (data["Import"] as int?).GetValueOrDefault()),
                                new XAttribute("EditDays", (data["EditDays"] as int?).GetValueOrDefault()),
                                new XAttribute("Module", string.Empty)
                                );
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Clears only the body data of all five grids. The UserRoleId entries in their option
        /// dictionaries stay. This runs on either combo change, on the Clear button, and after a
        /// successful save.
        /// </summary>
        private void ClearProcess()
        {
            dgMaster._design.BodyClearProcess();
            dgTransaction._design.BodyClearProcess();
            dgReport._design.BodyClearProcess();
            dgTools._design.BodyClearProcess();
            dgSettings._design.BodyClearProcess();
        }

        /// <summary>
        /// Copy mode shows the copy header and hides all five main load buttons, so the grids can
        /// be filled only from the copy combo's role while Save still writes under the main combo's
        /// role.
        /// </summary>
        private void chbxShowCopyRole_Checked(object sender, RoutedEventArgs e)
        {
            spCopyHeader.Visibility = Visibility.Visible;
            btnGetMasters.Visibility = Visibility.Collapsed;
            btnGetTransactions.Visibility = Visibility.Collapsed;
            btnGetReports.Visibility = Visibility.Collapsed;
            btnGetSettings.Visibility = Visibility.Collapsed;
            btnGetTools.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Leaving copy mode hides the copy header and shows all five load buttons again. This
        /// includes btnGetTools, whatever ToolsConfigForAdmin last decided, until the next main
        /// combo change runs that check again.
        /// </summary>
        private void chbxShowCopyRole_Unchecked(object sender, RoutedEventArgs e)
        {
            spCopyHeader.Visibility = Visibility.Collapsed;
            btnGetMasters.Visibility = Visibility.Visible;
            btnGetTransactions.Visibility = Visibility.Visible;
            btnGetReports.Visibility = Visibility.Visible;
            btnGetSettings.Visibility = Visibility.Visible;
            btnGetTools.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Same as btnGetMasters_Click but reads the copy combo, so the masters grid shows the copy
        /// role's rights ready to be saved under the main role.
        /// </summary>
        private void btnGetFillMasters_Click(object sender, RoutedEventArgs e)
        {
            if (comboCopyUserRole.SelectedItem != null)
            {
                CommonMstData data = comboCopyUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetMasterProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
            }
            tabControlUserRights.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the transactions grid from the copy combo's role. Tab index 1 is selected whatever
        /// the outcome.
        /// </summary>
        private void btnGetFillTransactions_Click(object sender, RoutedEventArgs e)
        {
            if (comboCopyUserRole.SelectedItem != null)
            {
                CommonMstData data = comboCopyUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetTransactionProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
            }
            tabControlUserRights.SelectedIndex = 1;
        }

        /// <summary>
        /// Loads the reports grid from the copy combo's role. Tab index 2 is selected whatever the
        /// outcome.
        /// </summary>
        private void btnGetFillReports_Click(object sender, RoutedEventArgs e)
        {
            if (comboCopyUserRole.SelectedItem != null)
            {
                CommonMstData data = comboCopyUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetReportProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
            }
            tabControlUserRights.SelectedIndex = 2;
        }

        /// <summary>
        /// Loads the settings grid from the copy combo's role. Tab index 3 is selected whatever the
        /// outcome.
        /// </summary>
        private void btnGetFillSettings_Click(object sender, RoutedEventArgs e)
        {
            if (comboCopyUserRole.SelectedItem != null)
            {
                CommonMstData data = comboCopyUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetSettingsProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
            }
            tabControlUserRights.SelectedIndex = 3;
        }

        /// <summary>
        /// Loads the tools grid from the copy combo's role. As with btnGetTools_Click, tab index 4
        /// is selected only when the copy combo has a selection.
        /// </summary>
        private void btnGetFillTools_Click(object sender, RoutedEventArgs e)
        {
            if (comboCopyUserRole.SelectedItem != null)
            {
                CommonMstData data = comboCopyUserRole.SelectedItem as CommonMstData;
                if (data != null && data.Id > 0)
                {
                    GetToolsProcess(data);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
                }
                tabControlUserRights.SelectedIndex = 4;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Copy User Role.");
            }
        }
    }
}
