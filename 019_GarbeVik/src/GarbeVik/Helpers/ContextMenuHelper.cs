/*
 * Builds WPF context menus for report grids and lists, adding each item only when the logged-in
 * user's permission entry in the session's menu-item list allows it. The Stock Ledger, Ledger
 * Summary and Go To Master items each open another screen through
 * ReportListHelper.AssignScreenToContentPanel. Before doing so, the click handler writes the
 * clicked name onto a field of the shared session permission entry. The voucher menu reads the
 * grid's current row and resolves it to a voucher with a database query, then passes that result
 * and the chosen action to the report helper in the _rh field. User id 1 skips the CanView and
 * CanEdit checks in every menu except the voucher menu.
 */
using DevExpress.Charts.Native;
using DevExpress.Xpf.Grid;
using FI_SessionLib;
using FI_SessionLib.Constants;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Printing;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class ContextMenuHelper
    {
        /// <summary>
        /// Report helper that the four voucher click handlers call with the action names Edit,
        /// Delete, View and Print; the other handlers create their own ReportListHelper instead.
        /// </summary>
        ReportListHelper _rh;
        public ContextMenuHelper()
        {
        }

        /// <summary>
        /// Adds a Stock Ledger item for the first configured module in the chain below, then always
        /// tries to add Go To Master, so Stock Ledger appears above it when both are present. An
        /// empty or null module list skips straight to the master item.
        /// </summary>
        public ContextMenu ApplyContextMenuForStockLeder(string productName)
        {
            ContextMenu cm = new ContextMenu();
            cm.Background = System.Windows.Media.Brushes.LightYellow;
            // The branches form an else-if chain, so when several modules are configured only the
            // first match adds an item. The order is TeltaRaGadget, GadgetTradeIxtedexTools,
            // AgroAgency, SolratiaAutoTools, ErgoAutomobiles.
            if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList != null && FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Count > 0)
            {
                if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.TeltaRaGadget)))
                {
                    // Each branch looks up the permission entry for its module's own stock-summary
                    // report; FirstOrDefault gives null when the user has no such entry.
                    var ssFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.TeltaRaStockSummary))).FirstOrDefault();
                    // User id 1 gets the item even when ssFMData is null; clicking it then does
                    // nothing, because StockLedgerMenuClickProcess ignores a null entry.
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                    {
                        GetStockLedgerMenuItem(productName, cm, ssFMData);
                    }
                    else
                    {
                        // Other users need both an existing entry and CanView equal to 1; a
                        // missing entry adds nothing.
                        if (ssFMData != null)
                        {
                            if (ssFMData.CanView.Equals(1))
                            {
                                GetStockLedgerMenuItem(productName, cm, ssFMData);
                            }
                        }
                    }
                }
                else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.GadgetTradeIxtedexTools)))
                {
                    var ssFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.GadgetTradeIxtedexToolsStockSummary))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                    {
                        GetStockLedgerMenuItem(productName, cm, ssFMData);
                    }
                    else
                    {
                        if (ssFMData != null)
                        {
                            if (ssFMData.CanView.Equals(1))
                            {
                                GetStockLedgerMenuItem(productName, cm, ssFMData);
                            }
                        }
                    }
                }

                else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.AgroAgency)))
                {
                    var ssFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.AgroAgencyStockSummary))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                    {
                        GetStockLedgerMenuItem(productName, cm, ssFMData);
                    }
                    else
                    {
                        if (ssFMData != null)
                        {
                            if (ssFMData.CanView.Equals(1))
                            {
                                GetStockLedgerMenuItem(productName, cm, ssFMData);
                            }
                        }
                    }
                }
                else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.SolratiaAutoTools)))
                {
                    var ssFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.SolratiaAutoToolsStockSummary))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                    {
                        GetStockLedgerMenuItem(productName, cm, ssFMData);
                    }
                    else
                    {
                        if (ssFMData != null)
                        {
                            if (ssFMData.CanView.Equals(1))
                            {
                                GetStockLedgerMenuItem(productName, cm, ssFMData);
                            }
                        }
                    }
                }
                else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.ErgoAutomobiles)))
                {
                    var ssFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.ErgoAutomobilesStockSummary))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                    {
                        GetStockLedgerMenuItem(productName, cm, ssFMData);
                    }
                    else
                    {
                        if (ssFMData != null)
                        {
                            if (ssFMData.CanView.Equals(1))
                            {
                                GetStockLedgerMenuItem(productName, cm, ssFMData);
                            }
                        }
                    }
                }
            }
            // Runs whether or not a Stock Ledger item was added, and adds its item only if the
            // name resolves to a master type the user may edit.
            GetEditMasterMenuItem(productName, cm);
            return cm;
        }

        /// <summary>
        /// Same flow as ApplyContextMenuForStockLeder, but only the ErgoAutomobiles module is
        /// checked. With any other module configured, the menu can hold at most the Go To Master
        /// item.
        /// </summary>
        public ContextMenu ApplyContextMenuForASMVehicleModel(string productName)
        {
            ContextMenu cm = new ContextMenu();
            cm.Background = System.Windows.Media.Brushes.LightYellow;

            if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList != null && FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Count > 0 && FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.ErgoAutomobiles)))
            {
                var ssFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.ErgoAutomobilesStockSummary))).FirstOrDefault();
                if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                {
                    GetStockLedgerMenuItem(productName, cm, ssFMData);
                }
                else
                {
                    if (ssFMData != null)
                    {
                        if (ssFMData.CanView.Equals(1))
                        {
                            GetStockLedgerMenuItem(productName, cm, ssFMData);
                        }
                    }
                }
            }
            GetEditMasterMenuItem(productName, cm);
            return cm;
        }

        /// <summary>
        /// Doubles each single quote and turns null into an empty string before a value is placed
        /// inside a quoted SQL literal; for example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Looks up the first TypeId of the master record whose Name equals the given name, and
        /// adds a Go To Master item when the user has a matching permission entry. No item is added
        /// for an empty result, a non-numeric result or a TypeId of zero or less.
        /// </summary>
        private void GetEditMasterMenuItem(string partyName, ContextMenu contextMenu)
        {
            int mstTypeId;
            string finalQuery = "select Top(1) TypeId from dbo.Mst where Name ='" + EscapeSql(partyName) + "'";
            string mstTypeIdQryResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(finalQuery);
            if (!string.IsNullOrEmpty(mstTypeIdQryResult))
            {
                // TryParse leaves mstTypeId at 0 on failure, and the check below then skips the
                // item.
                mstTypeId = 0;
                int.TryParse(mstTypeIdQryResult, out mstTypeId);
                if (mstTypeId > 0)
                {
                    // A TypeId is used directly as a MenuItemId in the permission list.
                    var mstFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(mstTypeId)).FirstOrDefault();
                    // When there is no entry for the exact type, types below 1041 fall back to the
                    // entry for MstTypeId.Other. For example, TypeId 12 with no entry of its own
                    // uses the Other entry, while TypeId 1050 with no entry gets no item.
                    if (mstFMData == null && mstTypeId < 1041)
                    {
                        mstFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.Other))).FirstOrDefault();
                    }
                    if (mstFMData != null)
                    {
                        // User id 1 gets the item without the CanEdit check; everyone else needs
                        // CanEdit equal to 1. Both paths build an identical item.
                        if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                        {
                            MenuItem editMenuItem = new MenuItem();
                            editMenuItem.Name = "Edit";
                            editMenuItem.Header = "Go To Master";
                            // The lambda captures the resolved entry, so the click later works on
                            // that same object from the session list.
                            editMenuItem.Click += (s, e) => { MasterEditProcess(s, e, mstFMData); };
                            editMenuItem.Tag = partyName;
                            contextMenu.Items.Add(editMenuItem);
                        }
                        else
                        {
                            if (mstFMData.CanEdit.Equals(1))
                            {
                                MenuItem editMenuItem = new MenuItem();
                                editMenuItem.Name = "Edit";
                                editMenuItem.Header = "Go To Master";
                                editMenuItem.Click += (s, e) => { MasterEditProcess(s, e, mstFMData); };
                                editMenuItem.Tag = partyName;
                                contextMenu.Items.Add(editMenuItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the name from the clicked item's Tag and stores it on the entry's Tag, then opens
        /// that entry's screen. An empty or missing Tag stores an empty string. Nothing happens
        /// when MenuItemId is 0 or less.
        /// </summary>
        public void MasterEditProcess(object sender, RoutedEventArgs e, FI_SessionLib.Constants.LandevelMenuItemData mstFMData)
        {
            string mstName = string.Empty;
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                if (item.Tag != null && !string.IsNullOrEmpty(item.Tag.ToString()))
                {
                    mstName = item.Tag.ToString();
                }
            }
            if (mstFMData.MenuItemId > 0)
            {
                // The Tag is written onto the shared session entry before
                // AssignScreenToContentPanel is called with the same MenuItemId.
                mstFMData.Tag = mstName;
                ReportListHelper _rh = new ReportListHelper();
                _rh.AssignScreenToContentPanel(mstFMData.MenuItemId, FI_SessionLib.Constants.LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        /// <summary>
        /// productName is stored both in Tag and in the click closure; the click handler uses the
        /// captured value, not the Tag.
        /// </summary>
        void GetStockLedgerMenuItem(string productName, ContextMenu contextMenu, FI_SessionLib.Constants.LandevelMenuItemData slFMData)
        {
            MenuItem stockLedgerMenuItem = new MenuItem();
            stockLedgerMenuItem.Name = "StockLedger";
            stockLedgerMenuItem.Header = "Stock Ledger";
            stockLedgerMenuItem.Tag = productName;
            stockLedgerMenuItem.Click += (s, e) => { StockLedgerMenuClickProcess(s, e, productName, slFMData); };
            contextMenu.Items.Add(stockLedgerMenuItem);
        }

        /// <summary>
        /// Writes the product name into LastVoucherSeries on the stock-summary entry, then opens
        /// that entry's screen. A null entry, which only user id 1 can receive, makes the click do
        /// nothing.
        /// </summary>
        void StockLedgerMenuClickProcess(object sender, RoutedEventArgs e, string productName, FI_SessionLib.Constants.LandevelMenuItemData slFMData)
        {
            if (slFMData != null)
            {
                slFMData.LastVoucherSeries = productName;
                ReportListHelper _rh = new ReportListHelper();
                _rh.AssignScreenToContentPanel(slFMData.MenuItemId, FI_SessionLib.Constants.LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        /// <summary>
        /// Adds Ledger Summary, which depends on the ReportIds.General entry, followed by Go To
        /// Master. User id 1 gets Ledger Summary even without a General entry.
        /// </summary>
        public ContextMenu ApplyContextMenuForLeder(string partyName)
        {
            ContextMenu cm = new ContextMenu();
            cm.Background = System.Windows.Media.Brushes.LightYellow;
            // lsFMData is only consulted for non-admin users; the admin path does not use it.
            var lsFMData = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.General))).FirstOrDefault();

            if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
            {
                GetContextMenuForLedger(partyName, cm);
            }
            else
            {
                if (lsFMData != null)
                {
                    if (lsFMData.CanView.Equals(1))
                    {
                        GetContextMenuForLedger(partyName, cm);
                    }
                }
            }

            GetEditMasterMenuItem(partyName, cm);
            return cm;
        }

        /// <summary>
        /// Unlike the stock ledger item, this handler is not a closure: the party name reaches the
        /// click only through Tag.
        /// </summary>
        void GetContextMenuForLedger(string partyName, ContextMenu contextMenu)
        {
            MenuItem stockLedgerMenuItem = new MenuItem();
            stockLedgerMenuItem.Name = "LedgerSummary";
            stockLedgerMenuItem.Header = "Ledger Summary";
            stockLedgerMenuItem.Tag = partyName;
            stockLedgerMenuItem.Click += ledgerSummary_Click;
            contextMenu.Items.Add(stockLedgerMenuItem);
        }

        /// <summary>
        /// Reads the party name from Tag, then looks up the General entry again instead of using
        /// one captured earlier. It writes the name into that entry's LastVoucherSeries and opens
        /// its screen. When the list has no General entry, the click does nothing.
        /// </summary>
        public void ledgerSummary_Click(object sender, RoutedEventArgs e)
        {
            string partyName = string.Empty;
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                if (mi.Tag != null)
                {
                    partyName = mi.Tag.ToString();
                }
            }

            List<FI_SessionLib.Constants.LandevelMenuItemData> fmDataByMenuItemId = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.ReportIds.General))).ToList();

            if (fmDataByMenuItemId != null && fmDataByMenuItemId.Count > 0)
            {
                // Only the first matching entry is updated and opened, even if several entries
                // share the General id.
                fmDataByMenuItemId[0].LastVoucherSeries = partyName;
                ReportListHelper _rh = new ReportListHelper();
                _rh.AssignScreenToContentPanel(fmDataByMenuItemId[0].MenuItemId, FI_SessionLib.Constants.LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        /// <summary>
        /// Resolves the grid's current row to voucher data returned through fRtoT, and returns the
        /// permission entry for that voucher's MenuItemId. Null is returned when there is no grid,
        /// no current item, or no VoucherNo column. A VoucherNo column is required even though the
        /// lookup may then use TransId instead.
        /// </summary>
        LandevelMenuItemData SetCellContentAndfmData(GridControl gc, out FI_SessionLib.Constants.FReportToTransData fRtoT)
        {
            fRtoT = new FI_SessionLib.Constants.FReportToTransData();
            if (gc != null && gc.CurrentItem != null)
            {
                // CurrentItem must be a DataRowView, because this direct cast throws for any other
                // row type.
                DataRowView dv = (DataRowView)gc.CurrentItem;
                if (dv != null)
                {
                    DataRow dr = dv.Row;
                    if (dv.DataView != null && dv.DataView.Table != null)
                    {
                        if (dv.DataView.Table.Columns.Contains("VoucherNo"))
                        {
                            fRtoT = GetVoucherDataByVSNo(dr);
                            ReportListHelper _rh = new ReportListHelper();
                            // If the lookup found nothing, fRtoT.MenuItemId keeps its default
                            // value and that value is passed on unchanged.
                            return _rh.GetLandevelMenuItemData(fRtoT.MenuItemId);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one query against dbo.Voucher from the row and copies the first result into a new
        /// FReportToTransData. When no query can be built, the query returns no rows, or anything
        /// throws, the object comes back with its default values.
        /// </summary>
        private FI_SessionLib.Constants.FReportToTransData GetVoucherDataByVSNo(DataRow dr)
        {
            FI_SessionLib.Constants.FReportToTransData fRtoT = new FI_SessionLib.Constants.FReportToTransData();
            try
            {
                string finalQuery = string.Empty;
                string TransIdStr = string.Empty;
                string VSNoStr = string.Empty;
                if (dr.Table.Columns.Contains("TransId"))
                {
                    // A TransId column, when present and non-empty, takes priority over the
                    // voucher number text.
                    TransIdStr = dr["TransId"].ToString();
                }
                if (!string.IsNullOrEmpty(TransIdStr))
                {
                    long transId;
                    // A non-numeric TransId leaves finalQuery empty; the else branch is not tried,
                    // so no lookup happens.
                    if (long.TryParse(TransIdStr, out transId))
                    {
                        finalQuery = "select TransId, MenuItemId,VS, VN from dbo.Voucher where TransId =" + transId;
                    }
                }
                else
                {
                    VSNoStr = dr["VoucherNo"].ToString();
                    // Splits the text into a lazily matched prefix and its trailing digits; for
                    // example, INV-123 gives the series INV- and the number 123. Text with no
                    // prefix, such as 123 alone, matches with an empty series and so builds no
                    // query.
                    Match m = Regex.Match(VSNoStr, @"^(.*?)(\d+)$");
                    if (m.Success)
                    {
                        string vs = m.Groups[1].Value;
                        string vn = m.Groups[2].Value;
                        if (!string.IsNullOrEmpty(vs) && !string.IsNullOrEmpty(vn))
                        {
                            try
                            {
                                // When voucherChar is non-empty, the last character of the series
                                // is removed, so INV- becomes INV. Any exception here is swallowed
                                // and the series is left as it was.
                                if (FI_SessionLib.Constants.LoginUserSession.voucherChar.ToString() != string.Empty)
                                {
                                    vs = vs.Substring(0, vs.Length - 1);
                                }
                            }
                            catch (Exception ex)
                            {
                            }

                            finalQuery = "select TransId, MenuItemId,VS, VN from dbo.Voucher where VS = '" + EscapeSql(vs) + "' and VN=" + vn + "";
                        }
                    }
                    else
                    {
                        // Reached only when the text does not end in a digit; the text is split on
                        // every character of voucherChar.
                        string[] voucherNoArray = VSNoStr.Split(FI_SessionLib.Constants.LoginUserSession.voucherChar.ToCharArray());
                        if (voucherNoArray != null && voucherNoArray.Count() > 1)
                        {
                            // The last segment is taken as the number. The series starts from the
                            // first segment, and segments 1 through count minus 2 are appended,
                            // each followed by voucherChar.
                            string vn = voucherNoArray.Last();
                            string vs = voucherNoArray[0];
                            for (int i = 0; i < voucherNoArray.Count() - 1; i++)
                            {
                                if (i != 0)
                                {
                                    vs = vs + voucherNoArray[i] + FI_SessionLib.Constants.LoginUserSession.voucherChar.ToString();
                                }
                            }
                            long vnNumber;
                            // The query is built only if the last segment parses as a long;
                            // otherwise finalQuery stays empty.
                            if (long.TryParse(vn, out vnNumber))
                            {
                                finalQuery = "select TransId, MenuItemId,VS, VN from dbo.Voucher where VS = '" + EscapeSql(vs) + "' and VN=" + vnNumber + "";
                            }
                        }
                        else
                        {
                            // Text with no separator is matched against the whole value of
                            // dbo.VoucherSeriesNo(TransId).
                            finalQuery = "select TransId, MenuItemId,VS, VN from dbo.Voucher where dbo.VoucherSeriesNo(TransId) ='" + EscapeSql(VSNoStr) + "'";
                        }
                    }
                }

                if (!string.IsNullOrEmpty(finalQuery))
                {
                    DataTable returnResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(finalQuery);
                    if (returnResult != null && returnResult.Rows.Count > 0 && returnResult != null && returnResult.Rows.Count > 0)
                    {
                        // Only the first returned row is used. The Convert calls throw on a DBNull
                        // value, and the outer catch then returns the object with whatever fields
                        // were already set.
                        fRtoT.MenuItemId = Convert.ToInt32(returnResult.Rows[0]["MenuItemId"]);
                        fRtoT.TransId = Convert.ToInt64(returnResult.Rows[0]["TransId"]);
                        fRtoT.VNo = Convert.ToInt32(returnResult.Rows[0]["VN"]);
                        fRtoT.VS = returnResult.Rows[0]["VS"].ToString();
                        // VSNo holds the grid text only on the VoucherNo path; on the TransId path
                        // VSNoStr is still empty.
                        fRtoT.VSNo = VSNoStr;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return fRtoT;
        }

        /// <summary>
        /// Returns an empty menu, without the yellow background, when the current row does not
        /// resolve to a permission entry. Unlike the other menus, there is no bypass for user id 1:
        /// every item depends on its own permission flag.
        /// </summary>
        public ContextMenu ApplyVoucherNoContextMenu(GridControl gc)
        {
            ContextMenu cm = new ContextMenu();
            // This initial value is replaced by the out parameter on the next line.
            FI_SessionLib.Constants.FReportToTransData fRtoT = new FI_SessionLib.Constants.FReportToTransData();
            // Each click lambda below captures fRtoT and the entry, so a menu always acts on the
            // row that was current when the menu was built.
            LandevelMenuItemData fmDataForContextMenu = SetCellContentAndfmData(gc, out fRtoT);
            if (fmDataForContextMenu != null)
            {
                cm.Background = System.Windows.Media.Brushes.LightYellow;
                if (fmDataForContextMenu.CanView.Equals(1))
                {
                    MenuItem viewMenuItem = new MenuItem();
                    viewMenuItem.Name = "View";
                    viewMenuItem.Header = "View";
                    viewMenuItem.Click += (s, e) => { viewMenuItem_Click(s, e, fRtoT, fmDataForContextMenu); };
                    cm.Items.Add(viewMenuItem);
                }
                if (fmDataForContextMenu.CanReprint.Equals(1))
                {
                    MenuItem printMenuItem = new MenuItem();
                    printMenuItem.Name = "Print";
                    printMenuItem.Header = "Print";
                    printMenuItem.Click += (s, e) => { printMenuItem_Click1(s, e, fRtoT, fmDataForContextMenu); };
                    cm.Items.Add(printMenuItem);
                }

                // Edit and Delete are offered only when _approval is neither 1 nor 2; View and
                // Print do not depend on it.
                if (FI_SessionLib.Constants.LoginUserSession._approval != 1 && FI_SessionLib.Constants.LoginUserSession._approval != 2)
                {
                    // Under the TeltaRaGadget module with an active integration, vouchers cannot
                    // be edited or deleted from reports.
                    if (!(fmDataForContextMenu.Module == FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(CalroVio.Enums.GALBEVIKModule.TeltaRaGadget) && FI_SessionLib.Constants.LoginUserSession.IntegrationType > 0))
                    {
                        if (fmDataForContextMenu.CanEdit.Equals(1))
                        {
                            MenuItem editMenuItem = new MenuItem();
                            editMenuItem.Name = "Edit";
                            editMenuItem.Header = "Edit";
                            editMenuItem.Click += (s, e) => { editMenuItem_Click(s, e, fRtoT, fmDataForContextMenu); };
                            cm.Items.Add(editMenuItem);
                        }
                        if (fmDataForContextMenu.CanDelete.Equals(1))
                        {
                            MenuItem deleteMenuItem = new MenuItem();
                            deleteMenuItem.Name = "Delete";
                            deleteMenuItem.Header = "Delete";
                            deleteMenuItem.Click += (s, e) => { deleteMenuItem_Click(s, e, fRtoT, fmDataForContextMenu); };
                            cm.Items.Add(deleteMenuItem);
                        }
                    }
                }
            }
            return cm;
        }

        /// <summary>
        /// All four handlers follow the same order: close the host window if it is a CustomWindow,
        /// then call _rh with the action name. So the report window is gone before the transaction
        /// screen opens.
        /// </summary>
        private void editMenuItem_Click(object sender, RoutedEventArgs e, FI_SessionLib.Constants.FReportToTransData fRtoT, LandevelMenuItemData fmDataForContextMenu)
        {
            Window window = Window.GetWindow(((MenuItem)sender).Parent);
            if (window != null)
            {
                if (window is FI_MessageLib.Default.CustomWindow)
                    window.Close();
            }
            _rh.TransactionEditProcessFromReport(fRtoT, "Edit", fmDataForContextMenu);
        }

        /// <summary>
        /// Same flow as editMenuItem_Click, with the action Delete.
        /// </summary>
        private void deleteMenuItem_Click(object sender, RoutedEventArgs e, FI_SessionLib.Constants.FReportToTransData fRtoT, LandevelMenuItemData fmDataForContextMenu)
        {
            Window window = Window.GetWindow(((MenuItem)sender).Parent);
            if (window != null)
            {
                if (window is FI_MessageLib.Default.CustomWindow)
                    window.Close();
            }
            _rh.TransactionEditProcessFromReport(fRtoT, "Delete", fmDataForContextMenu);
        }

        /// <summary>
        /// Same flow, with the action View; the item exists only when CanView is 1.
        /// </summary>
        void viewMenuItem_Click(object sender, RoutedEventArgs e, FI_SessionLib.Constants.FReportToTransData fRtoT, LandevelMenuItemData fmDataForContextMenu)
        {
            Window window = Window.GetWindow(((MenuItem)sender).Parent);
            if (window != null)
            {
                if (window is FI_MessageLib.Default.CustomWindow)
                    window.Close();
            }
            _rh.TransactionEditProcessFromReport(fRtoT, "View", fmDataForContextMenu);
        }

        /// <summary>
        /// Same flow, with the action Print; the item exists only when CanReprint is 1.
        /// </summary>
        void printMenuItem_Click1(object sender, RoutedEventArgs e, FI_SessionLib.Constants.FReportToTransData fRtoT, LandevelMenuItemData fmDataForContextMenu)
        {
            Window window = Window.GetWindow(((MenuItem)sender).Parent);
            if (window != null)
            {
                if (window is FI_MessageLib.Default.CustomWindow)
                    window.Close();
            }
            _rh.TransactionEditProcessFromReport(fRtoT, "Print", fmDataForContextMenu);
        }
    }
}
