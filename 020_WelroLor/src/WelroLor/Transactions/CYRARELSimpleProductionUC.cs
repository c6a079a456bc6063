/*
 * Saves, updates, cancels, deletes and reopens a simple production voucher, sending one SQL script
 * per action to the database helpers. Save and print go through SaveProcess, which runs
 * ValidTransaction and then SavingTransaction; an empty result string from SavingTransaction means
 * the save succeeded. Update reverses the stored voucher's stock and ledger, rewrites the voucher
 * and reapplies the stock, all in one script. Cancel and delete take the voucher id from the
 * helper's window through the out argument into _viewModel._transId, and pass a stock-reversal
 * query as the extra step. Every step reads the same screenFunctionalityList, which the
 * constructor builds.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Rules;
using TellaDex.Helpers;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Screen for simple production (menu 8263, CYRARELSimpleProductionDesign): the finished good
    /// is produced from its bill of materials in one voucher. Every save, update, cancel and delete
    /// also posts the current-stock query of the CYRAREL stock helper, as the other stock screens
    /// do.
    /// </summary>
    public class CYRARELSimpleProductionUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design's own functionality entries followed by any configured ones.
        /// Validation, query building, cancel and delete all receive this same list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public CYRARELSimpleProductionUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design's entries come first and the configured ones are appended after them;
            // duplicates are not removed. _configData must already be set up by the base
            // constructor at this point.
            screenFunctionalityList = new CYRARELDesigns.CYRARELSimpleProductionDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null) screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // With KeyboardNavigationMode.None, the Tab key does not move focus through the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #region DEFAULT-METHODS
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e) => base.BaseTransaction_Loaded(sender, e);
        /// <summary>
        /// This property is separate from FMData.MenuItemId, which the save, update and cancel
        /// calls use.
        /// </summary>
        public override int MenuItemId { get; set; }
        #endregion DEFAULT-METHODS

        #region TRANSACTION-METHODS
        public override bool ValidTransaction()
        {
            // The checks short-circuit in order: base, financial accounts, inventory postings,
            // then pending setoffs. The first check that fails stops the rest from running.
            return base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList);
        }
        /// <summary>
        /// Returns 1 whether or not the save worked. The form is cleared only after a successful
        /// save, so on failure the entered values stay on screen.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// Returns null or empty on success and a message otherwise. If the transaction id check
        /// fails, no query is sent and the fixed message makes SaveProcess treat the save as
        /// failed.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string transQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder saveQuery = new StringBuilder();
                saveQuery.AppendLine(transQuery);
                // The stock update follows the voucher query in the same script and is keyed on
                // the same _transId.
                saveQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(saveQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }
        /// <summary>
        /// True only when validation passes and SavingTransaction returns an empty result. On
        /// failure the user sees a generic message, not the text that SavingTransaction returned.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// Always returns true. Printing, with argument 1, happens only after a successful save and
        /// a check of the id, series and number. A failed save prints nothing and leaves the form
        /// as it is.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        #region UPDATE-METHODS
        /// <summary>
        /// Always returns 0. The screen is refreshed only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        bool UpdateProcess()
        {
            FTransUpdateHelper updHel = new FTransUpdateHelper();
            // An update needs a loaded voucher (id > 0), a valid form and a passing edit check.
            // Because the conditions short-circuit, the edit check runs only for a valid form.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow tw = updHel.UpdateTransactionReasonProcess();
                // The update goes ahead only when a reason is chosen (above 0) and the comments
                // are filled in. Otherwise the method returns false and shows no message.
                if (tw.Reason > 0 && !string.IsNullOrEmpty(tw.Comments))
                {
                    StringBuilder updationQuery = new StringBuilder();
                    // The stored voucher's stock is reversed and its ledger rows removed before the
                    // voucher is rewritten; the stock is then applied again from the new rows.
                    updationQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    updationQuery.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    updationQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, tw));
                    updationQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    // All four parts run as one script, and an empty message means the update
                    // succeeded.
                    string msg = new GetDataBaseResultHelper().TransactionUpdateProcess(updationQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(msg))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            // The voucher is printed only after a successful update, and the screen is refreshed
            // after that.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion UPDATE-METHODS

        #region CANCEL-METHODS
        public override int CancelTransaction(bool showWindow)
        {
            // The result of CancelTransactionProcess is discarded, so this always returns 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] modifiedList = null;
            var cancelFMData = _configData._headerData.GetStringTValue(FCols.FMenu.ToString()).ToString();
            FTransCancelHelper cHelper = new FTransCancelHelper();
            // The helper writes the chosen voucher id into _viewModel._transId. An id of 0 or less
            // means nothing was chosen, and the method returns 0 without doing anything else.
            V2CancelTransWindow tw = cHelper.CancelTransactionProcess(cancelFMData, FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // Uses a new CYRARELCurrentStockHelper rather than _rgfcsh to build the
                // stock-reversal query. That query is passed as otherProcess. modifiedList is
                // always null here.
                string otherProcess = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cHelper.CancelMechanism(this, modifiedList, _configData, _viewModel._transId, tw.VoucherSeries, tw.VoucherNo, FMData, cancelFMData, screenFunctionalityList, otherProcess, tw.Reason, tw.Details, showWindow);
            }
            return 0;
        }
        #endregion CANCEL-METHODS

        #region DELETE-METHODS
        public override int DeleteTransaction(bool showWindow)
        {
            // The result of DeleteTransactionProcess is discarded, so this always returns 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] modifiedList = null;
            var deleteFMData = _configData._headerData.GetStringTValue(FCols.FMenu.ToString()).ToString();
            FTransDeleteHelper cHelper = new FTransDeleteHelper();
            V2DeleteTransWindow tw = cHelper.DeleteTransactionProcess(deleteFMData, FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder otherProcess = new StringBuilder();
                // AppendLine ends this script with a line break, which the cancel path's plain
                // string does not have.
                otherProcess.AppendLine(new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return cHelper.DeleteMechanism(this, modifiedList, _configData, _viewModel._transId, FMData, deleteFMData, screenFunctionalityList, otherProcess.ToString(), tw, showWindow);
            }
            return 0;
        }
        #endregion DELETE-METHODS
        #endregion TRANSACTION-METHODS

        #region EDIT-METHODS
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are refilled only when the base call actually loaded a voucher (id > 0).
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Refills the pending ids of the loaded voucher, so that a later save links to the
                // same pending entries.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion EDIT-METHODS
    }
}
