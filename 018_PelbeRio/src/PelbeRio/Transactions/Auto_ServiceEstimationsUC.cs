/*
 * Runs the service estimation screen on the shared AutoMasterTransaction flow, adding no checks of
 * its own beyond the shared validators. The constructor builds the combined functionality list,
 * and the save, update, cancel, delete and edit calls pass it to shared helpers. A save sends one
 * query only when CheckTransId accepts the current transaction id. An empty result string counts
 * as success and triggers the UpdateRRP call and the after-save message. Print and update-print
 * run only after a successful save or update.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace PelbeRio.Transactions
{
    public partial class Auto_ServiceEstimationsUC
    {
        #region Private Variables
        /// <summary>
        /// The design class's functionality rules with any configured ones appended. This list is
        /// passed unchanged to every helper call in the class.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #endregion
    }

    /// <summary>
    /// Auto_ServiceEstimationsUC
    /// </summary>
    public partial class Auto_ServiceEstimationsUC : AutoMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Auto_ServiceEstimationsUC
        /// </summary>
        public Auto_ServiceEstimationsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design rules come first and configured entries are appended after them; a null
            // configured list is skipped so AddRange is never given null.
            screenFunctionalityList = new Auto_ServiceEstimationsDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region Validation
        public override bool ValidTransaction()
        {
            // The shared checks run in order, and the first failure stops the rest from running.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Save
        /// <summary>
        /// Clears the form only after a successful save, and returns 1 either way.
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
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }
        /// <summary>
        /// Returns null without contacting the database when CheckTransId rejects the id. Otherwise
        /// it returns the helper's result string, which is empty on success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId((_viewModel._transId)))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                var rslt = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId,
                  FMData.MenuItemId, voucherMethod);
                return rslt;
            }
            return null;
        }

        /// <summary>
        /// An empty result refreshes RRP data, shows the after-save message and returns true. Any
        /// other result, including null from a rejected id, shows the error message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var rslt = string.Empty;
                rslt = SavingTransaction(voucherMethod);
                if (rslt != null && string.IsNullOrEmpty(rslt))
                {
                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion

        #region Printing
        /// <summary>
        /// Prints only when the save succeeded and CheckTransIdBeforePrint accepts the saved id,
        /// series and number, then clears the form. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // Printing
                    LandevelTransPrintProcess fPrintPro = new LandevelTransPrintProcess();
                    fPrintPro.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Update
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs an edit id above zero, passing validation and CheckTransactionBeforeUpdate, in
        /// that order, before asking the user for a reason. A zero reason or empty comments ends
        /// the update with false and no message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fUp = new FTransUpdateHelper();
                V2UpdateTransWindow updateReason = fUp.UpdateTransactionReasonProcess();
                if (updateReason.Reason > 0 && !string.IsNullOrEmpty(updateReason.Comments))
                {
                    var query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason);
                    var rslt = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId,
                        FMData.MenuItemId);
                    // A null or empty result from the update helper means the update succeeded.
                    if (string.IsNullOrEmpty(rslt))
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
            return false;
        }

        /// <summary>
        /// Prints after a successful update without the id check used when printing a new save,
        /// then refreshes instead of clearing.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fPrintPro = new LandevelTransPrintProcess();
                fPrintPro.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel-Delete
        /// <summary>
        /// Cancel and delete pass the combined functionality list to the base processes and return
        /// 0.
        /// </summary>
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
        #endregion

        #region Edit
        /// <summary>
        /// Gives the same result as the base check; this screen adds no edit rules of its own.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base edit runs first. Pending ids are filled afterwards, and only when an edit id
        /// above zero is set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                                             _configData._editTransDetails._EditTransId);
            }

        }
        #endregion
    }
}
