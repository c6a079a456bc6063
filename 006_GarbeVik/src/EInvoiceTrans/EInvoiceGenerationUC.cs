/*
 * Presents a report of transactions whose e-invoice is not yet generated and lets the user act on
 * them: generate one row's e-invoice, move all listed rows to a new header date, or request an
 * e-invoice auth token. EInvoiceGenerationDesign.ReportDesign supplies the report definition,
 * either loaded from a stored user report or built in code from options, body columns and a SQL
 * query. EInvoiceGenerationUC takes that definition and routes header and body button clicks by
 * column name. A Generate click runs GenerateEInvProcess, then ValidateEInv, GenerateEInvoice and
 * RedirectToTranscationForEInvGenerate, which opens the matching transaction control and calls its
 * ViewTransactionEInv. The "TDate" option value is shared between the constructor and
 * UpdateTransDate and uses 1800-01-01 to mean "no date chosen".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace GarbeVik.EInvoiceTrans
{
    /// <summary>
    /// Report screen that adds a progress bar to the options panel and handles the Generate,
    /// UpdateDate, GetAuthToken and Clear buttons plus the branch selector; every other button goes
    /// to the base report.
    /// </summary>
    public class EInvoiceGenerationUC : GarbeVik.DynamicUserReports
    {
        #region Fields
        /// <summary>
        /// Same report data object given to the constructor, kept so the handlers can read and
        /// reset option values such as "TDate" and the branch selection.
        /// </summary>
        FusilUserReportData _reportData;

        //Main ProgressBar
        ProgressBar pbar;

        //Show Percentage 
        TextBlock pTB;

        //Parent Panel
        StackPanel sp;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the progress panel (bar plus percentage text) and puts it into the base design's
        /// options panel, hidden until a generation runs.
        /// </summary>
        public EInvoiceGenerationUC(int menuItemId, FusilUserReportData reportData)
            : base(menuItemId, reportData)
        {
            _reportData = reportData;

            sp = new StackPanel();
            sp.Orientation = System.Windows.Controls.Orientation.Horizontal;

            pbar = new ProgressBar();
            pbar.Name = "myPB";
            pbar.Width = 220;
            pbar.Height = 25;
            pbar.Margin = new System.Windows.Thickness(0, 10, 00, 0);

            pTB = new TextBlock();
            pTB.Name = "PBText";
            pTB.Width = 55;
            pTB.Height = 25;
            pTB.FontWeight = FontWeights.Bold;
            pTB.Margin = new System.Windows.Thickness(5, 15, 0, 0);

            sp.Children.Add(pbar);
            sp.Children.Add(pTB);
            // Stays collapsed until GenerateEInvProcess shows it, and is collapsed again when
            // generation ends or fails.
            sp.Visibility = Visibility.Collapsed;

            // 1800-01-01 marks the hidden transaction date as unset; UpdateTransDate refuses to
            // run while the value still formats as "1800-01-01".
            _reportData._reportOptData.AssignKeyValue("TDate", new DateTime(1800, 1, 1));

            // _design is read after the base constructor has run, so it must already be set up by
            // then for this Add to work.
            _design.reportOptionsUC.spOptions.Children.Add(sp);
        }
        #endregion

        /// <summary>
        /// Dispatches option-panel button clicks by column name; "View" and any unknown name go to
        /// the base handler, while "Clear" calls the empty ClearReportProcess and never reaches the
        /// base.
        /// </summary>
        public override void HeaderButtonProcess(
            object sender, RoutedEventArgs e,
            FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null column makes the click do nothing at all, not even in the base handler.
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "UpdateDate":
                        UpdateTransDate();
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
        /// Grid row buttons: "Generate" starts e-invoice generation for the clicked DataRow, other
        /// columns go to the base handler, and a null column is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, 
            FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Generate")
                {
                    GenerateEInvProcess(rowData);
                }
                else
                {
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        /// <summary>
        /// When the branch selector (column MstCode7) changes, fills the read-only "BranchGST"
        /// option with that branch's GST number before the base handler runs.
        /// </summary>
        public override void HeaderCheckBoxProcess(
               object sender, RoutedEventArgs e,
               FusilReportColumnsData columnData,
               DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName.Equals(FCols.MstCode7.ToString()))
                {
                    long branchId = reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.MstCode7.ToString()).Id;
                    // An Id of zero or less (no branch picked) leaves the previous BranchGST value
                    // as it was.
                    if (branchId > 0)
                    {
                        reportData._reportOptData.AssignKeyValue("BranchGST", GetBranchGSTNo(branchId));
                    }
                }
            }
            // Called on every path, including a null column, so the base checkbox behaviour always
            // runs after the GST refresh.
            base.HeaderCheckBoxProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Reads the GST number registered for a master id and returns an empty string when the
        /// lookup yields null or empty text.
        /// </summary>
        private string GetBranchGSTNo(long branchId)
        {
            string result = string.Empty;
            // ISNULL turns a NULL GST into an empty string, so a branch with no GST yields the
            // same result as a branch with no row.
            string query = "select ISNULL(GST,'') as GST From dbo.MstRegistrationInfo where MstId = " + branchId;

            string data = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(data))
            {
                result = data;
            }
            return result;
        }

        private void ClearReportProcess()
        {

        }

        /// <summary>
        /// Asks for confirmation, checks that the row is not already e-invoiced, then shows staged
        /// progress (30, 60, 80, 100 percent) while the row's transaction generates its e-invoice.
        /// </summary>
        public async void GenerateEInvProcess(DataRow rowData)
        {
            MSGHelper _msgh = new MSGHelper();
            try
            {
            if(_msgh.MessageBox(MessageType.Question,"Are you sure, want to generate ?","Yes","No") 
                == true)
            {
                // The row's TransId column comes from the report query, whose hidden body columns
                // carry TransId, MenuItemId, VS and VN for this step.
                if(ValidateEInv(rowData["TransId"].ToString()))
                {
                    // Shown before the background work starts so the first progress update is
                    // visible.
                    sp.Visibility = Visibility.Visible;

                    // The short delays run on a worker thread so the bar visibly advances; every
                    // bar update goes through Dispatcher.Invoke because pbar and pTB belong to the
                    // UI thread.
                    await Task.Run(async () =>
                    {
                        await Task.Delay(50);
                        this.Dispatcher.Invoke(() => { this.SetPrograssbarValue(30); });

                        await Task.Delay(80);
                        this.Dispatcher.Invoke(() => { this.SetPrograssbarValue(60); });

                        // The generation itself runs inside Dispatcher.Invoke, on the UI thread,
                        // because it creates transaction user controls; the async lambda's Task is
                        // returned and awaited so the 100 percent step and its pause finish before
                        // this block ends.
                        await this.Dispatcher.Invoke(async () =>
                        {
                            this.SetPrograssbarValue(80);
                            // Convert.ToInt32 throws on a MenuItemId or VN that is not a number;
                            // the exception goes to the catch below, which hides the panel and
                            // shows the message.
                            this.GenerateEInvoice(
                                Convert.ToInt32(rowData["MenuItemId"].ToString()),
                                rowData["TransId"].ToString(),
                                rowData["VS"].ToString(),
                                Convert.ToInt32(rowData["VN"].ToString()));

                            this.Dispatcher.Invoke(() => { this.SetPrograssbarValue(100); });
                            await Task.Delay(100);
                        });
                    });

                    // Runs after the awaited work, back on the calling UI context, so the panel is
                    // hidden only once generation and the final delay are done.
                    sp.Visibility = Visibility.Collapsed;
                }
            }
            }
            catch (Exception ex)
            {
                // Hides the progress panel on failure too, so it does not stay stuck at a partial
                // value.
                sp.Visibility = Visibility.Collapsed;
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Prepares the hand-off data and resolves which transaction screen handles the voucher; a
        /// VN of zero or less, or an empty VS, skips generation without any message.
        /// </summary>
        private void GenerateEInvoice(int menuItemId, string transId, string vs, int vn)
        {
            if (vn > 0 && !string.IsNullOrEmpty(vs))
            {
                // The hand-off carries the transaction id and menu item id to the transaction
                // control through fmd.Tag.
                FReportToTransData _sd = new FReportToTransData();
                _sd.TransId = Convert.ToInt64(transId);
                _sd.MenuItemId = Convert.ToInt32(menuItemId);
                _sd.DoNotShowMsgWhileDelete = true;

                // Looks up menu item data by id; a null result means no screen is opened and the
                // click ends silently.
                FusilMenuItemData fmd = new TellaDex.Helpers.MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(
                    menuItemId.ToString());

                if (fmd != null)
                {
                    // The switch in RedirectToTranscationForEInvGenerate is keyed on the base menu
                    // item, so derived menu items share their base's screen; for example
                    // MenuItemId 500 with BaseMenuItemId 0 uses 500, and with BaseMenuItemId 120
                    // uses 120.
                    int baseMenuItemId = fmd.MenuItemId;
                    if (fmd.BaseMenuItemId > 0)
                    {
                        baseMenuItemId = fmd.BaseMenuItemId;
                    }

                    // Tag holds the hand-off data only for the redirect call and is cleared
                    // afterwards, so the menu item data does not keep this transaction attached.
                    fmd.Tag = _sd;
                    RedirectToTranscationForEInvGenerate(fmd, baseMenuItemId, vs, vn);
                    fmd.Tag = null;
                }
            }
        }
        /// <summary>
        /// Sets the bar value, the percentage text and the tooltip together; for 80 all of them
        /// show "80" and "80%". Must run on the UI thread.
        /// </summary>
        private void SetPrograssbarValue(double value)
        {
            pbar.Value = value;
            pTB.Text = ((value).ToString()) + "%";
            pbar.ToolTip = string.Format("{0}%", pbar.Value);
        }

        /// <summary>
        /// Redirect to Transcation to generate the E-Invoice
        /// </summary>
        public void RedirectToTranscationForEInvGenerate(FusilMenuItemData fmData, int menuitemId, string vs, int vn)
        {
            // Chooses the transaction control by base menu item id, creates it with the menu data
            // (whose Tag holds the hand-off), calls ViewTransactionEInv and disposes it when the
            // using block ends. An id that matches no case does nothing and gives no message.
            switch (menuitemId)
            {
                /*Sales Invoice*/ 
                case (int)FusilMenuItems.PosSalesInvoiceWithKotWithOptMarkingNFixedBilling:
                // Stacked case labels share one handler, so both sales-invoice menu variants open
                // the same control.
                case (int)FusilMenuItems.PosSalesInvoiceWithKotWithOptMarkingWithoutFixedBilling:
                    using (SyvoDex.Transactions.AccERPSalesInvoicesUC salesInvoice = new SyvoDex.Transactions.AccERPSalesInvoicesUC(fmData))
                    {
                        salesInvoice.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*Sales Return*/
                case (int)FusilMenuItems.PosReturns:
                    using (SyvoDex.Transactions.AccERPSalesReturnsUC salesReturn = new SyvoDex.Transactions.AccERPSalesReturnsUC(fmData))
                    {
                        salesReturn.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                // Returns against an invoice use their own control, separate from plain returns.
                case (int)FusilMenuItems.POSReturnsAgainstSalesInvoice:
                    using (SyvoDex.Transactions.AccERPSRAgainstSIUC sreturnsAgainstSI = new SyvoDex.Transactions.AccERPSRAgainstSIUC(fmData))
                    {
                        sreturnsAgainstSI.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*CYRAREL Sales Invoice*/
                case (int)FusilMenuItems.CYRARELSalesInvoiceForB2BWithKotWithoutOptMarking:
                case (int)FusilMenuItems.CYRARELSalesInvoiceForB2BWithKotWithOptMarking:
                    using (WelroLor.Transactions.CYRARELSalesInvoicesUC salesInvoice = new WelroLor.Transactions.CYRARELSalesInvoicesUC(fmData))
                    {
                        salesInvoice.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*CYRAREL Sales Return*/
                case (int)FusilMenuItems.CYRARELReturns:
                    using (WelroLor.Transactions.CYRARELSalesReturnsUC salesReturn = new WelroLor.Transactions.CYRARELSalesReturnsUC(fmData))
                    {
                        salesReturn.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                case (int)FusilMenuItems.CYRARELReturnsAgainstSalesInvoice:
                    using (WelroLor.Transactions.POSReturnsAgainstPOSUC sreturnsAgainstSI = new WelroLor.Transactions.POSReturnsAgainstPOSUC(fmData))
                    {
                        sreturnsAgainstSI.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*ERP Sales Invoice*/
                case (int)FusilMenuItems.ErpSalesInvoicesWithAddlCharges:
                case (int)FusilMenuItems.ErpSalesInvoicesWIthAddlChargesWithVehDetWithoutPartyDet:
                    using (BelveRel.ERPTransactions.ERPSalesInvoicesUC salesInvoice = new BelveRel.ERPTransactions.ERPSalesInvoicesUC(fmData))
                    {
                        salesInvoice.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                    /*ERP Sales Return*/
                case (int)FusilMenuItems.ErpSalesReturnsWithAddlCharges:
                    using (BelveRel.ERPTransactions.ERPSalesReturnsUC salesReturns = new BelveRel.ERPTransactions.ERPSalesReturnsUC(fmData))
                    {
                        salesReturns.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                case (int)FusilMenuItems.ErpSalesReturnsAgainstSalesInvoices:
                    using (BelveRel.ERPTransactions.ERPPOSReturnsAgainstPOSUC sReturns = new BelveRel.ERPTransactions.ERPPOSReturnsAgainstPOSUC(fmData))
                    {
                        sReturns.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*ERP Finance Debit Note*/
                case (int)FusilMenuItems.ERPDebitNoteWithDocSeriesWithAddlCharges:
                    using (GalveFen.Transactions.FinERPDebitNoteUC debitNote = new GalveFen.Transactions.FinERPDebitNoteUC(fmData))
                    {
                        debitNote.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*ERP Finance Credit Note*/
                case (int)FusilMenuItems.ERPSupplierCreditNoteWithDocSeriesWithAddlCharges:
                    using (GalveFen.Transactions.FinERPSupCreditNoteUC sCreditNote = new GalveFen.Transactions.FinERPSupCreditNoteUC(fmData))
                    {
                        sCreditNote.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                case (int)FusilMenuItems.ERPCreditNoteUsingAccountsWithDocSeriesWithAddlCharges:
                    using (GalveFen.Transactions.FinERPCreditNoteUC creditNote = new GalveFen.Transactions.FinERPCreditNoteUC(fmData))
                    {
                        creditNote.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                case (int)FusilMenuItems.ERPCustomerDebitNoteWithDocSeriesWithAddlCharges:
                    using (GalveFen.Transactions.FinERPCustDebitNoteUC cDebitNote = new GalveFen.Transactions.FinERPCustDebitNoteUC(fmData))
                    {
                        cDebitNote.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*ERP Finance - Book Income*/
                case (int)FusilMenuItems.BookIncomeERP:
                    using (GalveFen.Transactions.FinERPBookIncomesUC bookIncome = new GalveFen.Transactions.FinERPBookIncomesUC(fmData))
                    {
                        bookIncome.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*Auto Job Card Invoice*/
                case (int)FusilMenuItems.JobcardInvoiceWithAdditionalCharges:
                    using (PelbeRio.Transactions.Auto_JobCardInvoiceUC jobcardInvoice = new PelbeRio.Transactions.Auto_JobCardInvoiceUC(fmData))
                    {
                        jobcardInvoice.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                case (int)FusilMenuItems.SRVehicleSalesInvoice:
                    using (PelbeRio.ShowRoom.AutoSR_VehicleSalesInvoicesUC vehiclesInvoice = new PelbeRio.ShowRoom.AutoSR_VehicleSalesInvoicesUC(fmData))
                    {
                        vehiclesInvoice.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
                case (int)FusilMenuItems.AutoSRVehicleSalesReturnWithAddlCharges:
                    using (PelbeRio.ShowRoom.SRSales.AutoSR_VehicleSalesReturnUC vehicleReturns = new PelbeRio.ShowRoom.SRSales.AutoSR_VehicleSalesReturnUC(fmData))
                    {
                        vehicleReturns.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*FMCG Sales Invoice*/
                case (int)FusilMenuItems.FMCGSalesInvoiceB2BWithOptMarking:
                case (int)FusilMenuItems.FMCGSalesInvoicesB2BExclOptMarkingTaxWoTrfDel:
                    using (BrasaVio.Transactions.FMCGSalesInvoicesUC salesInvoice = new BrasaVio.Transactions.FMCGSalesInvoicesUC(fmData))
                    {
                        salesInvoice.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;

                /*FMCG B2B Sales Return*/
                case (int)FusilMenuItems.FMCGReturns:
                    using (BrasaVio.Transactions.FMCGSalesReturnsUC salesReturn = new BrasaVio.Transactions.FMCGSalesReturnsUC(fmData))
                    {
                        salesReturn.ViewTransactionEInv(menuitemId, vs, vn);
                    }
                    break;
            }
        }

        /// <summary>
        /// Allows generation unless the stored IsEInvoice flag for the transaction is exactly "1";
        /// a TransId that does not parse as a number, a missing row, or any other value returns
        /// true.
        /// </summary>
        private bool ValidateEInv(string TransId)
        {
            long transId;
            if (!long.TryParse(TransId, out transId))
            {
                return true;
            }
            string query = "select IsEInvoice from dbo.FEInvoice where TransId = " + transId;
            string data = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(data) && data.Equals("1"))
            {
                // Tells the user why nothing happens; returning false stops GenerateEInvProcess
                // before the progress panel appears.
                _msgh.MessageBox(MessageType.Question, "E-Invoice already generated.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets the header date of every transaction currently in the grid to the hidden TDate
        /// option value in one UPDATE, after confirmation.
        /// </summary>
        private void UpdateTransDate()
        {
            DataTable dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count > 0)
            {
                MSGHelper msgh = new MSGHelper();
                if (msgh.MessageBox(MessageType.Question, "Are you sure, want to update the transactions date ?",
                    "Yes", "No") == true)
                {
                    // The yyyy-MM-dd text is used both to spot the 1800-01-01 placeholder and as
                    // the date literal in the UPDATE.
                    string tDate = _reportData._reportOptData.GetDateTimeResultOfMember("TDate").ToString("yyyy-MM-dd");

                    if (!string.IsNullOrEmpty(tDate) && tDate != "1800-01-01")
                    {
                        string transIds = string.Empty;

                        int rowInd = 0;
                        // Builds a comma-separated id list; rows 101, 102 and 103 give "101, 102,
                        // 103". A TransId that fails to parse becomes 0 in the list, because
                        // TryParse writes 0 on failure.
                        foreach (DataRow dr in dt.Rows)
                        {
                            rowInd++;
                            long transId;
                            long.TryParse(dr["TransId"]?.ToString(), out transId);
                            // Only the last row skips the trailing ", ", which keeps the IN list
                            // valid SQL.
                            if (dt.Rows.Count == rowInd)
                            {
                                transIds = transIds + transId;
                            }
                            else
                            {
                                transIds = transIds + transId + ", ";
                            }
                        }

                        if (!string.IsNullOrEmpty(transIds))
                        {
                            string query = " Update dbo.FHeader Set Date='" + tDate + "' Where TransId in (" + transIds + ")";

                            string data = new GetDataBaseResultHelper().GetResultFromDB(query);

                            // An empty result from the helper counts as success; TDate is then set
                            // back to the placeholder, so another update needs a new date choice.
                            if (string.IsNullOrEmpty(data))
                            {
                                _msgh.MessageBox(MessageType.Question, "New date updated successfully.");
                                _reportData._reportOptData.AssignKeyValue("TDate", new DateTime(1800, 1, 1));
                            }
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Question, "Please select valid date.");
                    }
                }
            }
            else
            {
                // Shown when the grid has no data source or no rows.
                _msgh.MessageBox(MessageType.Question, "There is no Data.");
            }
        }

        /// <summary>
        /// Requests an e-invoice status check and then an auth token, calling GetEInvStatus before
        /// GetAuthToken each time. With branch-wise multi-company e-invoicing on, it uses the
        /// selected branch's GST number; otherwise it passes an empty GST number.
        /// </summary>
        private async void GetAuthTokenProcess()
        {
            try
            {
                string gstNo = string.Empty;

                if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
                {
                    long branchId = _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.MstCode7.ToString()).Id;

                    // No branch selected (Id of zero or less) shows a critical message and calls
                    // no helper.
                    if (branchId > 0)
                    {
                        string query = "select ISNULL(GST,'') as GST From dbo.MstRegistrationInfo where MstId = " + branchId;

                        string data = new GetDataBaseResultHelper().GetResultFromDB(query);
                        // A branch with no GST number makes the call end with no helper call and
                        // no message.
                        if (!string.IsNullOrEmpty(data))
                        {
                            gstNo = data;
                            var einv = new ZalnoLix.EInvHelper(gstNo);
                            await einv.GetEInvStatus(gstNo);
                            await einv.GetAuthToken();
                        }
                    }
                    else
                    {
                        MSGHelper _msgh = new MSGHelper();
                        _msgh.MessageBox(MessageType.Critical, "Please Select Branch.");
                    }
                }
                else
                {
                    var einv = new ZalnoLix.EInvHelper(gstNo);
                    await einv.GetEInvStatus(gstNo);
                    await einv.GetAuthToken();
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Supplies the report definition for this screen: option controls, body grid columns and the
    /// listing query.
    /// </summary>
    public struct EInvoiceGenerationDesign
    {
        int _menuItemId;
        #region Defs
        /// <summary>
        /// Return E-Invoice Generation Design
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            // Stores the requested menu item id in the struct.
            _menuItemId = menuItemId;

            FusilUserReportData frData = new FusilUserReportData();

            // If UserReports holds a row for this fixed id, the stored definition is loaded;
            // otherwise the definition is built in code from the methods below.
            string query = "Select MenuItemId from dbo.UserReports where MenuItemId = 2184";

            string menuId = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (menuId == "2184")
            {
                // The stored definition is fetched with the menuItemId argument, not the fixed id
                // used in the check above.
                frData = new FusilUserReportsHelper().GetDynamicUserReportData(menuItemId);
            }
            else
            {
                frData.reportOptionsList = GetReportOptionsList();
                frData.reportColumnsList = GetReportColumnsList();
                frData.Query = GetQuery();
            }
            return frData;
        }

        /// <summary>
        /// Query
        /// </summary>
        private string GetQuery()
        {
            // Lists headers dated between the FromDate and ToDate tokens whose FEInvoice flag is
            // not 1 and whose account has a non-empty GST number. The inner join on FEInvoice
            // drops transactions with no FEInvoice row. Style 105 formats HDate as dd-mm-yyyy, and
            // BillValue adds the pre-roundoff amount to the roundoff amount. The aliases must
            // match the column names in GetReportColumnsList.
            string query = "select MenuItemId into #tempMenu from dbo.GetMultiMenuItemIds('8130') " + Environment.NewLine +
                           " UNION All " + Environment.NewLine +
                           " select MenuItemId from dbo.GetMultiMenuItemIds('8330') " + Environment.NewLine +
                           " UNION ALL " + Environment.NewLine +
                           " select MenuItemId from dbo.GetMultiMenuItemIds('9386')" + Environment.NewLine +
                           " Select h.TransId,v.MenuItemId,dbo.MstName(h.BranchId) as Branch,v.VS,v.VN,dbo.VoucherSeriesNo(h.TransId) as VoucherNo, " + Environment.NewLine +
                           " Convert(varchar,h.Date,105) as HDate,v.CreatedTime as Time,dbo.MstName(h.AccountId) as Customer,ISNULL(mr.GST,'') as GST,(s.BVBfrRoundoff + s.RoundoffAmt) as BillValue,dbo.MstName(v.UserId) as UserName" + Environment.NewLine +
                           " from dbo.FHeader h " + Environment.NewLine +
                           " join dbo.Voucher v on v.TransId = h.TransId " + Environment.NewLine +
                           " join dbo.FSecHeader s on s.TransId =h.TransId " + Environment.NewLine +
                           " join dbo.MstRegistrationInfo mr on mr.MstId=h.AccountId" + Environment.NewLine +
                           " join dbo.FEInvoice ei on h.TransId = ei.TransId " + Environment.NewLine +
                           " where h.Date between '@@#FromDate@@#' and '@@#ToDate@@#' " + Environment.NewLine +
                           " and ei.IsEInvoice != 1  and mr.GST != ''" + Environment.NewLine +
                           " Order by h.Date";
            return query;
        }

        /// <summary>
        /// List for Report Options
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            // Position is set to the current list count at each add, so positions follow add
            // order: FromDate 0, ToDate 1, View 2, TDate 3, UpdateDate 4, then GetAuthToken 5, or
            // Branch 5, BranchGST 6 and GetAuthToken 7 when branch-wise e-invoicing is on. The
            // ColumnName values must match the cases in HeaderButtonProcess.
            List<FusilReportColumnsData> reportItems = new List<FusilReportColumnsData>();

            //From Date
            reportItems.Add(new FusilReportColumnsData()
            {
                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportItems.Count
            });

            //To Date
            reportItems.Add(new FusilReportColumnsData()
            {
                ColumnName = "ToDate",
                Caption = "To Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportItems.Count
            });

            //ProcessButton
            reportItems.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                Caption = "Get",
                DataType = FusilDataTypes.Button.ToString(),
                Position = reportItems.Count
            });

            //Date
            reportItems.Add(new FusilReportColumnsData()
            {
                ColumnName = "TDate",
                Caption = "Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportItems.Count,
                IsHidden = true
            });

            //Update Date
            reportItems.Add(new FusilReportColumnsData()
            {
                ColumnName = "UpdateDate",
                Caption = "Update Date",
                DataType = FusilDataTypes.Button.ToString(),
                Position = reportItems.Count,
                IsHidden = true
            });

            //Multi Company
            if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill)
            {
                // The branch selector's column name is what HeaderCheckBoxProcess and
                // GetAuthTokenProcess read the branch id from.
                reportItems.Add(new FusilReportColumnsData()
                {
                    ColumnName = FCols.MstCode7.ToString(),
                    Caption = "Branch",
                    DataType = FusilDataTypes.MasterCombo.ToString(),
                    Position = reportItems.Count,
                    MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.Branch) }
                });

                /*Branch GST No*/
                reportItems.Add(new FusilReportColumnsData()
                {
                    ColumnName = "BranchGST",
                    Caption = "Branch GST",
                    DataType = FusilDataTypes.String.ToString(),
                    Position = reportItems.Count,
                    ReadOnly = true,
                    Width = 150
                });
            }

            // Added last so it takes the next free position whether or not the branch options were
            // added.
            reportItems.Add(new FusilReportColumnsData()
            {
                ColumnName = "GetAuthToken",
                Caption = "Get Auth Token",
                Width = 180,
                DataType = FusilDataTypes.Button.ToString(),
                Position = reportItems.Count
            });
           
            return reportItems;
        }

        /// <summary>
        /// List for Body 
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            // Body columns in add order get positions 0 to 12 (Branch through Generate). TransId,
            // MenuItemId, VS and VN are hidden but must stay, because GenerateEInvProcess reads
            // them from the clicked row, and the "Generate" name must match the check in
            // BodyButtonProcess.
            List<FusilReportColumnsData> reportColumns = new List<FusilReportColumnsData>();

            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "Branch",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //TransId Hidden
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "TransId",
                DataType = FusilDataTypes.String.ToString(),
                IsHidden = true,
                Position = reportColumns.Count,
                Width = 100
            });

            //MenuItemId Hidden
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = FusilDataTypes.Integer.ToString(),
                IsHidden = true,
                Position = reportColumns.Count,
                Width = 100
            });

            //VS Hidden
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "VS",
                DataType = FusilDataTypes.String.ToString(),
                IsHidden = true,
                Position = reportColumns.Count,
                Width = 100
            });

            //VN Hidden
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "VN",
                DataType = FusilDataTypes.Integer.ToString(),
                IsHidden =true,
                Position = reportColumns.Count,
                Width = 100
            });

            //VoucherNo
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //Date
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "HDate",
                Caption = "Date",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //Time
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "Time",
                Caption = "Time",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //Customer
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "Customer",
                Caption = "Customer",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //GST
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "GST",
                Caption = "GST",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //BillValue
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "BillValue",
                Caption = "Bill Amt",
                DataType = FusilDataTypes.Currency.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //UserName
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "UserName",
                Caption = "User Name",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });

            //Generete Button
            reportColumns.Add(new FusilReportColumnsData()
            {
                ColumnName = "Generate",
                Caption = "Generate",
                DataType = FusilDataTypes.Button.ToString(),
                Position = reportColumns.Count,
                Width = 100
            });
            // Each ColumnName here must have a matching alias in the GetQuery select list.
            return reportColumns;
        }
        #endregion
    }
}
