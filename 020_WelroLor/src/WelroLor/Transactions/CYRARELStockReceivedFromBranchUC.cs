/*
 * Runs a WPF transaction screen for stock received from a branch, built on the purchase master
 * base class. The constructor merges the screen's functionality list once, and the validators,
 * query builders and cancel and delete helpers all reuse it. Save and print go through
 * SaveProcess, which validates and then runs one script made of the common transaction query
 * followed by a current stock update; an empty result string means success. Update rebuilds stock
 * for an edited transaction in one script. Edit, cancel and delete first check, on an offline
 * client, whether the voucher was created after the last sync, and then check its barcodes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRARELStockReceivedFromBranchUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and passed to every validator, the query builders and the
        /// cancel and delete helpers, so all of them see the same functionality entries.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public CYRARELStockReceivedFromBranchUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Entries from the design come first, and any extra entries from the configuration are
            // appended after them; a null configuration list adds nothing.
            screenFunctionalityList = new RGFSRFBDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Mode None turns off Tab-key focus movement inside the configured tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Declared as its own auto-property, so it keeps a value apart from the base
        /// implementation; the save and update calls below read FMData.MenuItemId rather than this
        /// property.
        /// </summary>
        public override int MenuItemId { get; set; }

        #region Buttons

        /// <summary>
        /// Each check runs only if the ones before it passed, so the first failing check decides
        /// the result. SaveProcess and UpdateProcess both call this method before building any
        /// script.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The barcode check is kept outside ValidTransaction in this screen, so save and update do
        /// not run it. It returns true when the barcode quantities match and otherwise shows a
        /// prompt.
        /// </summary>
        public bool ValidTransactionValues()
        {
            CYRARELTransHelper transHelper = new CYRARELTransHelper();

            if (transHelper.BarcodeValidationProcess(this._configData))
                return true;

            _msgh.MessageBox(MessageType.Prompt, "Mismatch of Qty and Barcodes.");

            return false;
        }
        /// <summary>
        /// The form is cleared only after a successful save, so a failed save leaves the entered
        /// data in place; the method returns 1 either way.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        /// <summary>
        /// Returns an empty string on success, and a non-empty string when the trans id check
        /// fails or the database save reports a problem.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the trans id check, so it is built even when that
            // check then fails.
            string operationscript = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(this._viewModel._transId))
            {
                System.Text.StringBuilder script = new System.Text.StringBuilder();

                script.AppendLine(operationscript);

                // The stock update is appended after the transaction query, so it sits later in
                // the same script for the same trans id.
                script.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(this._viewModel._transId));

                // The helper's string is passed back unchanged; SaveProcess treats an empty or
                // null string as success.
                return new GetDataBaseResultHelper().TransactionSaveProcess(script.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
            }
            else
                return "Transaction id check failed.";
        }
        /// <summary>
        /// Returns true only when validation passes and the save returns an empty string. A
        /// non-empty save result shows a generic error, while a validation failure returns false
        /// without any message from this method.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {         
            if (ValidTransaction())
            {
                // An empty result means success.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// Printing happens only after a successful save and a passing trans id check before print;
        /// the form is cleared only after printing. Returns true in every path.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);

                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Refreshes the screen only when the update succeeded, and returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// Runs only in edit mode (edit trans id above 0), after validation and the edit check
        /// pass. The reason window must return a Reason above 0 and non-empty comments; otherwise
        /// the method returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {

                if (ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper u = new FTransUpdateHelper();

                    V2UpdateTransWindow window = u.UpdateTransactionReasonProcess();

                    if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                    {
                        System.Text.StringBuilder UpdateScript = new System.Text.StringBuilder();

                        // The script keeps this order: reverse current stock for the saved
                        // transaction, delete its stock ledger rows, write the update query, and
                        // then run the current stock update again for the same id. All four parts
                        // go to TransactionUpdateProcess as one string.
                        UpdateScript.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));

                        UpdateScript.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                        UpdateScript.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window));
                        
                        UpdateScript.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                        string str = new GetDataBaseResultHelper().TransactionUpdateProcess(UpdateScript.ToString(), _configData._editTransDetails._EditTransId, this.FMData.MenuItemId);

                        if (string.IsNullOrEmpty(str))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);

                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");


                    }
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // Printing is reached only after UpdateProcess returns true, and the screen is
                // refreshed after printing.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }

            return 0;
        }

        #region Validations for Offline Client
        /// <summary>
        /// Only an offline client is checked; any other mode or login type returns true at once.
        /// For an offline client it returns true only when the query returns "1", meaning a
        /// TransDownloadAndUpload sync record whose date and time are not later than the voucher's
        /// creation date and time. Example: last sync at 10:00 and voucher created at 10:05 gives
        /// "1", so the voucher is allowed; a voucher created at 09:55 does not give "1".
        /// </summary>
        private bool ValidationForOfflineClient(long editTransId)
        {
            if (LoginUserSession._dataBaseMode == "Offline" && LoginUserSession._LType == "Client")
            {
                // Styles 23 and 8 format the date part and the time part as text, which are joined
                // and cast back to one DATETIME so the two records can be compared.
                string syncTimeDetails = "select 1 as Result\r\nfrom Sync_LastSyncDetails a\r\njoin dbo.Sync_VoucherData b on \r\nCAST(CONVERT(VARCHAR, a.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, a.CreatedTime, 8) AS DATETIME) <=\r\nCAST(CONVERT(VARCHAR, b.CreatedDate, 23) + ' ' + CONVERT(VARCHAR, b.CreatedTime, 8) AS DATETIME)\r\nwhere TaskName ='TransDownloadAndUpload' and TransId = " + editTransId.ToString() + "";

                // Any value other than "1" falls through to return false.
                if (new GetDataBaseResultHelper().GetResultFromDB(syncTimeDetails).Equals("1"))
                    return true;
            }
            else
                return true;

            return false;
        }

        /// <summary>
        /// Runs the sync check first, then the base validation, then the barcode check. If all
        /// pass, the From_Bin header element is disabled for the edit.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            bool voucherSyncStatus = ValidationForOfflineClient(editTransId);
            if (voucherSyncStatus)
            {
                if (base.ValidateEditTranaction(editTransId))
                {
                    CYRARELTransHelper helper = new CYRARELTransHelper();

                    if (helper.DeleteTransactionValidationForStockTransferBarcodes(editTransId) == false)
                    {
                        _msgh.MessageBox(MessageType.Error, "Barcodes executed you cannot edit the transaction.");

                        return false;
                    }
                    // The source bin is looked up by the FCols.From_Bin name here; the transfer
                    // screen uses the BinId column instead.
                    FTransValuesData data = _configData._headerData.GetValue(FCols.From_Bin.ToString());

                    if (data != null && data.Element != null && data.Element is UIElement)
                    {
                        UIElement element = data.Element as UIElement;
                        if (element != null)
                            element.IsEnabled = false;
                    }
                    return true;
                }
                return false;
            }
            else
                _msgh.MessageBox(MessageType.Error, "you cannot edit this transaction, why because voucher synchronized to main server.");
            // This path is reached only when the sync check failed, so it returns false.
            return voucherSyncStatus;
        }

        /// <summary>
        /// The result of the process is discarded and 0 is returned.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            this.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The helper writes the chosen transaction into _viewModel._transId through the out
        /// parameter; a value of 0 or less ends the method with 0. Cancel uses the input-barcode
        /// check, while edit and delete use the stock-transfer barcode check.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Passed to CancelMechanism as null.
            string[] outXml = null;

            V2CancelTransWindow window = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (ValidationForOfflineClient(_viewModel._transId))
                {

                    if (new CYRARELTransHelper().DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                    {
                        System.Text.StringBuilder pendingCancelQuery = new System.Text.StringBuilder();

                        // Builds the stock-reversal query from a new helper instance rather than
                        // the _rgfcsh field used by save and update. It is passed to
                        // CancelMechanism as the pending query, along with the window's series,
                        // number, reason and details.
                        pendingCancelQuery.AppendLine(new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                        return (new FTransCancelHelper().CancelMechanism(this,
                            outXml, _configData, _viewModel._transId,
                            window.VoucherSeries, window.VoucherNo, FMData,
                            _configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), screenFunctionalityList, pendingCancelQuery.ToString(), window.Reason, window.Details, showWindow));
                    }
                    else
                        _msgh.MessageBox(MessageType.Prompt, "Barcodes executed. you can not cancel the transaction.");
                }
                else
                    _msgh.MessageBox(MessageType.Error, "you cannot cancel this transaction, why because voucher synchronized to main server.");

            }
            return 0;
        }
        #endregion

        #region Delete Transaction
        public override int DeleteTransaction(bool showWindow)
        {
            this.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Follows the same order as cancel: pick the transaction, run the offline sync check, run
        /// the stock-transfer barcode check, then hand the stock-reversal query and the window to
        /// DeleteMechanism.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] outXml = null;

            V2DeleteTransWindow window = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (ValidationForOfflineClient(_viewModel._transId))
                {
                    if (new CYRARELTransHelper().DeleteTransactionValidationForStockTransferBarcodes(_viewModel._transId))
                    {
                        System.Text.StringBuilder pendingDeleteQuery = new System.Text.StringBuilder();

                        pendingDeleteQuery.AppendLine(new WelroLor.Transactions.CYRARELHelpers.CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                        return (new FTransDeleteHelper().DeleteMechanism(this, outXml, _configData, _viewModel._transId, FMData,
                            _configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), screenFunctionalityList, pendingDeleteQuery.ToString(), window, showWindow));
                    }
                    else
                        _msgh.MessageBox(MessageType.Prompt, "Barcodes executed. you can not delete the transaction.");
                }
                else
                    _msgh.MessageBox(MessageType.Error, "you cannot delete this transaction, why because voucher synchronized to main server.");

            }
            return 0;
        }
        #endregion Delete Transaction

        /// <summary>
        /// The base method loads the edit first, so the pending ids are filled only once an edit id
        /// above 0 is set.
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
