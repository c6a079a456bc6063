/*
 * Handles save, update, print, edit, cancel and delete for a stock-received-from-bin voucher whose
 * rows also feed current stock queries. Save runs ValidTransaction, then sends the view model's
 * common query followed by RGFFCurrentStockUpdationQuery for the new id as one batch. Update
 * prepends _rgfcsh queries for the edited id, then the update query, then the same updation query.
 * Edit, cancel and delete first pass ValidationForOfflineClient, which blocks an offline client
 * unless a matching sync record is found. A barcode check then runs before any query is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using static WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper;

namespace WelroLor.Transactions
{
    public class CYRARELStockReceivedFromBinUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Entries from RGFSRFBinDesign come first, then any entries from _configData.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
        public CYRARELStockReceivedFromBinUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new RGFSRFBinDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
     
        /// <summary>
        /// An auto-property: the value is stored on this class, and base.MenuItemId is neither read
        /// nor written through it.
        /// </summary>
        public override int MenuItemId { get; set; }
        /// <summary>
        /// Base validation plus the financial, inventory and pending set-off checks, with no amount
        /// adjustment check here. The &amp;&amp; chain stops at the first failing check.
        /// SaveProcess and UpdateProcess both use this method.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Wraps CYRARELTransHelper.BarcodeValidationProcess and shows an information message when
        /// it returns false.
        /// </summary>
        public bool ValidTransactionValues()
        {
            CYRARELTransHelper th = new CYRARELTransHelper();
            if (th.BarcodeValidationProcess(_configData))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
            }
            return false;
        }

        /// <summary>
        /// Always returns 1. The screen is cleared with TransClearProcess only after a successful
        /// save.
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
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                var queryStr = new StringBuilder();
                queryStr.AppendLine(query);

                // The stock updation query for the new id follows the common query, so both go to
                // TransactionSaveProcess in one batch.
                queryStr.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(queryStr.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // A non-empty string here makes SaveProcess show its error message.
            return "Transaction id check failed.";
        }
        /// <summary>
        /// Returns true only when ValidTransaction passes and the database helper returns an empty
        /// string.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                   _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Saves first. Prints and clears only when the save worked and the view model confirms the
        /// id, series and number. Returns true in all cases.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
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
        /// Needs an edit id above 0, a passing ValidTransaction, the edit pre-check, and a reason
        /// window with a reason above 0 and non-empty comments. Any failed step returns false. Only
        /// a failed database update shows a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper fuh = new FTransUpdateHelper();
                        V2UpdateTransWindow vutw = fuh.UpdateTransactionReasonProcess();
                        if (vutw.Reason > 0 && !string.IsNullOrEmpty(vutw.Comments))
                        {
                            var queryStr = new StringBuilder();

                            // The batch runs in a fixed order.
                            // CYRARELUpdateFcurrentStockQueryInDelete and
                            // DeletedAllRowsFromStockLedgerQuery for the edited id come first, so
                            // their statements run before the update query's.
                            // RGFFCurrentStockUpdationQuery comes last and runs after them.
                            queryStr.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));

                            queryStr.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                            queryStr.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, vutw));
                             

                            queryStr.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                            // An empty result means success, as in save.
                            var result = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(queryStr.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                 return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only after a successful update, then refreshes. Returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Returns true at once unless the session is an offline client. For an offline client, the
        /// query looks for a Sync_LastSyncDetails row for task TransDownloadAndUpload whose date
        /// and time are at or before the voucher's in Sync_VoucherData. The result must be the
        /// string "1". Example: a voucher stamped 10:15 with a sync row at 09:00 gives "1" and
        /// true. With only a sync row at 11:00, no row returns and the method gives false.
        /// </summary>
        private bool ValidationForOfflineClient(long editTransId)
        {
            if (LoginUserSession._dataBaseMode == "Offline" && LoginUserSession._LType == "Client")
            {
                // Date and time sit in separate columns. Each side joins them with CONVERT styles
                // 23 (yyyy-mm-dd) and 8 (hh:mi:ss), then casts the text to DATETIME before
                // comparing.
                var queryStr = "select 1 as Result\r\n" +
                    "from Sync_LastSyncDetails a\r\n" +
                    "join dbo.Sync_VoucherData b on \r\n" +
                    "CAST(CONVERT(VARCHAR, a.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, a.CreatedTime, 8) AS DATETIME) <=\r\n" +
                    "CAST(CONVERT(VARCHAR, b.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, b.CreatedTime, 8) AS DATETIME)\r\n" +
                    "where TaskName ='TransDownloadAndUpload' and TransId = " + editTransId.ToString();
                var result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(queryStr);
                if (result.Equals("1"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks run in order: the offline-client check, the base check, then the stock transfer
        /// barcode check. Any failure stops the rest. On success the branch field is disabled, so
        /// the branch cannot be changed while editing.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            bool result = ValidationForOfflineClient(editTransId);
            if (result)
            {
                if (base.ValidateEditTranaction(editTransId))
                {
                    CYRARELTransHelper th = new CYRARELTransHelper();
                    var val = th.DeleteTransactionValidationForStockTransferBarcodes(editTransId);
                    if (!val)
                    {
                        _msgh.MessageBox(MessageType.Error, "Barcodes executed you cannot edit the transaction.");
                        return val;
                    }
                    // The branch element is disabled only when the header holds one and it is a
                    // UIElement. The edit still proceeds without it.
                    var ele = _configData._headerData.GetValue(FCols.BranchId.ToString());
                    if (ele != null)
                    {
                        if (ele.Element != null)
                        {
                            if (ele.Element is UIElement)
                            {
                                var ele1 = ele.Element as UIElement;
                                if (ele1 != null)
                                {
                                    ele1.IsEnabled = false;
                                }
                            }
                        }
                    }
                    // val is true here, because the false case returned above.
                    return val;
                }
                return false;

            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "you cannot edit this transaction, why because voucher synchronized to main server.");
                return result;
            }
        }

        /// <summary>
        /// The process result is discarded, so this always returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel helper hands the voucher id back through _viewModel._transId. An id above 0
        /// must then pass the offline-client check and the input barcode check before the stock
        /// query is built.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] procedures = null;
            FTransCancelHelper ftc = new FTransCancelHelper();
            V2CancelTransWindow vctw = ftc.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (ValidationForOfflineClient(_viewModel._transId))
                {
                    CYRARELTransHelper th = new CYRARELTransHelper();
                    if (th.DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                    {

                        var queryStr = new StringBuilder();
                        // The CYRARELUpdateFcurrentStockQueryInDelete query for the voucher is the
                        // only extra query given to CancelMechanism. The cancel window's series,
                        // number, reason and details go with it.
                        queryStr.AppendLine(new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                        return ftc.CancelMechanism(this, procedures, _configData, _viewModel._transId, vctw.VoucherSeries, vctw.VoucherNo,
                            FMData, _configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), screenFunctionalityList,
                            queryStr.ToString(), vctw.Reason, vctw.Details, showWindow);

                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not cancel the transaction.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "you cannot cancel this transaction, why because voucher synchronized to main server.");
                }
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// Same flow as cancel, except it uses DeleteTransactionValidationForStockTransferBarcodes,
        /// the barcode check ValidateEditTranaction also uses.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] procedures = null;
            FTransDeleteHelper ftc = new FTransDeleteHelper();
            V2DeleteTransWindow vctw = ftc.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (ValidationForOfflineClient(_viewModel._transId))
                {
                    CYRARELTransHelper th = new CYRARELTransHelper();
                    if (th.DeleteTransactionValidationForStockTransferBarcodes(_viewModel._transId))
                    {

                        var queryStr = new StringBuilder();
                        // The same stock query is the only extra query given to DeleteMechanism,
                        // together with the whole delete window result.
                        queryStr.AppendLine(new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                        return ftc.DeleteMechanism(this, procedures, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransCode.ToString()).ToString(), screenFunctionalityList, queryStr.ToString(), vctw, showWindow);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not delete the transaction.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "you cannot delete this transaction, why because voucher synchronized to main server.");
                }
            }

            return 0;
        }

        /// <summary>
        /// After the base loads the voucher, pending ids are filled for header and body only when
        /// an edit id is set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

            }
        }
    }
}
