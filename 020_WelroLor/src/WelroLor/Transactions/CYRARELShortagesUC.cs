/*
 * Runs the shortage voucher screen with the same validate, save, update, cancel and delete flow as
 * the excess screen, each write pairing voucher query text with current-stock query text in one
 * database call whose empty result means success. It differs in three places: SaveProcess can skip
 * the post-save message, a grid row can only be deleted when the barcode check passes, and
 * AdhocShortageReposting reloads a voucher and saves it again silently, falling back to the base
 * class when that does not succeed. Transaction ids flow through _viewModel._transId for save,
 * print, cancel and delete, and through _configData._editTransDetails._EditTransId for update,
 * edit and reposting.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using WelroLor.Transactions.CYRARELHelpers;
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
    /// <summary>
    /// Shortage screen built on the purchase base class; its functionality list comes from
    /// RGFSHDesign rather than the excess design.
    /// </summary>
    public class CYRARELShortagesUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Filled once in the constructor and passed to validation, query building, cancel, delete
        /// and pending-id filling.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public CYRARELShortagesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new RGFSHDesign(this).Functionality(_configData);
            // Config entries, when present, are added after the design entries; a null config list
            // adds nothing.
            if (_configData.screenFunctionalityList != null) screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Turns off Tab-key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #region DEFAULT-METHODS
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e) => base.BaseTransaction_Loaded(sender, e);
        public override int MenuItemId { get; set; }
        #endregion DEFAULT-METHODS

        #region TRANSACTION-METHODS

        public override bool ValidTransaction()
        {
            // Short-circuits at the first failing check, with the base check first.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;

            return false;
        }
        public override int SaveTransaction(int voucherMethod)
        {
            // Interactive saves always ask for the post-save message; the form is cleared only on
            // success and 1 is returned either way.
            if (SaveProcess(voucherMethod, true))
            {
                TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // Built before the id check; if the check fails the text is dropped and the returned
            // message counts as a failure.
            string transQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder fcurrentStockUpdationProcessQuery = new StringBuilder();
                fcurrentStockUpdationProcessQuery.AppendLine(transQuery);
                // The current-stock query shares the voucher's transaction id and goes out in the
                // same text as the voucher query.
                fcurrentStockUpdationProcessQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(fcurrentStockUpdationProcessQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// msgRequired only controls the post-save message; validation and saving run the same
        /// either way. Reposting passes false so nothing is shown on success, but a failed save
        /// still shows the critical message.
        /// </summary>
        bool SaveProcess(int voucherMethod, bool msgRequired)
        {
            if (ValidTransaction())
            {
                // An empty or null result is taken as success.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    if (msgRequired)
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    }
                    return true;
                }
                else _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
            }
            return false;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // The id, series and number must check out after saving before anything prints; the
            // form is cleared after printing.
            if (SaveProcess(voucherMethod, true) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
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
        bool UpdateProcess()
        {
            FTransUpdateHelper updHel = new FTransUpdateHelper();
            // All three conditions must pass, in order, before the reason window appears; an edit
            // id of zero skips validation altogether.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow tw = updHel.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are needed; otherwise nothing is
                // sent and false is returned.
                if (tw.Reason > 0 && !string.IsNullOrEmpty(tw.Comments))
                {
                    StringBuilder fUpdationQuery = new StringBuilder();
                    // Order of the combined text: two stock queries for the edited id, the
                    // prepared update, then the current-stock query last, all sent in one update
                    // call.
                    fUpdationQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    fUpdationQuery.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    fUpdationQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, tw));
                    fUpdationQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    string msg=new GetDataBaseResultHelper().TransactionUpdateProcess(fUpdationQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // Empty means success; any other text gives only the generic message.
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
                // Prints only after a successful update, then refreshes the screen.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion UPDATE-METHODS

        #region CANCEL-METHODS
        public override int CancelTransaction(bool showWindow)
        {
            // Discards the process result and returns 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] modifiedList = null;
            var cancelFMData = _configData._headerData.GetStringTValue(FCols.FMenu.ToString()).ToString();
            FTransCancelHelper cHelper = new FTransCancelHelper();
            V2CancelTransWindow tw = cHelper.CancelTransactionProcess(cancelFMData, FMData, out _viewModel._transId, showWindow); //Cancel window.
            // Zero or less means the cancel window gave no transaction, so no stock query is built
            // and 0 comes back.
            if (_viewModel._transId > 0)
            {
                // Passed to CancelMechanism as extra query text with the window's series, number,
                // reason and details.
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
            // The helper writes the chosen id into _viewModel._transId; delete proceeds only when
            // it is above zero.
            V2DeleteTransWindow tw = cHelper.DeleteTransactionProcess(deleteFMData, FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder otherProcess = new StringBuilder();
                // AppendLine leaves a trailing line break on the extra text handed to
                // DeleteMechanism.
                otherProcess.AppendLine(new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return cHelper.DeleteMechanism(this, modifiedList, _configData, _viewModel._transId, FMData, deleteFMData, screenFunctionalityList, otherProcess.ToString(), tw, showWindow);
            }
            return 0;
        }
        #endregion DELETE-METHODS
        #endregion TRANSACTION-METHODS

        #region GRIDEVENTS-METHODS
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            // The barcode check gets the row, the current edit id and the row's BBinId id; a true
            // result allows the delete, otherwise a warning is shown and the row stays.
            if (new CYRARELTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Warning, "You cannot delete row because barcodes executed.");
            return false;
        }
        #endregion GRIDEVENTS-METHODS

        #region EDIT-METHODS
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled for header and body only after the base load yields an
                // edit id above zero.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion EDIT-METHODS

        #region AUTOSHORTAGE-METHODS
        public override int AdhocShortageReposting(LandevelMenuItemData fmData, int menuItemId, LandevelMenuItemData shortageMenuItemData)
        {
            // Calls the base EditTransaction directly, so this class's override and its pending-id
            // filling are skipped here.
            base.EditTransaction(false);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // The edit id is set to 0 before saving, so anything that reads it during the save
                // sees no edit in progress.
                _configData._editTransDetails._EditTransId = 0;
                // Saves with the SHORTAGES voucher method and no post-save message; success
                // returns 1.
                if (SaveProcess(Convert.ToInt32(VoucherMethod.SHORTAGES), false))
                {
                    return 1;
                }
            }
            // Reached when no voucher was loaded or the save failed; the base class decides the
            // result then.
            return base.AdhocShortageReposting(fmData, menuItemId, shortageMenuItemData);
        }
        #endregion AUTOSHORTAGE-METHODS
    }
}
