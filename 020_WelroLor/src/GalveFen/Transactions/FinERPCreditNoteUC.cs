/*
 * Runs the credit note voucher screen and adds an e-invoice path beside the normal one. When the
 * header's IsEInvoice flag is set, save and print go through SaveMechanismForEInv, which
 * validates, runs the e-invoice checks and writes to the database only once IsIRNGenerated
 * succeeds. Otherwise they use the plain SaveProcess path, with the adjusted amount capped by the
 * bill value during validation. ViewTransactionEInv loads a saved voucher from its series, number
 * and menu item, recalculates it and calls GenerateIRN. Updates, cancel, delete and edit follow
 * the shared pattern with one functionality list built at construction.
 */
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;

namespace GalveFen.Transactions
{
    public class FinERPCreditNoteUC : FinanceMasterTransaction, CalveRel.Rules.ITransEInv
    {
        /// <summary>
        /// Filled once in the constructor with design entries followed by configuration entries,
        /// then used by both the plain and the e-invoice save paths.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPCreditNoteUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new FinERPCreditNotesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        public override bool ValidTransaction()
        {
            // The bill value check runs between the base and account checks; the first failure
            // stops the chain.
            if (base.ValidTransaction() && BillValueValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Check Whether the Bill value is greater than adjusted amount or not
        /// </summary>
        private bool BillValueValidation()
        {
            // Equal values pass: bill value 1000 with 1000 adjusted is accepted, while 1000 with
            // 1200 adjusted shows the message and fails.
            if (_configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "Given BillValue should be greater than or equal to adjusted amount.");
            return false;
        }
        public override int SaveTransaction(int voucherMethod)
        {
            // The IsEInvoice header flag picks the path; the e-invoice save is started, 1 is
            // returned without waiting for it, and on success its task clears the form.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            else if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                // As on the other screens, a null or empty result is read as success by
                // SaveProcess.
                string.IsNullOrEmpty(result);
                return result;
            }
            return "Transaction id check failed.";
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // Validation failure returns false without the prompt, which is shown only when
                // the database save returns text.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Prompt, "Please check the entered values.");
            }
            return false;
        }

        #region EInvoice
        /// <summary>
        /// Save EInvoice Transaction
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            // Convert.ToInt32 turns true into 1 and false into 0, so a successful save gives 1 and
            // clears the form and the e-way bill dictionary.
            int result = System.Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                // The dictionary is replaced after a successful save, so the next voucher starts
                // with an empty one.
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }
        /// <summary>
        /// Validtions And Saving Query
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            // Validation runs before the e-invoice checks, so invalid data never reaches
            // CheckEInvoiceValidation or IsIRNGenerated.
            if (ValidTransaction())
            {
                CalveRel.Constants.CompanyData cd = new CalveRel.Constants.CompanyData();
                // The CompanyData created above is replaced through the out parameter and then
                // passed to IsIRNGenerated.
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out cd))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    // The query is built before this await; the database save runs only if
                    // IsIRNGenerated returns true, and a false result writes nothing and shows no
                    // prompt here.
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, cd, "CRN"))
                    {
                        string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Prompt, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// For PrintProcess with EInvoice
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            // Printing requires the e-invoice save to succeed and the saved id to be confirmed
            // before the print process runs.
            if (await SaveMechanismForEInv(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }
        /// <summary>
        /// While Hit IRN link
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess editProcess = new LandevelTransEditProcess())
            {
                // Get Transactionid From VS and Vn, and MenuItemId
                long TransId = 0;
                // Looks up the transaction id from voucher series, voucher number and menu item,
                // then stores it as the edit id before checking that it is above zero.
                TransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = TransId;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    // The screen is loaded in edit mode for that id, and the edit possibilities it
                    // reports are kept as the edit category for later updates.
                    editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = editProcess.editPosibilities;
                    var _BFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    // Row calculations and the bill value are recomputed from the loaded body
                    // before GenerateIRN runs, so it receives the loaded totals.
                    _finCalHelper.FinCalculationsForAllRows(_BFD, _configData._headerData, true);
                    _finCalHelper.CalculateBillValue(_BFD, _configData);
                    // The voucher series and number are written into the header, from the method's
                    // own arguments, before GenerateIRN is called.
                    _configData._headerData.AddMemberToDict(FCols.TDVchNo.ToString(), FDataTypes.VarChar.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.TVchNo.ToString(), FDataTypes.INT.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "CRN");
                }
            }
            return false;
        }
        /// <summary>
        /// While Hit EwayNo link
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            return false;
        }
        #endregion

        #region PrintTrnasaction
        /// <summary>
        /// Transaction And Print Process
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Uses the same IsEInvoice flag as SaveTransaction; the e-invoice print is started and
            // true is returned right away.
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                TransClearProcess();
            }
            return true;
        }
        #endregion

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
            FTransUpdateHelper FTUH = new FTransUpdateHelper();// For Reasons for Updating
            // Needs an edit id above zero, validation including the bill value check, and a
            // positive pre-update check before the reason window opens.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uw = FTUH.UpdateTransactionReasonProcess();
                // A reason above zero and non-empty comments are both required; otherwise nothing
                // is written.
                if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                {
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uw);
                    string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Prompt, "Please check the entered values.");
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            // Prints and refreshes only after a successful update; this path does not look at the
            // IsEInvoice flag.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete pass the shared list to the base processes and return 0 in every
            // case.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled only when the base edit has left an edit id above zero.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // The list itself is returned, so changes made by a caller are seen by this screen's
            // later operations.
            return screenFunctionalityList;
        }
    }
}
