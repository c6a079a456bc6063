/*
 * Shows a sale-voucher report and reposts a third discount onto the vouchers the user ticks.
 * Header button clicks arrive through HeaderButtonProcess: View points the report at its stored
 * procedure, and Repost first checks that the discount rate in the report options is above zero.
 * AdhocSalesDiscRateReposting then asks for confirmation and builds menu item data for each ticked
 * row. It tags that data with the row's voucher keys and hands it to the reposting helper for four
 * sale menu ids. If any voucher succeeds, it saves the voucher list to the screen history, reloads
 * the report and reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using GarbeVik;
using TellaDex.Helpers;
using GarbeVik.Models;
using BelveLin.Helpers;

namespace WelroLor.Transactions
{
    public class AdhocSalesRepostingUC : DynamicUserReports
    {
        /// <summary>
        /// Menu item id given to the constructor, kept so RestoreDefaultConfig can rebuild the
        /// default design for this same screen.
        /// </summary>
        private int menuItemId;

        public AdhocSalesRepostingUC(int fmmenuItemId, FusilUserReportData reportData, bool withoutPivotbtn, FusilMenuItemData fmData)
          : base(fmmenuItemId, reportData, false, fmData)
        {
            menuItemId = fmmenuItemId;
        }

        public override object RestoreDefaultConfig()
        {
            // A new design object is built on each call, keyed by the stored menu item id, so the
            // default layout comes back instead of the current one.
            return new AdhocSalesRepostingDesign().ReportDesign(menuItemId);
        }

        private void SCBCheckandUncheckProcess()
        {
            reportData.SPName = "FSP_AdhocSalesReposting_GetSaleVouchersData";
        }
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null column skips both the local handling and the base handler, so the click has
            // no effect.
            if (columnData != null)
            {
                // The switch runs before the base handler, so for View the stored procedure name
                // is already set when the base class handles the same click. Column names other
                // than View and Repost go straight to the base handler.
                switch (columnData.ColumnName)
                {
                    case "View":
                        SCBCheckandUncheckProcess();
                        break;
                    case "Repost":
                        // The option value must be above zero. A zero or negative rate only shows
                        // the message, and no rows are touched.
                        if (reportData._reportOptData.GetDecimalResultOfMember(FCols.DiscRate.ToString()) > 0)
                        {
                            AdhocSalesDiscRateReposting();
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Disc Rate Should be greater than zero.");
                        }
                        break;
                }
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Returns 0 on every path, so the outcome reaches the user only through message boxes. An
        /// exception at any row ends the loop there and shows its text. The rows after it are not
        /// reposted, and the history save and report reload are skipped.
        /// </summary>
        private int AdhocSalesDiscRateReposting()
        {
            try
            {
                DataTable bodyData = _design.GetBodyDataSource();
                // A missing or empty body shows the message at the end, and nothing else happens.
                if (bodyData != null && bodyData.Rows.Count > 0)
                {
                    decimal Discrate = reportData._reportOptData.GetDecimalResultOfMember(FCols.DiscRate.ToString());
                    // Only rows whose Selector checkbox cell is boxed true are reposted; DBNull or
                    // false rows are left out.
                    List<DataRow> foundRows = bodyData.AsEnumerable().Where(x => x[FCols.Selector.ToString()].Equals(true)).ToList();
                    if (foundRows != null && foundRows.Count > 0)
                    {
                        // Answering No ends the method without any change or further message.
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to Repost the Third Disc to the selected transactions ?", "Yes", "No") == true)
                        {
                            int reportStatusId = 0;
                            bool anyReposted = false, allReposted = true;

                             // Collects the voucher numbers handled in this run. It is saved to
                             // the screen history only when some voucher was reposted.
                             XElement DataElements = new XElement("Reposting");
                            for (int i = 0; i < foundRows.Count; i++)
                            {
                                if (foundRows[i][FCols.Selector.ToString()].Equals(true))
                                {
                                    string refVoucherNo = foundRows[i]["VoucherNo"].ToString();

                                    // The voucher number is added before the menu item lookup and
                                    // the repost. The saved history therefore lists every ticked
                                    // voucher, including those skipped or failed, as long as at
                                    // least one succeeded.
                                    DataElements.Add(new XElement("RepostingData", new XAttribute("VoucherNo", refVoucherNo)
                                                           ));

                                    long TransId = Convert.ToInt64(foundRows[i][FCols.TransId.ToString()]);
                                    // This local holds the row's own menu item id and hides the
                                    // screen's field inside the loop.
                                    int menuItemId = Convert.ToInt32(foundRows[i]["MenuItemId"]);

                                    FusilMenuItemData fusilMenuItemData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());

                                    // A row whose menu item can't be found is skipped silently and
                                    // does not affect the success flags.
                                    if (fusilMenuItemData != null)
                                    {

                                        // A screen with BaseMenuItemId above zero is dispatched by
                                        // its base id, so a variant of an invoice screen reaches
                                        // the same case as its base screen.
                                        int reportMenuItemId = fusilMenuItemData.MenuItemId;
                                        if (fusilMenuItemData.BaseMenuItemId > 0)
                                        {
                                            reportMenuItemId = fusilMenuItemData.BaseMenuItemId;
                                        }

                                        fusilMenuItemData.Module = LoginUserSession.GetEnumDescription(GALBEVIKModule.Trans);


                                        FReportToTransData fReportToTransData = new FReportToTransData();

                                        // The Tag carries this row's voucher number, series and
                                        // TransId, so the helper works on this one voucher through
                                        // the shared menu item object.
                                        fReportToTransData.VNo = Convert.ToInt32(foundRows[i]["VN"]);
                                        fReportToTransData.VS = foundRows[i]["VS"].ToString();
                                        fReportToTransData.TransId = TransId;
                                        fReportToTransData.DoNotShowMsgWhileDelete = true;
                                        fusilMenuItemData.Tag = fReportToTransData;

                                        string queryString1 = "  select distinct TransId ,dbo.GetTransMenuId(TransId) as MenuitemId from dbo.Pending \r\n where PendingId in(\r\nselect PendingId from dbo.PendingSetoff where TransId = " + TransId.ToString() + ") \r\nand PendingTypeId = 2042042 ";
                                        new GetDataBaseResultHelper().GetDataTableByQuery(queryString1);

                                        // Only these four sale menu ids are reposted. A row of any
                                        // other kind counts as neither success nor failure, so it
                                        // cannot block the success message.
                                        switch (reportMenuItemId)
                                        {
                                            case (int)MenuItemId.SaleInvoice:
                                            case (int)MenuItemId.MStyleSaleInvoice:
                                            case (int)MenuItemId.WholeSaleOrder:
                                            case (int)MenuItemId.WholeSaleInvoice:
                                                reportStatusId = new CYRARELMenuHelper().AdhocSalesThirdDiscReposting(fusilMenuItemData, reportMenuItemId, Discrate, false);
                                                // A status of 1 counts as success, and any other
                                                // value marks the run as partial. Example: three
                                                // vouchers returning 1, 0, 1 leave anyReposted true
                                                // and allReposted false, so history is saved, the
                                                // report is reloaded and the partial message is
                                                // shown. If all return 0, nothing is shown.
                                                if (reportStatusId == 1) anyReposted = true; else allReposted = false;
                                                break;
                                        }
                                        // Cleared after the call so the menu item object doesn't
                                        // keep this voucher's keys.
                                        fusilMenuItemData.Tag = null;
                                    }
                                }
                            }// end of for

                            // History and refresh follow if any voucher was reposted; the
                            // success message is shown only when every voucher succeeded.
                            if (anyReposted)
                            {
                                // History is saved under the reposting screen's own menu id rather
                                // than the rows' ids. ViewReport then reloads the list so the
                                // reposted values appear.
                                new MstListHelper().SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.AdhocSalesReposting), DataElements,"");
                                base.ViewReport();
                                _msgh.MessageBox(MessageType.Information, allReposted ? "Voucher Third disc reposted Successfully." : "Some vouchers could not be reposted.");
                            }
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
                _msgh.MessageBox(MessageType.Information, ex.Message);
            }
            return 0;
        }
    }
}
