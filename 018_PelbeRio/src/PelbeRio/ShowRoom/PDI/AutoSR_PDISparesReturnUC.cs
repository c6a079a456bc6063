/*
 * Runs the save, print, update, delete and edit actions of one transaction screen on top of
 * ShowRoomMasterTransaction. The constructor builds screenFunctionalityList from the
 * AutoSR_PDISRDesignUC layout plus configured entries, and validation, saving, updating, deleting
 * and edit loading all use it. SaveProcess validates, sends one query under the current
 * transaction id, and on success calls UpdateRRP before the after-save message. UpdateProcess
 * sends a stock ledger delete for the edited id ahead of the update query in one batch.
 * ValidateEditTranaction adds an e-invoice check and, when it passes, sets the EditCatogery that
 * UpdateProcess later passes to CheckTransactionBeforeUpdate.
 */
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace PelbeRio.ShowRoom.PDI
{
    public class AutoSR_PDISparesReturnUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Holds the design's entries followed by any configured ones; built in the constructor and
        /// read by every later step that needs the screen's functionality.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AutoSR_PDISparesReturnUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // When _configData.screenFunctionalityList is null, only the design's entries are
            // kept.
            screenFunctionalityList = new SRDesigns.AutoSR_PDISRDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Setting KeyboardNavigationMode.None means the Tab key does not move focus within the
            // tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // Checked in order with stop at the first false, so helper validations after a failure
            // never run.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            { return true; }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            // 1 comes back whether the save worked or not; only the clearing of the form depends
            // on it.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // With a failing id check no query is sent and null is returned, which SaveProcess
            // counts as a failure.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;
                result = SavingTransaction(voucherMethod);
                // Only an empty string is success. Null or non-empty text shows the error message
                // and skips UpdateRRP.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    // UpdateRRP runs only after a successful save and before the after-save
                    // message.
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing id check. A failed save means the id
            // check is not called.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess ftppi = new FusilTransPrintProcess();
                ftppi.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            // Returns true in every case.
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            // Returns 0 regardless of the update outcome.
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper ftuh = new FTransUpdateHelper();
            // The EditCatogery checked here is the one set by ValidateEditTranaction when edit
            // validation passed.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow editPara = ftuh.UpdateTransactionReasonProcess();
                // Missing comments or a reason of zero or less end the update without a message.
                if (editPara.Reason > 0 && !string.IsNullOrEmpty(editPara.Comments))
                {
                    StringBuilder sbQuery = new StringBuilder();
                    // The stock ledger delete goes first in the batch, ahead of the update query,
                    // and both go out in one call.
                    sbQuery.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, editPara);
                    sbQuery.AppendLine(query);
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(sbQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Null and empty both count as success here, unlike in SaveProcess.
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess ftppi = new FusilTransPrintProcess();
                ftppi.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            // 0 is returned however the delete turns out.
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled after the base edit loading, and only for an edit transaction
            // id above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            // The base check runs first, and the e-invoice check for "edit" runs only if it
            // passes.
            if (base.ValidateEditTranaction(editTransId) && _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
            {
                // Sets the category that UpdateProcess passes to CheckTransactionBeforeUpdate; it
                // is set only when both checks pass.
                _configData._editTransDetails.EditCatogery = EditCatogery.InfoEditParaValues.ToString();
                return true;
            }
            return false;
        }
    }
}
