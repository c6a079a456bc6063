/*
 * Runs the FMCG sales-return voucher screen: it validates, saves, prints, updates, cancels and
 * deletes a voucher. Save and print choose a path from the header's EInvoice and EWayBill flags,
 * checked in that order. The e-invoice path needs an IRN to be generated before the database
 * write, and the e-way bill path needs an EWB first; with neither flag the plain save runs. Each
 * save path sends the common transaction query plus a current-stock update for the same _transId
 * through one TransactionSaveProcess call. All paths share _configData, _viewModel and
 * _eWaybillDict.
 */
using FI_SessionLib.Constants;
using System;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using CalroVio.Enums;
using System.Text;
using BrasaVio.Transactions.Helpers;
using CalveRel.Rules;
using System.Collections.Generic;
using CalveRel.Constants;
using System.Threading.Tasks;
using BelveLin.Helpers;

namespace BrasaVio.Transactions
{
    public class FMCGSalesReturnsUC : FMCGSalesMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Built once in the constructor. It is passed to validation, query building, update,
        /// cancel and delete, so every operation sees the same functionality settings.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public FMCGCurrentStockHelper _rgfcsh;
        /// <summary>
        /// Serves the e-invoice and e-way bill checks, IRN and EWB generation, party and tax-class
        /// refresh, and the cancel/delete gate checks.
        /// </summary>
        private EInvoiceHelper _einHelper;
        public FMCGSalesReturnsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Entries from the design's Functionality come first, and any entries carried on
            // _configData are appended after them.
            FMCGSRDesign _rgfd = new FMCGSRDesign(fmData);
            screenFunctionalityList = _rgfd.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Setting TabNavigation to None on the config's tab control stops the Tab key from
            // moving focus through that control.
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, System.Windows.Input.KeyboardNavigationMode.None);
        }
        /// <summary>
        /// Overridden only to forward both get and set to the base property, with no added
        /// behaviour.
        /// </summary>
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }
        /// <summary>
        /// The checks run in a fixed order and stop at the first failure: base validation,
        /// financial accounts, pending balance quantity, inventory postings, then pending set-off
        /// postings. True is returned only if all five pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                long partyId = _configData._headerData.GetCMDTValue(FCols.PartyId.ToString()).Id;
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    // Passes the FMCGSalesAgainstInvoice menu id, not FMData's own id, into the
                    // pending-balance check.
                    if (_valHel.PendingBalanceQtyValidation(FMData, _configData, (int)CalroVio.Enums.MenuItemId.FMCGSalesAgainstInvoice))
                    {
                        if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        {
                            if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// EInvoice wins when both flags are set. Only the plain path clears the screen here,
        /// because the other two paths clear it themselves after a positive result. The return
        /// value is 1 on every path.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EInvoice.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
            }
            else
            {
                if (_configData._headerData.GetBooleanTValue(FCols.EWayBill.ToString()))
                {
                    SaveTransactionProcessForEWB(voucherMethod);
                }
                else
                {
                    if (SaveProcess(voucherMethod))
                    {
                        TransClearProcess();
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// Returns null when CheckTransId rejects _transId. Otherwise it returns
        /// TransactionSaveProcess's result string, and SaveProcess treats an empty string as
        /// success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder q = new StringBuilder();
                q.AppendLine(query);
                // The stock update is appended after the voucher query so that both go to the
                // database in one TransactionSaveProcess call keyed by the same _transId.
                q.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                GetDataBaseResultHelper _sqlExe = new GetDataBaseResultHelper();
                return _sqlExe.TransactionSaveProcess(q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// A validation failure returns false without a message here. A duplicate reference bill
        /// number and a failed save each show their own error.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (RefBillNoValidation())
                {
                    string res = SavingTransaction(voucherMethod);
                    // Only an empty, non-null string counts as saved. Null (trans id rejected) and
                    // any error text both fall through to the error message.
                    if (res != null && String.IsNullOrEmpty(res))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                }
            }
            return false;
        }
        /// <summary>
        /// Convert.ToInt32 maps true to 1 and false to 0, so res &gt; 0 means the e-invoice save
        /// succeeded.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            int res = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (res > 0)
            {
                TransClearProcess();
            }
            return res;
        }
        /// <summary>
        /// Nothing is written unless validation passes, CheckEInvoiceValidation yields the company
        /// data and the IRN step reports success. On success, the authorization status is set (when
        /// postings apply) before the save message is shown.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData _headerData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _headerData))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD _sgfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // "CRN" is passed as the document type for this sales-return voucher. The body
                    // grid, voucher series and number, and the e-way bill dictionary go to the
                    // same call.
                    bool irnstatus = await _einHelper.IsIRNGenerated(_configData._headerData, _sgfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict,
                                _headerData, "CRN");
                    if (irnstatus)
                    {
                        StringBuilder q = new StringBuilder();
                        q.AppendLine(query);
                        q.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                        GetDataBaseResultHelper _sqlExe = new GetDataBaseResultHelper();
                        string res = _sqlExe.TransactionSaveProcess(q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(res))
                        {
                            // Authorization status is recorded only for menu items with postings
                            // (WithoutPostings == 0), using the header's Status as a decimal.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal status = _configData._headerData.GetDecimalTValue(FCols.Status.ToString());
                                TransAuthHelper t = new TransAuthHelper();
                                t.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, status);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only when the e-invoice save succeeded and CheckTransIdBeforePrint accepts the
        /// saved series, number and id. The screen is cleared only after printing.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _fpp = new LandevelTransPrintProcess();
                    _fpp.PrintTransactionProcess(FMData, _configData, (int)LandevelPrintTypes.ThermalPrint);
                    TransClearProcess();
                }
            }
            return result;
        }
        /// <summary>
        /// Loads an existing voucher by series, number and menu id, forces the EInvoice flag,
        /// refreshes party and tax-class details, recalculates all rows and totals, and then calls
        /// GenerateIRN for that id with "CRN". It returns false on every path.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess _treh = new LandevelTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                // Stored in the edit details so ValidateEditTranaction and DoEdit work on this id.
                // A value of 0 skips everything that follows.
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        _treh.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _treh.editPosibilities;
                        // Forcing the flag to true lets later reads of the header see this voucher
                        // as an e-invoice.
                        _configData._headerData.AssignKeyValue(FCols.EInvoice.ToString(), true);
                        BFD _sgfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.PartyId.ToString());
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        // Every body row is recalculated before the bill value before round-off is
                        // computed from the same body grid, and the final bill value and balance
                        // come last.
                        _fmcgCalHelper.FMCGCalculationsForAllRows(_sgfd, _configData._headerData, true, true);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(_sgfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                        // Adds the voucher series and number to the header dictionary so the
                        // header carries them alongside the recalculated totals.
                        _configData._headerData.AddMemberToDict(FCols.TransactionName.ToString(), FDataTypes.VarChar.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.TransactionNo.ToString(), FDataTypes.Integer.ToString(), vn);
                        _einHelper.GenerateIRN(_configData,_eWaybillDict, _configData._editTransDetails._EditTransId.ToString(),vs, vn, "CRN");
                    }
                }
            }
            return false;
        }
        //eWayBill
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Same bool-to-int conversion as the e-invoice path. On success _eWaybillDict is also
            // replaced with an empty dictionary, so the next voucher starts without the previous
            // e-way bill data.
            int res = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (res > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return res;
        }
        /// <summary>
        /// Mirrors SaveMechanismForEInv, including the CheckEInvoiceValidation gate, but generates
        /// an EWB with "SalRet" and "CRN" instead of an IRN.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData _headerData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _headerData))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD _sgfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // Despite the variable name, this holds the result of the EWB step; a false
                    // value skips the database write entirely.
                    bool irnstatus = await _einHelper.IsEWBGenerated(_configData._headerData, _sgfd, _viewModel._transId, _viewModel._voucherSeries,
                            _viewModel.voucherNo, _eWaybillDict, _headerData, "SalRet", "CRN");
                    if (irnstatus)
                    {
                        StringBuilder q = new StringBuilder();
                        q.AppendLine(query);
                        q.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                        GetDataBaseResultHelper _sqlExe = new GetDataBaseResultHelper();
                        string res = _sqlExe.TransactionSaveProcess(q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(res))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal status = _configData._headerData.GetDecimalTValue(FCols.Status.ToString());
                                TransAuthHelper t = new TransAuthHelper();
                                t.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, status);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same flow as the e-invoice print, but it also resets _eWaybillDict after a successful
        /// print.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _fpp = new LandevelTransPrintProcess();
                    _fpp.PrintTransactionProcess(FMData, _configData, (int)LandevelPrintTypes.ThermalPrint);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();
                }
            }
            return result;
        }
        /// <summary>
        /// The steps after the edit check run only when a trans id is found and
        /// ValidateEditTranaction returns true. Generation happens only when the details dialog
        /// reports op as true.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess _treh = new LandevelTransEditProcess())
            {
                long transId = 0;
                // An unmatched series/number/menu combination yields 0, which skips the whole
                // body, and the method returns false.
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        _treh.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _treh.editPosibilities;
                    }
                    else
                        return false;
                    BFD _sgfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.EWayBill.ToString(), true);
                    // Defaults seeded from the party fill a fresh dictionary. The details dialog
                    // then returns the dictionary that replaces _eWaybillDict and sets op.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyId.ToString());
                    bool op = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out op);
                    if (op)
                    {
                        _fmcgCalHelper.FMCGCalculationsForAllRows(_sgfd, _configData._headerData, true, true);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(_sgfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                        _configData._headerData.AddMemberToDict(FCols.TransactionName.ToString(), FDataTypes.VarChar.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.TransactionNo.ToString(), FDataTypes.Integer.ToString(), vn);
                        // Uses the same "SalRet" and "CRN" arguments as the save path, with the
                        // edit id as a string.
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalRet", "CRN", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The HSN tax summary is built before any branch, so every print path sees it. The branch
        /// order matches SaveTransaction, and the return value is true on every path.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            _fth.GetTaxSummaryDetailsByHSN(_configData, false);
            if (_configData._headerData.GetBooleanTValue(FCols.EInvoice.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
            }
            else
            {
                if (_configData._headerData.GetBooleanTValue(FCols.EWayBill.ToString()))
                {
                    PrintTransactionProcessForEWB(voucherMethod);
                }
                else
                {
                    if (SaveProcess(voucherMethod))
                    {
                        if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                        {
                            LandevelTransPrintProcess _fpp = new LandevelTransPrintProcess();
                            _fpp.PrintTransactionProcess(FMData, _configData, (int)LandevelPrintTypes.ThermalPrint);
                            TransClearProcess();
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The screen is refreshed only after a successful update; the return value is 0 on every
        /// path.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Needs an edit id above 0, a valid transaction, a unique reference bill number, a passing
        /// CheckTransactionBeforeUpdate, and a reason dialog answer with Reason &gt; 0 and
        /// non-empty comments. A missing reason or comment returns false without a message.
        /// </summary>
        bool UpdateProcess()
        {
            FTransUpdateHelper _fuh = new FTransUpdateHelper();
            // The && short-circuits, so ValidTransaction does not run when no voucher is loaded
            // for editing.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (RefBillNoValidation())
                {
                    LandevelTransEditProcess _treh = new LandevelTransEditProcess();
                    if (_treh.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        V2UpdateTransWindow res = _fuh.UpdateTransactionReasonProcess();
                        if (res.Reason > 0)
                        {
                            if (!String.IsNullOrEmpty(res.Comments))
                            {
                                StringBuilder 
                                    q = new StringBuilder();
                                FMCGCurrentStockHelper _fcsh = new FMCGCurrentStockHelper();
                                // The batch runs in this order: current-stock reversal for the
                                // edit id, stock-ledger row removal, the update query, then
                                // current-stock rebuild. Stock is therefore undone for the stored
                                // rows before the update rewrites them, and rebuilt after.
                                q.AppendLine(_fcsh.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                                FMCGCurrentStockHelper fcsh = new FMCGCurrentStockHelper();
                                q.AppendLine(fcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                                LandevelTransEditProcess _ftu = new LandevelTransEditProcess();
                                q.AppendLine(_ftu.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, res));
                                FMCGCurrentStockHelper rgfcsh = new FMCGCurrentStockHelper();
                                q.AppendLine(rgfcsh.FMCGFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                                GetDataBaseResultHelper _sqlExe = new GetDataBaseResultHelper();
                                // As with saves, an empty result string means the whole batch
                                // succeeded.
                                string result = _sqlExe.TransactionUpdateProcess(q.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                                if (string.IsNullOrEmpty(result))
                                {
                                    _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                    return true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                                }
                            }
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                }
            }
            return false;
        }
        /// <summary>
        /// Prints with a fresh HSN tax summary and refreshes only when UpdateProcess succeeded. The
        /// return value is 0 on every path.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess _fpp = new LandevelTransPrintProcess();
                _fpp.PrintTransactionProcess(FMData, _configData, (int)LandevelPrintTypes.ThermalPrint);
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// After the base edit loads the voucher, pending ids are filled into header and body, but
        /// only when an edit id above 0 was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel dialog writes the chosen id into _viewModel._transId through the out
        /// argument. The local _fth hides the inherited field of that name inside this method.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            FTransCancelHelper _fth = new FTransCancelHelper();
            V2CancelTransWindow res = _fth.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Status.ToString()).ToString(),
                FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // Cancellation continues only for a positive id that passes the e-invoice cancel
                // check with "cancel"; otherwise 0 is returned.
                if (_einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
                {
                    FMCGCurrentStockHelper fcsh = new FMCGCurrentStockHelper();
                    // The stock-reversal query is built here but handed to CancelMechanism as
                    // text, along with the dialog's series, number, reason and details.
                    string cs = fcsh.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return _fth.CancelMechanism(this, null, _configData, _viewModel._transId, res.VoucherSeries, res.VoucherNo,
                    FMData, _configData._headerData.GetStringTValue(FCols.Status.ToString()).ToString(), screenFunctionalityList, cs, res.Reason,
                    res.Details, showWindow);
                }
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Follows the cancel flow but gates on EInvoiceEditOrDeleteValidationProcess with "delete"
        /// and passes the whole dialog result to DeleteMechanism.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            FTransDeleteHelper _fth = new FTransDeleteHelper();
            V2DeleteTransWindow res = _fth.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Status.ToString()).ToString(),
                FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    FMCGCurrentStockHelper fcsh = new FMCGCurrentStockHelper();
                    string cs = fcsh.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return _fth.DeleteMechanism(this, null, _configData, _viewModel._transId,
                    FMData, _configData._headerData.GetStringTValue(FCols.Status.ToString()).ToString(), screenFunctionalityList, cs, res, showWindow);
                }
            }
            return 0;
        }
    }
}
