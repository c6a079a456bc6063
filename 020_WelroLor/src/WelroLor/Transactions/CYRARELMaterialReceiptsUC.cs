/*
 * Runs the material receipt screen's save, print, update, cancel, delete and barcode actions on
 * top of the purchase master transaction. The constructor builds a screen functionality list once.
 * Validation, query building, cancel and delete all reuse that list. Save and print validate
 * first, then send one query text to the database helper: the common transaction query followed by
 * a current-stock update. An update first reverses stock and clears stock-ledger rows for the
 * edited id, then adds the prepared update and a fresh stock update. A successful save clears the
 * screen, and a successful update refreshes it.
 */
using CalroVio;
using TellaDex;
using CalveRel.Constants;
using GarbeVik.Helpers;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using BribeVo.BarcodePrinting;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public class CYRARELMaterialReceiptsUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the entries returned by RGFMRDesign, plus any held in the config data. It is
        /// filled once in the constructor and then passed to the validations, query builders,
        /// cancel and delete.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = null;

        public CYRARELMaterialReceiptsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            // The design helper's entries come first, and the config entries are appended after
            // them in the same list.
            this.screenFunctionalityList = new RGFMRDesign(this, fmData).Functionality(_configData);

            // Config entries are optional; when they are null, only the helper's entries are used.
            if (this._configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }
            // Turns off Tab key movement inside the screen's tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        /// <summary>
        /// Checks run in a fixed order, and &amp;&amp; stops at the first failure. The order is:
        /// base checks, the purchase barcode check, the expiry date check for batch products with
        /// expiry, financial accounts, inventory postings, pending set-off postings, and finally
        /// the lots limit. Save, print, update and the BC button all depend on this method.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                CYRARELTransHelper trearmy = new CYRARELTransHelper();
                if (trearmy.PurchaseBarcodeValidation(_configData, FMData))
                {
                    trearmy = new CYRARELTransHelper();
                    if ((trearmy.ExpiryDateValidationForBatchWithExpiryProduct(_configData)) && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && TotalLotsValidation())
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// The check applies only when the effective menu item is purchase set-off and the header's
        /// pending id is above zero; otherwise it returns true. The effective menu item is the base
        /// id when that is above zero, else the screen's own id. Example: TotalLots 8, RaisedLots
        /// 10 and SetoffLots 4 give 6 pending lots, so 8 &gt; 6 shows the alert and fails.
        /// TotalLots 6 would pass.
        /// </summary>
        bool TotalLotsValidation()
        {
            int BaseMId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                BaseMId = FMData.BaseMenuItemId;
            }
            if (BaseMId.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseSetoff)))
            {

                if (_configData._headerData.GetLongTValue(CYRARELColNames.PendingId.ToString()) > 0)
                {
                    int TotalLots = _configData._headerData.GetIntTValue(CYRARELColNames.TotalLots.ToString());
                    int RaisedLots = _configData._headerData.GetIntTValue(CYRARELColNames.RaisedLots.ToString());
                    int SetoffLots = _configData._headerData.GetIntTValue(CYRARELColNames.SetoffLots.ToString());

                    if (TotalLots > (RaisedLots - SetoffLots))
                    {
                        _msgh.MessageBox(Enums.MessageType.Alert, "'Lots: " + TotalLots.ToString() + "' should not be greater then 'Pending Lots: " + (RaisedLots - SetoffLots).ToString() + "'.");
                        return false;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Returns 1 whether or not the save went through. The screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {

            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }

            return 1;
        }


        /// <summary>
        /// The result is null or empty on success and holds a message on failure, also when the
        /// transaction id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // The query is built before the id check. If the check on the current transaction id
            // fails, nothing is sent to the database, and the fixed message returned here counts
            // as a failure in SaveProcess.
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder sbTemp = new StringBuilder();
                sbTemp.AppendLine(commonQuery);
                // The stock update comes after the common query in the same text, so both go to
                // the single save call together.
                sbTemp.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                string res = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sbTemp.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(res);
                return res;
            }

            return "Transaction id check failed.";
        }



        /// <summary>
        /// Shared by SaveTransaction, PrintTransaction and the header BC button. Returns true only
        /// when validation passes and SavingTransaction returns null or empty. A non-empty result
        /// shows a generic alert. A validation failure returns false with no extra message here.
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
                    _msgh.MessageBox(Enums.MessageType.Alert, "Please check the entered values.");
                }

            }
            return false;
        }


        /// <summary>
        /// Prints only after a successful save and a passing id check for the saved voucher series
        /// and number. The screen is cleared only after printing. Returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fsPrint = new LandevelTransPrintProcess();
                    fsPrint.PrintTransactionProcess(this.FMData, _configData, 1);
                    TransClearProcess();
                }


            }
            return true;
        }



        /// <summary>
        /// Returns 0 regardless of the outcome. The screen is refreshed only after a successful
        /// update.
        /// </summary>
        public override int UpdateTransaction()
        {

            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }



        /// <summary>
        /// Requires an edited transaction id above zero, a passing ValidTransaction and a passing
        /// edit check for the stored edit category. The reason window must also return a reason
        /// above zero and non-empty comments; otherwise nothing is written and false is returned.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var fTrans = new FTransUpdateHelper();
                    V2UpdateTransWindow updateWindow = fTrans.UpdateTransactionReasonProcess();

                    if (updateWindow.Reason > 0 && !String.IsNullOrEmpty(updateWindow.Comments))
                    {
                        StringBuilder sbTemp = new StringBuilder();


                        // The order matters. Stock from the old rows is reversed and their
                        // stock-ledger rows are removed before the update query rewrites the
                        // transaction. The stock update then runs against the new rows. All four
                        // queries go in one text to the update call.
                        sbTemp.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        sbTemp.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        sbTemp.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));
                        sbTemp.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                        if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(sbTemp.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(Enums.MessageType.Alert, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Uses the same update path, then prints and refreshes. Nothing is printed when the update
        /// fails.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fsPrint = new LandevelTransPrintProcess();
                fsPrint.PrintTransactionProcess(this.FMData, _configData, 1);
                RefreshTransaction();
            }

            return 0;
        }




        public override int CancelTransaction(bool showWindow)
        {

            CancelTransactionProcess(screenFunctionalityList, showWindow);


            return 0;
        }


        /// <summary>
        /// The cancel helper looks up the header invoice number and writes the transaction id into
        /// _viewModel._transId through the out parameter. Only an id above zero goes on. The stock
        /// reversal query for that id, along with the reason and details from the cancel step, is
        /// passed to the cancel mechanism, whose result is returned.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] BaseMetaData = null;

            FTransCancelHelper transCancelHelper = new FTransCancelHelper();
            var cancel = transCancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(Enums.FCols.InvoiceNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                string cyrarelCurrentstockQuery = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return transCancelHelper.CancelMechanism(this, BaseMetaData, _configData, _viewModel._transId, cancel.VoucherSeries, cancel.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.InvoiceNo.ToString()).ToString(), screenFunctionalityList, cyrarelCurrentstockQuery, cancel.Reason, cancel.Details, showWindow);
            }

            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }


        /// <summary>
        /// Deletion goes ahead only when the id found for the invoice number is above zero and the
        /// barcode check for that transaction passes. Otherwise an information message is shown and
        /// 0 is returned.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {

            string[] BaseMetaData = null;

            FTransDeleteHelper transDeleteHelper = new FTransDeleteHelper();

            var delete = transDeleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.InvoiceNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                if (new CYRARELTransHelper().DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    var cyrarelCurrentstockQuery = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                    return transDeleteHelper.DeleteMechanism(this, BaseMetaData, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.InvoiceNo.ToString()).ToString(), screenFunctionalityList, cyrarelCurrentstockQuery, delete, showWindow);
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.Information, "Barcodes executed. you can not delete the transaction.");
                }

            }
            return 0;
        }


        /// <summary>
        /// A row can be deleted only when the barcode check for the row, the edited transaction id
        /// and the row's BBinId passes, and the row is not flagged IsScheme. A scheme row gets the
        /// same barcode message.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new CYRARELTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id))
            {
                if (!rowData.GetBooleanTValue("IsScheme"))
                {
                    return true;
                }
            }
            _msgh.MessageBox(Enums.MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }


        /// <summary>
        /// After the base edit loads a transaction with an id above zero, pending ids are filled
        /// into the header and body. The body is then passed to the read-only helper with a list
        /// that holds only BasePrice.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                List<string> hide = new List<string>();
                hide.Add(FCols.BasePrice.ToString());
                _dexph.ReadOnlyDevExpBodyOnlySelectedColumns_Simple(_configData, 0, hide);
            }
        }


        /// <summary>
        /// A header button (address starting with H) named BC saves or updates and then prints
        /// barcodes for all rows. The B1 body button BCPrint prints barcodes for the clicked row
        /// only. The base button handling runs afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                var bfd = _fdh.GetBFD(Enums.FTabs.B1.ToString(), _configData);

                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "BC")
                        BCButtonProcess();
                }
                if (columnData.Address.Equals("B1"))
                {
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "BCPrint")
                        {
                            BCPrintProcess(columnData, rowData);
                        }
                    }
                }
            }



            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void BCPrintProcess(CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            List<FTransDynamicData> lstRowData = new List<FTransDynamicData>();
            lstRowData.Add(rowData);

            var bfd = _fdh.GetBFD(Enums.FTabs.B1.ToString(), _configData);
            // Only the clicked row is passed. The header data, null and -1 are the same other
            // arguments BCButtonProcess uses.
            new BarcodePrintHelper().BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, lstRowData, -1);
        }

        /// <summary>
        /// Uses update when an edited id is above zero, and otherwise a save with the automatic
        /// voucher method. After success it prints barcodes for every row in the B1 body grid, then
        /// refreshes an edited transaction or clears a new one. Nothing is printed when saving
        /// fails.
        /// </summary>
        void BCButtonProcess()
        {
            {
                bool save = false;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    save = UpdateProcess();
                }
                else
                {
                    save = SaveProcess(Convert.ToInt32(Enums.VoucherMethod.Auto));
                }
                if (save)
                {
                    var bfd = _fdh.GetBFD(Enums.FTabs.B1.ToString(), _configData);

                    new BarcodePrintHelper().BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, _dexph.GetBodyDataSource(bfd), -1);

                    if (_configData._editTransDetails._EditTransId > 0)
                    {
                        RefreshTransaction();
                    }
                    else
                    {
                        TransClearProcess();
                    }
                }

            }
        }
    }
}
