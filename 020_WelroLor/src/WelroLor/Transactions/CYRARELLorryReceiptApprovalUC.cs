/*
 * Runs an approval-style purchase transaction screen whose save query, validation, cancel, delete
 * and edit steps all use one functionality list assembled at construction. That list joins the
 * entries from RGFLRApproveDesign with any list already held in _configData. Saving and printing
 * on save share SaveProcess, which validates, runs the save query and reports the result. Updating
 * and updating with print share UpdateProcess, which checks the edit id, validation, the
 * pre-update check and the reason window before running the update query. The screen is cleared
 * after a successful save and refreshed after a successful update.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRARELLorryReceiptApprovalUC : CYRARELPurchaseMasterTransaction
    {
        #region Declaration And Initialization

        /// <summary>
        /// Combined functionality list. In the shown code, it is set only in the constructor and
        /// then passed to validation, queries, cancel, delete and edit.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = default;

        public CYRARELLorryReceiptApprovalUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Design entries are placed first and configuration entries are appended after them. A
            // null configuration list leaves only the design entries.
            screenFunctionalityList = new RGFLRApproveDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // For closed Period
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        #endregion

        #region Base Overrides

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// This auto-property has its own storage, so it does not share a value with the base
        /// MenuItemId. The database calls here use FMData.MenuItemId.
        /// </summary>
        public override int MenuItemId { get; set; }

        #endregion

        #region User Defined Functions       

        public override bool ValidTransaction()
        {
            // The checks run in order and stop at the first failure: base checks, then financial
            // accounts, inventory postings and pending set-off postings.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        // Save(Ctrl+A)
        public override int SaveTransaction(int voucherMethod)
        {
            // TransClearProcess runs only on success, so a failed attempt keeps the user's
            // entries. The return value is 1 either way.
            if(SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query reflects the screen values and the combined list at the moment of saving,
            // and is built before the id check.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(query);
                // A null or empty result is success. Non-empty text is read as an error by
                // SaveProcess.
                string value = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(value);
                return value;
            }
            // This non-empty text makes the save count as failed.
            return "Transaction id check failed.";
        }

        public bool SaveProcess(int voucherMethod)
        {
            // Validation happens first, so no query is built for invalid input.
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                }
            }
            return false;
        }

        // Print When Save(Alt+P)
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing id check before print.
            // TransClearProcess runs only after printing, so a failed id check leaves the saved
            // entries displayed.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess loFPCP = new LandevelTransPrintProcess();
                    loFPCP.PrintTransactionProcess(FMData, _configData, (int)VoucherPrintMethod.PrintAfterSave);
                    TransClearProcess();

                }
            }
            return true;

        }

        //Update(Ctrl+U)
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
            // The conditions short-circuit: a non-positive edit id skips validation and the update
            // check, and the reason window opens only when all three pass.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper loUH = new FTransUpdateHelper();
                V2UpdateTransWindow loV2Uthw = loUH.UpdateTransactionReasonProcess();
                // The update is sent only when the reason is positive and the comments are not
                // empty. Otherwise false is returned with no message from here.
                if (loV2Uthw.Reason > 0 && !string.IsNullOrEmpty(loV2Uthw.Comments))
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, loV2Uthw));
                    string value = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // As on the save path, only a null or empty result counts as success.
                    if (string.IsNullOrEmpty(value))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                    }
                }
            }

            return false;
        }

        //Update and Print(Ctrl+Alt+U)
        public override int UpdatePrintTransaction()
        {
            // Printing and refreshing happen only after UpdateProcess succeeds, using the
            // print-after-save method.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess loFPCP = new LandevelTransPrintProcess();
                loFPCP.PrintTransactionProcess(FMData, _configData, (int)VoucherPrintMethod.PrintAfterSave);
                RefreshTransaction();
            }
            return 0;
        }

        //cancel(Alt+D)
        public override int CancelTransaction(bool showWindow)
        {
            return CancelTransactionProcess(screenFunctionalityList, showWindow);
        }

        //Delete(Ctrl+D)
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow); 
        }

        // Edit(Ctrl+E)
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids are filled only if base.EditTransaction left a positive edit transaction
            // id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion
    }
}
