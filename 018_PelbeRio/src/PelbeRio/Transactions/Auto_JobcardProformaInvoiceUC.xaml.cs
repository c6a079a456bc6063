/*
 * Runs the job card proforma invoice screen on top of AutoMasterTransaction, with no e-invoice or
 * e-way bill branches. The constructor builds one screen functionality list from the design class
 * plus any config entries. That list feeds validation, query building, update, cancel, delete and
 * pending-id filling. A save validates, builds the common query, writes it and clears the screen
 * on success. Print adds a trans id check before printing, and update requires a reason and
 * comments before writing.
 */
using BelveLin.Helpers;
using CalroVio;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace PelbeRio.Transactions
{
    public class Auto_JobcardProformaInvoiceUC : AutoMasterTransaction
    {
        /// <summary>
        /// Filled once in the constructor and shared by every operation below; when the config list
        /// is null, only the design entries are used.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public Auto_JobcardProformaInvoiceUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new Auto_JobcardProformaInvoiceDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops Tab from moving focus among the tab control's
            // children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #region Base Trans Methods

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }        

        #region Transaction Services

        /// <summary>
        /// Checks short-circuit left to right, so a later check does not run after an earlier one
        /// fails.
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
        /// Clears the screen only after a successful save, so rejected input stays for correction;
        /// the return value is 1 in every case.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                this.TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null when CheckTransId rejects the current id, otherwise the save helper's
        /// string, where empty means success.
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
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);

                // Success needs an empty string; null, from a rejected trans id, and any error
                // text both show the message.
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
        /// Prints only when the save succeeded and CheckTransIdBeforePrint confirms the saved id,
        /// series and number; returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                this.TransClearProcess();
            }
            return true;
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs an edit id above 0, a passing validation and CheckTransactionBeforeUpdate before
        /// asking for a reason. Unlike the job card invoice screen, no stock ledger delete is
        /// placed ahead of the update query.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updateWin = updateHelper.UpdateTransactionReasonProcess();
                // A positive Reason and non-empty Comments are both required; otherwise nothing is
                // written and false is returned without a message.
                if (updateWin.Reason > 0 && !string.IsNullOrEmpty(updateWin.Comments))
                {
                    // Update process
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWin);
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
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
        /// Prints the updated data before RefreshTransaction reloads the screen.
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
        /// Only the base check applies; there is no e-invoice or warranty claim check here.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);   
        }

        /// <summary>
        /// Pending ids are filled only when the base edit has set an edit id above 0.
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
