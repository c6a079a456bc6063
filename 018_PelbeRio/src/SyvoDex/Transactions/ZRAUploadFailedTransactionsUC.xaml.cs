/*
 * Shows a report of transactions whose ZRA upload is pending or failed, and lets the user retry
 * one row or every row shown. The header "HUpload" button starts the bulk path and each row's
 * "Upload" button starts the single path. Both paths show a progress strip built in the
 * constructor and step its value through the dispatcher. Each row then goes through
 * UploadOfflineTransactions, which resolves the row's menu item, and
 * RedirectToTranscationForEInvGenerate, which loads the transaction in its own control and sends
 * stock adjustment or stock master data according to the row's status strings. Afterwards the
 * report is reloaded with ViewReport and the strip is hidden again.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Report screen for retrying failed ZRA uploads. It reuses the base report's grid and option
    /// panel and adds its own progress strip to that panel.
    /// </summary>
    public class ZRAUploadFailedTransactionsUC : GarbeVik.DynamicUserReports
    {
        #region --Private Variables--

        /// <summary>
        /// Report data passed to the constructor, kept for the lifetime of the screen.
        /// </summary>
        GarbeVik.Models.LandevelUserReportData _reportData;
        MSGHelper _msgh;
        /// <summary>
        /// The progress bar and the percentage text beside it. SetPrograssbarValue is the only
        /// method that writes to them, and it keeps the two in step.
        /// </summary>
        ProgressBar pbar;
        TextBlock pTB;
        /// <summary>
        /// Horizontal panel that holds pbar and pTB. It stays collapsed except while an upload is
        /// running.
        /// </summary>
        StackPanel sp;

        #endregion

        #region --Constructor--

        /// <summary>
        /// The base constructor runs first, so _design and its option panel already exist when the
        /// strip is appended to them here.
        /// </summary>
        public ZRAUploadFailedTransactionsUC(int menuItemId, FusilUserReportData reportData) : base(menuItemId, reportData, true, null)
        {
            _reportData = reportData;

            // The strip is built in code rather than in XAML: a 220-wide bar followed by a 55-wide
            // bold label, both 25 high. The label is pushed 5 units further down than the bar so
            // its text lines up vertically with the bar.
            sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;

            pbar = new ProgressBar();
            pbar.Name = "myPB";
            pbar.Width = 220;
            pbar.Height = 25;
            pbar.Margin = new Thickness(0, 10, 0, 0);

            pTB = new TextBlock();
            pTB.Name = "PBText";
            pTB.Width = 55;
            pTB.Height = 25;
            pTB.FontWeight = FontWeights.Bold;
            pTB.Margin = new Thickness(5, 15, 0, 0);

            sp.Children.Add(pbar);
            sp.Children.Add(pTB);

            // The strip starts collapsed so it takes up no room in the options area until an
            // upload makes it visible.
            sp.Visibility = Visibility.Collapsed;
            _design.reportOptionsUC.spOptions.Children.Add(sp);
        }

        #endregion

        #region --Overriden Methods--
        /// <summary>
        /// Routes header-button clicks. Only "HUpload" is handled here. "View" and any other column
        /// fall through to the base report, so both of those branches behave the same.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A click with no column data does nothing, and the base handler is not called either.
            if (columnData == null)
                return;

            switch (columnData.ColumnName)
            {
                case "View":
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    break;
                case "HUpload":
                    // Starts the bulk upload of every row in the grid. This does not depend on
                    // rowData.
                    UploadAllVouchers();
                    break;

                default:
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    break;
            }
        }

        /// <summary>
        /// Routes row-button clicks. The "Upload" column retries that single row, and every other
        /// column goes to the base report.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData == null)
                return;

            switch (columnData.ColumnName)
            {
                case "Upload":
                    // UploadTransactions is async void, so this handler returns once its first
                    // await is reached, while the upload is still running.
                    UploadTransactions(rowData);
                    break;
                default:
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                    break;
            }
        }
        #endregion

        #region --Navigation Methods--

        /// <summary>
        /// Entry point for the bulk retry. It checks the connection first, then that the grid has
        /// rows, then asks for confirmation. Only after all three does it hand the grid's table to
        /// UploadAllVouchersOfReport.
        /// </summary>
        private void UploadAllVouchers()
        {
            ZRACommonHelper zraCom = new ZRACommonHelper();
            // The connection is checked once for the whole batch here. Each row is checked again
            // later, inside RedirectToTranscationForEInvGenerate.
            if (zraCom.IsConnectedToInternet())
            {
                DataTable bodyList = _design.GetBodyDataSource();
                // A null table and a table with zero rows are treated the same: the user gets a
                // notice and nothing is uploaded.
                if (bodyList == null || bodyList.Rows.Count == 0)
                {
                    _msgh.MessageBox(MessageType.Question, "There is no Data.");
                    return;
                }
                MSGHelper msgh = new MSGHelper();

                // Only the "Yes" answer returns true and starts the upload. Answering "No" leaves
                // the screen unchanged.
                if (msgh.MessageBox(MessageType.Question, $"Are you sure, want to upload all the below transactions ?", "Yes", "No"))
                {
                    UploadAllVouchersOfReport(bodyList);
                }
            }
            else
            {
                MessageBox.Show("Please Connect to Internet.");
            }
        }

        /// <summary>
        /// Runs the bulk upload while the progress strip is shown. The bar steps through 20, 40 and
        /// 60 before the rows are processed, and reaches 100 after them. Every row is sent with
        /// showMsg false, so the user sees one summary message at the end instead of one message
        /// per row.
        /// </summary>
        private async void UploadAllVouchersOfReport(DataTable bodyList)
        {
            sp.Visibility = Visibility.Visible;
            // The work starts on a thread-pool thread. Every change to pbar and pTB is marshalled
            // back through Dispatcher.Invoke because WPF elements can only be touched on the
            // thread that owns them.
            await Task.Run(async () =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    SetPrograssbarValue(20);
                });
                // The short delays between the stages give the UI time to draw the 20% and 40%
                // steps before the next one.
                await Task.Delay(30);

                this.Dispatcher.Invoke(() =>
                {
                    SetPrograssbarValue(40);
                });
                await Task.Delay(50);

                // The row loop runs inside an async lambda invoked on the dispatcher thread, which
                // means the transaction controls are created on the UI thread. Invoke returns that
                // lambda's Task when it first awaits, and the outer await waits for that Task to
                // finish.
                await this.Dispatcher.Invoke<Task>(async () =>
                {
                    SetPrograssbarValue(60);
                    // Rows are processed one at a time, in table order. Each row's cells are
                    // turned into strings, and MenuItemId and VN are then parsed as integers, so
                    // an empty cell in either column makes Convert.ToInt32 throw.
                    foreach (DataRow dr in bodyList.Rows)
                    {
                        UploadOfflineTransactions(Convert.ToInt32(dr["MenuItemId"].ToString()), dr["TransId"].ToString(), dr["VS"].ToString(), Convert.ToInt32(dr["VN"].ToString()), dr["VoucherNo"].ToString(), dr["VoucherUpload"].ToString(), dr["StockItemUpload"].ToString(), dr["StockMasterUpload"].ToString(), false);

                    }
                    // This code already runs on the dispatcher thread, so this nested Invoke runs
                    // its body directly.
                    this.Dispatcher.Invoke(() =>
                    {
                        SetPrograssbarValue(100);
                    });
                    await Task.Delay(100);
                });
            });
            // After the await, execution resumes on the UI thread. The report is reloaded so that
            // rows that uploaded successfully drop out or show their new status, and then the
            // strip is hidden.
            ViewReport();
            sp.Visibility = Visibility.Collapsed;
            // This message is shown whenever the loop completes. It does not depend on the
            // IsUploded result of any row.
            MessageBox.Show("Transactions Uploaded successfully.");
        }

        /// <summary>
        /// Retries a single row after the user confirms. It follows the same staged-progress
        /// pattern as the bulk path, with the bar going 30, 60, 80 and then 100. The row is sent
        /// with showMsg true, so the success or connection message comes from
        /// RedirectToTranscationForEInvGenerate, and this method shows no summary of its own.
        /// </summary>
        private async void UploadTransactions(DataRow rowData)
        {
            if (_msgh.MessageBox(MessageType.Question, $"Are you sure, want to Upload ?", "Yes", "No"))
            {
                sp.Visibility = Visibility.Visible;
                // As in the bulk path, the stages are spaced by short delays so each progress step
                // can be drawn before the next one starts.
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

                    // The upload runs inside this dispatcher-invoked async lambda, on the UI
                    // thread, so the transaction control for the row is created there.
                    await this.Dispatcher.Invoke<Task>(async () =>
                    {
                        SetPrograssbarValue(80);
                        // The same column names as the bulk loop are read here, and the same
                        // parsing rules apply: MenuItemId and VN must hold integers.
                        UploadOfflineTransactions(Convert.ToInt32(rowData["MenuItemId"].ToString()), rowData["TransId"].ToString(), rowData["VS"].ToString(), Convert.ToInt32(rowData["VN"].ToString()), rowData["VoucherNo"].ToString(), rowData["VoucherUpload"].ToString(), rowData["StockItemUpload"].ToString(), rowData["StockMasterUpload"].ToString(), true);
                        this.Dispatcher.Invoke(() =>
                        {
                            SetPrograssbarValue(100);
                        });
                        await Task.Delay(100);
                    });
                });
                // Runs back on the UI thread after the await. The report is refreshed and the
                // strip collapsed whatever the outcome of the upload.
                ViewReport();
                sp.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Turns one report row into a call on its transaction control. Rows with a voucher number
        /// of zero or less, or an empty voucher series, are skipped without any message. The row's
        /// identifiers are packed into an FReportToTransData, and the menu item's data is looked up
        /// by id. The switch key is the menu item's base id when it has one. For example, an item
        /// with MenuItemId 57 and BaseMenuItemId 12 is dispatched as 12, while an item whose
        /// BaseMenuItemId is 0 is dispatched as its own id.
        /// </summary>
        private void UploadOfflineTransactions(int menuItemId, string transId, string vs, int vn, string VsNo, string voucherUpload, string StockItemUpload, string stockMasterUpload, bool showMsg)
        {
            if (vn > 0 && System.String.IsNullOrEmpty(vs) == false)
            {
                FReportToTransData reportListData = new FReportToTransData();
                // transId must be a numeric string, because Convert.ToInt64 throws on any other
                // text.
                reportListData.TransId = System.Convert.ToInt64(transId.ToString());
                reportListData.MenuItemId = System.Convert.ToInt32(menuItemId);
                reportListData.VS = vs;

                reportListData.VNo = vn;
                reportListData.VSNo = VsNo;

                FusilMenuItemData menuitemdata = new TellaDex.Helpers.MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());
                // If no menu-item data is found for the id, the row is skipped and no message is
                // shown.
                if (menuitemdata != null)
                {
                    int BasetMenuItemId = menuitemdata.MenuItemId;
                    if (menuitemdata.BaseMenuItemId > 0)
                    {
                        BasetMenuItemId = menuitemdata.BaseMenuItemId;
                    }
                    // The row's identifiers travel to the transaction control inside the menu-item
                    // data's Tag. The Tag is set to null once the call returns, so the object does
                    // not keep this row's data afterwards.
                    menuitemdata.Tag = reportListData;
                    RedirectToTranscationForEInvGenerate(menuitemdata, BasetMenuItemId, vs, vn, voucherUpload, StockItemUpload, stockMasterUpload, showMsg);
                    menuitemdata.Tag = null;
                }
            }
        }

        /// <summary>
        /// Opens the transaction control that matches menuitemId without showing it, loads the
        /// transaction with ViewTransaction(false), and decides what to resend from the status
        /// strings. The comparisons are exact and case-sensitive, against "Pending/Failed" and
        /// "Uploaded". A pending stock item upload is sent through
        /// ZRAStockAdjustmentProcessForFaildTrans. If the stock item is already uploaded but the
        /// stock master is pending, ZRAStockMasterAdjustmentProcessForFaildTrans is used instead.
        /// Any other combination sends nothing and leaves IsUploded false. Menu ids that match no
        /// case are ignored.
        /// </summary>
        public void RedirectToTranscationForEInvGenerate(FusilMenuItemData fmData, int menuitemId, string vs, int vno, string voucherUpload, string stockItemUpload, string stockMasterUpload, bool showMsg)
        {
            switch (menuitemId)
            {

                //Opening Stock
                case ConstantData.UserMenuItems.AccERPOpeningStock:
                    // Each control is created inside a using block, so it is disposed as soon as
                    // this row is finished.
                    using (AccERPOpeningStockUC uc = new AccERPOpeningStockUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        // The upload is attempted only when loading found a transaction, which is
                        // shown by a positive view id. Otherwise nothing happens and no message is
                        // shown.
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                // For stock-only transactions the voucher status is not checked.
                                // Only the stock item and stock master statuses decide what is
                                // sent.
                                if (stockItemUpload.Equals("Pending/Failed"))
                                {
                                    // The stock adjustment call takes the voucher number, a code
                                    // string and an addition or subtraction type. Both the code
                                    // and the type are fixed for each transaction kind in this
                                    // switch.
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "06", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                else if (stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                // A success message appears only when the helper returns true and
                                // the caller asked for messages. A false result produces no
                                // message.
                                if (IsUploded)
                                {
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }

                            }
                            else
                            {
                                // The offline notice is also only shown when showMsg is true, so
                                // during a bulk retry an offline row is skipped without a message.
                                if (showMsg)
                                {
                                    MessageBox.Show("Please Connect to Internet.");
                                }
                            }
                        }
                    }
                    break;

                //Shortages
                case ConstantData.UserMenuItems.AccERPShortages:
                    // Shortages follow the same status rules as opening stock, but send a
                    // subtraction with their own code.
                    using (AccERPShortagesUC uc = new AccERPShortagesUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (stockItemUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "16", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                }
                                else if (stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                }
                                if (IsUploded)
                                {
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

                //Stock Out
                case ConstantData.UserMenuItems.AccERPStockTransferToBranch:
                    // Stock transfers to a branch use the same code and subtraction type as
                    // shortages.
                    using (AccERPStockTransferToBranchUC uc = new AccERPStockTransferToBranchUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (stockItemUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "16", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                }
                                else if (stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                }
                                if (IsUploded)
                                {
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

                //Stock In
                case ConstantData.UserMenuItems.AccERPStockReceivedFromBranch:
                    // Stock received from a branch uses the same code and addition type as opening
                    // stock.
                    using (AccERPStockReceivedFromBranchUC uc = new AccERPStockReceivedFromBranchUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (stockItemUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "06", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                else if (stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                if (IsUploded)
                                {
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

                //Purchase Voucher Control
                case ConstantData.UserMenuItems.AccERPPurchaseVouchers:
                    // For purchases and sales, the voucher itself must already be "Uploaded"
                    // before any stock data is resent. For example, a row with voucherUpload
                    // "Pending/Failed" and stockItemUpload "Pending/Failed" matches neither branch
                    // and sends nothing.
                    using (AccERPPurchaseVouchersUC uc = new AccERPPurchaseVouchersUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "02", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                else if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                if (IsUploded)
                                {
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
                //Purchase Return Voucher Control
                case ConstantData.UserMenuItems.AccERPPurchaseReturns:
                    // Purchase returns follow the purchase rules with a subtraction type. In this
                    // case, being offline produces no message, even when showMsg is true.
                    using (AccERPPurchaseReturnsUC uc = new AccERPPurchaseReturnsUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "03", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                }
                                else if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                }
                                if (IsUploded)
                                {
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }

                            }
                        }
                    }
                    break;

                //Sales Return Voucher Control
                case ConstantData.UserMenuItems.AccERPSalesReturns:
                    // Sales returns follow the same voucher-first rules as purchases, use an
                    // addition type, and also show no offline message.
                    using (AccERPSalesReturnsUC uc = new AccERPSalesReturnsUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "12", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                else if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustAddition);
                                }
                                if (IsUploded)
                                {
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }

                            }
                        }
                    }
                    break;

                //Sales Voucher control
                case ConstantData.UserMenuItems.AccERPSalesInvoices:
                // Four sales menu ids share this one control type, so each of them is loaded
                // through AccERPSalesInvoicesUC.
                case ConstantData.UserMenuItems.AccERPSalesVouchers:
                case ConstantData.UserMenuItems.AccERPGenericSalesInvoices:
                case ConstantData.UserMenuItems.AccERPgenericSalesVouchers:
                    using (AccERPSalesInvoicesUC uc = new AccERPSalesInvoicesUC(fmData))
                    {
                        uc.ViewTransaction(false);
                        if (uc._configData._editTransDetails._ViewTransId > 0)
                        {
                            ZRACommonHelper zraCom = new ZRACommonHelper();
                            if (zraCom.IsConnectedToInternet())
                            {

                                bool IsUploded = false;
                                if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Pending/Failed"))
                                {
                                    // The inner switch passes the same code and subtraction type
                                    // for all four sales ids, so each of them gets the same stock
                                    // adjustment call.
                                    switch (menuitemId)
                                    {
                                        case ConstantData.UserMenuItems.AccERPSalesInvoices:
                                            IsUploded = IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "11", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                        case ConstantData.UserMenuItems.AccERPSalesVouchers:
                                            IsUploded = IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "11", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                        case ConstantData.UserMenuItems.AccERPGenericSalesInvoices:
                                            IsUploded = IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "11", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                        case ConstantData.UserMenuItems.AccERPgenericSalesVouchers:
                                            IsUploded = IsUploded = zraCom.ZRAStockAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, vno, "11", (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                    }

                                }
                                else if (voucherUpload.Equals("Uploaded") && stockItemUpload.Equals("Uploaded") && stockMasterUpload.Equals("Pending/Failed"))
                                {
                                    // The stock master resend is likewise identical for all four
                                    // sales ids.
                                    switch (menuitemId)
                                    {
                                        case ConstantData.UserMenuItems.AccERPSalesInvoices:
                                            IsUploded = IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                        case ConstantData.UserMenuItems.AccERPSalesVouchers:
                                            IsUploded = IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                        case ConstantData.UserMenuItems.AccERPGenericSalesInvoices:
                                            IsUploded = IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                        case ConstantData.UserMenuItems.AccERPgenericSalesVouchers:
                                            IsUploded = IsUploded = zraCom.ZRAStockMasterAdjustmentProcessForFaildTrans(uc._configData._editTransDetails._ViewTransId, uc._configData, (int)ConstantData.ZRAStockAdjustmentType.StockAdjustSubtraction);
                                            break;
                                    }

                                }
                                if (IsUploded)
                                {
                                    if (showMsg)
                                    {
                                        MessageBox.Show("Transaction Uploaded successfully.");
                                    }
                                }

                            }

                        }
                    }
                    break;


                default:
                    break;


            }
        }




    
        /// <summary>
        /// Shows value as both the bar's position and its label. For example, 60 gives a bar value
        /// of 60, label text "60%" and a tooltip of "60%". This method must run on the UI thread,
        /// which is why the upload methods call it through the dispatcher.
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = value.ToString() + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }

        #endregion
    }

}
