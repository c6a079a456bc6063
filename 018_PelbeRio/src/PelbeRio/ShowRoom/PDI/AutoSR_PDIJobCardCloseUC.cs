/*
 * Runs the save, print, update, delete and edit actions of one transaction screen on top of
 * ShowRoomMasterTransaction. The constructor builds screenFunctionalityList from the
 * AutoSR_PDIJCDesignUC layout plus any entries held in _configData. Validation, saving, updating,
 * deleting and edit loading all use that list. Save and print both go through SaveProcess, which
 * validates, builds one query from the view model and sends it under the current transaction id.
 * Update and update-print go through UpdateProcess, which needs an edit id, a reason and comments.
 * After success the form is cleared on save or print and refreshed on update.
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
    public class AutoSR_PDIJobCardCloseUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Functionality entries for this screen, built once in the constructor: the design's own
        /// entries first, then any configured ones.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AutoSR_PDIJobCardCloseUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // A null configured list adds nothing, so the list then holds only the design's
            // entries.
            screenFunctionalityList = new SRDesigns.AutoSR_PDIJCDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Setting KeyboardNavigationMode.None on the tab control stops the Tab key from moving
            // focus within that control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // The checks run left to right and stop at the first one that returns false, so later
            // validations are skipped after an earlier failure.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            { return true; }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            // Returns 1 whether or not the save worked; only the clearing of the form shows the
            // outcome.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // If the transaction id check fails, nothing is sent and null is returned, which
            // SaveProcess treats as a failure.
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
                // Only an empty string counts as success. A null from SaveMechanism or any
                // non-empty result shows the error message and returns false. When validation
                // fails, this method shows no message of its own.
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
            // Printing needs a successful save first. When the save fails, CheckTransIdBeforePrint
            // is never called.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess ftppi = new FusilTransPrintProcess();
                ftppi.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            // Returns true in every case, including when nothing was saved or printed.
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            // Returns 0 whether or not the update succeeded; success shows only as a refresh.
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper ftuh = new FTransUpdateHelper();
            // All three conditions must hold before the reason window opens: an edit id above
            // zero, passing validation, and the pre-update check against the stored EditCatogery.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow editPara = ftuh.UpdateTransactionReasonProcess();
                // Without a reason above zero and non-empty comments, nothing is sent, no message
                // is shown and false is returned.
                if (editPara.Reason > 0 && !string.IsNullOrEmpty(editPara.Comments))
                {
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, editPara);
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Unlike SaveProcess, a null result counts as success here too.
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
            // The delete outcome is not passed back; 0 is returned in every case.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The base edit loading runs first. Pending ids are filled in only when an edit
            // transaction id above zero is set.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
