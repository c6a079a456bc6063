/*
 * Runs a shortage transaction screen on top of the purchase-master base class. The constructor
 * builds a screen functionality list, and the validate, save, update, cancel, delete and edit
 * paths all hand that list to helpers. A save validates the entry, then sends a common transaction
 * query and a current stock update query together in one call. An update first reverses stock and
 * stock ledger rows for the edited id, then rewrites the transaction and posts its stock again.
 * Printing reuses the save or update path and prints only after that path succeeds.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPShortagesUC : ERPPurchaseMasterTransaction
    {
        #region Constructor

        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public ERPShortagesUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Entries from the design object come first, and any entries already held in the
            // config data are appended after them.
            screenFunctionalityList = new ERPSHDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With mode None, the Tab key does not move focus among the controls inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #endregion Constructor

        #region Properties

        public override int MenuItemId { get; set; }

        #endregion Properties

        #region Save Transaction Mechanism

        public override bool ValidTransaction()
        {
            // The && chain short-circuits, so each later validation runs only if every earlier one
            // passed.
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;

            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }

            // Returns 1 whether or not the save succeeded, so a caller cannot read the outcome
            // from this value.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check, so it is built even when nothing is
            // saved.
            var commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // Saving happens only when the transaction id passes this check. Otherwise nothing is
            // saved, and a non-empty message is returned.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                var query = new StringBuilder();
                query.AppendLine(commonQuery);
                // The stock update is appended after the common query, so both go to the database
                // in a single call.
                query.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // An empty result means success. The non-empty id-check message, or a save error,
                // leads to the "check the entered values" prompt instead.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType._Information, "Please check the entered values.");
            }

            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a second check on the id, voucher series and
            // voucher number. The method returns true either way.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId,_viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.TransClearProcess();
            }

            return true;
        }

        #endregion Save Transaction Mechanism

        #region Update Transaction Mechanism

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }

            // Always returns 0. Success is shown only by the refresh and the message helpers.
            return 0;
        }

        private bool UpdateProcess()
        {
            // The edit id must be positive before validation and the pre-update check run. For an
            // id of 0, the method returns false without showing any message.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow UpdateComments = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                // The update goes ahead only if a reason above 0 was picked and a comment was
                // entered. Otherwise the method returns false without a message.
                if (UpdateComments.Reason > 0 && !string.IsNullOrEmpty(UpdateComments.Comments))
                {
                    var query = new StringBuilder();
                    // The order matters: undo the old stock effect, remove the old ledger rows,
                    // write the updated transaction, then post stock for the same id again. For id
                    // 42, all four queries use 42.
                    query.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    query.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    query.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, UpdateComments));
                    query.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    var result = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType._Information, "Please check the entered values.");
                }
            }

            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes. Always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }

            return 0;
        }

        #endregion Update Transaction Mechanism

        #region Cancel Transacion Mechanism

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion Cancel Transacion Mechanism

        #region Delete Transaction Mechanism

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // The barcode details table is added to the tables removed by the delete mechanism.
            string[] deleteTables = { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            // The helper sets _viewModel._transId through the out parameter. A value of 0 or below
            // means nothing is deleted, and the method returns 0.
            V2DeleteTransWindow DeleteComments = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransASeries.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                var query = new StringBuilder();
                // The only extra query sent with the delete is the stock reversal for the deleted
                // id.
                query.AppendLine(new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return new FTransDeleteHelper().DeleteMechanism(this, deleteTables, _configData, this._viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransASeries.ToString()).ToString(), screenFunctionalityList, query.ToString(), DeleteComments, showWindow);
            }

            return 0;
        }

        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            // A true result from the helper allows the row to be deleted. A false result blocks it
            // and shows an error.
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            _msgh.MessageBox(MessageType._Error, "You cannot delete row because barcodes executed.");
            return false;
        }

        #endregion

        #region Edit Transaction Mechanism

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only after the base class has loaded an edit with a positive
            // id.
            if (_configData._editTransDetails._EditTransId > 0) { _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId); }
        }

        #endregion
    }
}
