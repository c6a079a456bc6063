/*
 * Runs the vehicle sales return screen of the showroom module, built on ShowRoomMasterTransaction
 * and implementing ITransEInv. The constructor gathers screen functionality entries from the
 * design class and the configuration, and that list then goes to validation, query building,
 * update and delete. Save and print branch on the header flags GenerateEInvoice and
 * GenerateEwayBill: on those paths the IRN or e-way bill must come back as generated before the
 * voucher is written, and otherwise the plain save path runs. Every save, update and delete passes
 * a current-stock query from _asmcsh together with the voucher query in one query string.
 * ViewTransactionEInv and ViewTransactionEWB reload a saved voucher through the edit process,
 * recalculate it and request the IRN or e-way bill for it.
 */
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace PelbeRio.ShowRoom.SRSales
{
    /// <summary>
    /// Sales return transaction screen that adds e-invoice and e-way bill handling to the shared
    /// showroom transaction base.
    /// </summary>
    public class AutoSR_VehicleSalesReturnUC : ShowRoomMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Need For Adding ListBox and TabControl In Screen Functionality
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        /// <summary>
        /// FMData is assigned before SetOSValue because SetOSValue reads the menu ids from it.
        /// </summary>
        public AutoSR_VehicleSalesReturnUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            SetOSValue();

            // Add ListBox or TabControl In Screen Functionality List
            AutoSR_VSRDesignUC design = new AutoSR_VSRDesignUC(this, fmData);
            // The list returned by the design class replaces the empty list from the field
            // initializer. Entries from _configData are appended after it, so design entries come
            // first.
            screenFunctionalityList = design.Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // KeyboardNavigationMode.None turns off Tab-key navigation inside the configured tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        /// <summary>
        /// Need For Make OSInvoiceId Control Visible For OSSalesInvoice Menu
        /// </summary>
        private void SetOSValue()
        {
            // A BaseMenuItemId above zero takes precedence over MenuItemId. For example,
            // MenuItemId 40 with BaseMenuItemId 0 compares 40, while BaseMenuItemId 12 compares
            // 12.
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;
            // The OSInvoiceId header key is always written: true only when the resolved id equals
            // VEHSSBIL, false for every other menu.
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.VEHSSBIL)))
                _configData._headerData.AssignKeyValue(FCols.OSInvoiceId.ToString(), true);
            else
                _configData._headerData.AssignKeyValue(FCols.OSInvoiceId.ToString(), false);
        }
        /// <summary>
        /// Adds nothing to the base load handler.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// The checks run in a fixed order: base rules, financial accounts, inventory postings,
        /// pending set-off postings, then balance quantity. Evaluation stops at the first failure,
        /// so later checks never run on an already invalid voucher.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                        {
                            if (_asmcsh.BalanceQtyValidation(_configData))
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
        /// GenerateEInvoice is checked before GenerateEwayBill, so when both flags are set only the
        /// e-invoice path runs. Every path returns 1.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.GenerateEInvoice.ToString()) == true)
            {
                // The returned task is not awaited, so control returns to the caller while IRN
                // generation and the save continue.
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            if (_configData._headerData.GetBooleanTValue(FCols.GenerateEwayBill.ToString()) == true)
            {
                SaveTransactionProcessForEWB(voucherMethod);
                return 1;
            }
            else if (SaveProcess(voucherMethod))
            {
                // The screen is cleared only when the plain save reported success.
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Builds the common transaction query from the configuration, menu and screen
        /// functionality list. SaveMechanism then adds the stock update and writes both.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }
        /// <summary>
        /// Returns null when CheckTransId rejects the current transaction id and nothing is
        /// executed. Otherwise it returns the error text from the save helper.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            string Exception = null;
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queryCollection = new StringBuilder();
                // The voucher query goes first and the current-stock update for the same
                // transaction id follows it in one string.
                queryCollection.AppendLine(query);
                queryCollection.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                Exception = new GetDataBaseResultHelper().TransactionSaveProcess(queryCollection.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return Exception;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // 6. Sql Query For Execute Database
                string saveStatus = string.Empty;
                saveStatus = SavingTransaction(voucherMethod);
                // Only an empty string counts as success. Null, which SaveMechanism returns when
                // the transaction id check fails, falls through to the error message, just as a
                // non-empty error text does.
                if (saveStatus != null && string.IsNullOrEmpty(saveStatus))
                {
                    // RRP is updated from the configuration only after the database save
                    // succeeded.
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// The bool from SaveMechanismForEInv becomes 1 or 0. The screen is cleared and the e-way
        /// bill dictionary reset only for 1, so nothing from a generated IRN carries into the next
        /// voucher.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            var result = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, dynamic>();
            }
            return result;
        }

        /// <summary>
        /// CheckEInvoiceValidation fills companyConfiguration, which is then passed to IRN
        /// generation.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyConfiguration = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyConfiguration))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    // The database save happens only after the awaited IRN call reports success,
                    // so a voucher is written only once its IRN exists. "INV" is passed as the
                    // document type.
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyConfiguration, "INV"))
                    {
                        StringBuilder queryCollection = new StringBuilder();
                        queryCollection.AppendLine(query);
                        queryCollection.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                        // The voucher query and the stock update go to the save helper together,
                        // as in SaveMechanism.
                        string Exception = new GetDataBaseResultHelper().TransactionSaveProcess(queryCollection.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(Exception))
                        {
                            // The authorization status is set from the header NetValue only when
                            // the menu has WithoutPostings equal to 0.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal amount = _configData._headerData.GetDecimalTValue(FCols.NetValue.ToString());
                                TransAuthHelper authHelper = new TransAuthHelper();
                                authHelper.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, amount);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        // Reached only when the save helper returned error text. Validation or IRN
                        // failures return false without this message.
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Saves through the e-invoice path, then prints only when the saved transaction id is
        /// confirmed for the current voucher series and number. Clearing and the dictionary reset
        /// happen only after printing.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, dynamic>();
                }
            }
            return result;
        }
        /// <summary>
        /// Reloads a saved voucher by series and number and requests an IRN for it. It returns
        /// false on every path.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            // The using block disposes the edit process once loading and IRN generation finish.
            using (LandevelTransEditProcess editProcess = new LandevelTransEditProcess())
            {
                long _transId = 0;
                // A voucher that cannot be found yields an id that fails the greater-than-zero
                // check below, so nothing is loaded.
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _transId;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    // FMData.MenuItemId is overwritten with the passed menu id before the edit
                    // loads. The change stays on the shared FMData afterwards.
                    FMData.MenuItemId = menuItemId;
                    editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);

                    _configData._editTransDetails.EditCatogery = editProcess.editPosibilities;

                    BFD BfD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The GenerateEInvoice flag is forced on for the reloaded voucher whatever
                    // value it was saved with.
                    _configData._headerData.AssignKeyValue(FCols.GenerateEInvoice.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.VoucherSeriesId.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    // Row calculations run before CalculateBVBfrRoundoff and CalculateBV, in that
                    // order.
                    _asmCalHelper.AutoCalculationsForAllRows(BfD, _configData._headerData, false, false, true);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBV(_configData);
                    // The original series and number are stored as reference fields before the IRN
                    // request.
                    _configData._headerData.AddMemberToDict(FCols.RefernceVoucherSeries.ToString(), FDataTypes.TextBox.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.RefernceVoucherNumber.ToString(), FDataTypes.Integer.ToString(), vn);
                    // The edit transaction id is passed as a string together with the series,
                    // number and document type "INV".
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "INV");
                }
            }
            return false;
        }

        /// <summary>
        /// Same flow as SaveTransactionProcessForEInv but for the e-way bill path: 1 clears the
        /// screen and resets the dictionary, 0 leaves them unchanged.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            var result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, dynamic>();
            }
            return result;
        }

        /// <summary>
        /// Mirrors SaveMechanismForEInv: the same validation, query and authorization steps, with
        /// e-way bill generation in place of IRN generation.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyConfiguration = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyConfiguration))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    // The voucher is saved only after the awaited e-way bill call reports success.
                    // "SalInv" and "INV" are passed as the two document type arguments.
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyConfiguration, "SalInv", "INV"))
                    {
                        StringBuilder queryCollection = new StringBuilder();
                        queryCollection.AppendLine(query);
                        queryCollection.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                        string Exception = new GetDataBaseResultHelper().TransactionSaveProcess(queryCollection.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(Exception))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal amount = _configData._headerData.GetDecimalTValue(FCols.NetValue.ToString());
                                TransAuthHelper authHelper = new TransAuthHelper();
                                authHelper.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, amount);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        // Shown only for a failed database write, not for validation or generation
                        // failures.
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints after an e-way bill save, under the same transaction id check as the e-invoice
        /// print path.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, dynamic>();
                }
            }
            return result;
        }
        /// <summary>
        /// Reloads a saved voucher and requests an e-way bill for it. It returns false on every
        /// path.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess editProcess = new LandevelTransEditProcess())
            {
                long _transId = 0;
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _transId;

                // Loading continues only for a found voucher that passes edit validation.
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = editProcess.editPosibilities;

                    BFD BfD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.GenerateEwayBill.ToString(), true);
                    // Default e-way bill values are filled into a new dictionary, which replaces
                    // any earlier one.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.VoucherSeriesId.ToString());
                    bool isEWBSaved = false;
                    // The details button process returns the updated dictionary and reports
                    // through isEWBSaved whether the details were saved.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out isEWBSaved);
                    // Recalculation and generation run only when the e-way bill details were
                    // saved. Otherwise the voucher stays loaded and no request is made.
                    if (isEWBSaved)
                    {
                        _asmCalHelper.AutoCalculationsForAllRows(BfD, _configData._headerData, false, false, true);
                        _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                        _asmCalHelper.CalculateBV(_configData);
                        _configData._headerData.AddMemberToDict(FCols.RefernceVoucherSeries.ToString(), FDataTypes.TextBox.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.RefernceVoucherNumber.ToString(), FDataTypes.Integer.ToString(), vn);
                        // The generation call is not awaited, so this method returns false before
                        // it completes.
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same flag order as SaveTransaction: e-invoice first, then e-way bill, then
        /// plain save. It returns true whatever the outcome.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.GenerateEInvoice.ToString()) == true)
            {
                // Runs without being awaited, so printing happens later, after IRN generation and
                // the save finish.
                PrintTransactionProcessForEInv(voucherMethod);
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.GenerateEwayBill.ToString()) == true)
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else if (SaveProcess(voucherMethod))
            {
                // The plain path prints and clears only when the save succeeded and the
                // transaction id is confirmed for the voucher.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }
        /// <summary>
        /// Refreshes the screen only after a successful update. It returns 0 on every path.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Requires an edit id above zero and a valid voucher, then asks the edit process whether
        /// this edit category may be updated.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess editProcess = new LandevelTransEditProcess();
                if (editProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    V2UpdateTransWindow popUp = updateHelper.UpdateTransactionReasonProcess();
                    // The update runs only when a reason above zero was chosen and comments were
                    // entered. Otherwise it returns false without a message.
                    if (popUp.Reason > 0 && !string.IsNullOrEmpty(popUp.Comments))
                    {
                        // 6. Sql Query For Execute Database
                        StringBuilder queryCollection = new StringBuilder();
                        // The queries run in the order they are appended: the stock adjustment and
                        // stock ledger removal for the stored voucher come before the update
                        // query, and the current-stock update for the same id comes last.
                        queryCollection.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        queryCollection.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        queryCollection.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId,
                            screenFunctionalityList, FMData, popUp));
                        queryCollection.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        // The whole string goes to the update helper with the edit id and menu id.
                        // An empty or null result counts as success.
                        string Exception = new GetDataBaseResultHelper().TransactionUpdateProcess(queryCollection.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(Exception))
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
            return false;
        }
        /// <summary>
        /// Prints only after a successful update, then refreshes. It returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Passes the instance list to DeleteTransactionProcess. The result is discarded and 0 is
        /// returned.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            this.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The delete window returns the chosen transaction id through _viewModel._transId.
        /// Deletion continues only for an id above zero that passes the e-invoice edit or delete
        /// validation with "delete".
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] IdsUsed = null;
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow popup = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherSeriesId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
                // The only extra query handed to DeleteMechanism is the current-stock adjustment
                // for the transaction being deleted.
                StringBuilder queryCollection = new StringBuilder();
                queryCollection.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                // IdsUsed is passed as null. The result of DeleteMechanism is returned, and 0 when
                // deletion did not start.
                return deleteHelper.DeleteMechanism(this, IdsUsed, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherSeriesId.ToString()).ToString(), screenFunctionalityList, queryCollection.ToString(), popup, showWindow);
            }
            return 0;
        }
        /// <summary>
        /// Adds nothing to the base edit validation.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }
        /// <summary>
        /// After the base edit loads a voucher, pending ids are filled for the header and body
        /// using the edit id.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // PENDING INVOICE PENDING ORDER CHANGES (CloseStatus)
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);


                // When the loaded voucher has either GenerateEInvoice or GenerateEwayBill set,
                // MakeControlEnable is applied to five header columns: series, edit column,
                // voucher number, and the two reference fields.
                if (_configData._headerData.GetBooleanTValue(FCols.GenerateEInvoice.ToString()) || _configData._headerData.GetBooleanTValue(FCols.GenerateEwayBill.ToString()))
                {
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.VoucherSeriesId.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.TEditColumn.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.VoucherNumber.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.RefernceVoucherSeries.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.RefernceVoucherNumber.ToString());
                }
            }
        }
    }
}
