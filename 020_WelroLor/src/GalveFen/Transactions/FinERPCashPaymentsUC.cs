/*
 * Runs the cash payment voucher screen on top of FinanceMasterTransaction. The constructor builds
 * one screen functionality list, and validation, query building, update, cancel, delete and edit
 * all use that same list. Saving and printing both go through SaveProcess, which validates, builds
 * the query, checks the transaction id and writes to the database; printing follows only after
 * that succeeds. Updating needs an edit id and a reason with comments before anything is written.
 * An empty result from the database helper means success; any other text means failure.
 */
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;

namespace GalveFen.Transactions
{
    public class FinERPCashPaymentsUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and never replaced, so every later call sees the same
        /// design and configuration entries.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPCashPaymentsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design adds its entries first and any list already held in _configData is
            // appended after them, so design entries come first; a null configuration list is
            // skipped.
            screenFunctionalityList = new FinERPCashPaymentsDesign(this).Functionality(_configData);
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
            // The checks run left to right and stop at the first false; if the base check fails,
            // the account, contra account and adjustment amount checks are never called.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _finCalHelper.ContraAccValidation(_configData) && _finCalHelper.AdjustmentAmountValidation(_configData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns 1 whether or not the save went through; only a successful save clears the form,
        /// so after a failure the entered values stay for correction.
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
            // The query is built before the transaction id check. When the check fails, nothing
            // reaches the database and a non-empty message is returned.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(result);
                // A null or empty result means the save succeeded, which is exactly what
                // SaveProcess tests; any other text counts as failure.
                return result;
            }
            return "Transaction id check failed.";
        }
        public bool SaveProcess(int voucherMethod)
        {
            // Failed validation returns false without the generic prompt; only a save that returns
            // text shows it.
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
            // Printing needs a successful save and a confirmed id for the saved voucher series and
            // number; the form is cleared only after printing, and true is returned in every case.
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
            // Needs an edit id above zero, passing validation and a positive pre-update check, in
            // that order; otherwise nothing is written and this method shows no message.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uw = FTUH.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are required; for example,
                // reason 2 with blank comments stops before any update query is built.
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
            // Prints straight after a successful update and then refreshes, with no transaction id
            // check as in PrintTransaction.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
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
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled only when the base edit left an edit id above zero.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the field itself, not a copy, so a caller that changes the list changes it
            // for this screen.
            return screenFunctionalityList;
        }
    }
}
