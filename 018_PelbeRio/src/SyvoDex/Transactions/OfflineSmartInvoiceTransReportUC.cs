/*
 * A report screen that lists transactions and sends each one, singly or all at once, through
 * ZRACommonHelper processing calls, then marks it as done in the database. Uploads start from the
 * "HUpload" header button, the per-row "Upload" body button, or automatically on Loaded when the
 * control is built with isAutoProcess set. The path runs UploadAllVouchers →
 * UploadAllVouchersOfReport → UploadOfflineTransactions for each row →
 * RedirectToTranscationForGenerate. That last method loads the matching transaction control, calls
 * the helper and then UpdateZRASmartInvoiceStatus. All upload paths share the one progress panel
 * sp, which is shown during an upload and collapsed afterward. Report rows must carry the
 * MenuItemId, TransId, VS, VN and VoucherNo columns.
 */
using System;
using System.Text;
using GarbeVik;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using System.Data;
using TellaDex.Helpers;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.Helpers;
using FI_MessageLib.Helper;
using BelveLin.Helpers;
using GarbeVik.Models;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Extends DynamicUserReports and overrides only the header and body button handlers; viewing
    /// and other buttons still go to the base report.
    /// </summary>
    public class OfflineSmartInvoiceTransReportUC : DynamicUserReports
    {
        FusilUserReportData _reportData;
        /// <summary>
        /// Shows the Yes/No confirmation prompts; its MessageBox returns true when the first button
        /// ("Yes") is chosen.
        /// </summary>
        private FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        /// <summary>
        /// The progress bar and its percent label live inside sp and are only updated through
        /// SetPrograssbarValue.
        /// </summary>
        private  ProgressBar pbar;
        private TextBlock pTB;
        private StackPanel sp;
        /// <summary>
        /// When true, the Loaded handler views the report and uploads every row with no
        /// confirmation or success messages.
        /// </summary>
        private bool _isAutoProcess;
        /// <summary>
        /// Set from outside; closed after an automatic upload when it is not null.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow cwin;
        /// <summary>
        /// The true passed to the base constructor and the _design field come from
        /// DynamicUserReports; _design.reportOptionsUC.spOptions must exist by the end of the base
        /// constructor, because the progress panel is added to it.
        /// </summary>
        public OfflineSmartInvoiceTransReportUC(int menuItemId, GarbeVik.Models.LandevelUserReportData reportData, bool isAutoProcess)
            : base(menuItemId, reportData, true)
        {
            _reportData = reportData;
            _isAutoProcess = isAutoProcess;
            sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            pbar = new ProgressBar();
            pbar.Name = "myPB";
            pbar.Width = 220;
            pbar.Height = 25;
            pbar.Margin =new Thickness(0,10,0,0);
            pTB = new TextBlock();
            pTB.Name = "PBText";
            pTB.Width = 200;
            pTB.Height = 25;
            pTB.FontWeight = FontWeights.Bold;
            pTB.Margin = new Thickness( 5,15,0,0);
            sp.Children.Add(pbar);
            sp.Children.Add(pTB);
            // Stays hidden until an upload shows it, and is collapsed again once the upload ends.
            sp.Visibility = Visibility.Collapsed;
            _design.reportOptionsUC.spOptions.Children.Add(sp);
            // The automatic process is deferred to Loaded so the report grid exists before it is
            // filled and read.
            this.Loaded += new RoutedEventHandler(OfflineSmartInvoiceTransReportUC_Loaded);
        }

        private async void OfflineSmartInvoiceTransReportUC_Loaded(object sender, RoutedEventArgs e)
        {
            // When not auto-processing, the handler does nothing and the user drives the report
            // with the buttons.
            if (_isAutoProcess)
            {
                // Imitates a click on the "View" header button, using a bare column object and
                // null sender, event and row, so the base class fills the grid first.
                FusilReportColumnsData columndata = new FusilReportColumnsData();
                columndata.ColumnName = "View";
                HeaderButtonProcess(null, null, columndata, null);

                // Rows are read again after viewing; an empty result skips both the upload and
                // closing cwin.
                DataTable bodyList = _design.GetBodyDataSource();
                if (bodyList != null && bodyList.Rows.Count > 0)
                {
                    // Passing false removes the confirmation and success message. The internet
                    // check still runs, though, and shows its message if the machine is offline.
                    await UploadAllVouchers(false);
                    if (cwin!=null)
                    {
                        cwin.Close();
                    }
                }
                
                

            }
           
        }
        /// <summary>
        /// Does nothing when columnData is null; only "HUpload" is handled here, while "View" and
        /// every other column reach the base handler.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                        case "HUpload":
                        // true makes the bulk upload ask for confirmation, show a success message
                        // and refresh the report.
                        UploadAllVoucherBtnProcess(true);
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }

            }
        }

        /// <summary>
        /// Only the "Upload" column is handled here; rowData is the grid row whose button was
        /// pressed.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {

                if (columnData.ColumnName == "Upload")
                {
                    UploadTransactions(rowData);
                   

                }
                else
                {
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        /// <summary>
        /// An async void wrapper lets the synchronous header override start the upload;
        /// HeaderButtonProcess returns before the upload has finished.
        /// </summary>
        private async void UploadAllVoucherBtnProcess(bool showMsg)
        {
            await UploadAllVouchers(showMsg);
        }

        /// <summary>
        /// Checks connectivity before reading the grid, so an offline machine never reads rows.
        /// Rows are uploaded in the order they appear in the body data source.
        /// </summary>
        private async Task UploadAllVouchers(bool showMsg)
        {
            if (new ZRACommonHelper().IsConnectedToInternet())
            {
                DataTable bodyList = _design.GetBodyDataSource();
                if (bodyList != null && bodyList.Rows.Count > 0)
                {
                    // The silent path does not call ViewReport, so the grid is not refreshed after
                    // an automatic upload.
                    if (!showMsg)
                    {
                        await UploadAllVouchersOfReport(bodyList);
                       
                    }
                    else
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Are you sure, want to upload all the below transactions ?", "Yes", "No"))
                        {
                           
                            await UploadAllVouchersOfReport(bodyList);
                            MessageBox.Show("Transactions Uploaded successfully.");
                            // Re-runs the report so the list reflects the status written by
                            // UpdateZRASmartInvoiceStatus.
                            ViewReport();
                        }
                    }
                }
                else
                {
                    // This message appears in both the silent and the prompted modes whenever the
                    // grid has no rows.
                    _msgh.MessageBox(MessageType.Information, "There is no Data.");
                    
                }
            }
            else
            {
                

                MessageBox.Show("Please Connect to Internet.");
            }
            
        }

        /// <summary>
        /// Shows the panel and steps the bar to 20 and then 40, with short delays, from a pool
        /// thread. Each step is marshalled through Dispatcher.Invoke because WPF controls may only
        /// be touched on their own thread.
        /// </summary>
        private async Task UploadAllVouchersOfReport( DataTable bodyList)
        {
            sp.Visibility = Visibility.Visible;
            await Task.Run(async () =>
            {
                this.Dispatcher.Invoke(() => {
                    SetPrograssbarValue(20);
                });
                await Task.Delay(30);
                this.Dispatcher.Invoke(() =>
                {
                    SetPrograssbarValue(40);
                });
                await Task.Delay(50);
                // The async lambda runs on the UI thread, and awaiting the Task it returns makes
                // the outer Task.Run finish only after every row and the 100% step are done.
                await this.Dispatcher.Invoke(async () =>
                {
                    SetPrograssbarValue(60);

                    // Each row's MenuItemId and VN must parse as Int32 and its TransId as Int64. A
                    // value that does not parse throws and ends the loop. A row with VN "0" or an
                    // empty VS is skipped without error.
                    foreach (DataRow row in bodyList.Rows)
                    {
                        await UploadOfflineTransactions(System.Convert.ToInt32(row["MenuItemId"].ToString()), row["TransId"].ToString(), row["VS"].ToString(), System.Convert.ToInt32(row["VN"].ToString()), row["VoucherNo"].ToString(), false);
                       
                    }
                    // This call is already on the UI thread, so Dispatcher.Invoke runs the
                    // delegate at once.
                    this.Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(100);
                    });
                    // The short pause leaves 100% visible briefly before the panel is collapsed.
                    await Task.Delay(100);
                });
            });
            // Runs after the awaited work, back on the calling UI thread. The bar keeps its value
            // of 100 until the next upload sets a lower one.
            sp.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Uploads a single row after confirmation, using the same staged progress as the bulk path
        /// but with 30, 60 and 80. It passes showMsg true, so per-transaction success or offline
        /// messages appear, and it refreshes the report afterward.
        /// </summary>
        private async void UploadTransactions(DataRow rowData)
        {
            if (_msgh.MessageBox(MessageType.Information, "Are you sure, want to Upload ?", "Yes", "No"))
            {
               

                sp.Visibility = Visibility.Visible;
                await Task.Run(async () =>
                {

                    this.Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(30);
                    });
                    await Task.Delay(50);
                    this.Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(60);
                    });
                    await Task.Delay(80);
                    // As in the bulk path, the upload itself runs on the UI thread while the await
                    // keeps the panel visible until it ends.
                    await this.Dispatcher.Invoke(async () =>
                    {
                        SetPrograssbarValue(80);
                        await UploadOfflineTransactions(System.Convert.ToInt32( rowData["MenuItemId"].ToString()), rowData["TransId"].ToString(), rowData["VS"].ToString(), System.Convert.ToInt32(rowData["VN"].ToString()),rowData["VoucherNo"].ToString(),true);
                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(100);
                        });
               
                        await Task.Delay(100);
                    });
                });

                // Refreshes the list after the upload attempt, whether or not the helper reported
                // success.
                ViewReport();
                sp.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This method contains no await, so it runs to the end synchronously and returns an
        /// already completed task. Nothing happens unless vn is positive and vs is non-empty.
        /// </summary>
        private async Task UploadOfflineTransactions(int menuItemId, string transId, string vs, int vn,string VsNo, bool showMsg)
        {

            if (vn > 0 && !string.IsNullOrEmpty(vs))
            {
                FReportToTransData fReportData = new FReportToTransData();
                // The row's values are packed into FReportToTransData and handed over through
                // fmData.Tag; a TransId that is not numeric throws here.
                fReportData.TransId = Convert.ToInt64(transId);
                fReportData.MenuItemId = Convert.ToInt32(menuItemId);
                fReportData.VS = vs;
                fReportData.VNo = vn;
                fReportData.VSNo = VsNo;
                FI_SessionLib.Constants.LandevelMenuItemData fmData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());
                // A menu item that the lookup does not find makes this row a silent no-op.
                if (fmData != null)
                {
                    int newMenuItemType = fmData.MenuItemId;
                    // A positive BaseMenuItemId chooses the handling branch in place of the item's
                    // own id. For example, an item with id 500 and BaseMenuItemId 120 is routed to
                    // the case for 120.
                    if (fmData.BaseMenuItemId > 0)
                    {
                        newMenuItemType = fmData.BaseMenuItemId;
                    }
                    fmData.Tag = fReportData;
                    RedirectToTranscationForGenerate(fmData, newMenuItemType, vs, vn, showMsg);

                    // Tag is reset to null once RedirectToTranscationForGenerate returns.
                    fmData.Tag = null;
                }
            }
        }
        /// <summary>
        /// Each case builds the transaction control for the menu item inside a using block, so it
        /// is disposed afterward. ViewTransaction(false) loads the transaction, and work goes on
        /// only when _ViewTransId is positive. On a true result from the helper the status is
        /// updated, the purchase and sales cases also run the stock-save call, and success is
        /// reported only when showMsg is set. A menuitemId that matches no case does nothing.
        /// </summary>
        public void RedirectToTranscationForGenerate(FusilMenuItemData fmData, int menuitemId, string vs, int vno, bool showMsg)
        {
            switch (menuitemId)
            {
                // All four stock cases call ZRAStockAdjustmentProcess. Opening stock and stock
                // received pass "06" with 1, while shortages and transfer to branch pass "16" with
                // 2.
                case (int)FusilMenuItemNames.AccERPOpeningStock:
                    using (AccERPOpeningStockUC uc7 = new AccERPOpeningStockUC(fmData))
                    {
                        uc7.ViewTransaction(false);

                        if (uc7._configData._editTransDetails._ViewTransId > 0)
                        {
                            if (new ZRACommonHelper().IsConnectedToInternet())
                            {
                                if (new ZRACommonHelper().ZRAStockAdjustmentProcess(uc7._configData._editTransDetails._ViewTransId, uc7._configData, vno, "06", 1))
                                {
                                    UpdateZRASmartInvoiceStatus(uc7._configData._editTransDetails._ViewTransId);
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }
                            }
                            else
                            {
                                // In the nested-if cases an offline machine gets a message when
                                // showMsg is set. The combined-condition cases further down show
                                // nothing in that situation.
                                if (showMsg)
                                {
                                    MessageBox.Show("Please Connect to Internet.");
                                }
                            }
                        }
                    }
                    break;

                case (int)FusilMenuItemNames.AccERPShortages:
                    using (AccERPShortagesUC uc4 = new AccERPShortagesUC(fmData))
                    {
                        uc4.ViewTransaction(false);

                        if (uc4._configData._editTransDetails._ViewTransId > 0)
                        {
                            if (new ZRACommonHelper().IsConnectedToInternet())
                            {
                                if (new ZRACommonHelper().ZRAStockAdjustmentProcess(uc4._configData._editTransDetails._ViewTransId, uc4._configData, vno, "16", 2))
                                {
                                    UpdateZRASmartInvoiceStatus(uc4._configData._editTransDetails._ViewTransId);
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }
                            }
                            else
                            {
                                if (showMsg)
                                {
                                    MessageBox.Show("Please Connect to Internet.");
                                }
                            }
                        }
                    }
                    break;

                case (int)FusilMenuItemNames.AccERPStockTransferToBranch:
                    using (AccERPStockTransferToBranchUC uc7 = new AccERPStockTransferToBranchUC(fmData))
                    {
                        uc7.ViewTransaction(false);

                        if (uc7._configData._editTransDetails._ViewTransId > 0)
                        {
                            if (new ZRACommonHelper().IsConnectedToInternet())
                            {
                                if (new ZRACommonHelper().ZRAStockAdjustmentProcess(uc7._configData._editTransDetails._ViewTransId, uc7._configData, vno, "16", 2))
                                {
                                    UpdateZRASmartInvoiceStatus(uc7._configData._editTransDetails._ViewTransId);
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }
                            }
                            else
                            {
                                if (showMsg)
                                {
                                    MessageBox.Show("Please Connect to Internet.");
                                }
                            }
                        }
                    }
                    break;

                case (int)FusilMenuItemNames.AccERPStockReceivedFromBranch:
                    using (AccERPStockReceivedFromBranchUC uc7 = new AccERPStockReceivedFromBranchUC(fmData))
                    {
                        uc7.ViewTransaction(false);

                        if (uc7._configData._editTransDetails._ViewTransId > 0)
                        {
                            if (new ZRACommonHelper().IsConnectedToInternet())
                            {
                                if (new ZRACommonHelper().ZRAStockAdjustmentProcess(uc7._configData._editTransDetails._ViewTransId, uc7._configData, vno, "06", 1))
                                {
                                    UpdateZRASmartInvoiceStatus(uc7._configData._editTransDetails._ViewTransId);
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }
                            }
                            else
                            {
                                if (showMsg)
                                {
                                    MessageBox.Show("Please Connect to Internet.");
                                }
                            }
                        }
                    }
                    break;

                case (int)FusilMenuItemNames.AccERPPurchaseVouchers:
                    using (AccERPPurchaseVouchersUC uc8 = new AccERPPurchaseVouchersUC(fmData))
                    {
                        uc8.ViewTransaction(false);

                        if (uc8._configData._editTransDetails._ViewTransId > 0)
                        {
                            if (new ZRACommonHelper().IsConnectedToInternet())
                            {
                                // Purchases pass "P" with 1 to the helper, then call the
                                // stock-save with "P", "02" and 1, but only after the status row
                                // has been written.
                                if (new ZRACommonHelper().ZRAPurchaseOrReturnProcess(uc8._configData._editTransDetails._ViewTransId, uc8._configData, vno, "P", 1))
                                {
                                    UpdateZRASmartInvoiceStatus(uc8._configData._editTransDetails._ViewTransId);
                                    new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc8._configData._editTransDetails._ViewTransId, uc8._configData, vno, "P", "02", 1);

                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }
                            }
                            else
                            {
                                if (showMsg)
                                {
                                    MessageBox.Show("Please Connect to Internet.");
                                }
                            }
                        }
                    }
                    break;

                case (int)FusilMenuItemNames.AccERPPurchaseReturns:
                    using (AccERPPurchaseReturnsUC uc10 = new AccERPPurchaseReturnsUC(fmData))
                    {
                        uc10.ViewTransaction(false);

                        // The && chain short-circuits, so the helper call runs only for a loaded
                        // transaction on a connected machine. Being offline gives no message here.
                        if (uc10._configData._editTransDetails._ViewTransId > 0 && new ZRACommonHelper().IsConnectedToInternet() && new ZRACommonHelper().ZRAPurchaseOrReturnProcess(uc10._configData._editTransDetails._ViewTransId, uc10._configData, vno, "R", 2))
                        {
                            UpdateZRASmartInvoiceStatus(uc10._configData._editTransDetails._ViewTransId);
                            new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc10._configData._editTransDetails._ViewTransId, uc10._configData, vno, "R", "03", 2);
                            if (showMsg)
                            {
                                MessageBox.Show("Transaction Uploaded successfully.");
                            }
                        }
                    }
                    break;

                case (int)FusilMenuItemNames.AccERPSalesReturns:
                    using (AccERPSalesReturnsUC uc12 = new AccERPSalesReturnsUC(fmData))
                    {
                        uc12.ViewTransaction(false);

                        // Sales returns also pass vs and fmData.MenuItemId, which is the item's
                        // own id and not the base id used to choose this case.
                        if (uc12._configData._editTransDetails._ViewTransId > 0 && new ZRACommonHelper().IsConnectedToInternet() && new ZRACommonHelper().ZRASalesOrReturnProcess(uc12._configData._editTransDetails._ViewTransId, vs, vno, uc12._configData, "R", 1, fmData.MenuItemId))
                        {
                            UpdateZRASmartInvoiceStatus(uc12._configData._editTransDetails._ViewTransId);
                            new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc12._configData._editTransDetails._ViewTransId, uc12._configData, vno, "R", "12", 1);
                            if (showMsg)
                            {
                                MessageBox.Show("Transaction Uploaded successfully.");
                            }
                        }
                    }
                    break;

                // Four menu items share AccERPSalesInvoicesUC. The inner switches differ only in
                // the type letter: "D" for direct sales and "S" for the other three.
                case (int)FusilMenuItemNames.AccERPSalesInvoices:
                case (int)FusilMenuItemNames.AccERPDirectSales:
                case (int)FusilMenuItemNames.AccERPCreditSales:
                case (int)FusilMenuItemNames.AccERPCashSales:
                    using (AccERPSalesInvoicesUC uc14 = new AccERPSalesInvoicesUC(fmData))
                    {
                        uc14.ViewTransaction(false);

                        if (uc14._configData._editTransDetails._ViewTransId > 0 && new ZRACommonHelper().IsConnectedToInternet())
                        {
                            // Stays false unless the helper call for the matched item succeeds,
                            // and then status and stock updates are skipped.
                            bool zraProcess = false;
                            switch (menuitemId)
                            {
                                case (int)FusilMenuItemNames.AccERPSalesInvoices:
                                    zraProcess = new ZRACommonHelper().ZRASalesOrReturnProcess(uc14._configData._editTransDetails._ViewTransId, vs, vno, uc14._configData, "S", 2, fmData.MenuItemId);
                                    break;
                                case (int)FusilMenuItemNames.AccERPDirectSales:
                                    zraProcess = new ZRACommonHelper().ZRASalesOrReturnProcess(uc14._configData._editTransDetails._ViewTransId, vs, vno, uc14._configData, "D", 2, fmData.MenuItemId);
                                    break;
                                case (int)FusilMenuItemNames.AccERPCreditSales:
                                    zraProcess = new ZRACommonHelper().ZRASalesOrReturnProcess(uc14._configData._editTransDetails._ViewTransId, vs, vno, uc14._configData, "S", 2, fmData.MenuItemId);
                                    break;
                                case (int)FusilMenuItemNames.AccERPCashSales:
                                    zraProcess = new ZRACommonHelper().ZRASalesOrReturnProcess(uc14._configData._editTransDetails._ViewTransId, vs, vno, uc14._configData, "S", 2, fmData.MenuItemId);
                                    break;
                            }
                            if (zraProcess)
                            {
                                UpdateZRASmartInvoiceStatus(uc14._configData._editTransDetails._ViewTransId);

                                // The stock-save call reuses the same type letter as the helper
                                // call, with "11" and 2 for every sales item.
                                switch (menuitemId)
                                {
                                    case (int)FusilMenuItemNames.AccERPSalesInvoices:
                                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc14._configData._editTransDetails._ViewTransId, uc14._configData, vno, "S", "11", 2);
                                        break;
                                    case (int)FusilMenuItemNames.AccERPDirectSales:
                                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc14._configData._editTransDetails._ViewTransId, uc14._configData, vno, "D", "11", 2);
                                        break;
                                    case (int)FusilMenuItemNames.AccERPCreditSales:
                                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc14._configData._editTransDetails._ViewTransId, uc14._configData, vno, "S", "11", 2);
                                        break;
                                    case (int)FusilMenuItemNames.AccERPCashSales:
                                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(uc14._configData._editTransDetails._ViewTransId, uc14._configData, vno, "S", "11", 2);
                                        break;
                                }

                                if (showMsg)
                                {
                                    MessageBox.Show("Transaction Uploaded successfully.");
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends one batch of three statements in a single call. The batch sets IsZRASmartInvoice
        /// to 1, inserts an EditVoucherSynchronizationData row with empty EditSyncData, and appends
        /// the statement built by InsertQuerySync_FVoucherEditData. For transid 1234 the first line
        /// reads "update dbo.FI_Trans_ZRASmartInvoice set IsZRASmartInvoice =1 Where TransId
        /// =1234".
        /// </summary>
        private void UpdateZRASmartInvoiceStatus(Int64 transid)
        {
            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendLine("update dbo.FI_Trans_ZRASmartInvoice set IsZRASmartInvoice =1 Where TransId =" + transid.ToString());
            sbQuery.AppendLine("Insert into dbo.EditVoucherSynchronizationData(TransId,EditSyncData) values (" + transid.ToString() + ",'')");
            sbQuery.AppendLine(new FusilQueryHelper().InsertQuerySync_FVoucherEditData(transid.ToString()));
            new GetDataBaseResultHelper().ExecuteQueryFromDB(sbQuery.ToString());
        }

        
        /// <summary>
        /// Must run on the UI thread. A value of 60 sets the bar to 60 and both the label and the
        /// tooltip to "60%"; the tooltip reads pbar.Value, which WPF keeps within the bar's range.
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }

    }
}
