/*
 * Runs a return voucher screen whose lines are pulled from earlier sales transactions, checked
 * against their balance quantities, and saved together with current-stock updates. The constructor
 * builds the screen functionality list that validation, query building, update, cancel and delete
 * all share, and every save, print and update route passes ValidTransaction before it writes
 * anything. The save and print paths choose the e-invoice route first, then the e-way bill route,
 * then a plain save. Both e-document routes request the IRN or e-way bill before the voucher is
 * written and store nothing when that request fails. Header data in _configData and the
 * _eWaybillDict dictionary carry state between the get-data window, the calculation helpers and
 * the save paths. Updates work on the id of a voucher loaded for editing, and deletes on the id
 * returned by the delete helper.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using FI_URALib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
     public class ERPPOSReturnsAgainstPOSUC : ERPSalesMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Functionality rows from the screen design plus any extra rows carried in the
        /// configuration. The same list goes to validation, save-query building, update, cancel and
        /// delete, so all of them work from one set of screen rules.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        private TransReqValsHelper eInvValHelp;
        /// <summary>
        /// Holds the get-data window while its dialog is open. The OK handler receives only the
        /// sender and event args, so it reads that window's grid and its earlier transaction id
        /// through this field.
        /// </summary>
        private ERPSRGetDataUC exuc;
        public ERPPOSReturnsAgainstPOSUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            FTransFeaturesData configData = _configData;
            // Design rows come first and configuration rows are appended after them; a null
            // configuration list adds nothing.
            screenFunctionalityList = new ERPPOSReturnsAgainstPOSDesign(this).Functionality(configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            /// We have disable "Tab" key movement for all Transation Controls for flow from one control to Other using  focus.	
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Loyalty card definitions are loaded only when the logged-in user has loyalty points
            // enabled, using the header bill date. They are passed to the bill-value calculation
            // after rows are pulled in from the get-data window.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                _LoyalityCardsDefination = new AssignLoyalityDefination().LoyaltiPointsValueProcess(_configData._headerData.GetDateyyyyMMddTValue(FCols.BillDate.ToString()));
            }
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {

            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// The checks run left to right and stop at the first false, so later checks never run and
        /// their messages never appear. The order is base rules, financial accounts, inventory
        /// postings, loyalty redeem, pending set-off postings, then balance quantities.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && ValidationForLoyaltiReturn()
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && BalanceQtyValidation()
                )
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Passes when loyalty is off or nothing is redeemed; otherwise the redeemed value may not
        /// exceed the bill value. For example, a redeem value of 150 against a bill value of 120
        /// shows the message and fails, while 120 against 120 passes.
        /// </summary>
        private bool ValidationForLoyaltiReturn()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (_configData._headerData.GetDecimalTValue(FCols.LRedeemValue.ToString()) > 0)
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.LRedeemValue.ToString()) <= _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()))
                        return true;
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "BillValue Sholud be Greater Then Invoice Loyality Redeem Value.");
                        return false;
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// Each grid row's Qty must not exceed its ExQty column. The first row that breaks this is
        /// reported with a one-based number, so a failure at index 1 reads "Row 2", and the check
        /// stops there. A grid with no rows leaves valid false and fails without a message.
        /// </summary>
        private bool BalanceQtyValidation()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> body = _dexph.GetBodyDataSource(bfd).ToList();
            bool valid = false;
            for (int i = 0; i < body.Count; i++)
            {
                if (body[i].GetDecimalTValue("ExQty") >= body[i].GetDecimalTValue(FCols.Qty.ToString()))
                    valid = true;
                else
                {

                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Row " + (i + 1) + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }
            return valid;
           
        }

        private bool ValidateTransactionRequiredFields(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsAgainstBarcodes.ToString()))
            {
                if (ValidateBalanceValue(configData))
                    return true;
            }
            else
                return true;
            return false;
        }

        private bool ValidateBalanceValue(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Balance.ToString()) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// E-invoice takes precedence when both flags are set, then e-way bill, then the plain
        /// save. The method returns 1 in every branch, so the return value does not tell whether
        /// the voucher was stored.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.PrintWithEInvoice.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.PrintWithEWaybill.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else if (SaveProcess(voucherMethod))
            {
                TransClearProcess();

            }
            return 1;
        }
        /// <summary>
        /// Success needs both an empty or null result from SavingTransaction and a positive
        /// transaction id. SavingTransaction returns null when its id check fails, and
        /// string.IsNullOrEmpty accepts that too, so only the positive-id test can reject that
        /// case.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// Joins the common voucher query and the current-stock update for the same transaction id
        /// into one newline-separated batch and sends it through TransactionSaveProcess. Callers
        /// treat an empty or null return as success. When the id check fails, it returns null
        /// without any database call.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;

        }

        /// <summary>
        /// Convert.ToInt32 turns the bool from the save into 1 or 0, and the screen is cleared only
        /// on 1.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            var result = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
            }
            return result;
        }

        /// <summary>
        /// The voucher is written only after every gate passes in order: transaction rules,
        /// e-invoice header fields, company e-invoice settings, then the awaited IRN request for
        /// the CRN document. The save query is composed before the IRN call. If any gate or the IRN
        /// step fails, nothing is saved and this method shows no message of its own.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (eInvValHelp.ValidationForEInvoice(_configData._headerData, _configData._headerData.GetBooleanTValue(FCols.PrintWithEInvoice.ToString()), _configData._headerData.GetBooleanTValue(FCols.PrintWithEWaybill.ToString())))
                {
                    CalveRel.Constants.CompanyData data = new CalveRel.Constants.CompanyData();
                    if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out data))
                    {
                        string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                        BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                        if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd,
                       _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, data, "CRN"))
                        {

                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine(query);
                            sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                            string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                            if (string.IsNullOrEmpty(result))
                            {
                                // Authorization status is recorded with the header bill value only
                                // when FMData.WithoutPostings is 0.
                                if (FMData.WithoutPostings == 0)
                                {
                                    decimal returnValue = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

                                    new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, returnValue);
                                }
                                _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                                return true;
                            }
                            else
                                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
                        }
                    }
                }

            }
            return false;
        }

        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;

            // Printing needs both a successful e-invoice save and the view model's id check for
            // the series and number. When the save fails, the screen is left as it is.
            if ((await SaveMechanismForEInv(voucherMethod))
                 && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                TransClearProcess();
            }
            return result;
        }

        /// <summary>
        /// Looks up a stored voucher by series, number and menu item, loads it into the screen for
        /// editing, then rebuilds its e-invoice data and requests an IRN. An id of 0 or a failed
        /// edit check leaves the voucher unloaded. The method returns false in every case, and the
        /// edit helper is disposed when the using block ends.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess fetp = new FusilTransEditProcess())
            {
                long id = 0;
                id = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = id;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    fetp.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = fetp.editPosibilities;

                    // Row calculations run before the bill-value steps. No loyalty definitions are
                    // passed to CalculateBillValueAndBalance here, unlike when rows are pulled in
                    // from the get-data window.
                    _configData._headerData.AssignKeyValue(FCols.PrintWithEInvoice.ToString(), true);
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.PartyId.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                    _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    // Series and number go into the header before GenerateIRN, which also receives
                    // them as arguments, along with the edit id as a string and the CRN code.
                    _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.string_.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.int_.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "CRN");
                }
            }
            return false;
        }


        /// <summary>
        /// Same shape as the e-invoice wrapper, except that a successful save also replaces the
        /// e-way bill dictionary with an empty one, so details from this voucher are not carried
        /// into the next.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            var result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }

            return result;
        }

        /// <summary>
        /// Mirrors SaveMechanismForEInv step for step. Only the generation call differs: it asks
        /// for an e-way bill with the SalRet and CRN codes instead of an IRN.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (eInvValHelp.ValidationForEInvoice(_configData._headerData, _configData._headerData.GetBooleanTValue(FCols.PrintWithEInvoice.ToString()), _configData._headerData.GetBooleanTValue(FCols.PrintWithEWaybill.ToString())))
                {
                    CalveRel.Constants.CompanyData data = new CalveRel.Constants.CompanyData();
                    if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out data))
                    {
                        string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                        BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                        if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd,
                       _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, data, "SalRet", "CRN"))
                        {

                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine(query);
                            sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                            string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                            if (string.IsNullOrEmpty(result))
                            {
                                if (FMData.WithoutPostings == 0)
                                {
                                    decimal returnValue = _configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

                                    new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, returnValue);
                                }
                                _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                                return true;
                            }
                            else
                                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Works like the e-invoice print path and also empties the e-way bill dictionary after
        /// printing.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;

            if ((await SaveMechanismForEWB(voucherMethod))
                 && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Loads a stored voucher for editing, then builds its e-way bill details and requests
        /// generation. Returns false in every case.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess fetp = new FusilTransEditProcess())
            {
                long id = 0;
                id = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = id;
                // As in the e-invoice view, a voucher that fails the edit check is not loaded and
                // goes no further.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        fetp.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = fetp.editPosibilities;
                    }
                    else
                        return false;

                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.PrintWithEWaybill.ToString(), true);
                    // The dictionary is first seeded with defaults taken from the party. The
                    // details step then returns the dictionary to keep and reports through
                    // invValidationResult whether generation may go ahead. When that flag is
                    // false, no recalculation or request happens.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyId.ToString());
                    bool invValidationResult = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out invValidationResult);
                    if (invValidationResult)
                    {
                        // These row calculations use a different flag set from the e-invoice view.
                        // As there, the bill-value step gets no loyalty definitions.
                        _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.string_.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.int_.ToString(), vn);
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalRet", "CRN", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The e-invoice branch returns true at once, and every other branch also ends in true, so
        /// callers cannot tell from the result whether saving or printing happened. The plain
        /// branch prints only after a successful save and a passing id check, then clears the
        /// screen.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.PrintWithEInvoice.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.PrintWithEWaybill.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else if (SaveProcess(voucherMethod)
                 && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// Refreshes the screen only after a successful update; the return value is always 0.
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
        /// An update needs an edit id above 0, passing transaction rules, and the edit process's
        /// pre-update check for the stored edit category. It also needs a reason-window answer with
        /// a reason above 0 and non-empty comments. A reason of 0 or blank comments stops here
        /// without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var updateReasonWin = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                    if (updateReasonWin.Reason > 0 && !string.IsNullOrEmpty(updateReasonWin.Comments))
                    {
                        // Statements are appended in a fixed order and sent as one batch to
                        // TransactionUpdateProcess. For the stored edit id, the order is the
                        // current-stock statement for deletion, the stock-ledger row removal, the
                        // voucher update query, and finally the current-stock update.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));

                        sb.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonWin));
                        sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// After the base edit loads a voucher, pending ids are filled for header and body only
        /// when an edit id was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
        }

        /// <summary>
        /// Uses the same gate as UpdateTransaction; printing happens between a successful update
        /// and the refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Passes the class's own functionality list. The method below takes a parameter with the
        /// same name, which hides the field.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Asks the delete helper, using the header bill date, for the transaction id to delete;
        /// the helper writes it into the view model, and its other result is kept for the delete
        /// step. With an id above 0, the e-invoice check for deletion must pass. Then the
        /// current-stock statement for that id is built and passed with the two listed tables and
        /// the bill date to DeleteMechanism, whose result is returned. An id of 0 or less, or a
        /// blocked e-invoice check, returns 0.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] deleteTables = { FTables.FI_Trans_ERP_SalesHeader.ToString(), ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            var x = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.BillDate.ToString()).ToString(),
                FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (!_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                    return 0;
                string fcurrentQueryFordelete = est.ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransDeleteHelper().DeleteMechanism(this, deleteTables, _configData, _viewModel._transId, FMData,
                _configData._headerData.GetStringTValue(FCols.BillDate.ToString()).ToString(), screenFunctionalityList, fcurrentQueryFordelete, x, showWindow);
            }
            return 0;
        }

        #region Button_Processes

        /// <summary>
        /// Only a header column named GetData gets extra handling here. Every call, including that
        /// one, still goes on to the base button process.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // Header column addresses start with H; body columns are left to the base handler.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "GetData")
                    {
                        GetDataButtonProcess();
                    }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The get-data window needs a branch and is opened with the header location as its second
        /// argument. Without a branch, only a message is shown.
        /// </summary>
        private void GetDataButtonProcess()
        {
            var branchId = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            if (branchId > 0)
            {
                var deliveryId = _configData._headerData.GetCMDTValue(FCols.LocationId.ToString()).Id;

                using (ERPSRGetDataUC window = new ERPSRGetDataUC(branchId, deliveryId))
                {
                    // The window is stored in exuc before the modal dialog opens, so the OK
                    // handler can reach its grid. The using block disposes it once the dialog has
                    // closed.
                    exuc = window;
                    window.cwin._ButtonOkClickEvent += excwin__ButtonOkClickEvent;
                    window.cwin.ShowDialog();
                }

            }
            else
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select Branch.");

        }

     

        /// <summary>
        /// Runs when OK is pressed in the get-data window. Selected lines from the window's grid
        /// are checked against their balance quantity. Each line not already in the main grid is
        /// then copied into a new row and added, and the window is closed. When validation fails,
        /// nothing is ticked, or the grid is empty, the window stays open.
        /// </summary>
        void excwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (exuc != null)
            {
                BFD sbfd = _fdh.GetBFD(FTabs.BodyType2.ToString(), exuc._configData);
                List<FTransDynamicData> sbody = _dexph.GetBodyDataSource(sbfd).ToList();
                if (sbody != null && sbody.Count > 0)
                {
                    List<FTransDynamicData> selectList = sbody.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectList.Count > 0)
                    {
                        if (BalanceQtyValidationForSubWin(selectList))
                        {
                            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            List<FTransDynamicData> body = _dexph.GetBodyDataSource(bfd).ToList();

                            // A selected line counts as already present when a main-grid row has
                            // the same linked transaction id, compared as text, and the same
                            // linked row number. Such lines are skipped without a message, so the
                            // same earlier line is never added twice.
                            for (int i = 0; i < selectList.Count; i++)
                            {
                                ///Checking whether row exist already, only non added rows are allowed to add.
                                if (body.Where(x => x.GetCMDTValue(ERPTransCols.LinkedTransId.ToString()).Id.ToString().Equals(selectList[i].GetStringTValue(ERPTransCols.LinkedTransId.ToString()))
                             && x.GetIntTValue(ERPTransCols.LinkedRNo.ToString()).Equals(selectList[i].GetIntTValue(ERPTransCols.LinkedRNo.ToString()))).FirstOrDefault() == null)
                                {
                                    // The new row starts from the body's default dictionary, so it
                                    // has every grid column. Only keys that already exist are
                                    // copied over, except SerialNoTags, which is added as a list
                                    // member when the default row lacks it. Any other key missing
                                    // from the grid is dropped.
                                    FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                    for (int j = 0; j < selectList[i]._MyDict.Count; j++)
                                    {
                                        string key = selectList[i]._MyDict.ElementAt(j).Key;
                                        if (row._MyDict.ContainsKey(key))
                                            row.AssignKeyValue(key, selectList[i].GetTValue(key));
                                        else if (key.Equals(FCols.SerialNoTags.ToString()))
                                        {
                                            row.AddMemberToDict(key, FDataTypes.ListComplexFI.ToString(), selectList[i].GetTValue(key));
                                        }
                                        row.AssignKeyValue(FCols.Qty.ToString(), selectList[i].GetDecimalTValue(FCols.Qty.ToString()));

                                    }


                                    // Row calculations use the sub-window's body definition. Then,
                                    // once per added row, the row is added, customer and loyalty
                                    // data are read for the earlier transaction, and bill totals
                                    // are recomputed with the loyalty definitions.
                                    new ERPCalculationHelper().ERPBarcodeScanCalculations(row, _configData._headerData, false, true, true, false, sbfd);

                                    _dexph.AddItemsToSource(bfd, row);
                                    CustomerDataWithLoyaltiPointsFillingProcess(exuc._exTransId);
                                    _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _erpCalHelper.CalculateBV(_configData);
                                    _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                }

                            }
                            exuc.cwin.Close();
                            return;
                        }

                    }
                    else
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please select atleaset one product.");
                }


            }
        }

        /// <summary>
        /// Applies the same rule as BalanceQtyValidation to the selected lines. The row number in
        /// the message is the position within the selection, not in the window's grid: the second
        /// ticked line reads "Row 2" even if it is the fifth line shown.
        /// </summary>
        private bool BalanceQtyValidationForSubWin(List<FTransDynamicData> list)
        {
            bool valid = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].GetDecimalTValue("ExQty") >= list[i].GetDecimalTValue(FCols.Qty.ToString()))
                    valid = true;
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Row " + (i + 1) + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Reads customer and loyalty data for one earlier transaction, only when that transaction
        /// has a customer id above 0. Every column of the first result row is copied into the
        /// header under the column's name. The ledger's AddPoints lands in LessPoints and its
        /// LessPoints in AddPoints. If the ledger join yields several rows, only the first is used;
        /// with no row, the header keeps its values. Available points are computed either way.
        /// </summary>
        private void CustomerDataWithLoyaltiPointsFillingProcess(long transId)
        {
            string query = " select ah.LoyalityAccId as LoyalityAccId,"
                + "ISNULL(cm.CustomerId,0)as CustomerId,ISNULL(cm.Name,'') as CustName,ISNULL(cm.MobileNo,'') as CustMobileNo, " + Environment.NewLine
                + " ISNULL(cm.Email, '') as CustEmail,ISNULL(cm.Address1, '') as CustAddress1,ISNULL(cm.Address2, '') as CustAddress2,ISNULL(cm.Address3, '') as CustAddress3, " + Environment.NewLine
                + " ISNULL(cm.GSTN, '') as CustGSTN,ISNULL(cm.State, '') as CustState,ISNULL(cm.LCardNo, '') as LCardNo,ISNULL(cm.LCardType, 0) as LCardType, " + Environment.NewLine
                + " ISNULL(lyt.AddPoints, 0) as LessPoints,ISNULL(lyt.LessPoints, 0) as AddPoints,ISNULL(ah.RedeemValue, 0) as RedeemValue from dbo.FI_Trans_ERP_SalesHeader ah " + Environment.NewLine
                + " left join FCustomerMst cm on ah.CustomerId = cm.CustomerId " + Environment.NewLine
                + " left join dbo.FLoyalityLedger lyt on ah.TransId = lyt.TransId and ah.CustomerId = lyt.CustomerId " + Environment.NewLine
                + " Where ah.TransId = " + transId + " and ah.CustomerId > 0";

            System.Data.DataTable llm = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (llm != null && llm.Rows.Count > 0)
            {
                for (int i = 0; i < llm.Columns.Count; i++)
                {
                    System.Data.DataColumn dc = llm.Columns[i];
                    _configData._headerData.AssignKeyValue(dc.ColumnName, llm.Rows[0][dc]);
                }
            }
            CalculateAvalablePointsForSR();
        }

        /// <summary>
        /// Runs only with loyalty enabled. With a card number, available points are the customer's
        /// summed AddPoints minus summed LessPoints; for example, 500 and 120 give 380. Because of
        /// the grouping, a customer with no ledger rows gets no result row at all, so the value
        /// stays 0, as it also does when the text fails to parse. ALOPoints is written even without
        /// a card, as 0.
        /// </summary>
        private void CalculateAvalablePointsForSR()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal availablePoints = 0;
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())))
                {
                    string query = " select ISNULL(SUM(AddPoints)-SUM(LessPoints),0) as AvailablePoints from dbo." + FTables.FLoyalityLedger.ToString()
                             + Environment.NewLine + " where CustomerId = " + _configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) + Environment.NewLine + " Group by CustomerId";
                    string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!string.IsNullOrEmpty(result))
                        decimal.TryParse(result, out availablePoints);
                }
                _configData._headerData.AddMemberToDict(FCols.ALOPoints.ToString(), FDataTypes.decimal_.ToString(), availablePoints);
            }
        }

        #endregion
    }
}
