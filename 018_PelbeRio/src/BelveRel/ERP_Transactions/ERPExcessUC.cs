/*
 * Runs save, print, update, cancel and delete for a stock-posting transaction screen. Save and
 * update both validate first, then join SQL query text, including current-stock queries, into one
 * batch that a database helper executes; an empty returned message means success. The
 * functionality list built in the constructor is passed to every validation, query and delete
 * step. Save and print clear the screen after success, while update and update-print refresh it.
 */
using BelveRel.ERPTransactions;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERP_Transactions
{
    public class ERPExcessUC : ERPPurchaseMasterTransaction
    {
        private List<TransData.ScreenLevelFunctionalityData> screenFunctionalityList;

        public ERPExcessUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Screen-level rules from the design class come first, and any list already in the
            // configuration is appended after them; a null list is skipped.
            screenFunctionalityList = new ERPTransactions.ERPExcessDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab key movement inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId { get; set; }

        public override bool ValidTransaction()
        {
            // The checks short-circuit in order, so a later validation runs only when every
            // earlier one has passed.
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) 
                )
            {
                return true;
            }            
            return false;
        }
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save succeeded; the screen is cleared only on success.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }            
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string commonTransQueries = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);//--Transaction
            // The stock query is added and the batch sent only when the transaction id passes this
            // check; otherwise a fixed non-empty message is returned.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder stockQueries = new System.Text.StringBuilder();
                stockQueries.AppendLine(commonTransQueries);
                // Stock queries follow the common transaction queries in the same batch, so they
                // run after them.
                stockQueries.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                // The helper's message is returned as is; null or empty is read by SaveProcess as
                // success.
                string message = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(stockQueries.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(message);
                return message;              
            }
            // A non-empty message is returned when the trans id check fails, so SaveProcess
            // reads it as a failure.
            return "Transaction id check failed.";
        }
        public bool SaveProcess(int voucherMethod)
        {
            // A failed validation returns false without any prompt from this method, while a
            // failed save shows a generic message box.
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Please check the entered values.");
                }
            }
            return false;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a transaction id that passes the check against
            // voucher series and number; the method returns true in every case.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    //-----------Printing Process Start-------------
                    FI_TransDesigner.Helpers.LandevelTransPrintProcess printingProcess = new FI_TransDesigner.Helpers.LandevelTransPrintProcess();
                    printingProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();

                    //-----------Printing Process End-------------
                }
            }
            return true;
        }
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
            // The conditions short-circuit left to right, so the edit id must be positive before
            // validation or the edit check runs.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && (new FI_TransDesigner.Helpers.LandevelTransEditProcess()).CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FI_TransDesigner.Helpers.FTransUpdateHelper fUpdateHelper = new FI_TransDesigner.Helpers.FTransUpdateHelper();
                //--------Update Reason-------
                FI_TransDesigner.OtherWindows.V2UpdateTransWindow updateData = fUpdateHelper.UpdateTransactionReasonProcess();

                // Without a reason above zero and non-empty comments, no query runs and the update
                // reports false.
                if (updateData.Reason > 0 && !string.IsNullOrEmpty(updateData.Comments))                
                {
                    // The batch runs in this order for the edit id: the current-stock query for
                    // deletion, the stock ledger row deletion, the update query, and then the
                    // current-stock updation. The two stock steps wrap the update.
                    System.Text.StringBuilder queries = new System.Text.StringBuilder();
                    queries.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));

                    //------Deletion process-------
                    queries.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                    //------Update Process-------
                    queries.AppendLine(new FI_TransDesigner.Helpers.LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateData));

                    //---UpdatedCurrentStock---
                    queries.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    //------Execute queries-------
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(queries.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes; returns 0 either way.
            if (UpdateProcess())
            {
                //Print Condition
                FI_TransDesigner.Helpers.LandevelTransPrintProcess printingProcess = new FI_TransDesigner.Helpers.LandevelTransPrintProcess();
                printingProcess.PrintTransactionProcess(FMData, _configData, 1);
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

        public override int DeleteTransactionProcess(List<TransData.ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Only the barcode details table is named here for deletion.
            string[] tables = new string[1];
            tables[0] = ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString();
            FI_TransDesigner.Helpers.FTransDeleteHelper _dh = new FI_TransDesigner.Helpers.FTransDeleteHelper();
            // The delete window writes the chosen transaction id into _viewModel._transId through
            // the out parameter; the header Date value is passed as text.
            FI_TransDesigner.Helpers.V2DeleteTransWindow win = _dh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(CalroVio.Enums.FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            // A transaction id of zero or less skips the delete and returns 0.
            if (_viewModel._transId > 0)
            {
                System.Text.StringBuilder queries = new System.Text.StringBuilder();

                // The stock deletion query is passed to DeleteMechanism together with the table
                // list and the same transaction id.
                queries.AppendLine(new ERPTransactions.ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                return _dh.DeleteMechanism(this, tables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(CalroVio.Enums.FCols.Date.ToString()).ToString(), screenFunctionalityList, queries.ToString(), win, showWindow);
            }
            return 0;
        }

        public override bool RowDeleteValidations(TransData.FTransDynamicData rowData)
        {
            // Row deletion goes ahead only when the barcode check returns true; otherwise a
            // message box is shown and false blocks the delete.
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData) == true)
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Question, "You cannot delete row because barcodes executed.");
            return false;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when the base edit leaves a positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
