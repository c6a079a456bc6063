/*
 * Adds a per-customer context menu to the outstanding followup summary grid and routes each choice
 * to another screen for the clicked row. The constructor builds the menu once and attaches it to
 * the Party column; two items appear only when the session menu list holds their targets. Four
 * handlers act only when the menu's Tag holds a DataRowView, while the ledger and master handlers
 * call their helper either way. The history and bill-wise items open an 1100 by 650 dialog and
 * refresh the summary with UpdateSummary after it closes.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public class CustomerOutstandingFollowupSummaryReportUC : DynamicUserReports
    {
        int menuItemId;
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Customer master entry found by GetMenuItem; it stays null when the session has none, and
        /// then Go To Master is not added.
        /// </summary>
        FusilMenuItemData _CustMstFMData;
        public CustomerOutstandingFollowupSummaryReportUC(int fmmenuItemId, FusilUserReportData reportData, FusilMenuItemData fmData)
           : base(fmmenuItemId, reportData, fmData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            GetMenuItem();
            _design.AddContextMenuToGrid(_contextMenu, FCols.Party.ToString());
        }
        private void GetMenuItem()
        {
            // Clearing first means a rebuild would not duplicate items.
            _contextMenu.Items.Clear();
            MenuItem updateFollowupMi = new MenuItem();
            updateFollowupMi.Header = "Update Followup";
            updateFollowupMi.Click += updateFollowupMi_Click;

            MenuItem followupHistoryMi = new MenuItem();
            followupHistoryMi.Header = "Followup History";
            followupHistoryMi.Click += followupHistoryMi_Click;

            MenuItem billWiseDetailedMiMi = new MenuItem();
            billWiseDetailedMiMi.Header = "Bill Wise Detailed";
            billWiseDetailedMiMi.Click += billWiseDetailedMi_Click;

            MenuItem billWiseAgeingByPendingMi = new MenuItem();
            billWiseAgeingByPendingMi.Header = "Bill Wise Ageing Report By Pendings";
            billWiseAgeingByPendingMi.Click += billWiseAgeingByPendingMi_Click;

            MenuItem LedgerDetailedMi = new MenuItem();
            LedgerDetailedMi.Header = "Ledger Summary";
            LedgerDetailedMi.Click += LedgerDetailedMi_Click;

            MenuItem gotoMasterDetailedMi = new MenuItem();
            gotoMasterDetailedMi.Header = "Go To Master";
            gotoMasterDetailedMi.Click += gotoMasterDetailedMi_Click;


            // The menu order is Update Followup, Followup History, Bill Wise Detailed, the
            // optional ageing item, Ledger Summary, then the optional Go To Master.
            _contextMenu.Items.Add(updateFollowupMi);
            _contextMenu.Items.Add(followupHistoryMi);
            _contextMenu.Items.Add(billWiseDetailedMiMi);
            // The ageing item is added only if the session menu list has the
            // BillWiseAgeingByPendingVoucherReport id. Its header then takes that entry's caption
            // when it is non-empty, so a caption of "Ageing" replaces the default text.
            var line = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.BillWiseAgeingByPendingVoucherReport))).ToList();
            if (line != null && line.Count > 0)
            {
                if (!string.IsNullOrEmpty(line[0].MenuItemCaption))
                {
                    billWiseAgeingByPendingMi.Header = line[0].MenuItemCaption;
                }
                _contextMenu.Items.Add(billWiseAgeingByPendingMi);
            }

            _contextMenu.Items.Add(LedgerDetailedMi);
            // FirstOrDefault returns null when no entry has the Customer master id, which skips
            // the Go To Master item.
            var CustmstFM = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(MstTypeId.Customer))).FirstOrDefault();
            if (CustmstFM != null)
            {
                _CustMstFMData = CustmstFM;
                _contextMenu.Items.Add(gotoMasterDetailedMi);
            }

        }
        private void LedgerDetailedMi_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                // Copies the row's Party value into the clicked item's Tag for the helper. When
                // the menu's Tag holds no row, mi.Tag is left as it was and the helper is still
                // called. A grid without a Party column makes the DataRow indexer throw
                // ArgumentException.
                if (_contextMenu.Tag is DataRowView dr)
                {
                    string _partyName = dr.Row["Party"].ToString();
                    mi.Tag = _partyName;
                }
                var helper = new ContextMenuHelper();
                helper.ledgerSummary_Click(mi, e);
            }
        }
        private void gotoMasterDetailedMi_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                if (_contextMenu.Tag is DataRowView dr)
                {
                    string _partyName = dr.Row["Party"].ToString();
                    mi.Tag = _partyName;
                }
                var helper = new ContextMenuHelper();
                // Also passes the customer master entry saved by GetMenuItem; this item exists
                // only when that entry was found.
                helper.MasterEditProcess(mi, e, _CustMstFMData);
            }
        }
        private void updateFollowupMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    var dr = (DataRowView)_contextMenu.Tag;
                    if (dr != null)
                    {
                       // The update control is constructed with the whole DataRow and disposed
                       // when the empty using block ends; nothing else is called on it here.
                       using (CustomerOutstandingFollowupUpdateUC uc = new CustomerOutstandingFollowupUpdateUC(dr.Row))
                        {

                        }
                    }
                }
            }

        }
        private void followupHistoryMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    var dr = (DataRowView)_contextMenu.Tag;
                    if (dr != null)
                    {
                        var row = dr.Row;
                        var fmMuItemId = Convert.ToInt32(FOtherTabs.ONPendingCollectionHistory);
                        // AccountId goes through ToString and Convert.ToInt64, so a DBNull value
                        // becomes an empty string and throws FormatException.
                        CustomerOutstandingFollowupHistoryReportUC uc = new CustomerOutstandingFollowupHistoryReportUC(fmMuItemId, new CustomerOutstandingFollowupHistoryDesign().ReportDesign(Convert.ToInt32(FOtherTabs.ONPendingCollectionHistory)),
                              Convert.ToInt64(row[FCols.AccountId.ToString()].ToString()));
                        uc.cwin = new CustomWindow(uc, FormStatus.Ok, FormStatus.Cancel, FCaptions.OutstandingHistory, false, uc);
                        uc.cwin.Height = 650;
                        uc.cwin.Width = 1100;
                        // ShowDialog blocks until the window closes, so UpdateSummary runs only
                        // afterwards.
                        uc.cwin.ShowDialog();
                        _design.UpdateSummary();
                    }
                }
            }

        }
        private void billWiseDetailedMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    var dr = (DataRowView)_contextMenu.Tag;
                    if (dr != null)
                    {
                        var row = dr.Row;
                        var fmMuItemId = Convert.ToInt32(MenuItemId.BillwiseOnPendingPaymentReport);
                        CustomerOutstandingFollowupReportUC uc = new CustomerOutstandingFollowupReportUC(fmMuItemId, new CustomerOutstandingFollowupDesign().ReportDesign(Convert.ToInt32(MenuItemId.BillwiseOnPendingPaymentReport)),
                               Convert.ToInt64(row[FCols.AccountId.ToString()].ToString()));
                        // cwin has to be set here, before ShowDialog loads the control, because
                        // the control's Loaded handler closes this window when the account returns
                        // no rows.
                        uc.cwin = new CustomWindow(uc, FormStatus.Ok, FormStatus.Cancel, FCaptions.BillWiseDetailed, false, uc);
                        uc.cwin.Height = 650;
                        uc.cwin.Width = 1100;
                        uc.cwin.ShowDialog();
                        _design.UpdateSummary();
                    }
                }
            }

        }
        private void billWiseAgeingByPendingMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                {
                    var dr = (DataRowView)_contextMenu.Tag;
                    if (dr != null)
                    {
                        // Repeats the GetMenuItem lookup, then writes the party name onto the
                        // session's own menu entry. The list holds references, so the change is
                        // visible through LoginUserSession. The screen is then opened by that
                        // entry's id in the main window panel.
                        string _partyName = dr.Row["Party"].ToString();
                        var menuItemList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.BillWiseAgeingByPendingVoucherReport))).ToList();

                        if (menuItemList != null && menuItemList.Count > 0)
                        {
                            menuItemList[0].LastVoucherSeries = _partyName;
                            var helper = new ReportListHelper();
                            helper.AssignScreenToContentPanel(menuItemList[0].MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Both branches call the base handler, so the only effect of this override is to ignore a
        /// null columnData.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == FCols.View.ToString())
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        /// <summary>
        /// Ignores presses with null columnData; every other press goes to the base handler.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Reset rebuilds the summary design for the menu item id stored by the constructor.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            var fus = new CustomerOutstandingFollowupSummaryDesign();
            return fus.ReportDesign(menuItemId);
        }
    }
}
