/*
 * Runs a procurement transaction screen on top of CYRARELPurchaseMasterTransaction. The
 * constructor builds a list of screen-level functionality from a design object plus any entries in
 * the config, and the validate, save, update, cancel, delete and edit paths all pass that list on.
 * Save and print both go through SaveProcess: it validates, builds the common query through the
 * view model, submits it through a database helper under the current trans id, and treats an empty
 * result string as success. Update paths go through UpdateProcess, which needs an edit id,
 * validation, an edit check and an update reason with comments. After a successful save the screen
 * is cleared; after a successful update it is refreshed.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FenlaTra.Helpers;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRAREL_Procur_PurchaseEnquiryAuthorizationsUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Design entries followed by config entries, built once in the constructor and handed to
        /// the validators, query builders and the cancel, delete and edit helpers.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        /// <summary>
        /// View Initialization
        /// </summary>     
        public CYRAREL_Procur_PurchaseEnquiryAuthorizationsUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // This virtual call runs inside the constructor, so an override executes before any
            // derived constructor body and can rely only on state the base constructors have set,
            // such as _configData.
            screenFunctionalityList = DesignFunctionality();
            // Config entries are appended after the design entries, so design entries always come
            // first in the list.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab key navigation inside the tab control, so Tab does not move focus
            // through its contents.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// The design's functionality. The other procurement screens and the purchase orders are
        /// this screen with their own design's.
        /// </summary>
        protected virtual List<ScreenLevelFunctionalityData> DesignFunctionality()
        {
            CYRAREL_Procur_PurchaseEnquiryAuthDesign transDesignObj = new CYRAREL_Procur_PurchaseEnquiryAuthDesign(this);
            return transDesignObj.Functionality(_configData);
        }


        #region Events
        /// <summary>
        /// Only forwards to the base handler and adds nothing of its own.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// An auto-property override, so it keeps its own value and does not read
        /// FMData.MenuItemId.
        /// </summary>
        public override int MenuItemId { get; set; }

        /// <summary>
        /// Manual adjustments Validation
        /// </summary>
        public override bool ValidTransaction()
        {
            // The && chain short-circuits in order: base checks, then financial accounts,
            // inventory postings and pending setoffs. Once one check fails, the later ones are not
            // run.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded; success shows only in the screen being
        /// cleared.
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
            // The query is built before the trans id check, so a failed check discards it.
            string transcommonquery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(transcommonquery);

                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // A non-empty string, so SaveProcess treats it as a failure.
            return "Transaction id check failed.";
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string resul = SavingTransaction(voucherMethod);
                // Null or empty means the database helper reported no error; any other text counts
                // as failure.
                if (string.IsNullOrEmpty(resul))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // The returned text itself is not shown; the user sees a generic message
                    // instead.
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Ask, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true in every case. The screen is cleared only after the trans id check passes
        /// and printing runs, so a failed check leaves the entries in place.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 0 whether or not the update went through.
        /// </summary>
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
            FTransUpdateHelper updateObj = new FTransUpdateHelper();
            // The edit id must be positive before validation runs, so a screen that is not editing
            // skips validation and returns false at once.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                var updateReasonDetails = updateObj.UpdateTransactionReasonProcess();
                // Both a positive reason and non-empty comments are needed; otherwise the method
                // returns false with no message in this code.
                if (updateReasonDetails.Reason > 0 && !string.IsNullOrEmpty(updateReasonDetails.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonDetails));

                    // As with saving, an empty result string from the update helper means success.
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Ask, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes; a failed update prints nothing.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            return CancelTransactionProcess(screenFunctionalityList, showWindow);
        }

        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// Runs after the base edit, so it sees whatever edit id that call left in the config, and
        /// fills pending ids only when that id is positive.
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

    }
}
