/*
 * A report screen built on DynamicUserReports that generates an E-Waybill for a chosen transaction
 * row and requests an auth token. When a row's Generate button is pressed, the code checks
 * dbo.GSP_TransData for the row's TransId and stops with a message if an entry exists. Otherwise
 * it looks up the row's menu item, attaches the transaction to it, and hands it to the transaction
 * user control that matches the menu item id, which does the generation. A hidden progress panel
 * built in the constructor is shown during this work, stepped to 30, 80 and 100 percent, then
 * collapsed again. The auth-token button reads the GST number of the selected branch when
 * branch-wise multi-company mode is on, and passes an empty GST number otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using GarbeVik;
using System.Data;
using System.Threading.Tasks;
using CalroVio.Enums;

namespace GarbeVik.EInvoiceTrans
{
    /// <summary>
    /// Header buttons are routed through HeaderButtonProcess and row buttons through
    /// BodyButtonProcess, both overriding the base report.
    /// </summary>
    public class EWaybillGenerationWithoutIRN : DynamicUserReports
    {
        #region Data
        /// <summary>
        /// Kept so GetAuthTokenProcess can read the Branch option from the report's option data.
        /// </summary>
        LandevelUserReportData _reportData;
        /// <summary>
        /// Progress bar whose value SetPrograssbarValue sets, in the range 0 to 100.
        /// </summary>
        ProgressBar pbar;
        /// <summary>
        /// Text label beside the bar that shows the same value with a percent sign.
        /// </summary>
        TextBlock pTB;
        /// <summary>
        /// Container for the bar and label; its visibility is what shows or hides the whole
        /// progress display.
        /// </summary>
        StackPanel sp;
        #endregion
        #region Constructor
        /// <summary>
        /// Builds the bar (220 by 25) and label (55 wide) side by side in a horizontal panel and
        /// appends it to the base report's options panel, so the base constructor must already have
        /// set up _design.
        /// </summary>
        public EWaybillGenerationWithoutIRN(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData, null)
        {
            _reportData = reportData;

            sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            pbar = new ProgressBar();
            pbar.Name = "myPB"; pbar.Width = 220; pbar.Height = 25; pbar.Margin = new Thickness(10, 10, 0, 0);
            pTB = new TextBlock();
            pTB.Name = "PBText"; pTB.Width = 55; pTB.Height = 25; pTB.FontWeight = FontWeights.Bold; pTB.Margin = new Thickness(5, 15, 0, 0);
            sp.Children.Add(pbar);
            sp.Children.Add(pTB);
            // Starts hidden; GenerateEWBProcess makes it visible only while a generation runs.
            sp.Visibility = Visibility.Collapsed;
            _design.reportOptionsUC.spOptions.Children.Add(sp);
        }
        #endregion
        /// <summary>
        /// A null columnData is ignored without calling the base. "GetAuthToken" and "Clear" are
        /// handled here, and "View" and any other column name go to the base handler.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "GetAuthToken":
                        GetAuthTokenProcess();
                        break;
                    case "Clear":
                        ClearReportProcess();
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }
        /// <summary>
        /// Only the "Generate" column is handled here. It passes the clicked DataRow on, and any
        /// other column goes to the base. A null columnData does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Generate":
                        GenerateEWBProcess(rowData);
                        break;
                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }
        #region
        private void ClearReportProcess()
        {

        }
        #endregion
        #region GenerateEInvoice
        /// <summary>
        /// The row must contain TransId, MenuItemId, VS and VN columns. The method is async void,
        /// so every exception must be caught inside it, which the catch below does.
        /// </summary>
        private async void GenerateEWBProcess(DataRow rowData)
        {
            try
            {
            // ValidateEInv returns false, after showing its own message, when the transaction
            // already has an entry, so no progress is shown.
            if (ValidateEInv(rowData["TransId"].ToString()))
            {
                sp.Visibility = Visibility.Visible;
                // The work is queued on a background task but immediately marshalled back through
                // the control's Dispatcher, because the transaction user controls must be created
                // on the UI thread.
                await Task.Run(async () =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(30);

                    });
                    // Invoke<Task> returns the Task produced by the async lambda. Awaiting it
                    // makes the outer task wait until both delays below finish, not just until the
                    // first await.
                    await Dispatcher.Invoke<Task>(async () =>
                     {
                         // Convert.ToInt32 throws for a non-numeric MenuItemId or VN, for example
                         // an empty VN cell. That exception reaches the outer catch, which hides
                         // the panel and shows the error text.
                         GenerateEWaybill(Convert.ToInt32(rowData["MenuItemId"].ToString()), rowData["TransId"].ToString(), rowData["VS"].ToString(), Convert.ToInt32(rowData["VN"].ToString()));
                         // This lambda already runs on the UI thread, so this nested Invoke runs
                         // synchronously, in order with the surrounding steps.
                         Dispatcher.Invoke(() =>
                         {
                             SetPrograssbarValue(80);

                         });

                         // Short pauses let 80% and then 100% render before the panel is
                         // collapsed; without them the final values would never be seen.
                         await Task.Delay(80);
                         Dispatcher.Invoke(() =>
                         {
                             SetPrograssbarValue(100);

                         });
                         await Task.Delay(200);
                     });
                });
                // Runs after the awaited work returns, on the UI thread captured by the await, so
                // setting visibility here is allowed.
                sp.Visibility = Visibility.Collapsed;
            }
            }
            catch (Exception ex)
            {
                // Hides the progress panel so a failed run does not leave it visible, then shows
                // the exception message.
                sp.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Example: a value of 80 sets the bar to 80, the label to "80%" and the tooltip to "80%".
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = $"{pbar.Value}%";
        }
        #endregion
        #region GenerateEWBbill for respective TransactionPage
        /// <summary>
        /// Does nothing unless vn is positive and vs is non-empty. For example vn = 0 skips
        /// generation, yet the caller still advances the bar to 100%.
        /// </summary>
        private void GenerateEWaybill(int menuItemId, string transId, string vs, int vn)
        {
            if (vn > 0 && !string.IsNullOrEmpty(vs))
            {
                // Convert.ToInt64 throws on a non-numeric transId, and the exception propagates to
                // GenerateEWBProcess's catch.
                var transData = new FReportToTransData()
                {
                    TransId = Convert.ToInt64(transId),
                    MenuItemId = Convert.ToInt32(menuItemId),
                    DoNotShowMsgWhileDelete = true
                };
                // The menu item data is looked up by the row's own MenuItemId. When no item is
                // found, nothing is generated.
                var fmData = new TellaDex.Helpers.MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());
                if (fmData != null)
                {
                    int menuitemId = fmData.MenuItemId;
                    // A positive BaseMenuItemId takes priority, so a derived menu item is routed
                    // to its base item's control. For example, an item whose BaseMenuItemId is
                    // FISalesInvoices opens the sales invoice control.
                    if (fmData.BaseMenuItemId > 0)
                    {
                        menuitemId = fmData.BaseMenuItemId;
                    }
                    // The transaction data travels to the user control through Tag, so it must be
                    // set before the control is constructed in
                    // RedirectToTranscationForEwbGenerate.
                    fmData.Tag = transData;

                    RedirectToTranscationForEwbGenerate(fmData, menuitemId, vs, vn);
                    // Reset after the call so the returned menu item object does not keep this
                    // transaction attached.
                    fmData.Tag = null;

                }
            }

        }
        /// <summary>
        /// Each case constructs the matching transaction control from fmData inside a using block,
        /// so the control is disposed right after ViewTransactionEWB returns. The menuitemId passed
        /// on is the resolved base id, not the row's own id.
        /// </summary>
        public void RedirectToTranscationForEwbGenerate(LandevelMenuItemData fmData, int menuitemId, string vs, int vn)
        {
            switch (menuitemId)
            {
                case (int)MenuItemId.FIMaterialReturns://MaterialReturns.
                    using (SyvoDex.Transactions.AccERPMaterialReturnsUC accERPMaterialReturnsUC = new SyvoDex.Transactions.AccERPMaterialReturnsUC(fmData))
                    {
                        accERPMaterialReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FIPurchaseReturns://PurchaseReturns.
                    using (SyvoDex.Transactions.AccERPPurchaseReturnsUC accERPPurchaseReturnsUC = new SyvoDex.Transactions.AccERPPurchaseReturnsUC(fmData))
                    {
                        accERPPurchaseReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FIDeliveries://Deliveries.
                    using (SyvoDex.Transactions.AccERPDeliveriesUC accERPDeliveriesUC = new SyvoDex.Transactions.AccERPDeliveriesUC(fmData))
                    {
                        accERPDeliveriesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                // Both ids fall through to the same sales invoice control; the control receives
                // which one it was through menuitemId.
                case (int)MenuItemId.FISalesInvoicesAgainstDeliveries://Sales Invoices.
                case (int)MenuItemId.FISalesInvoices://Sales Invoices.
                    using (SyvoDex.Transactions.AccERPSalesInvoicesUC accERPSalesInvoicesUC = new SyvoDex.Transactions.AccERPSalesInvoicesUC(fmData))
                    {
                        accERPSalesInvoicesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FISalesReturns://SalesReturns.
                    using (SyvoDex.Transactions.AccERPSalesReturnsUC accERPSalesReturnsUC = new SyvoDex.Transactions.AccERPSalesReturnsUC(fmData))
                    {
                        accERPSalesReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FISalesReturnsAgainstSalesInvoice://SR Against SI.
                    using (SyvoDex.Transactions.AccERPSRAgainstSIUC accERPSRAgainstSIUC = new SyvoDex.Transactions.AccERPSRAgainstSIUC(fmData))
                    {
                        accERPSRAgainstSIUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                // Both FMCG sales invoice ids share one control, the same way as the FI pair
                // above.
                case (int)MenuItemId.FMCG_SaleInvoicesAgainstDeliveries://SalesInvoices.
                case (int)MenuItemId.FMCG_SaleInvoices://Sales Invoices.
                    using (BrasaVio.Transactions.FMCGSalesInvoicesUC fMCGSalesInvoicesUC = new BrasaVio.Transactions.FMCGSalesInvoicesUC(fmData))
                    {
                        fMCGSalesInvoicesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FMCG_PurchaseReturns://PurchaseReturns.
                    using (BrasaVio.Transactions.FMCGPurchaseReturnsUC fMCGPurchaseReturnsUC = new BrasaVio.Transactions.FMCGPurchaseReturnsUC(fmData))
                    {
                        fMCGPurchaseReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.Auto_JobcardInvoices://SalesInvoices
                    using (PelbeRio.Transactions.Auto_JobCardInvoiceUC auto_JobCardInvoiceUC = new PelbeRio.Transactions.Auto_JobCardInvoiceUC(fmData))
                    {
                        auto_JobCardInvoiceUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.Auto_VehicleTransferToBranch:// Stock transfer
                    using (PelbeRio.ShowRoom.AutoSR_VStockTransfertoBranchUC autoSR_VStockTransfertoBranchUC = new PelbeRio.ShowRoom.AutoSR_VStockTransfertoBranchUC(fmData))
                    {
                        autoSR_VStockTransfertoBranchUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.Auto_VehicleSalesInvoices:
                    using (PelbeRio.ShowRoom.AutoSR_VehicleSalesInvoicesUC autoSR_VehicleSalesInvoicesUC = new PelbeRio.ShowRoom.AutoSR_VehicleSalesInvoicesUC(fmData))
                    {
                        autoSR_VehicleSalesInvoicesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.Auto_VehicleSalesReturns:
                    using (PelbeRio.ShowRoom.SRSales.AutoSR_VehicleSalesReturnUC autoSR_VehicleSalesReturnUC = new PelbeRio.ShowRoom.SRSales.AutoSR_VehicleSalesReturnUC(fmData))
                    {
                        autoSR_VehicleSalesReturnUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FMCG_SaleReturns:
                    using (BrasaVio.Transactions.FMCGSalesReturnsUC fMCGSalesReturnsUC = new BrasaVio.Transactions.FMCGSalesReturnsUC(fmData))
                    {
                        fMCGSalesReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.FIStockTransferToBranch://StockTransferToBranch.
                    using (SyvoDex.Transactions.AccERPStockTransferToBranchUC accERPStockTransferToBranchUC = new SyvoDex.Transactions.AccERPStockTransferToBranchUC(fmData))
                    {
                        accERPStockTransferToBranchUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.CYRARELStockTransferToBranch://StockTransferToBranch.
                    using (WelroLor.Transactions.CYRARELStockTransferToBranchUC cyraRelStockTransferToBranchUC = new WelroLor.Transactions.CYRARELStockTransferToBranchUC(fmData))
                    {
                        cyraRelStockTransferToBranchUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.CYRARELStockTransferToBin://StockTransferToBin.
                    using (WelroLor.Transactions.CYRARELStockTransferToBinUC cyraRelStockTransferToBinUC = new WelroLor.Transactions.CYRARELStockTransferToBinUC(fmData))
                    {
                        cyraRelStockTransferToBinUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.CYRARELMaterialReturns://MaterialReturns.
                    using (WelroLor.Transactions.CYRARELMaterialReturnsUC cyraRelMaterialReturnsUC = new WelroLor.Transactions.CYRARELMaterialReturnsUC(fmData))
                    {
                        cyraRelMaterialReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.CYRARELPurchaseReturns://PurchaseReturns.
                    using (WelroLor.Transactions.CYRARELPurchaseReturnsUC cyraRelPurchaseReturnsUC = new WelroLor.Transactions.CYRARELPurchaseReturnsUC(fmData))
                    {
                        cyraRelPurchaseReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.CYRARELDeliveries://Deliveries.
                    using (WelroLor.Transactions.CYRARELDeliveriesUC cyraRelDeliveriesUC = new WelroLor.Transactions.CYRARELDeliveriesUC(fmData))
                    {
                        cyraRelDeliveriesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                // The POS-against-deliveries id is handled by the same sales invoice control as
                // CYRARELSalesInvoices.
                case (int)MenuItemId.RGFPOSAgainstDeliveries://SalesInvoices.
                case (int)MenuItemId.CYRARELSalesInvoices://SalesInvoices.
                    using (WelroLor.Transactions.CYRARELSalesInvoicesUC cyraRelSalesInvoicesUC = new WelroLor.Transactions.CYRARELSalesInvoicesUC(fmData))
                    {
                        cyraRelSalesInvoicesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.CYRARELSalesReturns://SalesReturns.
                    using (WelroLor.Transactions.CYRARELSalesReturnsUC cyraRelSalesReturnsUC = new WelroLor.Transactions.CYRARELSalesReturnsUC(fmData))
                    {
                        cyraRelSalesReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.RGFPOSReturnsAgainstPOS://SalesReturns.
                    using (WelroLor.Transactions.POSReturnsAgainstPOSUC pOSReturnsAgainstPOSUC = new WelroLor.Transactions.POSReturnsAgainstPOSUC(fmData))
                    {
                        pOSReturnsAgainstPOSUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.ERPStockTransferToBranch://StockTransferToBranch.
                    using (BelveRel.ERPTransactions.ERPStockTransferToBranchUC eRPStockTransferToBranchUC = new BelveRel.ERPTransactions.ERPStockTransferToBranchUC(fmData))
                    {
                        eRPStockTransferToBranchUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.ERPMaterialReturns://MaterialReturns.
                    using (BelveRel.ERPTransactions.ERPMaterialReturnsUC eRPMaterialReturnsUC = new BelveRel.ERPTransactions.ERPMaterialReturnsUC(fmData))
                    {
                        eRPMaterialReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.ERPPurchaseReturns://PurchaseReturns.
                    using (BelveRel.ERPTransactions.ERPPurchaseReturnsUC eRPPurchaseReturnsUC = new BelveRel.ERPTransactions.ERPPurchaseReturnsUC(fmData))
                    {
                        eRPPurchaseReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.ERPDeliveries://Deliveries.
                    using (BelveRel.ERPTransactions.ERPDeliveriesUC eRPDeliveriesUC = new BelveRel.ERPTransactions.ERPDeliveriesUC(fmData))
                    {
                        eRPDeliveriesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                // The POS-against-deliveries id and ERPSalesInvoices share the ERP sales invoice
                // control.
                case (int)MenuItemId.ERPPOSAgainstDeliveries://SalesInvoices.
                case (int)MenuItemId.ERPSalesInvoices://SalesInvoices.
                    using (BelveRel.ERPTransactions.ERPSalesInvoicesUC eRPSalesInvoicesUC = new BelveRel.ERPTransactions.ERPSalesInvoicesUC(fmData))
                    {
                        eRPSalesInvoicesUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.ERPSalesReturns://SalesReturns.
                    using (BelveRel.ERPTransactions.ERPSalesReturnsUC eRPSalesReturnsUC = new BelveRel.ERPTransactions.ERPSalesReturnsUC(fmData))
                    {
                        eRPSalesReturnsUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                case (int)MenuItemId.ERPPOSReturnsAgainstPOS://SalesReturns.
                    using (BelveRel.ERPTransactions.ERPPOSReturnsAgainstPOSUC eRPPOSReturnsAgainstPOSUC = new BelveRel.ERPTransactions.ERPPOSReturnsAgainstPOSUC(fmData))
                    {
                        eRPPOSReturnsAgainstPOSUC.ViewTransactionEWB(menuitemId, vs, vn);
                    }
                    break;
                // An unlisted menu item id opens no control and shows no message.
                default:
                    break;
            }
        }
        /// <summary>
        ///Validating E-Invoice generated or not.
        /// </summary>
        /// <param name="TransId"></param>
        /// <returns></returns>
        private bool ValidateEInv(string TransId)
        {
            // When TryParse fails, transIdValue stays 0. Only the parsed number is put into the
            // query, so an input such as "abc" is checked as TransId 0.
            long transIdValue;
            long.TryParse(TransId, out transIdValue);
            // The batch selects 1 only when a matching row exists; when none exists, it selects
            // nothing.
            var query = "if Exists(Select TransId from dbo.GSP_TransData Where TransId=" + transIdValue.ToString() + ")" + Environment.NewLine +
                "Begin" + Environment.NewLine +
                "    select 1;" + Environment.NewLine +
                "End ";
            var res = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            // Only the exact result "1" counts as already generated; an empty or null result
            // allows generation.
            if (!string.IsNullOrEmpty(res) && res.Equals("1"))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "E-Waybill already generated.");
                return false;
            }
            return true;

        }
        #endregion
        #region GetAuthToken
        /// <summary>
        /// Both branches create the helper with the GST number, then call GetEwbStatus before
        /// GetAuthToken, in that order. Any exception from the lookup or the helper is caught below
        /// and not shown.
        /// </summary>
        private async void GetAuthTokenProcess()
        {
            try
            {
                string GSTNo = string.Empty;
                // In branch-wise mode the GST number comes from the branch selected in the report
                // options; otherwise it stays empty.
                if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                {
                    // Takes the Id of the BranchId option member. An Id of 0 or less means no
                    // branch is selected, which produces the warning below.
                    var msid = _reportData._reportOptData.GetCommonMstDataResultOfMember(CalroVio.Enums.FCols.BranchId.ToString()).Id;
                    if (msid > 0)
                    {
                        // ISNULL turns a null GST into an empty string, so a branch without a GST
                        // number skips the helper calls without any message.
                        var Query = "select ISNULL(GST,'') as GST From dbo.MstRegistrationInfo where MstId = " + msid.ToString() + "";
                        var cstresult = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(Query);
                        if (!string.IsNullOrEmpty(cstresult))
                        {
                            GSTNo = cstresult;
                            ZalnoLix.EWBCancelHelper helper = new ZalnoLix.EWBCancelHelper(GSTNo);
                            await helper.GetEwbStatus(GSTNo);
                            await helper.GetAuthToken();
                        }
                    }
                    else
                    {
                        FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                        msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please Select Branch.");
                    }
                }
                else
                {
                    // GSTNo is still string.Empty here, so the helper gets an empty GST number in
                    // non-branch mode.
                    ZalnoLix.EWBCancelHelper helper = new ZalnoLix.EWBCancelHelper(GSTNo);
                    await helper.GetEwbStatus(GSTNo);
                    await helper.GetAuthToken();
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
