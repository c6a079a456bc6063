/*
 * Runs a purchase-side voucher screen on top of ERPPurchaseMasterTransaction: validation, save,
 * print, update, cancel, delete, row edits and barcode entry. The constructor builds
 * screenFunctionalityList once, and every validation, save, update, cancel and delete call passes
 * it on. Save and print both go through SaveProcess, which validates and then runs
 * SavingTransaction. Update and update-print both go through UpdateProcess. Saves and updates
 * append current-stock queries to the voucher query, so both go to the database in one query
 * string. Failures are shown in message boxes, not returned.
 */
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using BelveLin.Helpers;

namespace BelveRel.ERPTransactions
{
    public class ERPMaterialReceiptsUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Screen-level rules from ERPMRDesignUC plus any configured in _configData, built once in
        /// the constructor.
        /// </summary>
        List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;
        public ERPMaterialReceiptsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design helper's list comes first and configured entries are appended after it;
            // when _configData.screenFunctionalityList is null, only the design list is used.
            screenFunctionalityList = new ERPMRDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // With KeyboardNavigationMode.None, the Tab key does not move focus among the elements
            // inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }

        #region Save

        /// <summary>
        /// Runs the base checks, then financial accounts, inventory postings and pending set-off
        /// postings, stopping at the first failure; true only when all four pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whatever the outcome; success or failure is reported inside SaveProcess, and
        /// the screen is cleared only after a successful save.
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
        /// Builds the common voucher query and, when CheckTransId accepts the id, appends the
        /// current-stock update for that id and saves both as one string. An empty result from
        /// TransactionSaveProcess means success; when the id check fails, it returns null without
        /// saving.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder Q = new StringBuilder();
                Q.AppendLine(query);
                Q.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(Q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// String.IsNullOrEmpty treats the null from a rejected id the same as an empty success
        /// string, so a positive _transId is the check that remains; any other outcome shows a
        /// warning.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (String.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Saves first and prints only when the save succeeded and CheckTransIdBeforePrint confirms
        /// the saved series and number; the screen is then cleared. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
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

        /// <summary>
        /// The edit-id test is evaluated first, so validation does not run on a screen not loaded
        /// for editing. The user must then give a reason above zero and non-empty comments;
        /// otherwise it returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess eProcess = new LandevelTransEditProcess();
                if (eProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();
                    V2UpdateTransWindow reason = fUpdateHelper.UpdateTransactionReasonProcess();
                    if (reason.Reason > 0 && !String.IsNullOrEmpty(reason.Comments))
                    {
                        // One query string, in this order: the delete-side current-stock query for
                        // the edited id, removal of its stock-ledger rows, the voucher update,
                        // then the current-stock update for the same id. New steps must keep the
                        // stock queries around the update in this order.
                        StringBuilder query = new StringBuilder();
                        query.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        query.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        query.AppendLine(eProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reason));
                        query.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        if (String.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then reloads through RefreshTransaction; returns
        /// 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion

        #region Cancel

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Delete

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete helper reads the header's TransId, collects a reason (in a window when
        /// showWindow is set) and writes the resolved id into _viewModel._transId. Deletion goes on
        /// only for a positive id that passes the barcode check. The current-stock delete query is
        /// then handed to DeleteMechanism as the extra query, with the barcode details table listed
        /// as an attached table.
        /// </summary>
        public override int DeleteTransactionProcess(List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] attachTables = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper fDelHelp = new FTransDeleteHelper();
            V2DeleteTransWindow reason = fDelHelp.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (new ERPTransHelper().DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    string fOtherQuery = string.Empty; 
                    fOtherQuery = new BelveRel.ERPTransactions.ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                    return fDelHelp.DeleteMechanism(this, attachTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), screenFunctionalityList, fOtherQuery, reason, showWindow);
                }
                else
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Barcodes executed. you can not delete the transaction.");
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Allows deleting the row only when CheckBarcodesExecutedWhileDeleteRow returns true;
        /// otherwise the user is told and false is returned.
        /// </summary>
        public override bool RowDeleteValidations(FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }

        #region Edit


        public override FI_TransDesigner.TransData.FTransDynamicData ModifyRowProcess(List<CalveRel.Constants.TransColumnPropertiesData> colsList, FI_TransDesigner.TransData.FTransDynamicData rowData, string currentCellValue)
        {
            // The purchase modify helper runs before the base row processing, whose result is
            // returned.
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
               // Runs only for a voucher loaded for editing, after the base edit has loaded its
               // data.
               _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        /// <summary>
        /// Enter in the BarCode column runs the barcode process without bin and returns 0. Enter in
        /// any other column goes to the base handler, whose result is returned. Other keys, or a
        /// null columnData, fall through to record the sender as LastUIElement, which the
        /// base-handler branch skips.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FI_TransDesigner.TransData.FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return && columnData != null)
            {
                if(columnData.ColumnName.Equals(FCols.BarCode.ToString()))
                {
                    new ERPHelper().ProductBarcodeProcessWithoutBin(_configData);
                }
                else
                {
                    return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
                }
            }
            LastUIElement = sender;
            return 0;
        }
    }
}
