/*
 * Runs the save, print, update, delete and edit actions of one transaction screen on top of
 * ShowRoomMasterTransaction. The constructor combines the AutoSR_PDISIDesignUC layout entries with
 * configured ones into screenFunctionalityList. That list feeds validation, query building,
 * updating, deleting and edit loading. Save and print share SaveProcess, which validates and then
 * sends one query under the current transaction id. Update and update-print share UpdateProcess,
 * which sends a stock ledger delete for the edited id followed by the update query in one batch,
 * and only after a reason and comments are given.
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
    public class AutoSR_PDISparesIssueUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor from the design's entries followed by any from
        /// _configData; every later action reads it unchanged.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AutoSR_PDISparesIssueUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Configured entries are appended after the design's own; a null configured list is
            // skipped.
            screenFunctionalityList = new SRDesigns.AutoSR_PDISIDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None on the tab control keeps the Tab key from moving focus
            // inside it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // Validations run in this order and stop at the first false, so a failing base check
            // skips all three helper validations.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            { return true; }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            // The return value is 1 even after a failed save; only whether the form is cleared
            // differs.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // A failing transaction id check sends nothing and returns null, which SaveProcess
            // reports as an error.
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
                // Success requires exactly an empty string. Null or any non-empty text leads to
                // the error message and false. A validation failure returns false without a
                // message from this method.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // The print runs only when the save succeeds and the id check passes. A failed save
            // skips the id check entirely. The form is cleared after printing.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess ftppi = new FusilTransPrintProcess();
                ftppi.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            // Always returns true, whatever happened.
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            // 0 is returned in every case; a successful update only triggers the refresh.
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper ftuh = new FTransUpdateHelper();
            // Requires an edit id above zero, passing validation and a successful pre-update
            // check, in that order, before the reason window is shown.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow editPara = ftuh.UpdateTransactionReasonProcess();
                // A reason of zero or less, or empty comments, ends the update silently with
                // false.
                if (editPara.Reason > 0 && !string.IsNullOrEmpty(editPara.Comments))
                {
                    StringBuilder sbQuery = new StringBuilder();
                    // The stock ledger delete for the edited transaction is placed first in the
                    // batch, so it comes before the update statements and both go out in one call.
                    sbQuery.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    sbQuery.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, editPara));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(sbQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // A null result also counts as success here, unlike in SaveProcess.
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
            // Whatever the delete does, 0 is returned.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // After the base edit loading, pending ids are filled only when an edit transaction id
            // above zero is present.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
