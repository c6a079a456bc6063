/*
 * Runs the cash receipt voucher screen on the shared finance transaction base. One screen
 * functionality list is built at construction and passed to validation, query building, update,
 * cancel, delete and edit. Save and print both call SaveProcess, which validates and then writes
 * the generated query once the transaction id passes its check; print continues only after a
 * successful save and a confirmed id. Update requires an existing edit id plus a reason and
 * comments. A null or empty string from the database helper is read as success.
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
    public class FinERPCashReceiptsUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Holds the design entries followed by any configuration entries; it is filled once in the
        /// constructor and shared by all operations below.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPCashReceiptsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design list is created first so configuration entries can be added to its end;
            // when _configData has no list, the design list is used alone.
            screenFunctionalityList = new FinERPCashReceiptsDesign(this).Functionality(_configData);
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
           // Short-circuit order matters: base, account, contra account and adjustment checks run
           // in that order, and the first failure skips the rest.
           if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _finCalHelper.ContraAccValidation(_configData) && _finCalHelper.AdjustmentAmountValidation(_configData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The return value is 1 on success and on failure alike; the outcome shows only in whether
        /// the form is cleared.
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
            // With no valid transaction id, nothing is saved and a non-empty message is returned.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(result);
                // Null or empty means success to SaveProcess; the text itself is not read here.
                return result;
            }
            return "Transaction id check failed.";
        }
        public bool SaveProcess(int voucherMethod)
        {
            // Validation failures return false without reaching the prompt below, which covers
            // only a failed database save.
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // On success the post-save message step runs before true is returned, so
                    // callers clear or print afterwards.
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
            // The id check runs only after a successful save, since && stops at a failed save; the
            // method returns true whether or not anything printed.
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
            // Edit id above zero, validation and the pre-update check must all pass before the
            // reason window opens.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uw = FTUH.UpdateTransactionReasonProcess();
                // Reason must be above zero and comments non-empty; anything less returns false
                // with no database call.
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
            // Print and refresh happen only after UpdateProcess reports a successful update.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)PrintTransType.Print);
                RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete both hand the shared list to the base processes and always return
            // 0.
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
                // Runs only when the base edit has set an edit id above zero; the pending ids are
                // then filled for header and body.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // The live list is returned, so changes by the caller affect this screen's later
            // operations.
            return screenFunctionalityList;
        }
    }
}
