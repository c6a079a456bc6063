/*
 * Runs a purchase voucher screen on top of the purchase master transaction, with barcode scanning,
 * barcode printing and a duplicate reference bill number check. The constructor first sets the
 * IsOSByDefault header flag from the menu item, then builds the functionality list that every
 * validation, save, update and delete call receives. Saving and updating pass ValidTransaction and
 * RefBillNoValidation before the SQL batch is sent through the database helper, where an empty
 * result means success. Barcode entry, row deletion and deletion of the whole voucher check
 * barcode state through ERPTransHelper. Each time the screen is cleared, SetOSValue runs again so
 * the flag is back for the next voucher.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using TellaDex;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using BribeVo.BarcodePrinting;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Written To Display ERPPurchase Module,
    /// The Voucher With Multi Product Barcode Scanning And Parameter Adding
    /// </summary>
    public class ERPPurchaseVoucherUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Functionality rules from the ERPPVDesignUC layout plus any extra entries in _configData,
        /// passed to every validation, save, update, cancel and delete call.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public ERPPurchaseVoucherUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            // The flag is set before the design object builds the functionality list from
            // _configData.
            SetOSValue();
            screenFunctionalityList = new ERPPVDesignUC(this, fmData).Functionality(_configData);
            // if the user adding batch functionalities we are going to Assign that also
            if (_configData.screenFunctionalityList != null)
            {
                // Extra entries are appended after the design's own entries; AddRange keeps
                // duplicates.
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, Tab presses do not move focus among the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        /// <summary>
        /// Sets IsOSByDefault to true only when the effective menu item is PurchaseOrder, and to
        /// false otherwise. A positive BaseMenuItemId takes precedence over MenuItemId. Example:
        /// MenuItemId 50 with BaseMenuItemId equal to PurchaseOrder gives true. BaseMenuItemId 0
        /// falls back to MenuItemId 50, which gives false unless 50 is PurchaseOrder.
        /// </summary>
        private void SetOSValue()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
            {
                menuItemId = this.FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PurchaseOrder)))
                _configData._headerData.AssignKeyValue(FCols.IsOSByDefault.ToString(), true);
            else
                _configData._headerData.AssignKeyValue(FCols.IsOSByDefault.ToString(), false);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // After handling the base _configData.tabControl loaded or not, then we are going to handle our logic
            base.BaseTransaction_Loaded(sender, e);
        }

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
        /// The checks short-circuit in this order: base checks, the purchase barcode check for the
        /// selected account, financial accounts, inventory postings, pending balance quantity, then
        /// pending set-off postings. The first failure returns false.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                long _cItemId = _configData._headerData.GetCMDTValue(FCols.AccountName.ToString()).Id;
                ERPTransHelper ERPHelper = new ERPTransHelper();
                if (ERPHelper.PurchaseBarcodeValidation(_configData, _cItemId, FMData))
                {
                    if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                        && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                        && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesOrder))
                        && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true, allowing the save, unless three things all hold: the user option against
        /// duplicate ref bill numbers for the same party is on, RefBillNo is non-empty, and the
        /// header holds AccountId. In that case it asks the database whether an FHeader row already
        /// has the same AccountId and RefBillNo, and returns false if one does.
        /// </summary>
        private bool RefBillNoValidation()
        {
            bool retValue = true;
            if (LoginUserOptions.DoNotAllowDuplicateRefBillNoForSamePartyInPurchase)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.RefBillNo.ToString())))
                {
                    if (_configData._headerData._MyDict.ContainsKey(FCols.AccountId.ToString()))
                    {
                        if (_configData._editTransDetails._EditTransId > 0)
                        {
                            // In edit mode the current TransId is excluded, so a voucher never
                            // matches itself. Single quotes in RefBillNo are doubled so the value
                            // stays inside the SQL string literal. The query returns 1 for a match
                            // and 0 otherwise.
                            string query = "if Exists( select * from dbo.FHeader h where h.AccountId = "
                                        + _configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id
                                        + " and h.TransId != " + _configData._editTransDetails._EditTransId
                                        + " and h.RefBillNo = '" + _configData._headerData.GetStringTValue(FCols.RefBillNo.ToString()).Replace("'", "''")
                                        + "') select 1 else select 0";
                            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
                            // In edit mode an empty result counts as a duplicate and gives false;
                            // "0" gives true and "1" gives false.
                            if (string.IsNullOrEmpty(res))
                                retValue = false;
                            else if (res == "0")
                                retValue = true;
                            else
                                retValue = false;
                        }
                        else
                        {
                            string query = "if Exists( select * from dbo.FHeader h  where h.AccountId = "
                                        + _configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id
                                        + " and h.RefBillNo = '" + _configData._headerData.GetStringTValue(FCols.RefBillNo.ToString()).Replace("'", "''")
                                        + "') select 1 else select 0";
                            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
                            // For a new voucher an empty result allows the save; "1" blocks it and
                            // "0" allows it.
                            if (!string.IsNullOrEmpty(res))
                            {
                                if (res == "0")
                                    retValue = true;
                                else
                                    retValue = false;
                            }
                            else
                            {
                                retValue = true;
                            }
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns 1 on every path. After a successful save, the screen is cleared and SetOSValue
        /// reapplies IsOSByDefault for the next voucher.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
                SetOSValue();
            }
            return 1;
        }
        /// <summary>
        /// Returns null or empty on success and an error text otherwise. The stock update goes in
        /// the same batch as the main query, for the same id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var mainQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(mainQuery);
                sb.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // A failed id check returns non-empty text, which SaveProcess treats as a failed save.
            return "Transaction id check failed.";
        }
        /// <summary>
        /// Public save path, also called by BCButtonProcess with voucherMethod 0. The ref bill
        /// check runs only after ValidTransaction passes, and a duplicate gets its own message. A
        /// write error or a non-positive transaction id gets the generic one.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (RefBillNoValidation())
                {
                    if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                    {
                        if (_viewModel._transId > 0)
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                }
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // The HSN tax summary is gathered before printing. The method returns true whether or
            // not anything was saved or printed.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    LandevelTransPrintProcess PP = new LandevelTransPrintProcess();
                    PP.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    SetOSValue();
                }
            }
            return true;
        }


        /// <summary>
        /// Purpose : To Update Transaction.
        /// </summary>
        /// <returns></returns>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update; the return value is 0 either
            // way.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Same update path as a plain save, with the ref bill check between validation and the
        /// edit-category check. The batch reverses stock and deletes stock ledger rows for the
        /// stored voucher before rewriting it, then reapplies stock from the new rows.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (RefBillNoValidation())
                    {
                        LandevelTransEditProcess FTEP = new LandevelTransEditProcess();
                        if (FTEP.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                        {
                            FTransUpdateHelper TUH = new FTransUpdateHelper();
                            V2UpdateTransWindow _UTW = TUH.UpdateTransactionReasonProcess();
                            // A zero Reason or empty Comments ends the update with false and no
                            // message.
                            if ((_UTW.Reason > 0) && !string.IsNullOrEmpty(_UTW.Comments))
                            {
                                StringBuilder mainQuery = new StringBuilder();
                                mainQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                                mainQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                                mainQuery.AppendLine(FTEP.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _UTW));
                                mainQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                                var data = new GetDataBaseResultHelper().TransactionUpdateProcess(mainQuery.ToString(),
                                                                             _configData._editTransDetails._EditTransId,
                                                                             FMData.MenuItemId);
                                if (string.IsNullOrEmpty(data))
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
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // After a successful update, the HSN tax summary is gathered, the voucher printed and
            // the screen refreshed.
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess PP = new LandevelTransPrintProcess();
                PP.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Purpose : Fires when CancelTransaction Method is Called.
        /// 
        /// Cancel Process For FI
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Purpose : Fires when Transaction Is Deleted.
        /// 
        /// Delete Process For FI
        /// </summary>
        /// <returns></returns>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Unlike a plain delete, this also requires DeleteTransactionValidationForInputBarcodes to
        /// pass for the chosen id. When it fails, the information message is shown, 0 is returned
        /// and nothing is deleted. An id of 0 or below from the delete window returns 0 with no
        /// message.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var tableNameList = new string[]{
                      ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString()
                    };

            FTransDeleteHelper FTDH = new FTransDeleteHelper();

            V2DeleteTransWindow w = FTDH.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()).ToString(),
                                                                     FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                ERPTransHelper ERPHelper = new ERPTransHelper();
                if (ERPHelper.DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    StringBuilder deleteQuery = new StringBuilder();
                    ERPCurrentStockHelper CSH = new ERPCurrentStockHelper();
                    // Current-stock reversal for the deleted voucher, handed to DeleteMechanism
                    // with the barcode details table name.
                    deleteQuery.AppendLine(CSH.ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                    return FTDH.DeleteMechanism(this, tableNameList, _configData,
                                        _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()).ToString(),
                                        screenFunctionalityList, deleteQuery.ToString(), w, showWindow);
                }
                _msgh.MessageBox(MessageType.Information, "Barcodes executed. you can not delete the transaction.");
            }
            return 0;
        }

        /// <summary>
        /// Row deletion is allowed only when CheckBarcodesExecutedWhileDeleteRow returns true;
        /// otherwise the message is shown and false blocks the delete.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
                return true;
            _msgh.MessageBox(MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }

        /// <summary>
        /// A BC button in a header column (Address starting with H) saves the voucher and prints
        /// barcodes for all rows. A BCPrint button in body tab B1 with a row prints that row's
        /// barcodes. The base button handling always runs afterwards, and its result is returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "BC")
                        BCButtonProcess();
                }
                else if (columnData.Address.Equals("B1") && rowData != null && columnData.ColumnName == "BCPrint")
                {
                    BCPrintProcess(columnData, rowData);
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The row is wrapped in a one-item list because the print helper takes a list of rows.
        /// </summary>
        private void BCPrintProcess(TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            List<FTransDynamicData> rows = new List<FTransDynamicData>();
            rows.Add(rowData);
            _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new BarcodePrintHelper().BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, rows, -1);
        }

        /// <summary>
        /// Saves before printing barcodes. In edit mode it runs UpdateProcess. For a new voucher it
        /// runs an import save when the import save button is visible for this menu, and
        /// SaveProcess with voucherMethod 0 otherwise. Barcodes are printed only if that save
        /// succeeded.
        /// </summary>
        private void BCButtonProcess()
        {
            bool isImportSave = false;
            bool isSaved = false;
            if (_configData._editTransDetails._EditTransId > 0)
            {
                isSaved = UpdateProcess();
            }
            else
            {
                MainWinPanelHelper panelHelper = new MainWinPanelHelper();
                isImportSave = panelHelper.ImportSaveButtonVisibilityCheck(FMData);
                if (isImportSave)
                {
                    // An ImportSaving result of 1 counts as saved; any other value skips printing.
                    if (ImportSaving(false) == 1)
                        isSaved = true;
                }
                else
                {
                    isSaved = SaveProcess(0);
                }
            }
            if (isSaved)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // Barcodes are printed for every row of the B1 body data source.
                new BarcodePrintHelper().BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, _dexph.GetBodyDataSource(bfd), -1);
                // Edit and import saves keep the voucher on screen through a refresh; a normal new
                // save clears the screen and reapplies IsOSByDefault.
                if (_configData._editTransDetails._EditTransId > 0 || isImportSave)
                {
                    RefreshTransaction();
                    return;
                }
                TransClearProcess();
                SetOSValue();
            }
        }

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Enter in the BarCodeNo column runs the barcode process, empties the cell and
            // recalculates the value before round-off and the bill value and balance, ready for
            // the next scan. Enter in any other column returns the base handling's result. Other
            // keys skip the base handling, set LastUIElement and return 0.
            if (e.Key == Key.Return && columnData != null)
            {
                if (columnData.ColumnName.Equals(FCols.BarCodeNo.ToString()))
                {
                    new ERPHelper().ProductBarcodeProcessWithoutBin(_configData);
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    rowData.AssignKeyValue(FCols.BarCodeNo.ToString(), string.Empty);
                    _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
                else
                {
                    return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
                }
            }
            LastUIElement = sender;
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Pending ids are filled only when the base edit actually loaded a transaction.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

    }
   
}
