/*
 * Keeps a per-user quick menu in the main panel and supplies small wrappers that turn a menu entry
 * into its screen. QuickMenuHelper builds quick-menu items from menu data, sends their clicks to
 * the shared MenuHelper handler, and gives each item a Remove entry that asks for confirmation,
 * takes the item off the panel and deletes its dbo.FQuickMenu row for the logged-in user.
 * QuickMenuUC is a report grid of every session menu item with a positive type, with ticks on
 * those the user already has in FQuickMenu. Its Add button rewrites the user's rows from the
 * ticked ones, and its Clear button deletes them. The structs each create a module's menu helper
 * and pass the call on, while ToolsReportHelper picks a tools report control by menu item id.
 */
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using GalveFen.Transactions;
using TellaDex.Helpers;
using BranoVo;
using SyveNix.Helpers;
using FI_MessageLib.Helper;
using LanvaTo.Masters;
using EvnoVel.Transactions;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using SymeVex.ToolReports;
using SymeVex.ToolReports.Views;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Holds no state of its own; every call receives the MainPanel whose QuickMenu it edits and
    /// the MenuHelper that handles clicks.
    /// </summary>
    public class QuickMenuHelper
    {
        /// <summary>
        /// Builds one LandevelMenuItem per data entry and appends it to _mwp.QuickMenu, keeping
        /// list order; a null list adds nothing. Clicking an item goes to _mh.menu_Click.
        /// </summary>
        public void AddQuickMenuToMenuItem(List<LandevelMenuItemData> NewQuickMenuList, MainPanel _mwp, MenuHelper _mh)
        {
            if (NewQuickMenuList != null)
            {
                foreach (var item in NewQuickMenuList)
                {
                    LandevelMenuItem quickmenu = new LandevelMenuItem();
                    quickmenu.Background = CalroVio.Enums.LoginUserSessionForDataLib._ButtonBrush;
                    // Each item gets its own context menu because the Remove entry's Tag has to
                    // point back at this particular item.
                    var contextmenu = AddContextMenuToMenuItem(quickmenu, _mwp, _mh);
                    quickmenu.ContextMenu = contextmenu;
                    // The caption is used unless it equals string.Empty, in which case the name is
                    // shown. A null caption is not equal to string.Empty, so it is used as it is.
                    quickmenu.Header = (item.MenuItemCaption == string.Empty ? item.MenuItemName : item.MenuItemCaption);
                    // The source data stays on the item so the removal path can later read its
                    // MenuItemId.
                    quickmenu._Data = item;
                    quickmenu.Click += _mh.menu_Click;
                    _mwp.QuickMenu.Items.Add(quickmenu);
                }
            }
        }
        /// <summary>
        /// Builds a one-entry context menu. The lambda captures _mwp and _mh so that Mi_Click,
        /// whose signature has two extra parameters, can reach them.
        /// </summary>
        private ContextMenu AddContextMenuToMenuItem(LandevelMenuItem newquickmenu, MainPanel _mwp, MenuHelper _mh)
        {
            ContextMenu conmenu = new ContextMenu();
            MenuItem menu = new MenuItem { Header = "Remove" };
            menu.Click += (s, e) => Mi_Click(s, e, _mwp, _mh);
            menu.Tag = newquickmenu;
            conmenu.Items.Add(menu);

            return conmenu;
        }
        /// <summary>
        /// Connects the Remove entry's click to ItemsDeletionProcess, using the panel and helper
        /// captured when the entry was built.
        /// </summary>
        private void Mi_Click(object sender, RoutedEventArgs e, MainPanel _mwp, MenuHelper _mh)
        {
            // Only the Remove item built in AddContextMenuToMenuItem has a LandevelMenuItem in
            // Tag; anything else is ignored.
            if (sender is MenuItem menuitem && menuitem.Tag != null)
            {
                if (menuitem.Tag is LandevelMenuItem fItem)
                {
                    ItemsDeletionProcess(fItem, _mwp, _mh);
                }
            }
        }
        /// <summary>
        /// Nothing changes unless the user answers Yes. The item is taken out of the panel and the
        /// list is refreshed first, and only then is the database row deleted.
        /// </summary>
        private void ItemsDeletionProcess(LandevelMenuItem mi, MainPanel _mwp, MenuHelper _mh)
        {
            MSGHelper _msgh = new MSGHelper();
            if (_msgh.MessageBox(CalroVio.Enums.MessageType.Confirm, "Are you sure, want to Remove?", "Yes", "No"))
            {
                _mwp.QuickMenu.Items.Remove(mi);
                _mwp.QuickMenu.Items.Refresh();
                QuickMenuRemoveProcessByLocalFile(mi._Data);
            }
        }
        /// <summary>
        /// Deletes only the row that matches both this menu item and the logged-in user, so other
        /// users who have the same item keep it. selectedItem must not be null because its
        /// MenuItemId is read directly.
        /// </summary>
        public void QuickMenuRemoveProcessByLocalFile(LandevelMenuItemData selectedItem)
        {
            string DeleteQuickMenu = "delete from dbo.FQuickMenu where MenuItemId = " + selectedItem.MenuItemId.ToString() +
              " and UserId = " + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString();
            new GetDataBaseResultHelper().ExecuteQueryFromDB(DeleteQuickMenu);
        }
        /// <summary>
        /// Creates a new LandevelMenuItemData, copies the listed properties from quickMenu one by
        /// one and appends the new object to the list. The list therefore holds its own instance
        /// and not quickMenu itself.
        /// </summary>
        public void AssigningToQuickMenuList(LandevelMenuItemData quickMenu, List<LandevelMenuItemData> NewQuickMenuList)
        {
            LandevelMenuItemData _LandevelMenuItemData = new LandevelMenuItemData();
            _LandevelMenuItemData.BaseMenuItemId = quickMenu.BaseMenuItemId;
            _LandevelMenuItemData.CanCancel = quickMenu.CanCancel;
            _LandevelMenuItemData.CanConfiguration = quickMenu.CanCancel;
            _LandevelMenuItemData.CanConfiguration = quickMenu.CanConfiguration;
            _LandevelMenuItemData.CanDelete = quickMenu.CanDelete;
            _LandevelMenuItemData.CanEdit = quickMenu.CanEdit;
            _LandevelMenuItemData.CanEmail = quickMenu.CanEmail;
            _LandevelMenuItemData.CanExport = quickMenu.CanExport;
            _LandevelMenuItemData.CanPrint = quickMenu.CanPrint;
            _LandevelMenuItemData.CanPrintDesign = quickMenu.CanPrintDesign;
            _LandevelMenuItemData.CanReprint = quickMenu.CanReprint;
            _LandevelMenuItemData.CanSave = quickMenu.CanSave;
            _LandevelMenuItemData.CanView = quickMenu.CanView;
            _LandevelMenuItemData.EditAuth = quickMenu.EditAuth;
            _LandevelMenuItemData.DeleteAuth = quickMenu.DeleteAuth;
            _LandevelMenuItemData.LastVoucherNo = quickMenu.LastVoucherNo;
            _LandevelMenuItemData.LastVoucherSeries = quickMenu.LastVoucherSeries;
            _LandevelMenuItemData.LockDays = quickMenu.LockDays;
            _LandevelMenuItemData.MenuItemCaption = quickMenu.MenuItemCaption;
            _LandevelMenuItemData.MenuItemHide = quickMenu.MenuItemHide;
            _LandevelMenuItemData.MenuItemId = quickMenu.MenuItemId;
            _LandevelMenuItemData.MenuItemName = quickMenu.MenuItemName;
            _LandevelMenuItemData.MenuItemParentId = quickMenu.MenuItemParentId;
            _LandevelMenuItemData.MenuItemTypeId = quickMenu.MenuItemTypeId;
            _LandevelMenuItemData.Mode = quickMenu.Mode;
            _LandevelMenuItemData.Module = quickMenu.Module;
            _LandevelMenuItemData.PrintFormatData = quickMenu.PrintFormatData;
            _LandevelMenuItemData.SubModule = quickMenu.SubModule;
            _LandevelMenuItemData.Tag = quickMenu.Tag;
            _LandevelMenuItemData.TransactionConfigData = quickMenu.TransactionConfigData;
            _LandevelMenuItemData.VoucherSeries = quickMenu.VoucherSeries;
            _LandevelMenuItemData.CanImport = quickMenu.CanImport;
            _LandevelMenuItemData.EditDays = quickMenu.EditDays;
            NewQuickMenuList.Add(_LandevelMenuItemData);
        }
    }
    /// <summary>
    /// A report screen built on DynamicUserReports that lets the user tick the menu items they want
    /// in their quick menu. It passes null as the fourth base-constructor argument and fills its
    /// grid as soon as it is constructed.
    /// </summary>
    public class QuickMenuUC : DynamicUserReports
    {
        #region Constructors
        public QuickMenuUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
             : base(fmmenuItemId, reportData, withOutPivotButton, null)
        {
            menuItemId = fmmenuItemId;
            GetReportData();
        }
        #endregion
        #region Variables
        public MainPanel _mwp;
        public MenuHelper _mh;
        private int menuItemId = 0;
        /// <summary>
        /// A snapshot of the session's menu items with a positive type id. It is rebuilt on every
        /// GetReportData call, including the reload after a clear.
        /// </summary>
        List<LandevelMenuItemData> _menuItemList;
        #endregion
        #region Methods
        /// <summary>
        /// Fills the body table with one row per session menu item and marks it Selected when the
        /// current user has an FQuickMenu row for it. The table from _design must already have the
        /// columns Module, SubModule, Menu, MenuItemId, MenuType and Selected, or the row indexers
        /// throw. If no menu items qualify, SetBodyDataSource is not called and the grid keeps
        /// whatever it held before.
        /// </summary>
        private void GetReportData()
        {
            // A type id of zero or below drops the item, so such entries never show up in the
            // grid.
            _menuItemList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId > 0).ToList();
            DataTable dt = _design.GetBodyDataSource();
            // The query returns FQuickMenu rows for all users. The filtering by the current user
            // happens in memory further down, and only the UserId and MenuItemId columns are used
            // there.
            string Query = @"Select a.MenuItemId as MenuItemId,
a.UserId as UserId,
dbo.MenuItemName(a.MenuItemId) as Menu,
dbo.MenuItemName(dbo.GetModule(a.MenuItemId)) as SubModule
from dbo.FQuickMenu a ";
            var menuItemData = new GetDataBaseResultHelper().GetDataTableByQuery(Query);

            if (_menuItemList != null && _menuItemList.Count > 0)
            {
                for (int i = 0; i < _menuItemList.Count; i++)
                {
                    DataRow row = dt.NewRow();
                    row["Module"] = _menuItemList[i].Module;
                    row["SubModule"] = _menuItemList[i].SubModule;
                    row["Menu"] = _menuItemList[i].MenuItemName;
                    row["MenuItemId"] = _menuItemList[i].MenuItemId;

                    // Only the three known type ids get a MenuType text. Any other positive type
                    // leaves that cell at the column's default.
                    if (_menuItemList[i].MenuItemTypeId == (int)MenuItemTypeId.Masters)
                        row["MenuType"] = "Masters";
                    else if (_menuItemList[i].MenuItemTypeId == (int)MenuItemTypeId.Transactions)
                        row["MenuType"] = "Transactions";
                    else if (_menuItemList[i].MenuItemTypeId == (int)MenuItemTypeId.Reports)
                        row["MenuType"] = "Reports";

                    if (menuItemData != null && menuItemData.Rows.Count > 0)
                    {
                        // Both sides are compared as strings, so a match does not depend on the
                        // numeric type the DataTable boxes the ids in. For example, UserId 5
                        // stored as a long still matches _userId 5. The whole result is scanned
                        // once for every menu item.
                        var quickMenuData = menuItemData.AsEnumerable().Where(x => x["UserId"].ToString().Equals(LoginUserSessionForDataLib._userId.ToString()) && x["MenuItemId"].ToString().Equals(_menuItemList[i].MenuItemId.ToString()))
                            .FirstOrDefault();
                        if (quickMenuData != null)
                        {
                            row["Selected"] = true;
                        }
                        else
                        {
                            row["Selected"] = false;
                        }
                    }
                    else
                    {
                        // If nobody has any quick-menu rows, or the query returned nothing, every
                        // item starts unticked.
                        row["Selected"] = false;
                    }
                    dt.Rows.Add(row);
                }
                _design.SetBodyDataSource(dt);
            }
        }

        #endregion
        #region Actions
        /// <summary>
        /// Runs the quick-menu actions for the Add and ClearQuickMenu columns and ignores other
        /// names. The base handler is then called for every column, the two handled ones included.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Add": QuickMenuAddProcess(); break;
                    case "ClearQuickMenu": ClearQuickMenuProcess(); break;
                    default:
                        break;
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Saves by replacing everything: one batch first deletes all of the user's FQuickMenu rows
        /// and then inserts one row per ticked grid row. It reads the unfiltered source, so ticked
        /// rows hidden by a grid filter are still saved.
        /// </summary>
        private void QuickMenuAddProcess()
        {
            PrepareQueryHelper _pqh = new PrepareQueryHelper();
            DataTable dt = _design.GetBodyDataSourceWithoutFilter();
            StringBuilder q = new StringBuilder();
            q.AppendLine(" Delete from dbo.FQuickMenu where UserId =" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString());

            List<Dictionary<string, object>> Data = new List<Dictionary<string, object>>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only a boxed boolean true counts. A false value or DBNull leaves the row
                    // out.
                    if (dt.Rows[i]["Selected"].Equals(true))
                    {
                        Dictionary<string, object> FMenuDMenuData = new Dictionary<string, object>();
                        // Each dictionary becomes one inserted row, with keys naming the
                        // FQuickMenu columns.
                        FMenuDMenuData.Add("MenuItemId", dt.Rows[i]["MenuItemId"]);
                        FMenuDMenuData.Add("UserId", LoginUserSessionForDataLib._userId);

                        Data.Add(FMenuDMenuData);
                    }
                }

                // FTables.FQuickMenu.ToString() yields the enum member's name, which is used as
                // the target table name.
                q.AppendLine(_pqh.PrepareInsertQueryForCollection(FTables.FQuickMenu.ToString(), Data));
            }
            if (!string.IsNullOrEmpty(q.ToString()))
            {
                GetDataBaseResultHelper _dbh = new GetDataBaseResultHelper();
                // An empty string from GetResultFromDB is taken as success. Any other result shows
                // no message here. _msgh is not declared in this class, so it comes from
                // DynamicUserReports.
                if (string.IsNullOrEmpty(_dbh.GetResultFromDB(q.ToString())))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Quick Menu added successfully.");
                }
            }
        }
        /// <summary>
        /// Deletes all of the user's quick-menu rows no matter what is ticked in the grid, then
        /// rebuilds the grid from the session list and the database.
        /// </summary>
        private void ClearQuickMenuProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            StringBuilder q = new StringBuilder();
            q.AppendLine(" Delete from dbo.FQuickMenu where UserId =" + CalroVio.Enums.LoginUserSessionForDataLib._userId.ToString());
            if (!string.IsNullOrEmpty(q.ToString()))
            {
                GetDataBaseResultHelper _dbh = new GetDataBaseResultHelper();
                if (string.IsNullOrEmpty(_dbh.GetResultFromDB(q.ToString())))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Quick Menu cleared successfully.");
                }
            }
            // The reload runs whether or not the delete reported success, so the ticks always
            // reflect what the database holds afterwards.
            GetReportData();
        }
        #endregion
    }
    /// <summary>
    /// This struct and the ones after it keep no fields. Each call creates a fresh module helper
    /// and returns its result, and the callee sets the out screenViewType.
    /// </summary>
    public struct OthersViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            GalveFen.Transactions.OthersViesMenuHelper othersmenuHelp = new GalveFen.Transactions.OthersViesMenuHelper();
            return othersmenuHelp.GetUCData(userMenuItemData, out screenViewType);
        }
    }
    public struct FIGeneralMstViewsHelper
    {
        public UserControl GetMstUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            LanvaTo.Masters.MstMenuHelper mstmenuHelp = new LanvaTo.Masters.MstMenuHelper();
            return mstmenuHelp.GetUCData(userMenuItemData, out screenViewType);
        }
    }
    /// <summary>
    /// Each of the three methods creates its own FinMenuHelper instance, so no helper state carries
    /// over between calls.
    /// </summary>
    public struct FinanceViewsHelper
    {
        public UserControl GetFinanceScreens(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var finHelp = new GalveFen.Transactions.FinMenuHelper();
            return finHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        public UserControl GetFinanceOtherViewsData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var finHelp = new GalveFen.Transactions.FinMenuHelper();
            return finHelp.GetOtherViewsData(userMenuItemData, out screenViewType);
        }
        /// <summary>
        /// Passes the existing transaction id and the caller's control to the finance helper and
        /// returns the report query it produces through reportQuery.
        /// </summary>
        public UserControl GetReportFeaturesData(string existingTransactionId, LandevelMenuItemData userMenuItemData, UserControl uc, out string reportQuery)
        {
            var finHelp = new GalveFen.Transactions.FinMenuHelper();
            return finHelp.GetReportFeturesData(existingTransactionId, userMenuItemData, uc, out reportQuery);
        }
    }
    /// <summary>
    /// Main screens go through GetUCData and secondary ones through GetOthersUCData, both on a new
    /// CYRARELMenuHelper each time.
    /// </summary>
    public struct CYRARELViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var cyrarelHelp = new WelroLor.Transactions.CYRARELMenuHelper();
            return cyrarelHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        public UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var cyrarelHelp = new WelroLor.Transactions.CYRARELMenuHelper();
            return cyrarelHelp.GetOthersUCData(userMenuItemData, out screenViewType);
        }
    }
    /// <summary>
    /// Same split as the struct above, backed by the FMCG menu helper.
    /// </summary>
    public struct FMCGViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            BrasaVio.Transactions.FMCGMenuHelper fMCGMenu = new BrasaVio.Transactions.FMCGMenuHelper();
            return fMCGMenu.GetUCData(userMenuItemData, out screenViewType);
        }
        public UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            BrasaVio.Transactions.FMCGMenuHelper fMCGMenu = new BrasaVio.Transactions.FMCGMenuHelper();
            return fMCGMenu.GetOthersUCData(userMenuItemData, out screenViewType);
        }
    }
    /// <summary>
    /// Maps a tools or report menu item id to its control. Most cases build the control from the
    /// matching design's ReportDesign(menuItemId).
    /// </summary>
    public struct ToolsReportHelper
    {
        public UserControl GetReportUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            // Set before the switch so every path, the default one included, assigns the out
            // parameter. Only the two tools cases below change it.
            screenViewType = ScreenViewType.Report.ToString();
            switch (userMenuItemData.MenuItemId)
            {
                case (int)MenuItemId.EditedVouchers:
                    using (EditedVouchersUC ucIt = new EditedVouchersUC(userMenuItemData.MenuItemId, new EditedVouchersDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.EditedMst:
                    using (EditedMstUC ucIt = new EditedMstUC(userMenuItemData.MenuItemId, new EditedMstDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.DeleteAuthorizeAndUnAuthorizeVouchers:
                    using (AuthorizeAndUnAuthorizeReportUC ucIt = new AuthorizeAndUnAuthorizeReportUC(userMenuItemData.MenuItemId, new AuthorizeAndUnAuthorizeReportDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.DeletedVouchers:
                    using (DeletedVouchersUC ucIt = new DeletedVouchersUC(userMenuItemData.MenuItemId, new DeletedVouchersDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.CancelledVouchers:
                    using (CancelledVouchersUC ucIt = new CancelledVouchersUC(userMenuItemData.MenuItemId, new CancelledVouchersDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.SavedVouchers:
                    // This case and the one below pass an extra true to the control's constructor,
                    // which the other report cases do not.
                    using (SavedVouchersUC ucIt = new SavedVouchersUC(userMenuItemData.MenuItemId, new SavedVouchersDesign().ReportDesign(userMenuItemData.MenuItemId), true))
                        return ucIt;
                case (int)MenuItemId.SetTransactionUDCLayout:
                    using (UserDefinedReportUC ucIt = new UserDefinedReportUC(userMenuItemData.MenuItemId, new UserDefinedReportDesign().ReportDesign(userMenuItemData.MenuItemId), true))
                        return ucIt;
                case (int)MenuItemId.ClearLogData:
                    using (ClearLogDataUC ucIt = new ClearLogDataUC(userMenuItemData.MenuItemId, new ClearLogDataDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.AssignExchangeRatesReports:
                    // This control also receives the full menu item data besides the id and the
                    // design.
                    using (AssignExchangeRatesReportsUC ucIt = new AssignExchangeRatesReportsUC(userMenuItemData.MenuItemId, new AssignExchangeRatesReportDesign().ReportDesign(userMenuItemData.MenuItemId), userMenuItemData))
                        return ucIt;
                // These two cases report the Tools view type, call ReportDesign without the id and
                // pass false as the last argument.
                case (int)MenuItemId.VoucherRenumbering://vouchers renumbering
                    screenViewType = ScreenViewType.Tools.ToString();
                    return new VoucherRenumberingUC(userMenuItemData.MenuItemId, new VoucherRenumberingDesign().ReportDesign(), false);
                case (int)MenuItemId.PendingsReposting://pendings re-posting
                    screenViewType = ScreenViewType.Tools.ToString();
                    return new PendingsRepostingUC(userMenuItemData.MenuItemId, new PendingsRepostingDesignUC().ReportDesign(), false);
                case (int)MenuItemId.LinkedTransactions:
                    using (LinkedTransactionsUC ucIt = new LinkedTransactionsUC(userMenuItemData.MenuItemId, new LinkedTransactionsDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.RestoreTheDeletedVoucher:
                    using (RestoreTheDeletedVoucherUC ucIt = new RestoreTheDeletedVoucherUC(userMenuItemData.MenuItemId, new RestoreTheDeletedVoucherDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                case (int)MenuItemId.GiftVouchersIssueReport:
                    using (GiftVouchersIssueReportUC ucIt = new GiftVouchersIssueReportUC(userMenuItemData.MenuItemId, new GiftVouchersIssueReportDesign().ReportDesign(userMenuItemData.MenuItemId)))
                        return ucIt;
                // This control is built with no menu item id or design.
                case (int)MenuItemId.ReleaseUpation:
                    using (GarbeVik.Views.ReleaseUpdationUC ucIt = new GarbeVik.Views.ReleaseUpdationUC())
                        return ucIt;
                // An unknown id yields an empty UserControl with the Report view type, not null.
                default:
                    return new UserControl();
            }
        }
    }
    /// <summary>
    /// Transactions and tools go through PayrollTransHelper, and masters go through the EvnoVel
    /// masters helper.
    /// </summary>
    public struct PayrollViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var cyrarelHelp = new PayrollTransHelper();
            return cyrarelHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        /// <summary>
        /// Ignores its argument and always returns a new empty control.
        /// </summary>
        public UserControl GetReportUCData(LandevelMenuItemData userMenuItemData)
        {
            return new UserControl();
        }
        public UserControl GetMstUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var cyrarelHelp = new EvnoVel.Masters.MstMenuHelper();
            return cyrarelHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        public UserControl GetToolUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var cyrarelHelp = new PayrollTransHelper();
            return cyrarelHelp.GetToolUCData(userMenuItemData, out screenViewType);
        }
    }
    /// <summary>
    /// Transactions and masters both come from a new AutoMenuHelper.
    /// </summary>
    public struct AutoViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var amHelp = new PelbeRio.Masters.AutoMenuHelper();
            return amHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        /// <summary>
        /// Returns null, unlike the payroll version, which returns an empty control, so callers
        /// have to handle null here.
        /// </summary>
        public UserControl GetReportUCData(LandevelMenuItemData userMenuItemData)
        {
            return null;
        }
        public UserControl GetMstUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var amHelp = new PelbeRio.Masters.AutoMenuHelper();
            return amHelp.GetMstUCData(userMenuItemData, out screenViewType);
        }
    }
    /// <summary>
    /// Forwards showroom screens to AutoSRMenuHelper, with main and secondary screens on separate
    /// methods.
    /// </summary>
    public struct AutoShowroomViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var srHelp = new PelbeRio.ShowRoom.SRHelper.AutoSRMenuHelper();
            return srHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        public UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var srHelp = new PelbeRio.ShowRoom.SRHelper.AutoSRMenuHelper();
            return srHelp.GetOthersUCData(userMenuItemData, out screenViewType);
        }
    }
    /// <summary>
    /// Forwards ERP screens to ERPMenuHelper, with a new instance for each call.
    /// </summary>
    public struct ERPViewsHelper
    {
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var finHelp = new BelveRel.ERPTransactions.ERPMenuHelper();
            return finHelp.GetUCData(userMenuItemData, out screenViewType);
        }
        public UserControl GetOthersUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            var cyrarelHelp = new BelveRel.ERPTransactions.ERPMenuHelper();
            return cyrarelHelp.GetOthersUCData(userMenuItemData, out screenViewType);
        }
    }
}
