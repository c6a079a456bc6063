/*
 * Runs the excess voucher screen's save, print, update, cancel, delete and edit actions on top of
 * the shared purchase base class. Each write action validates first, then joins the voucher's own
 * query text with current-stock query text from the stock helpers and hands the whole text to a
 * database helper in one call, treating an empty returned string as success. Save, print, cancel
 * and delete work on the transaction id held in _viewModel._transId, while update and edit key on
 * _configData._editTransDetails._EditTransId. The screen functionality list built in the
 * constructor feeds validation, query building, cancel and delete alike.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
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
    /// Screen for stock excess vouchers. Every save, update, cancel and delete also posts a
    /// current-stock query built by the CYRAREL stock helper, so current stock stays in step with the
    /// voucher.
    /// </summary>
    public class CYRARELExcessUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Screen-level rules used by every validation and query-building call here; set once in
        /// the constructor and not replaced afterwards.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public CYRARELExcessUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design class supplies this screen's own functionality first; entries already on
            // the config are appended after them, and a null config list leaves the design list as
            // it is.
            screenFunctionalityList = new CYRARELExcessDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null) screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // KeyboardNavigationMode.None on the tab control stops the Tab key from moving focus
            // through its contents.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #region DEFAULT-METHODS
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e) => base.BaseTransaction_Loaded(sender, e);
        public override int MenuItemId { get; set; }
        #endregion DEFAULT-METHODS

        #region TRANSACTION-METHODS

        /// <summary>
        /// The checks run in order and stop at the first false, so a failed base check skips the
        /// account, inventory and pending set-off checks entirely.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;

            return false;
        }
        /// <summary>
        /// Clears the form only after a successful save; the returned 1 does not depend on the
        /// outcome.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if(SaveProcess(voucherMethod)){
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common voucher query is built before the id check, so a failed check discards it
            // and returns a non-empty message, which SaveProcess reads as failure.
            string transQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder fcurrentStockUpdationProcessQuery = new StringBuilder();
                fcurrentStockUpdationProcessQuery.AppendLine(transQuery);
                // Appended after the voucher query so both reach the database in one text, with
                // the stock query keyed by the same transaction id.
                fcurrentStockUpdationProcessQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(fcurrentStockUpdationProcessQuery.ToString(),_viewModel._transId,FMData.MenuItemId,voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Shared by save and print: a valid, successfully saved voucher shows the post-save
        /// message and yields true; any non-empty result from SavingTransaction is replaced by one
        /// generic critical message, and invalid input returns false without a message from here.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if(string.IsNullOrEmpty(SavingTransaction(voucherMethod))){
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
            }
            return false;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing happens only when the save succeeds and the view model confirms the id,
            // series and number; the form is cleared only after printing.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        #region UPDATE-METHODS
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Needs an edit id above zero, a valid form and a passing edit check, then a reason window
        /// answer with a reason above zero and non-empty comments; missing any of these returns
        /// false without sending anything.
        /// </summary>
        bool UpdateProcess()
        {
            FTransUpdateHelper updHel = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow tw = updHel.UpdateTransactionReasonProcess();
                if (tw.Reason > 0 && !string.IsNullOrEmpty(tw.Comments))
                {
                    // Four queries go out as one text in a fixed order: the two stock queries for
                    // the edited id, then the prepared update, then the current-stock query last,
                    // so it follows the updated voucher text within the same call.
                    StringBuilder fUpdationQuery = new StringBuilder();
                    fUpdationQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    fUpdationQuery.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    fUpdationQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, tw));
                    fUpdationQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    // As with saving, an empty message means success; anything else shows the
                    // generic critical message and returns false.
                    string msg=new GetDataBaseResultHelper().TransactionUpdateProcess(fUpdationQuery.ToString(),_configData._editTransDetails._EditTransId,FMData.MenuItemId);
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
            if (UpdateProcess())
            {
                // Prints with the same argument of 1 as PrintTransaction, then refreshes instead
                // of clearing the form.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion UPDATE-METHODS

        #region CANCEL-METHODS
        /// <summary>
        /// The result of CancelTransactionProcess is dropped; callers get 0 here whatever happens.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] modifiedList = null;
            // The FMenu header value is passed on as text to the cancel helper together with the
            // screen's own menu data.
            var cancelFMData = _configData._headerData.GetStringTValue(FCols.FMenu.ToString()).ToString();
            FTransCancelHelper cHelper = new FTransCancelHelper();
            // The helper fills _viewModel._transId through the out parameter; a value of zero or
            // less stops the cancel without building any stock query.
            V2CancelTransWindow tw = cHelper.CancelTransactionProcess(cancelFMData, FMData, out _viewModel._transId, showWindow); //Cancel window.
            if (_viewModel._transId > 0)
            {
                // The stock query for the cancelled id goes to CancelMechanism as extra query
                // text, along with the series, number, reason and details taken from the cancel
                // window; modifiedList stays null.
                string otherProcess = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cHelper.CancelMechanism(this, modifiedList, _configData, _viewModel._transId, tw.VoucherSeries, tw.VoucherNo, FMData, cancelFMData, screenFunctionalityList, otherProcess, tw.Reason, tw.Details, showWindow);
            }
            return 0;
        }
        #endregion CANCEL-METHODS

        #region DELETE-METHODS
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] modifiedList = null;
            var deleteFMData = _configData._headerData.GetStringTValue(FCols.FMenu.ToString()).ToString();
            FTransDeleteHelper cHelper = new FTransDeleteHelper();
            // Same flow as cancel: the helper sets _viewModel._transId, and only an id above zero
            // leads on to DeleteMechanism.
            V2DeleteTransWindow tw = cHelper.DeleteTransactionProcess(deleteFMData, FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder otherProcess = new StringBuilder();
                // Built through AppendLine, so the extra text passed to DeleteMechanism ends with
                // a line break, unlike the plain string passed on cancel.
                otherProcess.AppendLine(new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return cHelper.DeleteMechanism(this, modifiedList, _configData, _viewModel._transId, FMData, deleteFMData, screenFunctionalityList, otherProcess.ToString(),tw, showWindow);
            }
            return 0;
        }
        #endregion DELETE-METHODS
        #endregion TRANSACTION-METHODS

        #region GRIDEVENTS-METHODS
        /// <summary>
        /// Every row delete is allowed on this screen; there is no per-row check.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            return true;
        }
        #endregion GRIDEVENTS-METHODS

        #region EDIT-METHODS
        public override void EditTransaction(bool showWindow)
        {
            // The base call loads the selected voucher; pending ids are filled for header and body
            // only when that leaves an edit id above zero.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion EDIT-METHODS

    }
}
