/*
 * Hosts the line-wise sales reposting report on DynamicUserReports and takes its default layout
 * from LineWiseAdhocSalesRepostingDesign. Header button clicks go through HeaderButtonProcess.
 * View assigns the stored procedure name, and Repost, when the Disc Rate option is positive, runs
 * the reposting pass. That pass writes the rate into SplDiscRate on every selected line, then
 * reposts each distinct voucher through a menu helper. If any voucher succeeded, it records
 * history and reloads the report.
 */
#region NameSpaces

using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Data;

#endregion NameSpaces

namespace WelroLor.Transactions {

    public class LineWiseAdhocSalesRepostingUC : DynamicUserReports {

        int menuItemId;

        public LineWiseAdhocSalesRepostingUC(int fmmenuItemId, FusilUserReportData reportData, bool withoutPivotbtn,
            FusilMenuItemData fmData) : base(fmmenuItemId, reportData, false, fmData) {
            // Kept so RestoreDefaultConfig can rebuild the design for the same menu item.
            menuItemId = fmmenuItemId;
        }

        /// <summary>
        /// Builds a fresh design for the stored menu item id, so the default layout is exactly the
        /// two lists the design struct produces.
        /// </summary>
        public override object RestoreDefaultConfig() {

            var _uc = new LineWiseAdhocSalesRepostingDesign();

            return _uc.ReportDesign(menuItemId);
        }

        /// <summary>
        /// Only assigns the stored procedure name on the report data; this method loads nothing
        /// itself.
        /// </summary>
        void SCBCheckandUncheckProcess() {
            reportData.SPName = "FSP_LineWiseAdhocSalesReposting_GetSaleVouchersData";
        }

        public override void HeaderButtonProcess(object sender,
                                      RoutedEventArgs e,
                                    FusilReportColumnsData columnData,
                             DynamicReportDataObject rowData) {

            // A null column skips both the switch and the base handler.
            if (columnData != null) {
                switch (columnData.ColumnName) {
                    case "View":
                        SCBCheckandUncheckProcess();
                        break;
                    case "Repost":
                        // Zero or a negative rate shows a message and reposts nothing. In either
                        // case, the base handler below still runs once the switch ends.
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
                // Runs after every case, so when View is clicked SPName has already been assigned
                // before the base handler is called.
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }


        /// <summary>
        /// Always returns 0, and any exception is shown as a message; a failure part way through
        /// still leaves earlier line updates in place.
        /// </summary>
        int AdhocSalesDiscRateReposting()
        {
            try
            {
                // Works on the grid's current rows rather than reloading them, so only rows ticked
                // in the grid count.
                var _upData = _design.GetBodyDataSource();
                if (_upData != null && _upData.Rows.Count > 0)
                { 
                   decimal AdhocSaleDiscRate =  reportData._reportOptData.GetDecimalResultOfMember(FCols.DiscRate.ToString());

                    // Example: ticking lines (TransId 10, RNo 1), (10, 2) and (11, 1) gives three
                    // selected rows.
                    List<DataRow> selectedItems = _upData.AsEnumerable().Where(x => x[FCols.Select.ToString()].Equals(true)).ToList();
                    if (selectedItems != null && selectedItems.Count > 0)
                    {
                        // Choosing No ends the method with no change made.
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure want to Repost the Third Disc to the selected transactions ?", "Yes", "No"))
                        {
                            // Gets one RepostingData element per selected line, so a voucher with
                            // two selected lines appears twice in the saved history.
                            XElement argTran = new XElement("Reposting");
                            int finalResult = 0;
                            bool anyReposted = false, allReposted = true;
                            for (int i = 0; i < selectedItems.Count; i++)
                            {
                                if (selectedItems[i][FCols.Select.ToString()].Equals(true))
                                {
                                    string vno = selectedItems[i]["VoucherNo"].ToString();
                                    argTran.Add(new XElement("RepostingData", new XAttribute("VoucherNo", vno)));
                                    long argTrnId = Convert.ToInt64(selectedItems[i][FCols.TransId.ToString()]);
                                    int RNo = Convert.ToInt32(selectedItems[i][FCols.RNo.ToString()]);

                                    // All line updates run before any voucher is reposted. With
                                    // the example above, this issues three updates, one for each
                                    // TransId and RNo pair.
                                    string query = string.Format("Update dbo.FI_Trans_CYRAREL_Products set SplDiscRate = {0} where TransId = {1} and RNo = {2}", AdhocSaleDiscRate, argTrnId, RNo);
                                     new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                                
                                }
                            }


                          // Keeps the first selected row of each TransId, so the example's three
                          // lines become two vouchers, 10 and 11. Each voucher is reposted once,
                          // however many of its lines were picked.
                          var voucherRows =  selectedItems.GroupBy(x=>x["TransId"]).Select(g=>g.First()).ToList();
                            for (int i = 0; i < voucherRows.Count; i++)
                            {
                                if (voucherRows[i][FCols.Select.ToString()].Equals(true))
                                {
                                    long transId = Convert.ToInt64(voucherRows[i][FCols.TransId.ToString()]);
                                    int argMId = Convert.ToInt32(voucherRows[i]["MenuItemId"]);
                                    // A voucher whose menu data is not found is skipped and leaves
                                    // both flags unchanged.
                                    FusilMenuItemData fmData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(argMId.ToString());
                                    if (fmData != null)
                                    {
                                        int BaseMenuId = fmData.MenuItemId;
                                        // A menu that has a base menu item is routed by that base
                                        // id, so derived menus reach the same four cases below.
                                        if (fmData.BaseMenuItemId > 0)
                                        {
                                            BaseMenuId = fmData.BaseMenuItemId;
                                        }
                                        fmData.Module = LoginUserSession.GetEnumDescription(GALBEVIKModule.Accounts);
                                        FReportToTransData reportToTrnsfr = new FReportToTransData()
                                        {
                                            VNo = Convert.ToInt32(voucherRows[i]["VN"]),
                                            VS = voucherRows[i]["VS"].ToString(),
                                            TransId = transId,
                                            DoNotShowMsgWhileDelete = true
                                        };

                                        // The report-to-transaction data rides on fmData.Tag only
                                        // for the helper call and is cleared straight after it.
                                        fmData.Tag = reportToTrnsfr;

                                        // Menus outside these four cases are skipped.
                                        switch (BaseMenuId)
                                        {
                                            case (int)MenuItemId.Acc_SalesBill_Wholesale_Invoice:
                                            case (int)MenuItemId.Acc_SalesBill_Wholesale_Invoice_CF:
                                            case (int)MenuItemId.Acc_SalesBill_Wholesale_CreditNote:
                                            case (int)MenuItemId.Acc_SalesBill_Retail:
                                                 finalResult = new CYRARELMenuHelper().AdhocSalesThirdDiscReposting(fmData,BaseMenuId, AdhocSaleDiscRate, true);
                                                // Example: voucher 10 returning 1 and voucher 11
                                                // returning 0 leave anyReposted true and allReposted
                                                // false. The history is then saved, the report
                                                // reloads, and the partial message is shown.
                                                if (finalResult == 1) anyReposted = true; else allReposted = false;
                                                break;

                                        }
                                        fmData.Tag = null;
                                    }                                  

                                }                               
                               
                            }
                            // History and refresh follow if any voucher was reposted; the
                            // success message is shown only when every voucher succeeded.
                            if (anyReposted)
                            {
                                MstListHelper _mst = new MstListHelper();
                                // The history XML holds the voucher number of every selected line,
                                // including vouchers that were skipped or did not return 1.
                                _mst.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.TransactionScreenSaveHistory), argTran, "");
                                // The line updates were all made earlier. When no voucher returns
                                // 1, the new SplDiscRate values stay in the table with no reload
                                // and no message.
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
                // An exception from any step, including a single line update, ends the run at that
                // point, and only its message is shown.
                _msgh.MessageBox(MessageType.Information, ex.Message);

            }
            return 0;
        }

    }
}
