/*
 * Drives the receipts-from-production entry screen on the purchase transaction base. It works like
 * ProductionPlanningUC, with three differences. Validation also requires an issued quantity and
 * passes the planning quantity checks. Delete also clears the product barcode details table. View
 * and edit reload the issued and received quantities. The constructor joins the design and
 * configured functionality lists once. Save, update and delete then build batches that keep
 * current stock in step with the transaction.
 */
using BelveRel.ERP_Transactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Receipts From Production
    /// This is purchase Transaction so inheriting ERPPurchaseMasterTransaction
    /// </summary>
    public partial class ReceiptsFromProductionUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Built in the constructor and shared by every validation, save, update and delete call
        /// below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        /// <summary>
        /// constructor calling 
        /// functionality getting 
        /// setting keyboard tabnavigation mode
        /// </summary>
        public ReceiptsFromProductionUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design's functionality comes first and any configured list is appended. A null
            // configured list is skipped.
            screenFunctionalityList = new ReceiptsFromProductionDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Tab navigation on the configured tab control is switched off entirely.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// Base transaction loading
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// If from configuration need to show Transaction so this property setting
        /// To Set Transaction Based on MenuItemID
        /// </summary>
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }
        /// <summary>
        /// Transaction Valid Conditions
        /// </summary>
        public override bool ValidTransaction()
        {
            // The checks short-circuit: base, financial, inventory and pending setoff run first,
            // then the issued-quantity check, then the planning-quantity check. Each of the last
            // two runs only if everything before it passed.
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                 && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)


                 && ReceiptsFGQtyValidations()

                 && ReceiptsPlanningQtyValidations()
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Receipts Fg Qty Validations
        /// Receipts are not allowed when no qty is issued
        /// </summary>
        private bool ReceiptsFGQtyValidations()
        {
            // An issued quantity of exactly zero in the header blocks the receipt. Any other
            // value, negative included, passes.
            if (_configData._headerData.GetDecimalTValue(ProductionColNames.IssuedQty.ToString()) == decimal.Zero)
            {
                _msgh.MessageBox(MessageType.Narmal, "Issues not done for this Planning in that Section and BOM.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save Transaction 
        /// clears the transaction after a successful save
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save. The method returns 1 either way.
            if (SaveProcess(voucherMethod))
                base.TransClearProcess();
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before _viewModel._transId is checked. The current-stock
            // query is appended so that both are saved in one TransactionSaveProcess call.
            string saveQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalSaveQuery = new StringBuilder();
                finalSaveQuery.AppendLine(saveQuery);
                finalSaveQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                string errMsg = new GetDataBaseResultHelper().TransactionSaveProcess(finalSaveQuery.ToString(),
                        _viewModel._transId, FMData.MenuItemId, voucherMethod);

                return errMsg;
            }
            // Null here means no error text, but SaveProcess still rejects the save because the
            // transaction id is not above zero.
            return null;
        }

        /// <summary>
        /// Unlike the planning screen, this is public. It returns true only when validation passes,
        /// no error text comes back and the transaction id is above zero.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {

            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // Covers a database error and a missing transaction id. A failed validation
                    // has already shown its own message or none.
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Save and Print Transaction
        /// save and Transaction clear is true then only print transaction other wise need to check
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // Printing and clearing happen only after a successful save and a passing print
                // check. The method returns true regardless.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess ftPrintProcess = new FusilTransPrintProcess();
                    ftPrintProcess.PrintTransactionProcess(FMData, _configData, report_print: 1);

                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Edit Transaction
        /// before edit transaction need to check to whether transaction can edit
        /// </summary>
        public override int UpdateTransaction()
        {
            // Refreshes only when the update succeeded. The method always returns 0.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {

            // Needs an edit id above zero and a passing validation, which includes both receipt
            // quantity checks.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                FusilTransEditProcess editProcess = new FusilTransEditProcess();
                bool check = editProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);

                if (check)
                {
                    FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                    V2UpdateTransWindow updateWindow = updateHelper.UpdateTransactionReasonProcess();

                    // A reason id above zero and non-empty comments are both required. Otherwise
                    // the method returns false without a message.
                    if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                    {

                        StringBuilder updateQuery = new StringBuilder();
                        // The stock effect and stock-ledger rows of the edited transaction are
                        // removed before the update query. Current stock is rebuilt after it, all
                        // in one batch.
                        updateQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        updateQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                        updateQuery.AppendLine(editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));
                        updateQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string errMsg = new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId,
                       FMData.MenuItemId);
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;

                        }
                        else
                        {
                            // Shown only when the database returns error text.
                            _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Edit and Print Transaction
        /// After Edit print should come
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess ftPrintProcess = new FusilTransPrintProcess();
                // Prints with the updated data before the screen is refreshed.
                ftPrintProcess.PrintTransactionProcess(FMData, _configData, report_print: 1);
                base.RefreshTransaction();
            }
            return 0;
        }


        /// <summary>
        /// Transaction Delete for Entry and Edit Mode
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            // Passes this screen's functionality list to the base cancel process. The method
            // always returns 0.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            // The result of DeleteTransactionProcess is dropped and 0 is returned.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Transaction Delete Process
        /// Delete transaction process
        /// current stock updation
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // The product barcode details table goes to DeleteMechanism as an extra table to
            // delete from for this transaction.
            string[] deleteTables = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };


            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            // The delete window takes the header voucher number and writes the transaction id into
            // _viewModel._transId.
            V2DeleteTransWindow deleteWindow = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // The current-stock reversal query goes to DeleteMechanism together with the
                // delete.
                string req2MoreQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return
                    deleteHelper.DeleteMechanism(this, deleteTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),
                    screenFunctionalityList, req2MoreQuery, deleteWindow, showWindow);
            }
            // No transaction id above zero was found, so nothing is deleted.
            return 0;
        }
        /// <summary>
        /// Row Deletion Process
        /// row cannot be deleted when its barcodes are executed
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            // A row may be deleted only when the helper returns true. Otherwise the user is told
            // that its barcodes were executed.
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
                return true;
            else
                _msgh.MessageBox(MessageType.Narmal, "You cannot delete row because barcodes executed.");
            return false;
        }

        /// <summary>
        /// While Change Qty or Rate or else
        /// purchase row modify processing
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The purchase helper changes the row first, and the base process then works on the
            // changed row.
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        /// <summary>
        /// View transaction
        /// assigns issued and received qty of the viewed transaction
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            // The base view loads the transaction first. Quantities are reassigned only when a
            // view transaction id above zero is set.
            base.ViewTransaction(showWindow);
            if (_configData._editTransDetails._ViewTransId > 0)
            {

                ProductionHelper productionHelper = new ProductionHelper();
                productionHelper.AssingIssuedAndRecQtyInEdit(_configData, FMData);

            }
        }
        /// <summary>
        /// Edit transaction
        /// fills pending ids and assigns issued and received qty of the editing transaction
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            // The base edit loads the transaction. Then, only for an edit id above zero, pending
            // ids are filled before the issued and received quantities are reassigned.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

                ProductionHelper productionHelper = new ProductionHelper();
                productionHelper.AssingIssuedAndRecQtyInEdit(_configData, FMData);
            }
        }

    }
}
