/*
 * Extends the dynamic report screen so that a listed e-invoice can be cancelled from its row's
 * Cancel button. The constructor adds a collapsed progress bar and percent label to the report's
 * options panel. BodyButtonProcess sends Cancel clicks to CancelReportProcess. That method asks
 * for confirmation and resolves a branch GSTIN when branch-wise multi-company e-invoicing is
 * enabled. It then cancels the e-invoice by IRN through EInvCancelHelper and, only on success,
 * calls CancelMechanism. CancelMechanism picks the matching transaction screen in
 * AdhocSalesDeleteProcess, cancels the voucher there, and the row is then marked "CNL". Progress
 * is shown at 30, 60, 80 and 100 percent along the way.
 */
using SyvoDex.Transactions;
using PelbeRio.ShowRoom;
using PelbeRio.ShowRoom.SRSales;
using PelbeRio.Transactions;
using BelveLin.Helpers;
using BelveRel.ERPTransactions;
using GalveFen.Transactions;
using BrasaVio.Transactions;
using ZalnoLix;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using WelroLor.Transactions;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using FI_SessionLib.Constants;
using System.Threading.Tasks;
using CalroVio.Enums;
namespace GarbeVik
{
    public class EInvoiceCancellationUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        /// <summary>
        /// pbar and pTB live inside sp, which is visible only while a cancellation is in progress.
        /// </summary>
        ProgressBar pbar;
        TextBlock pTB;
        StackPanel sp;

        /// <summary>
        /// Relies on the base constructor having set _design, because sp is appended to
        /// _design.reportOptionsUC.spOptions. sp starts collapsed so it takes no layout space until
        /// a cancellation begins.
        /// </summary>
        public EInvoiceCancellationUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData, null)
        {
            _reportData = reportData;
            sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            pbar = new ProgressBar();
            pbar.Name = "myPB";
            pbar.Width = 220;
            pbar.Height = 25;
            pbar.Margin = new Thickness(10, 10, 0, 0);
            pTB = new TextBlock();
            pTB.Name = "PBText";
            pTB.Width = 55;
            pTB.Height = 25;
            pTB.FontWeight = FontWeights.Bold;
            pTB.Margin = new Thickness(5, 15, 0, 0);
            sp.Children.Add(pbar);
            sp.Children.Add(pTB);
            sp.Visibility = Visibility.Collapsed;
            _design.reportOptionsUC.spOptions.Children.Add(sp);
        }

        /// <summary>
        /// A null columnData is ignored. Every other header button, View included, is passed to the
        /// base handler.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        /// <summary>
        /// Only the Cancel column is handled here, and other body buttons go to the base handler. A
        /// null columnData does nothing.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Cancel")
                {
                    CancelReportProcess(rowData);
                }
                else
                {
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        /// <summary>
        /// Runs as a fire-and-forget handler: the click returns to the caller at the first await,
        /// and the rest continues on later continuations.
        /// </summary>
        private async void CancelReportProcess(DataRow rowData)
        {
            // Only rows whose Status is exactly "ACT" go ahead. A DBNull status becomes "" through
            // ToString and gets the invalid-voucher message.
            if (rowData["Status"].ToString() == "ACT")
            {
                MSGHelper mSGHelper = new MSGHelper();
                // Nothing further happens unless the confirmation returns true.
                if (mSGHelper.MessageBox(CalroVio.Enums.MessageType.Warning, "Are you sure, want to cancel ?", "Yes", "No"))
                {
                    // GSTIN stays empty unless the branch-wise option is on and the lookup returns
                    // a non-empty value. Either way it is passed to EInvCancelHelper.
                    string GSTIN = string.Empty;
                    if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                    {
                        long gstinTransId;
                        // If TransId does not parse, TryParse leaves gstinTransId at 0, and the
                        // lookup then searches for TransId = 0.
                        long.TryParse(rowData["TransId"].ToString(), out gstinTransId);
                        // Reads the GST registration of the branch on the transaction's first
                        // FHeader row.
                        string gstin_qry = $@"select GST From dbo.MstRegistrationInfo where MstId  in (select top(1) BranchId From dbo.FHeader where TransId ={gstinTransId})";
                        string gstinN = new GetDataBaseResultHelper().GetResultFromDB(gstin_qry);
                        if (!string.IsNullOrEmpty(gstinN))
                        {
                            GSTIN = gstinN;
                        }
                    }
                    EInvCancelHelper einv = new EInvCancelHelper(GSTIN);
                    // The status request is awaited before the progress bar appears.
                    await einv.GetEInvStatus(GSTIN);
                    sp.Visibility = Visibility.Visible;

                    // Task.Run moves the step sequence off the UI thread, so every control update
                    // goes through Dispatcher.Invoke, as WPF controls may only be touched on their
                    // owning thread. The short delays give the bar time to render each step.
                    await Task.Run(async () =>
                    {
                        Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(30);
                        });
                        await Task.Delay(50);


                        Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(60);
                        });
                        await Task.Delay(100);

                        // Invoke<Task> runs the async lambda on the UI thread and hands back its
                        // Task, which is awaited. This keeps the outer Task.Run from finishing,
                        // and sp from collapsing, until the cancel call and the updates that
                        // follow are done.
                        await Dispatcher.Invoke<Task>(async () =>
                        {
                            // A false result skips everything below, so the voucher and Status are
                            // left unchanged.
                            if (await einv.EInvcancelByGivenIRN(rowData["TransId"].ToString(), rowData["IRN"].ToString()) == true)
                            {
                                // Makes sure a Status column exists before the write at the end of
                                // this block.
                                if (!rowData.Table.Columns.Contains("Status"))
                                    rowData.Table.Columns.Add("Status");

                                Dispatcher.Invoke(() =>
                                {
                                    SetPrograssbarValue(80);
                                });

                                await Task.Delay(80);
                                // The menu item, transaction id, series and number come from the
                                // hidden row columns. Convert.ToInt32 throws if MenuItemId or VN
                                // is not numeric.
                                CancelMechanism(Convert.ToInt32(rowData["MenuItemId"].ToString()), rowData["TransId"].ToString(), rowData["VS"].ToString(), Convert.ToInt32(rowData["VN"].ToString()));


                                Dispatcher.Invoke(() =>
                                {
                                    SetPrograssbarValue(100);
                                });

                                await Task.Delay(100);
                                _msgh.MessageBox(CalroVio.Enums.MessageType.Normal, "E-Invoice cancelled.");

                                // Once the row is "CNL", a second Cancel click fails the "ACT"
                                // check and only shows the invalid-voucher message.
                                rowData["Status"] = "CNL";
                            }
                        });
                    });

                    // Runs after the whole sequence completes normally, whether or not the
                    // e-invoice was cancelled.
                    sp.Visibility = Visibility.Collapsed;
                }
            }
            else
                _msgh.MessageBox(CalroVio.Enums.MessageType.Normal, "Please select valid voucher.");
        }

        /// <summary>
        /// Must be called on the UI thread. A value of 60 sets the bar to 60 and both the label and
        /// tooltip to "60%".
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }


        /// <summary>
        /// Does nothing unless the voucher number is positive and the series is non-empty.
        /// Convert.ToInt64 throws on a non-numeric transId.
        /// </summary>
        private void CancelMechanism(int menuItemId, string transId, string cancelVoucherSeries, int cancelVoucherNo)
        {
            if (cancelVoucherNo > 0 && !string.IsNullOrEmpty(cancelVoucherSeries))
            {
                FReportToTransData fReportToTransData = new FReportToTransData();
                fReportToTransData.TransId = Convert.ToInt64(transId);
                fReportToTransData.MenuItemId = Convert.ToInt32(menuItemId);
                // The transaction to cancel is described by this object, which also sets the flag
                // that suppresses delete messages.
                fReportToTransData.DoNotShowMsgWhileDelete = true;

                LandevelMenuItemData fmData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());

                // If no menu data is found for the id, the voucher is silently left uncancelled.
                if (fmData != null)
                {
                    int menuitemId = fmData.MenuItemId;

                    // A positive BaseMenuItemId replaces the dispatch id. For example, MenuItemId
                    // 3005 with BaseMenuItemId 1200 is dispatched as 1200.
                    if (fmData.BaseMenuItemId > 0)
                    {
                        menuitemId = fmData.BaseMenuItemId;
                    }

                    // The transaction travels on fmData.Tag only while the screen built from
                    // fmData runs. It is reset to null afterwards so the shared menu data does not
                    // keep it.
                    fmData.Tag = fReportToTransData;

                    AdhocSalesDeleteProcess(fmData, menuitemId);

                    fmData.Tag = null;
                }


            }
        }

        /// <summary>
        /// Maps the menu item id to its transaction screen, builds that screen from fmData, calls
        /// CancelTransaction(false) and disposes it through using. Ids that share a case use the
        /// same screen. Any id without a case falls through the switch with no effect.
        /// </summary>
        public void AdhocSalesDeleteProcess(LandevelMenuItemData fmData, int menuitemId)
        {
            switch (menuitemId)
            {
                case (int)MenuItemId.FIPurchaseReturns:
                    using (AccERPPurchaseReturnsUC design = new AccERPPurchaseReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;
                case (int)MenuItemId.FIDeliveries:
                    using (AccERPDeliveriesUC design = new AccERPDeliveriesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FISalesInvoicesAgainstDeliveries:
                case (int)MenuItemId.FISalesInvoices:
                    using (AccERPSalesInvoicesUC design = new AccERPSalesInvoicesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FISalesReturns:
                case (int)MenuItemId.FISalesReturnsAgainstSalesInvoice:
                    using (AccERPSalesReturnsUC design = new AccERPSalesReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.CYRARELPurchaseReturns:
                    using (CYRARELPurchaseReturnsUC design = new CYRARELPurchaseReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.CYRARELDeliveries:
                    using (CYRARELDeliveriesUC design = new CYRARELDeliveriesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.RGFPOSAgainstDeliveries:
                case (int)MenuItemId.CYRARELSalesInvoices:
                    using (CYRARELSalesInvoicesUC design = new CYRARELSalesInvoicesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.CYRARELSalesReturns:
                case (int)MenuItemId.RGFPOSReturnsAgainstPOS:
                    using (CYRARELSalesReturnsUC design = new CYRARELSalesReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.ERPPurchaseReturns:
                    using (ERPPurchaseReturnsUC design = new ERPPurchaseReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.ERPDeliveries:
                    using (ERPDeliveriesUC design = new ERPDeliveriesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.ERPPOSAgainstDeliveries:
                case (int)MenuItemId.ERPSalesInvoices:
                    using (ERPSalesInvoicesUC design = new ERPSalesInvoicesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                // These two ids deliberately have no screen, so they cancel nothing.
                case (int)MenuItemId.ERPSalesOrdersCancellation:
                case (int)MenuItemId.ERPDeliveryReturns:
                    break;

                case (int)MenuItemId.ERPSalesReturns:
                case (int)MenuItemId.ERPPOSReturnsAgainstPOS:
                    using (ERPSalesReturnsUC design = new ERPSalesReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FISupplierDebitNotes:
                    using (FinERPDebitNoteUC design = new FinERPDebitNoteUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FISupplierCreditNotes:
                    using (FinERPSupCreditNoteUC design = new FinERPSupCreditNoteUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FICustomerCreditNotes:
                    using (FinERPCreditNoteUC design = new FinERPCreditNoteUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FICustomerDebitNotes:
                    using (FinERPCustDebitNoteUC design = new FinERPCustDebitNoteUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FIBookIncomes:
                    using (FinERPBookIncomesUC design = new FinERPBookIncomesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.Auto_JobcardInvoices:
                    using (Auto_JobCardInvoiceUC design = new Auto_JobCardInvoiceUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.Auto_VehicleSalesInvoices:
                    using (AutoSR_VehicleSalesInvoicesUC design = new AutoSR_VehicleSalesInvoicesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.Auto_VehicleSalesReturns:
                    using (AutoSR_VehicleSalesReturnUC design = new AutoSR_VehicleSalesReturnUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FMCG_SaleInvoicesAgainstDeliveries:
                case (int)MenuItemId.FMCG_SaleInvoices:
                    using (FMCGSalesInvoicesUC design = new FMCGSalesInvoicesUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;

                case (int)MenuItemId.FMCG_SaleReturns:
                    using (FMCGSalesReturnsUC design = new FMCGSalesReturnsUC(fmData))
                    {
                        design.CancelTransaction(false);
                    }
                    break;
            }
        }
    }
}
