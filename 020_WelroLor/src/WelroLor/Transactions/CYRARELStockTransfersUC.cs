/*
 * Runs a WPF stock transfer screen between two bins, with the same save, print, update, cancel and
 * delete flow as the branch receipt screen. Validation here also requires different source and
 * target bins and runs the barcode check. Cancel and delete skip the offline sync check and use
 * only the stock-transfer barcode check. It also blocks row deletion when a row's barcodes were
 * executed, and passes row edits to a modify helper.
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
    public class CYRARELStockTransfersUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and shared by the validators, the query builders and the
        /// cancel and delete helpers.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public CYRARELStockTransfersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design's entries come first, and non-null configuration entries are appended
            // after them.
            screenFunctionalityList = new RGFSTDesign(this).Functionality(_configData);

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
        /// Both the getter and the setter forward to the base property, so this override keeps no
        /// value of its own.
        /// </summary>
        public override int MenuItemId
        { get => base.MenuItemId; set => base.MenuItemId = value; }
        

        #region Buttons

        /// <summary>
        /// The checks run in order and stop at the first failure: base checks, then different bins,
        /// then barcodes, then the three posting validations.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && BinValidation())
            {
                CYRARELTransHelper transHelper = new CYRARELTransHelper();

                if (transHelper.BarcodeValidationProcess(this._configData) && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares only the Id values of the two header lookups. Example: from-bin 5 and to-bin 7
        /// pass; 5 and 5 show an error and return false.
        /// </summary>
        private bool BinValidation()
        {
            long fromBinId = _configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id;
            long toBinId = _configData._headerData.GetCMDTValue(CYRARELColNames.ToBinId.ToString()).Id;
            if (fromBinId != toBinId)
                return true;

            _msgh.MessageBox(MessageType.Error, "FromBin and ToBin should not be equal.");
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded; the form is cleared only on success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        /// <summary>
        /// Returns an empty string on success, and a non-empty string when the trans id check fails
        /// or the save reports a problem.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string operationscript = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(this._viewModel._transId))
            {
                System.Text.StringBuilder script = new System.Text.StringBuilder();

                script.AppendLine(operationscript);

                // The stock update is appended after the transaction query, within the same script
                // and for the same trans id.
                script.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(this._viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(script.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
            }
            else
                return "Transaction id check failed.";
        }
        /// <summary>
        /// Returns true only when validation passes and the save returns an empty string; a
        /// non-empty result shows a generic error.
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
        /// Saves first, then prints only if the trans id check before print passes; clears the form
        /// after printing. Returns true in every path.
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
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// Requires edit mode, validation, the edit check, and a reason window with a Reason above
        /// 0 and non-empty comments. The script reverses stock, deletes the stock ledger rows,
        /// writes the update, and then updates stock again, in that order.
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
        /// <summary>
        /// Prints only after UpdateProcess succeeds, then refreshes the screen; returns 0 either
        /// way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }

            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            this.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// A trans id of 0 or less from the cancel window ends the method with 0. This screen has
        /// no offline sync check before the barcode check.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] outXml = null;

            V2CancelTransWindow window = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (new CYRARELTransHelper().DeleteTransactionValidationForStockTransferBarcodes(_viewModel._transId))
                {
                    System.Text.StringBuilder pendingCancelQuery = new System.Text.StringBuilder();

                    // Uses the shared _rgfcsh field to build the stock-reversal query passed to
                    // CancelMechanism.
                    pendingCancelQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                    return (new FTransCancelHelper().CancelMechanism(this,
                        outXml, _configData, _viewModel._transId,
                        window.VoucherSeries, window.VoucherNo, FMData,
                        _configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), screenFunctionalityList, pendingCancelQuery.ToString(), window.Reason, window.Details, showWindow));
                }
                else
                    _msgh.MessageBox(MessageType.Prompt, "Barcodes executed. you can not cancel the transaction.");
            }
            return 0;
        }
        /// <summary>
        /// The result of the process is discarded and 0 is returned.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            this.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Unlike the branch receipt screen, there is no offline sync check. After the base
        /// validation and the barcode check pass, the BinId header element is disabled so the
        /// source bin stays fixed during the edit.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {

                CYRARELTransHelper helper = new CYRARELTransHelper();

                if (helper.DeleteTransactionValidationForStockTransferBarcodes(editTransId) == false)
                {
                    _msgh.MessageBox(MessageType.Error, "Barcodes executed you cannot edit the transaction.");

                    return false;
                }

                FTransValuesData data = _configData._headerData.GetValue(CYRARELColNames.BinId.ToString());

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
        #endregion
        /// <summary>
        /// Same order as cancel: the window supplies the trans id, then the stock-transfer barcode
        /// check runs, then DeleteMechanism receives the stock-reversal query and the window.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] outXml = null;

            V2DeleteTransWindow window = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (new CYRARELTransHelper().DeleteTransactionValidationForStockTransferBarcodes(_viewModel._transId))
                {
                    System.Text.StringBuilder pendingDeleteQuery = new System.Text.StringBuilder();

                    pendingDeleteQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                    return (new FTransDeleteHelper().DeleteMechanism(this,
                        outXml, _configData, _viewModel._transId,
                        FMData,
                        _configData._headerData.GetStringTValue(FCols.Voucher_No.ToString()).ToString(), screenFunctionalityList, pendingDeleteQuery.ToString(), window, showWindow));
                }
                else
                    _msgh.MessageBox(MessageType.Prompt, "Barcodes executed. you can not delete the transaction.");
            }
            return 0;
        }

        #region Delete Row
        /// <summary>
        /// Allows deleting the row only when no barcodes of it were executed.
        /// </summary>
        /// <param name="rowData">Row to delete</param>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {


            // The helper receives the row, the current edit trans id and the header BinId; a true
            // result allows the delete, and any other result shows a prompt and returns false.
            if (new CYRARELTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData,_configData._editTransDetails._EditTransId,_configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id))
                return true;
            _msgh.MessageBox(MessageType.Prompt, "You cannot delete row because barcodes executed.");

            return false;
        }
        #endregion

        #region Modify Row

        /// <summary>
        /// The helper is given this screen, the config data and null for its last argument; the
        /// method returns the same rowData object it passed in.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new CYRARELModifyHelper().ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData, null);

            return rowData;
        }

        #endregion

        /// <summary>
        /// Pending ids for the header and body are filled only after the base edit sets an edit
        /// trans id above 0.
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
