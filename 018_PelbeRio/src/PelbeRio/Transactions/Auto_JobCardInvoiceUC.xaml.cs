/*
 * Runs the job card invoice screen on top of AutoMasterTransaction, from entry and validation to
 * saving, printing, updating and editing vouchers. The constructor first sets the
 * isJCPurchaseInvoice header flag from the menu item. It then builds one screen functionality
 * list, which every later validation, query-building, cancel, delete and pending-fill call
 * receives. Save and print branch on the AirGenerate and EWBGenerate header flags. Those branches
 * validate, check company data, await a generation helper and only then write to the database and
 * set the authorization status; with neither flag set, a plain save runs. Edits also consult the
 * warranty claims table, and updates remove stock ledger rows ahead of the update query.
 */
using BelveLin.Helpers;
using CalroVio;
using CalveRel.Constants;
using CalveRel.Rules;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Text;
using System.Windows.Input;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// Besides the base overrides, implements ITransEInv through ViewTransactionEInv and
    /// ViewTransactionEWB, which reload a saved voucher and start generation for it.
    /// </summary>
    public class Auto_JobCardInvoiceUC : AutoMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Built once in the constructor from the design class's Functionality plus any list
        /// already on _configData; when that config list is null, only the design list is used.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public Auto_JobCardInvoiceUC(LandevelMenuItemData fmData) : base(fmData)
        {

            FMData = fmData;
            // Runs before the design class is created, so the header already carries
            // isJCPurchaseInvoice when Functionality receives _configData.
            SetJobcardPIValue();
            screenFunctionalityList = new Auto_JobCardInvoiceDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                // Config entries are appended after the design entries, so the design entries come
                // first in the list.
                this.screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #region Base Trans Methods

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #region Transaction Services

        /// <summary>
        /// Picks the base menu item id whenever it is positive, otherwise the menu's own id; for
        /// example MenuItemId 500 with BaseMenuItemId 0 compares 500, but with BaseMenuItemId 120
        /// compares 120. The flag is true only for the job card payment invoice menu and is written
        /// as false in every other case, so it always exists on the header.
        /// </summary>
        private void SetJobcardPIValue()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FI_Menu_Auto_JobCardPaymentInvoice)))
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.isJCPurchaseInvoice.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.isJCPurchaseInvoice.ToString(), false);
            }
        }

        /// <summary>
        /// The checks short-circuit left to right, so a later check does not run once an earlier
        /// one fails and each helper sees only data that passed the ones before it.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            else
                return false;
        }        

        /// <summary>
        /// Only header columns, whose Address starts with "H", are examined; leaving JobcardId
        /// loads that job card's details before the base handler runs, and a null columnData goes
        /// straight to the base.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header Process
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "JobcardId")
                {
                    GetJobcardNoDetials();
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// AirGenerate is tested first, so when both flags are set the EInv path wins. The async
        /// branches are started and 1 is returned at once; their own code clears the screen when
        /// the save finishes. The plain branch clears only on success, so rejected input stays on
        /// screen for correction.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(Enums.FCols.AirGenerate.ToString()))
            {
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            else if (_configData._headerData.GetBooleanTValue(Enums.FCols.EWBGenerate.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
                return 1;
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    this.TransClearProcess();
                }
                return 1;
            }
        }

        /// <summary>
        /// Builds the common transaction query from the shared functionality list; the result is
        /// null when the trans id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null when CheckTransId rejects the current id; otherwise returns the save
        /// helper's string, which SaveProcess treats as success only when it is empty.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalComQuery = new StringBuilder();
                finalComQuery.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(finalComQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Returns true only after validation passes and the save helper returns an empty string; a
        /// validation failure returns false without the error box shown here.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);

                // Null, from a rejected trans id, and any non-empty text both fall through to the
                // same error message.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// The bool from SaveMechanismForEInv becomes 1 or 0; only on 1 is the screen cleared and
        /// _eWaybillDict replaced, so the next voucher starts with an empty dictionary.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            int returnValue = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (returnValue > 0)
            {
                this.TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return returnValue;
        }

        /// <summary>
        /// Order matters: validation, then the company check, then the query is built, and
        /// IsIRNGenerated must return true before anything is written. A false at any step leaves
        /// the database untouched and returns false.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyData = new CompanyData();
                // The new CompanyData is replaced by the out value and then passed to the IRN
                // helper.
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyData))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    BFD bfd = new LandevelDesignerHelper().GetBFD(Enums.FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyData, "INV"))
                    {
                        string result = new GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result))
                        {
                            // Authorization status is set only when the menu runs with postings
                            // (WithoutPostings is 0), using the header's VouRedStatus value.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal voucherStatus = _configData._headerData.GetDecimalTValue(Enums.FCols.VouRedStatus.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, voucherStatus);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only when the EInv save succeeded and CheckTransIdBeforePrint confirms the saved
        /// id, series and number; the screen and _eWaybillDict are then reset.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                this.TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Resolves the trans id from series and number for the given menu, then loads the voucher
        /// through the edit process only when the id is positive and ValidateEditTranaction accepts
        /// it. With the header rebuilt, it sets AirGenerate, fills party and tax class details,
        /// writes VouSeries and Voucher, and calls GenerateIRN. Returns false on every path.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (var etp = new LandevelTransEditProcess())
            {
                long _transId = 0;
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _transId;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    // Overwrites the shared FMData menu id, so later saves and authorizations on
                    // this screen use the id passed in here.
                    FMData.MenuItemId = menuItemId;
                    etp.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = etp.editPosibilities;
                    _configData._headerData.AssignKeyValue(Enums.FCols.AirGenerate.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, Enums.FCols.AcHead.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    _configData._headerData.AddMemberToDict(Enums.FCols.VouSeries.ToString(), Enums.FDataTypes.string_type.ToString(), vs);
                    _configData._headerData.AddMemberToDict(Enums.FCols.Voucher.ToString(), Enums.FDataTypes.int_type.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "INV");
                }
            }
            return false;
        }

        /// <summary>
        /// Same pattern as the EInv wrapper: 1 clears the screen and resets _eWaybillDict, 0 leaves
        /// both as they are.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int returnValue = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (returnValue > 0)
            {
                this.TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return returnValue;
        }

        /// <summary>
        /// Mirrors SaveMechanismForEInv, but the gate before the database write is IsEWBGenerated,
        /// called with the "SalInv" and "INV" codes.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData companyData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out companyData))
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    BFD bfd = new LandevelDesignerHelper().GetBFD(Enums.FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, companyData, "SalInv", "INV"))
                    {
                        string result = new GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal voucherStatus = _configData._headerData.GetDecimalTValue(Enums.FCols.VouRedStatus.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, voucherStatus);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful EWB save and a passing CheckTransIdBeforePrint, then
        /// resets the screen and _eWaybillDict.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                this.TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Loads the voucher as in ViewTransactionEInv, then fills the EInvoice and E_WayBill tab
        /// data and sets EWBGenerate. It builds _eWaybillDict from defaults and passes it through
        /// the details button process. GenEWBAsync runs only when that process reports valid
        /// values. Returns false on every path.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (var etp = new LandevelTransEditProcess())
            {
                long _transId = 0;
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _transId;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    etp.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = etp.editPosibilities;
                    _fdh.GetBFD(Enums.FTabs.EInvoice.ToString(), _configData);
                    _fdh.GetBFD(Enums.FTabs.E_WayBill.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(Enums.FCols.EWBGenerate.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, Enums.FCols.AcHead.ToString());
                    bool hasValidValues = false;
                    // This call receives _ViewTransId, while generation below uses _EditTransId.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out hasValidValues);
                    if (hasValidValues)
                    {
                        _configData._headerData.AddMemberToDict(Enums.FCols.VouSeries.ToString(), Enums.FDataTypes.string_type.ToString(), vs);
                        _configData._headerData.AddMemberToDict(Enums.FCols.Voucher.ToString(), Enums.FDataTypes.int_type.ToString(), vn);
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same flag order as SaveTransaction: AirGenerate first, then EWBGenerate, then a
        /// plain save followed by a print. Returns true whatever the outcome.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(Enums.FCols.AirGenerate.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else if (_configData._headerData.GetBooleanTValue(Enums.FCols.EWBGenerate.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }
            else
            {
                if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    this.TransClearProcess();
                }
                return true;
            }
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }

        /// <summary>
        /// Refreshes only after a successful update; the return value is 0 in every case.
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
        /// Needs a loaded edit id above 0, a passing validation and CheckTransactionBeforeUpdate
        /// with the current EditCatogery before the reason window opens. The window must then
        /// return a positive Reason and non-empty Comments; otherwise it returns false without a
        /// message.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateWin = updateHelper.UpdateTransactionReasonProcess();
                if (updateWin.Reason > 0 && !string.IsNullOrEmpty(updateWin.Comments))
                {
                    StringBuilder query = new StringBuilder();
                    // The stock ledger delete is appended ahead of the update query, so the
                    // combined text sent to TransactionUpdateProcess removes the existing stock
                    // rows before the update statements.
                    query.AppendLine(_autoCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    // Update process
                    query.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWin));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(Enums.MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints before RefreshTransaction, so the print uses the data just updated and still
        /// loaded.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Accepts an edit only if the base check and the e-invoice edit validation both pass. When
        /// warranty claims reference the transaction, EditCatogery becomes EditWithEInvDetails, and
        /// the method still returns true.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            #region Validate Edit Process
            if (base.ValidateEditTranaction(editTransId) && _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
            {
                if(!CheckPendindsExecuted())
                    _configData._editTransDetails.EditCatogery = Enums.EditCatogery.EditWithEInvDetails.ToString();
                
                return true;
            }
            #endregion
            return false;
        }

        /// <summary>
        /// The query yields 0 when no row in FI_Trans_Auto_WarrantyClaims has JBInvoiceNo equal to
        /// the edit id, else 1. For example, edit id 42 with one claim row gives "1", so the dialog
        /// of linked transactions is shown and false is returned; any result other than "0" is
        /// treated the same way.
        /// </summary>
        private bool CheckPendindsExecuted()
        {
            string checkExtendedWarrantyClaim = @"  If not Exists(Select top(1)JBInvoiceNo from dbo.FI_Trans_Auto_WarrantyClaims
 Where JBInvoiceNo =" + _configData._editTransDetails._EditTransId + ") select 0 else select 1";
            string result = new GetDataBaseResultHelper().GetResultFromDB(checkExtendedWarrantyClaim);
            if (result == "0")
                return true;
            else
            {
               // Warning message
               var window =  new Auto_GetLinkedTransactionWindowUC(_configData._editTransDetails._EditTransId).cwin.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// After the base loads the voucher, the pending ids for header and body are filled, but
        /// only when an edit id was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #endregion
    }
}
