/*
 * Runs the ad hoc sales report screen and handles its header buttons: View sets the stored
 * procedure name, and Delete and DeletePlusShortage remove ticked vouchers. Each removal method
 * reads the grid body, keeps rows whose Selector is true and asks for confirmation. For every kept
 * row it resolves the row's menu item (falling back to the base item when one is set), attaches an
 * FReportToTransData to that menu item's Tag, and calls CYRARELMenuHelper. For SalePack vouchers
 * it also removes the linked pending transactions. Tags are set just before the helper calls and
 * cleared afterwards, and the per-row counts are passed to ShowAdhocOutcome.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Report screen built on DynamicUserReports. Its layout comes from AdhocSalesDesign, whose
    /// option names this class switches on.
    /// </summary>
    public class AdhocSalesUC : DynamicUserReports
    {
        /// <summary>
        /// This screen's menu item. It is passed as VoucherBulkDelete on every FReportToTransData
        /// built here, and to AdhocSalesDesign when the defaults are restored.
        /// </summary>
        int menuItemId;
        LandevelUserReportData _reportData;
        public AdhocSalesUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }
        /// <summary>
        /// Resets to a newly built AdhocSalesDesign layout, so the option names the header switch
        /// expects come back with it.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            AdhocSalesDesign _design = new AdhocSalesDesign();
            return _design.ReportDesign(menuItemId);
        }

        private void SCBCheckandUncheckProcess()
        {
            // Runs before base.HeaderButtonProcess in the View case, so the base handling sees
            // spSCBCheckandUncheck as the report's SPName.
            reportData.SPName = SPName.spSCBCheckandUncheck.ToString();

        }

        /// <summary>
        /// Does nothing when columnData is null; the base handler is not called either. Names
        /// outside the three cases fall straight through to the base handler.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        SCBCheckandUncheckProcess();
                        break;
                    case "Delete":
                        // The int this returns is not read here.
                        AdhocSalesDeleteProcess();
                        break;
                    case "DeletePlusShortage":
                        DeleteAndRepostShortageProcess();
                        break;
                }
                // Runs after the case's own work for every non-null column, including Delete and
                // DeletePlusShortage once their removal loops and messages have finished.
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// For each ticked row, reposts shortage first, then removes the voucher only if the repost
        /// returned 1. For SalePack, the linked pending entries are removed as well. Any exception
        /// is caught, its message is shown and the report is refreshed.
        /// </summary>
        private void DeleteAndRepostShortageProcess()
        {
            try
            {
                string[] tables = { FTables.Trans.ToString() };
                // The grid body. A null or empty table only shows the "Body should have atleast
                // one row" message.
                DataTable dtable = _design.GetBodyDataSource();
                if (dtable != null && dtable.Rows.Count > 0)
                {
                    // Looks for the ShortageRepost menu in the logged-in session's menu list. If
                    // it is absent, nothing is removed and a rights message is shown.
                    LandevelMenuItemData shortageMenuData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(MenuItemId.ShortageRepost))).FirstOrDefault();
                    if (shortageMenuData != null)
                    {
                        // Keeps only rows whose Selector cell equals boxed true. Cells that are
                        // false or DBNull are left out.
                        List<DataRow> delData = dtable.AsEnumerable().Where(x => x[FCols.Selector.ToString()].Equals(true)).ToList();
                        if (delData != null && delData.Count > 0)
                        {
                            // Answering No ends the method with no removal and no message.
                            if (_msgh.MessageBox(MessageType.Information, "Are you sure want to Adhoc+Shortage the selected transactions ?", "Yes", "No") == true)
                            {
                                // Removed and failed rows are counted so success is judged over
                                // every row.
                                int removed = 0, failed = 0;
                                for (int i = 0; i < delData.Count; i++)
                                {
                                    if (delData[i][FCols.Selector.ToString()].Equals(true))
                                    {
                                        // Convert throws on DBNull here. The outer catch then
                                        // shows the message and refreshes the report, and the
                                        // remaining rows and the outcome message are skipped.
                                        Int64 Trans_Id = Convert.ToInt64(delData[i][FCols.TransId.ToString()]);
                                        int transMenuItemId = Convert.ToInt32(delData[i]["MenuItemId"]);
                                        // When no menu data is found for the row, the row is
                                        // skipped and counted as neither removed nor failed.
                                        LandevelMenuItemData getmenuData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(transMenuItemId.ToString());
                                        if (getmenuData != null)
                                        {
                                            int currentTransMenuItemId = getmenuData.MenuItemId;
                                            // A positive BaseMenuItemId replaces the item's own id
                                            // for dispatch. For example, an item whose base is
                                            // SalePack takes the SalePack case.
                                            if (getmenuData.BaseMenuItemId > 0)
                                            {
                                                currentTransMenuItemId = getmenuData.BaseMenuItemId;
                                            }
                                            // Carries the voucher number, series and transaction
                                            // id, suppresses the per-delete message, and marks the
                                            // call with this screen's menu item. It reaches the
                                            // helper through getmenuData.Tag.
                                            FReportToTransData reportToTransData = new FReportToTransData();
                                            reportToTransData.VNo = Convert.ToInt32(delData[i]["VN"]);
                                            reportToTransData.VS = (delData[i]["VS"]).ToString();
                                            reportToTransData.TransId = Trans_Id;
                                            reportToTransData.DoNotShowMsgWhileDelete = true;
                                            reportToTransData.VoucherBulkDelete = menuItemId;
                                            getmenuData.Tag = reportToTransData;

                                            // The same object goes onto the shortage menu data, so
                                            // the repost and the removal act on the same voucher.
                                            shortageMenuData.Tag = reportToTransData;
                                            getmenuData.Module = LoginUserSession.GetEnumDescription(GALBEVIKModule.Transaction);
                                            // Lists each distinct transaction, with its menu id
                                            // from dbo.GetTransMenuId, whose pending entry of
                                            // PendingTypeId 2042042 is set off by this TransId. It
                                            // runs for every row before any removal, but only the
                                            // SalePack case reads it.
                                            string amstaAdhocquery = @"  select distinct TransId ,dbo.GetTransMenuId(TransId) as MenuitemId from dbo.Pending 
 where PendingId in(
select PendingId from dbo.PendingSetoff where TransId = " + Trans_Id + ") \r\nand PendingTypeId = 2042042 ";
                                            DataTable dt9 = new GetDataBaseResultHelper().GetDataTableByQuery(amstaAdhocquery);
                                            // Stays 0 for menu types outside the switch, and
                                            // whenever the repost does not return 1. Both cases
                                            // count the row as failed.
                                            int result = 0;
                                            switch (currentTransMenuItemId)
                                            {
                                                case (int)MenuItemId.TechnicalSalesReturn:
                                                case (int)MenuItemId.SalePackBill:
                                                case (int)MenuItemId.TechnicalSales:
                                                    // Removal happens only when the shortage repost
                                                    // returns exactly 1. Any other value leaves result
                                                    // at 0.
                                                    if (1 == new CYRARELMenuHelper().AdhocShortageReposting(getmenuData, currentTransMenuItemId, shortageMenuData))
                                                    {
                                                        result = new CYRARELMenuHelper().AdhocSalesDeleteProcess(getmenuData, currentTransMenuItemId);
                                                    }
                                                    break;
                                                case (int)MenuItemId.SalePack:
                                                    if (1 == new CYRARELMenuHelper().AdhocShortageReposting(getmenuData, currentTransMenuItemId, shortageMenuData))
                                                    {
                                                        result = new CYRARELMenuHelper().AdhocSalesDeleteProcess(getmenuData, currentTransMenuItemId);
                                                        // Linked transactions are removed only after the
                                                        // SalePack voucher itself returned 1.
                                                        if (result == 1)
                                                        {
                                                            if (dt9 != null && dt9.Rows.Count > 0)
                                                            {
                                                                // Each linked removal overwrites result, so the
                                                                // row's count follows the last one. For example,
                                                                // with two linked entries returning 1 then 0, the
                                                                // row counts as failed.
                                                                for (int cnt = 0; cnt < dt9.Rows.Count; cnt++)
                                                                {
                                                                    FReportToTransData reportToTransData1 = new FReportToTransData();
                                                                    reportToTransData1.TransId = Convert.ToInt64(dt9.Rows[cnt]["TransId"].ToString());
                                                                    reportToTransData1.MenuItemId = Convert.ToInt32(dt9.Rows[cnt]["MenuitemId"].ToString());
                                                                    reportToTransData1.DoNotShowMsgWhileDelete = true;
                                                                    reportToTransData1.VoucherBulkDelete = menuItemId;
                                                                    LandevelMenuItemData getmenuData1 = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(reportToTransData1.MenuItemId.ToString());
                                                                    if (getmenuData1 != null)
                                                                    {
                                                                        int currentTransMenuItemId1 = getmenuData1.MenuItemId;
                                                                        if (getmenuData1.BaseMenuItemId > 0)
                                                                        {
                                                                            currentTransMenuItemId1 = getmenuData1.BaseMenuItemId;
                                                                        }
                                                                        // Set only for this helper call and cleared straight
                                                                        // after, as the main item's Tag is.
                                                                        getmenuData1.Tag = reportToTransData1;
                                                                        result = new CYRARELMenuHelper().AdhocSalesDeleteProcess(getmenuData1, currentTransMenuItemId1);
                                                                        getmenuData1.Tag = null;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }
                                                    break;

                                            }
                                            // Each processed row adds exactly one to either
                                            // removed or failed.
                                            if (result == 1) removed++; else failed++;
                                            // shortageMenuData is the same object for every row,
                                            // so clearing both Tags stops one row's data reaching
                                            // the next row.
                                            getmenuData.Tag = null;
                                            shortageMenuData.Tag = null;
                                        }

                                    }
                                }
                                ShowAdhocOutcome(removed, failed);
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Please select atleast one row");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "User does not have Shortage rights.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Body should have atleast one row");
                }
            }
            catch (Exception ex)
            {
                // Shows the exception's message and refreshes the grid. Rows already removed stay
                // removed, and their counts are not reported.
                _msgh.MessageBox(MessageType.Information, ex.Message);
                ViewReport();
            }
        }

        /// <summary>
        /// Same flow as DeleteAndRepostShortageProcess without the shortage repost and the rights
        /// check. It always returns 0 whatever happens; on an exception its message is shown and the
        /// report is refreshed.
        /// </summary>
        int AdhocSalesDeleteProcess()
        {
            try
            {
                string[] tables = { FTables.Trans.ToString() };
                // An empty or null body shows a message and reaches the return with nothing
                // removed.
                DataTable dtable = _design.GetBodyDataSource();
                if (dtable != null && dtable.Rows.Count > 0)
                {
                    // As in the shortage variant, only rows whose Selector equals boxed true are
                    // kept.
                    List<DataRow> delData = dtable.AsEnumerable().Where(x => x[FCols.Selector.ToString()].Equals(true)).ToList();
                    if (delData != null && delData.Count > 0)
                    {
                        // A No answer skips everything and returns 0.
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to Adhoc the selected transactions ?", "Yes", "No") == true)
                        {
                            int removed = 0, failed = 0;
                            for (int i = 0; i < delData.Count; i++)
                            {
                                if (delData[i][FCols.Selector.ToString()].Equals(true))
                                {
                                    Int64 Trans_Id = Convert.ToInt64(delData[i][FCols.TransId.ToString()]);
                                    int transMenuItemId = Convert.ToInt32(delData[i]["MenuItemId"]);
                                    // A row without menu data is skipped and not counted.
                                    LandevelMenuItemData getmenuData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(transMenuItemId.ToString());
                                    if (getmenuData != null)
                                    {
                                        int currentTransMenuItemId = getmenuData.MenuItemId;
                                        if (getmenuData.BaseMenuItemId > 0)
                                        {
                                            currentTransMenuItemId = getmenuData.BaseMenuItemId;
                                        }
                                        FReportToTransData reportToTransData = new FReportToTransData();
                                        reportToTransData.VNo = Convert.ToInt32(delData[i]["VN"]);
                                        reportToTransData.VS = (delData[i]["VS"]).ToString();
                                        reportToTransData.TransId = Trans_Id;
                                        reportToTransData.DoNotShowMsgWhileDelete = true;
                                        reportToTransData.VoucherBulkDelete = menuItemId;
                                        getmenuData.Tag = reportToTransData;
                                        getmenuData.Module = LoginUserSession.GetEnumDescription(GALBEVIKModule.Transaction);
                                        // Finds the pending-linked transactions for this TransId
                                        // before any removal for this row. Only the SalePack case
                                        // uses the result.
                                        string amstaAdhocquery = @"  select distinct TransId ,dbo.GetTransMenuId(TransId) as MenuitemId from dbo.Pending 
 where PendingId in(
select PendingId from dbo.PendingSetoff where TransId = " + Trans_Id + ") \r\nand PendingTypeId = 2042042 ";
                                        DataTable dt9 = new GetDataBaseResultHelper().GetDataTableByQuery(amstaAdhocquery);
                                        int result = 0;
                                        // Types outside these four cases keep result at 0 and are
                                        // counted as failed.
                                        switch (currentTransMenuItemId)
                                        {
                                            case (int)MenuItemId.TechnicalSalesReturn:
                                            case (int)MenuItemId.SalePackBill:
                                            case (int)MenuItemId.TechnicalSales:
                                                result = new CYRARELMenuHelper().AdhocSalesDeleteProcess(getmenuData, currentTransMenuItemId);
                                                break;
                                            case (int)MenuItemId.SalePack:
                                                result = new CYRARELMenuHelper().AdhocSalesDeleteProcess(getmenuData, currentTransMenuItemId);
                                                // Linked transactions are removed only when the
                                                // SalePack voucher itself returned 1. The last
                                                // linked result decides the row's count.
                                                if (result == 1)
                                                {
                                                    if (dt9 != null && dt9.Rows.Count > 0)
                                                    {
                                                        for (int cnt = 0; cnt < dt9.Rows.Count; cnt++)
                                                        {
                                                            FReportToTransData reportToTransData1 = new FReportToTransData();
                                                            reportToTransData1.TransId = Convert.ToInt64(dt9.Rows[cnt]["TransId"].ToString());
                                                            reportToTransData1.MenuItemId = Convert.ToInt32(dt9.Rows[cnt]["MenuitemId"].ToString());
                                                            reportToTransData1.DoNotShowMsgWhileDelete = true;
                                                            reportToTransData1.VoucherBulkDelete = menuItemId;
                                                            LandevelMenuItemData getmenuData1 = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(reportToTransData1.MenuItemId.ToString());
                                                            if (getmenuData1 != null)
                                                            {
                                                                int currentTransMenuItemId1 = getmenuData1.MenuItemId;
                                                                if (getmenuData1.BaseMenuItemId > 0)
                                                                {
                                                                    currentTransMenuItemId1 = getmenuData1.BaseMenuItemId;
                                                                }
                                                                getmenuData1.Tag = reportToTransData1;
                                                                // The Tag is attached just for this call and cleared
                                                                // afterwards.
                                                                result = new CYRARELMenuHelper().AdhocSalesDeleteProcess(getmenuData1, currentTransMenuItemId1);
                                                                getmenuData1.Tag = null;
                                                            }
                                                        }
                                                    }
                                                }

                                                break;

                                        }
                                        // One count per processed row. The main item's Tag is
                                        // cleared after the count.
                                        if (result == 1) removed++; else failed++;
                                        getmenuData.Tag = null;
                                    }

                                }
                            }
                            // Judged over every row's result.
                            ShowAdhocOutcome(removed, failed);
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select atleast one row");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Body should have atleast one row");
                }
            }
            catch (Exception ex)
            {
                // The message is shown and the grid refreshed. Counts gathered before the
                // exception are not reported.
                _msgh.MessageBox(MessageType.Information, ex.Message);
                ViewReport();
            }
            return 0;
        }

        /// <summary>
        /// The report refreshes when any voucher was removed. Success is shown only when no row
        /// failed; otherwise the removed and failed counts are shown.
        /// </summary>
        private void ShowAdhocOutcome(int removed, int failed)
        {
            // Refreshes before the message, so the grid already shows the removals when the
            // message appears.
            if (removed > 0)
            {
                ViewReport();
            }
            // For example, removed 3 and failed 1 gives a refresh, then "3 voucher(s) Adhoc, 1
            // could not be Adhoc." When both counts are 0, as when every ticked row was skipped,
            // nothing is shown or refreshed.
            if (failed > 0)
            {
                _msgh.MessageBox(MessageType.Information, removed + " voucher(s) Adhoc, " + failed + " could not be Adhoc.");
            }
            else if (removed > 0)
            {
                _msgh.MessageBox(MessageType.Information, "Voucher Adhoc Successfully");
            }
        }
    }
}
