/*
 * Drives a sales-return screen raised against earlier sales invoices. It builds the screen's
 * functionality list, validates entries, and saves, prints, updates, cancels or deletes the
 * voucher. Saving and printing branch on the header's EInvoicing and EWaybilling flags: those
 * paths must get an IRN or an e-waybill before the transaction query is written, while the plain
 * path runs validation, an optional EFRIS step and ESD signing. Validation chains base, posting,
 * loyalty and per-row balance-quantity checks and stops at the first failure. State shared between
 * calls lives in _configData, _viewModel and _eWaybillDict.
 */
using BelveLin.Helpers;
using System;
using System.Linq;
using CalroVio.Enums;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.ObjectModel;
using System.Text;
using System.Collections.Generic;
using FI_URALib.Helpers;
using CalveRel.Constants;
using FI_URALib.Constants;
using Newtonsoft.Json;
using System.Transactions;
using System.Xml.Linq;
using FI_MessageLib.Helper;
using TellaDex.Helpers;

namespace SyvoDex.Transactions
{
    public class AccERPSRAgainstSIUC : AccERPSalesMasterTransaction, CalveRel.Rules.ITransEInv
    {
        /// <summary>
        /// Functionality entries for this screen. They are passed to every validation,
        /// query-building, update, cancel, delete and pending-id step, so all of them see the same
        /// list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public AccERPCalculationHelper _accHelper;

        /// <summary>
        /// Set once in the constructor from ZRAHelper.EFRISValidation. When true, SavingTransaction
        /// runs the sales-return EFRIS step before the transaction is written.
        /// </summary>
        bool _isEFRIS = false;
        public AccERPSRAgainstSIUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;

            _accHelper = new AccERPCalculationHelper();

            // The design's own entries come first, and entries carried in the config are appended
            // after them.
            screenFunctionalityList = new SRAgainstSIDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Mode None stops keyboard Tab navigation from moving between elements inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

            if (FI_SessionLib.Constants.LoginUserOptions.EnableLoyalityPoints)
            {
                // The loyalty definition is computed from the header's DueDate value, so it
                // reflects whatever date the header holds at construction time.
                this._LoyalityCardsDefination = new FI_TransDesigner.Loyalti.AssignLoyalityDefination().LoyaltiPointsValueProcess(_configData._headerData.GetDateyyyyMMddTValue(FCols.DueDate.ToString()));
            }

            ZRAHelper zraHelper = new ZRAHelper();

            // Only a true EFRISValidation result turns the flag on; otherwise it keeps its false
            // default.
            if (zraHelper.EFRISValidation())
            {
                _isEFRIS = true;
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Window buttons are disabled before the base load runs; the base and helper steps
            // that follow run with them disabled.
            _oth.DisableTransWindowButtons();

            base.BaseTransaction_Loaded(sender, e);

            new CheckESDStatus().AssignMembersToDict(_configData, 1);

            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }

        public override bool ValidTransaction()
        {
            // Each check runs only if every earlier one passed, so the user sees only the first
            // failing check's message. Balance quantities are queried only after all posting and
            // loyalty checks succeed.
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    {
                        if (ValidationForLoyaltiReturn())
                        {
                            if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            {
                                if (BalanceQtyValidation())
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fails only when loyalty points are enabled, the redeem value is above zero and it
        /// exceeds the bill value. For example, redeem 50 against bill 40 shows the message and
        /// returns false. Redeem 0, or loyalty disabled, passes.
        /// </summary>
        private bool ValidationForLoyaltiReturn()
        {
            if (FI_SessionLib.Constants.LoginUserOptions.EnableLoyalityPoints)
            {
                if (_configData._headerData.GetDecimalTValue(FCols.LoyalityPointRedeem.ToString()) > 0)
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.LoyalityPointRedeem.ToString()) <= _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()))
                    {
                        return true;
                    }
                    _msgh.MessageBox(MessageType.STANDARD, "BillValue Sholud be Greater Then Invoice Loyality Redeem Value.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For each body row, reads the remaining quantity of its linked invoice row from the
        /// database and rejects the row if the entered quantity exceeds it. With no body rows the
        /// loop does not run, and false is returned without a message.
        /// </summary>
        private bool BalanceQtyValidation()
        {
            BFD bfd_body = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> TransDataList = _dexph.GetBodyDataSource(bfd_body).ToList();
            bool ischeck = false;
            for (int i = 0; i < TransDataList.Count; i++)
            {
                long linkedRNo = 0;
                // If LinkedRNo is missing or not numeric, linkedRNo stays 0 and the query looks up
                // row 0.
                long.TryParse(TransDataList[i].GetStringTValue(AccERPColNames.LinkedRNo.ToString()), out linkedRNo);

                // Balance equals the linked product row's Qty minus the sum of PendingSetoffValue
                // already recorded against that TransId and RNo. ISNULL turns "no setoffs yet"
                // into 0, so an untouched row returns its full Qty.
                string query = @" select 
(Select c.Qty - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.FLinkedDataSetoff ps
Where c.TransId = ps.LinkedTransId and c.RNo = ps.LinkedRNo), 0)) as LinkedBalanceQty
from dbo.FProducts c
Where c.TransId IN(select* from dbo.SplitString(" + TransDataList[i].GetCMDTValue(AccERPColNames.LinkedTransId.ToString()).Id.ToString() + "))\r\n" +
"and c.RNo =" + linkedRNo.ToString();

                string GetResultFromDB = new GetDataBaseResultHelper().GetResultFromDB(query);

                // An empty result means no linked product row matched, and it is reported as a
                // zero balance.
                if (!string.IsNullOrEmpty(GetResultFromDB))
                {
                    decimal BalanceQty = 0.00M;
                    decimal.TryParse(GetResultFromDB, out BalanceQty);
                    decimal EditQTy = 0.00M;
                    if (TransDataList[i].GetEditTValue(FCols.Quantity.ToString()) != null)
                    {
                        decimal.TryParse((TransDataList[i].GetEditTValue(FCols.Quantity.ToString())).ToString(), out EditQTy);
                    }

                    // The row's edit value, when present, is added to the database balance.
                    // Example: Qty 10, setoffs 6 and edit value 4 give a balance of 8, so entering
                    // 8 passes and 9 fails.
                    BalanceQty = BalanceQty + EditQTy;

                    if (BalanceQty >= TransDataList[i].GetDecimalTValue(FCols.Quantity.ToString()))
                    {
                        ischeck = true;
                    }
                    else
                    {
                        // The row number is shown 1-based, and the balance is shown with two
                        // decimals.
                        _msgh.MessageBox(MessageType.STANDARD, "Row No : " + (i + 1).ToString() + " Bal Qty : " + BalanceQty.ToString("0.00") + "\nQty should be less than or equals to Bal Qty.");
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.STANDARD, "Row No : " + (i + 1).ToString() + " Bal Qty : 0 " + "\nQty should be less than or equals to Bal Qty.");
                    return false;
                }
            }
            return ischeck;
        }

        /// <summary>
        /// EInvoicing is checked first, so a header with both flags set takes the e-invoice path.
        /// The two async paths clear the screen themselves on success; the plain path clears here
        /// only when SaveProcess succeeds.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EInvoicing.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.EWaybilling.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {
               if( SaveProcess(voucherMethod))
                {
                    TransClearProcess();
                }
            }
            return 1;
        }

        /// <summary>
        /// Success requires SavingTransaction to return an empty, non-null string. A null result
        /// (EFRIS failure or a failed trans-id check) or any message text leads to false; message
        /// text also shows the generic error.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;
                result = SavingTransaction(voucherMethod);
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// The common query is built before the EFRIS step. If that step fails, null is returned,
        /// so nothing is written and SaveProcess reports failure. The voucher reference passed to
        /// it is the series string followed directly by the number.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
           var query= _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_isEFRIS)
            {
                EFRIS_SavingHelper sEFRIS = new EFRIS_SavingHelper();

                var status = sEFRIS.URASavingProcessForSalesReturns(_viewModel._transId, _configData, _viewModel._voucherSeries + _viewModel.voucherNo.ToString(), "SR");

                if (status == false)
                {
                    return null;
                }

            }

            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// The query is written only when the trans-id check passes and ESD signing succeeds. A
        /// signing failure returns a non-empty text, which callers treat as an error. A failed
        /// trans-id check returns null.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);

                if (new ESDHelper().ESDInvoiceSigningProcess(Convert.ToInt32(TransactionType.SalesReturn), FMData, _configData, _viewModel._transId))
                {
                    return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId,FMData.MenuItemId,voucherMethod);
                }
                else
                {
                    return "Error occurred in ESD";
                }
            }
            return null;
        }

        /// <summary>
        /// The bool outcome becomes 1 or 0, so the screen is cleared only after a successful
        /// e-invoice save.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            int result = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
            }
            return result;
        }

        /// <summary>
        /// Runs validation, then the company e-invoice check that fills compData, then the IRN
        /// request tagged "CRN". The query is saved only after an IRN is obtained. The
        /// authorization status is set from the bill value only when the menu item has
        /// WithoutPostings equal to 0.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData compData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out compData))
                {
                    var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    var body = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, body, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, compData, "CRN"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal billAmount = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, billAmount);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// The voucher is printed only after the e-invoice save succeeds and the saved trans id is
        /// confirmed for this series and number. The screen is cleared only after printing.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {

            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the trans id for the given series, number and menu item and loads that voucher
        /// through the edit process. It then marks the header for e-invoicing and fills party and
        /// tax-class details. It recalculates the rows and totals, and finally requests the IRN for
        /// the loaded voucher.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess ftEditProcess = new FusilTransEditProcess())
            {
                long editTransId = 0;
                editTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = editTransId;
                // With no matching voucher, the id is 0 and none of the loading or IRN steps run.
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    ftEditProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    this._configData._editTransDetails.EditCatogery = ftEditProcess.editPosibilities;

                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    _configData._headerData.AssignKeyValue(FCols.EInvoicing.ToString(), true);

                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());

                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);

                    // Rows and bill totals are recalculated after loading, so the header values
                    // sent with the IRN request match the loaded rows.
                    _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);

                    // The voucher series and number are added to the header, and GenerateIRN
                    // receives the same values.
                    _configData._headerData.AddMemberToDict(FCols.voucherType.ToString(), FDataTypes.string_.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.voucherNO.ToString(), FDataTypes.bigint.ToString(), vn);

                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "CRN");
                }
            }
            return false;
        }

        /// <summary>
        /// After a successful e-waybill save, _eWaybillDict is replaced with an empty dictionary as
        /// well as clearing the screen, so the next voucher does not reuse the previous e-waybill
        /// details.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Follows the same order as the e-invoice save. The external step here is IsEWBGenerated,
        /// tagged "SalRet" and "CRN", and the query is written only after it succeeds.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData compData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out compData))
                {
                    var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    var body = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, body, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, compData, "SalRet", "CRN"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal billAmount = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, billAmount);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after the e-waybill save succeeds and the trans id is confirmed. It then
        /// clears the screen and resets _eWaybillDict.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {

            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }

        /// <summary>
        /// Loads a saved voucher through the edit process and marks the header for e-waybilling. It
        /// fills default e-waybill values and then runs the details step.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess ftEditProcess = new FusilTransEditProcess())
            {
                long editTransId = 0;
                editTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = editTransId;
                // As in the e-invoice view, the e-waybill steps below run only when a transaction
                // id was found and the edit check passes.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        ftEditProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        this._configData._editTransDetails.EditCatogery = ftEditProcess.editPosibilities;
                    }
                    else
                        return false;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    _configData._headerData.AssignKeyValue(FCols.EWaybilling.ToString(), true);
                    // Default values are built from the header's account; the details step on the
                    // next call starts from this dictionary and replaces it.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                    bool returnStatus = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out returnStatus);
                    // Recalculation and the e-waybill request run only when the details step
                    // reports success through returnStatus.
                    if (returnStatus)
                    {
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);

                        _configData._headerData.AddMemberToDict(FCols.voucherType.ToString(), FDataTypes.string_.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.voucherNO.ToString(), FDataTypes.bigint.ToString(), vn);

                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalRet", "CRN", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Both the e-invoice and e-waybill branches start their async save-and-print and return
        /// true at once. The plain branch saves, confirms the trans id, prints and then clears.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EInvoicing.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.EWaybilling.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                        TransClearProcess();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The screen is refreshed only when the update was actually written.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }

            return 0;
        }

        private bool UpdateProcess()
        {
            // Conditions are short-circuited in order. Validation messages appear before the
            // pre-update check on the edit category runs, and a zero edit id skips both.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper ftUpdateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow updatetransWindow = ftUpdateHelper.UpdateTransactionReasonProcess();
                // The update is written only when a reason above zero and non-empty comments come
                // back from the reason window; otherwise nothing runs and false is returned.
                if (updatetransWindow.Reason > 0 && !string.IsNullOrEmpty(updatetransWindow.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    // The stock-ledger delete statement is placed before the update query in the
                    // same batch, so the old ledger rows are removed before the new data is
                    // written.
                    sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updatetransWindow));
                    string msg = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(msg))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes the screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancelling is handled by the base process, using this screen's functionality list.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Deleting is handled by the base process, using this screen's functionality list.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// After the base edit loads a voucher, pending ids for the header and body are filled only
        /// when an edit id was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// The base handler returns the deleted row, or null when nothing was deleted. Only a real
        /// deletion triggers removal of its link-detail rows.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            var deletedRow = base.MenuItemClick(sender);
            if (deletedRow is not null)
            {
                RowDeleteProcess(deletedRow);
            }
            return deletedRow;

        }


        /// <summary>
        /// Removes every LinkDetails row whose refRNo equals the deleted row's refRNo. For example,
        /// with refRNo 3 and link rows 3, 3 and 5, the two rows with 3 are removed.
        /// </summary>
        private void RowDeleteProcess(FTransDynamicData deletedRow)
        {
            if (deletedRow is not null)
            {
                int refRno = deletedRow.GetIntTValue(FCols.refRNo.ToString());
                BFD bfd = _fdh.GetBFD(FTabs.LinkDetails.ToString(), _configData);
                ObservableCollection<FTransDynamicData> FTransData = _dexph.GetBodyDataSource(bfd);

                if (FTransData.Count() > 0)
                {
                    // Matches are copied into an array first, because removing items while
                    // enumerating the live Where query over the same collection would break the
                    // enumeration.
                    FTransDynamicData[] cloneFT = FTransData.Where(x => x.GetIntTValue(FCols.refRNo.ToString()).Equals(refRno)).ToArray();

                    if (cloneFT != null && cloneFT.Count() > 0)
                    {
                        for (int i = 0; i < cloneFT.Count(); i++)
                        {
                            FTransData.Remove(cloneFT[i]);
                        }
                    }
                }
            }
        }
    }
}
