/*
 * Runs the vehicle service receipt transaction screen on top of AutoMasterTransaction. The
 * constructor builds one functionality list, and the save, print, update, cancel, delete and edit
 * entry points pass that list to shared helpers. Saving runs ValidTransaction and builds one query
 * from the view model. It sends the query through GetDataBaseResultHelper only when CheckTransId
 * accepts the transaction id, then updates RRP and shows the post-save message. Updating needs an
 * edit id above zero, a passing pre-update check, and a reason with comments. The print and
 * update-print paths reuse the save and update paths and print only when those succeed.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelbeRio.Transactions
{
    public class Auto_VehicleServiceReceiptsUC : AutoMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Functionality entries for this screen, filled once in the constructor and passed to the
        /// validation, save, update, cancel, delete and edit helpers below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_VehicleServiceReceiptsUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            // The design control's own entries come first; entries already held in _configData are
            // appended after them, and only when that list is non-null.
            screenFunctionalityList = new Auto_VehicleServiceReceiptsDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // KeyboardNavigationMode.None stops the Tab key from moving focus within the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion


        /// <summary>
        /// Whenever tranaction loaded. This event raises.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }


        /// <summary>
        /// Transaction validations
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // The checks short-circuit in this order: base rules, financial accounts, inventory
            // postings, then pending set-off postings. The first one that fails skips the rest,
            // and false is returned.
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
        /// Saving and clear the transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save, so a failed save keeps the entered
            // values for correction.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            // The result is 1 whether or not the save succeeded.
            return 1;
        }

        /// <summary>
        /// Actual saving code
        /// </summary>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The whole save query comes from the view model, built from the current screen data
            // and the functionality list.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // If CheckTransId rejects the id, nothing is sent and null is returned. SaveProcess
            // treats null as failure and shows no error box.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(query);

                // An empty string from the helper means the save succeeded; any other text is
                // treated as an error by SaveProcess.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            else
            {
                return null;
            }
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string returnValue = string.Empty;

                returnValue = SavingTransaction(voucherMethod);
                // Success needs a result that is non-null and empty. Null falls through to false
                // silently, while non-empty text shows the error box below.
                if (returnValue != null && string.IsNullOrEmpty(returnValue))
                {
                    // RRP is updated only after the database save has returned success.
                    _viewModel.UpdateRRP(_configData);

                    _viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);

                    return true;
                }
                else if (!string.IsNullOrEmpty(returnValue))
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }

            return false;
        }
        /// <summary>
        /// Print after saving code
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing check of the transaction id, voucher
            // series and voucher number. Because of &&, the check is skipped when saving fails.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)PrintMethod.Print);

                // Clearing comes after the print, so the print reads _configData before the form
                // is reset.
                TransClearProcess();
            }
            // Returns true even when nothing was saved or printed.
            return true;
        }

        /// <summary>
        /// This Method is used for Printing the Tranasction.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        #region Update Operation

        /// <summary>
        /// Update The Transaction
        /// </summary>
        public override int UpdateTransaction()
        {
            // Refreshes the screen only after a successful update; the result is 0 either way.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Updating applies only to an opened transaction (edit id above zero) that also passes
            // ValidTransaction.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();

                if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    // The update goes ahead only if the reason window returns a reason above zero
                    // and non-empty comments. Otherwise the method returns false without a
                    // message.
                    V2UpdateTransWindow updateReasonWindow = fUpdateHelper.UpdateTransactionReasonProcess();

                    if (updateReasonWindow.Reason > 0 && !string.IsNullOrEmpty(updateReasonWindow.Comments))
                    {
                        string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonWindow);

                        // As with saving, an empty result from TransactionUpdateProcess means
                        // success; any text shows the error box.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(this._configData, this.FMData);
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

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)PrintMethod.Print);

                RefreshTransaction();
            }

            return 0;
        }

        #endregion

        #region Cancel & Delete Operation
        /// <summary>
        /// Cancel the transaction
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancellation is handed to the base class with this screen's functionality list, and
            // 0 is returned in every case.
            CancelTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// Delete the Transaction
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }
        #endregion


        #region Edit Operation

        /// <summary>
        /// validate the Transaction before edit 
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        /// <summary>
        /// Edit the Transaction
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids for header and body are filled only when an edit transaction id above
            // zero is set after the base edit has run.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
