/*
 * Runs the contra entry voucher screen, where each body row carries an account and a contra
 * account that must differ. The rule is enforced twice: per row when editing of a grid row ends,
 * and over all body rows during ValidTransaction before any save or update. Otherwise the screen
 * follows the shared pattern: one functionality list built at construction, SaveProcess for save
 * and print, and UpdateProcess gated by an edit id and a reason with comments. An empty database
 * result means success.
 */
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;

namespace GalveFen.Transactions
{
    public class FinERPContraEntriesUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Created once in the constructor and passed unchanged to validation, query building,
        /// update, cancel, delete and edit.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPContraEntriesUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design entries come first and configuration entries are appended after them; a null
            // configuration list adds nothing.
            screenFunctionalityList = new FinERPContraEntriesDesign(this).Functionality(_configData);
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
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // The shared row validation runs first; the account comparison is only reached when it
            // passes, so its own error message is kept otherwise.
            bool result = _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
            if (result)
            {
                long BAccId = rowData.GetCMDTValue(FinColNames.BAccountId.ToString()).Id;
                long ContraAccId = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
                // The rows are compared by Id, so an account id of 42 in both columns rejects the
                // row, while 42 against 43 passes.
                if (BAccId == ContraAccId)
                {
                    errorMsg = "Account And Contra Account should not be same.";
                    return false;
                }
            }
            return result;
        }
        public override bool ValidTransaction()
        {
            // Runs the base check, then the account check, then the body row check; the first
            // false skips the remaining checks.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && BodyAccAndContraAccValidation())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks Body Account and ContraAccounts should not same
        /// </summary>
        private bool BodyAccAndContraAccValidation()
        {
            // Reads every row of the B1 body grid through its BFD.
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> listBody = _dexph.GetBodyDataSource(bfd).ToList();
            if (listBody != null && listBody.Count > 0)
            {
                // Stops at the first row whose two ids match, so only that row is reported even if
                // later rows also match.
                for (int i = 0; i < listBody.Count; i++)
                {
                    long BAccId = listBody[i].GetCMDTValue(FinColNames.BAccountId.ToString()).Id;
                    long ContraAccId = listBody[i].GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
                    if (BAccId == ContraAccId)
                    {
                        // Row numbers are shown from 1; for example, a match at index 0 is
                        // reported as RNo 1 and at index 2 as RNo 3.
                        int j = i + 1;
                        _msgh.MessageBox(MessageType.Information, "Account And Contra Account should not be same in RNo: " + j);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 1 whether or not the save succeeded; the form is cleared only after a successful
        /// save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // No database call is made without a valid transaction id; a message is returned instead.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(result);
                // A null or empty result is read as success by SaveProcess.
                return result;
            }
            return "Transaction id check failed.";
        }
        private bool SaveProcess(int voucherMethod)
        {
            // A validation failure returns false without the prompt below; the prompt appears only
            // when the database save returns text.
            if (ValidTransaction())
            {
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
        public override bool PrintTransaction(int voucherMethod)
        {
            // The body row check runs inside SaveProcess, so a matching row stops printing before
            // the id check; true is returned in every case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                TransClearProcess();
            }
            return true;
        }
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
            // The update needs an edit id above zero, a full validation including the body row
            // check, and a positive pre-update check, in that order.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uw = FTUH.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are required before the update
                // query is built.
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
            // Prints after a successful update and then refreshes the screen.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete pass the shared list to the base processes and return 0 whatever
            // the outcome.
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
            // Returns the list itself, so changes made by a caller are seen by this screen's later
            // operations.
            return screenFunctionalityList;
        }
    }
}
