/*
 * Runs the purchase voucher screen, with and without barcodes, by building on the shared purchase
 * master transaction. The constructor sets the IsInward header flag and builds the screen
 * functionality list, and that list is then passed to validation, saving, cancelling and deleting.
 * Save, print, update and the header barcode button all go through the same path:
 * ValidTransaction, then RefBillNoValidation, then one batched database call that also carries a
 * current stock query. After a new voucher is saved, the form is cleared and SetOSValue runs
 * again. After an edited voucher is updated, the form is refreshed instead.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using WelroLor.Transactions.CYRARELHelpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using BribeVo.BarcodePrinting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRARELPurchaseVoucherUC : CYRARELPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the functionality rows from RGFPVDesign plus any rows already in the config data.
        /// Every validation, save and cancel/delete call reads this list, so it must be filled
        /// before any of them run.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public CYRARELPurchaseVoucherUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            // FMData must be assigned before SetOSValue, which reads MenuItemId and BaseMenuItemId
            // from it.
            FMData = fmData;
            SetOSValue();
            screenFunctionalityList = new RGFPVDesign(this, fmData).Functionality(_configData);
            // The design's own functionality comes first and any config-level rows are appended
            // after it; a null config list adds nothing.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList.ToList());
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        private void SetOSValue()
        {
            // A screen that has BaseMenuItemId above zero is treated as its base menu. For
            // example, a menu with BaseMenuItemId equal to PURCHASE_WITH_BARCODE gets IsInward
            // true even though its own MenuItemId differs.
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            // IsInward is written on every call, true only for the barcode purchase menu and false
            // otherwise, so the header never keeps a value left from an earlier voucher.
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PURCHASE_WITH_BARCODE)))
            {
                _configData._headerData.AssignKeyValue(FCols.IsInward.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.IsInward.ToString(), false);
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }

        public override bool ValidTransaction()
        {
            // The checks short-circuit in the order written: base checks, barcode validation,
            // expiry dates for batch products, financial accounts, pending balance quantity
            // against purchase orders, inventory postings, then pending set-off postings. The
            // first failure stops the rest and returns false.
            if (base.ValidTransaction())
            {
                if (new CYRARELTransHelper().PurchaseBarcodeValidation(_configData, FMData))
                {
                    if (new CYRARELTransHelper().ExpiryDateValidationForBatchWithExpiryProduct(_configData) && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.PURCHASE_ORDER)) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                    {

                        return true;
                    }
                }
            }
            return false;
        }

        private bool RefBillNoValidation()
        {
            bool isValid = false;

            // The duplicate check runs only when the login option is on and the header has both a
            // non-empty RefBillNo and a Party entry; in every other case the reference is
            // accepted.
            if (LoginUserOptions.DoNotAllowDuplicateRefBillNoForSamePartyInPurchase)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.RefBillNo.ToString())) && _configData._headerData._MyDict.ContainsKey(FCols.Party.ToString()))
                {
                    // When editing, the voucher being edited is excluded by TransId, so its own
                    // stored RefBillNo does not count as a duplicate.
                    if (_configData._editTransDetails._EditTransId > 0)
                    {
                        string query = string.Concat(
                                        "if Exists( select * from dbo.FHeader h where h.AccountId = ",
                                        _configData._headerData.GetCMDTValue(FCols.Party.ToString()).Id,
                                        " and h.TransId != ", _configData._editTransDetails._EditTransId,
                                        " and h.RefBillNo = '",
                                        _configData._headerData.GetStringTValue(FCols.RefBillNo.ToString()).Replace("'", "''"),
                                        "') select 1 else select 0"
                                    );

                        string result = new GetDataBaseResultHelper().GetResultFromDB(query);

                        if (!string.IsNullOrEmpty(result))
                        {
                            // The query returns "0" when no other header for this party has the
                            // same RefBillNo; "1" means a match exists and the save must be
                            // refused.
                            if (result == "0")
                            {
                                isValid = true;
                            }
                            else
                            {
                                isValid = false;
                            }
                        }
                    }
                    else
                    {
                        string query = string.Concat(
                                        "if Exists( select * from dbo.FHeader h " +
                                        " where h.AccountId = ",
                                        _configData._headerData.GetCMDTValue(FCols.Party.ToString()).Id,
                                        " and h.RefBillNo = '",
                                        _configData._headerData.GetStringTValue(FCols.RefBillNo.ToString()).Replace("'", "''"),
                                        "') select 1 else select 0"
                                    );
                        string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (result == "0")
                            {
                                isValid = true;
                            }
                            else
                            {
                                isValid = false;
                            }
                        }
                        else
                        {
                            // An empty result for a new voucher is treated as no duplicate.
                            isValid = true;
                        }
                    }
                }
                else
                {
                    isValid = true;
                }
            }
            else
            {
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// The saving steps run through SaveProcess. The form is cleared and IsInward reset only
        /// when saving succeeds. The method returns 1 whatever the outcome.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
                SetOSValue();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common transaction query is built first. It is sent only if CheckTransId accepts
            // the view model's TransId; otherwise null is returned and nothing is written.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder q = new StringBuilder();
                q.AppendLine(query);
                // The current stock updation for the same TransId is appended, so the voucher and
                // its stock effect go to TransactionSaveProcess as one batch.
                q.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            // The order is validation, then the duplicate RefBillNo check, then saving; each
            // failure stops later steps.
            if (ValidTransaction())
            {
                if (RefBillNoValidation())
                {
                    string s = SavingTransaction(voucherMethod);
                    // Only an empty, non-null string counts as success. Null (TransId rejected)
                    // and any non-empty text both show the error message.
                    if (s != null && string.IsNullOrEmpty(s))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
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
            // Printing happens only after a successful save and a passing CheckTransIdBeforePrint.
            // The tax summary by HSN is prepared before the print call, and the form is cleared
            // afterwards. The method returns true in every case.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                    LandevelTransPrintProcess r = new LandevelTransPrintProcess();
                    r.PrintTransactionProcess(FMData, _configData, 1);

                    base.TransClearProcess();
                    SetOSValue();
                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Updating applies only to a voucher loaded for editing (EditTransId above zero);
            // otherwise it returns false without any message.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (RefBillNoValidation())
                    {
                        if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                        {
                            V2UpdateTransWindow editReasonData = new FTransUpdateHelper().UpdateTransactionReasonProcess();

                            // The reason window must give a Reason above zero and non-empty
                            // Comments. Otherwise the update stops silently and returns false.
                            if (editReasonData.Reason > 0 && !string.IsNullOrEmpty(editReasonData.Comments))
                            {
                                StringBuilder q = new StringBuilder();

                                // The four statements are batched in this order: the stock query
                                // for deleting the stored voucher, removal of its stock ledger
                                // rows, the update itself, and the same current stock updation
                                // query that a new save appends.
                                q.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                                q.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                                q.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, editReasonData));
                                q.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                                string result = new GetDataBaseResultHelper().TransactionUpdateProcess(q.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                                // An empty result from TransactionUpdateProcess means success; any
                                // text shows the error message.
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
            // It prints straight after a successful update, using the same tax summary and print
            // calls as PrintTransaction but without the CheckTransIdBeforePrint step, then
            // refreshes the form.
            if (UpdateProcess())
            {

                _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                LandevelTransPrintProcess r = new LandevelTransPrintProcess();
                r.PrintTransactionProcess(FMData, _configData, 1);

                base.RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] ids = null;

            // The helper chooses the voucher to cancel and writes its TransId into
            // _viewModel._transId through the out parameter. A TransId of zero or less means
            // nothing was chosen, and 0 is returned.
            V2CancelTransWindow cancelTransWindowData = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                // The stock query for deleting this TransId is passed to CancelMechanism as the
                // extra query to run with the cancellation.
                string q = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                return new FTransCancelHelper().CancelMechanism(this, ids, _configData, _viewModel._transId, cancelTransWindowData.VoucherSeries, cancelTransWindowData.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, q, cancelTransWindowData.Reason, cancelTransWindowData.Details, showWindow);
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] ids = null;

            // As in cancelling, the chosen TransId arrives through the out parameter and must be
            // above zero to continue.
            V2DeleteTransWindow deleteTransWindowData = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                // Deletion is refused with a message when
                // DeleteTransactionValidationForInputBarcodes rejects the TransId. In that case,
                // and when no voucher was chosen, the method returns 0; otherwise it returns
                // DeleteMechanism's result.
                if (new CYRARELTransHelper().DeleteTransactionValidationForInputBarcodes(_viewModel._transId))
                {
                    StringBuilder q = new StringBuilder();
                    q.AppendLine(new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                    return new FTransDeleteHelper().DeleteMechanism(this, ids, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, q.ToString(), deleteTransWindowData, showWindow);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Normal, "Barcodes executed. you can not delete the transaction.");
                }
            }

            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // After the base loads an existing voucher, pending ids are filled for header and
            // body, and the Product column of body grid 0 becomes read-only.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                List<string> readonlyColumns = new List<string>();
                readonlyColumns.Add(FCols.Product.ToString());
                _dexph.ReadOnlyDevExpBodyOnlySelectedColumns_Simple(_configData, 0, readonlyColumns);
            }
        }

        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            // A row can be deleted only when the barcode check passes and the row is not a scheme
            // row (IsScheme). A scheme row is refused with the same message.
            if (new CYRARELTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, _configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id) && !rowData.GetBooleanTValue("IsScheme"))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "You cannot delete row because barcodes executed.");
            }
            return false;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                // Header columns have addresses starting with "H"; the "BC" button there saves or
                // updates the whole voucher and prints barcodes for all body rows.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "BC")
                    {
                        BCButtonProcess();
                    }
                }
                else if (columnData.Address.Equals("B1"))
                {
                    // The "BCPrint" button on a B1 body row prints barcodes for that single row.
                    // It needs a row, so a null rowData does nothing here. Either way the base
                    // ButtonProcess still runs afterwards.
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

        private void BCPrintProcess(TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // The barcode helper takes a list of rows, so the single row is wrapped in a
            // one-element list.
            List<FTransDynamicData> normalRows = new List<FTransDynamicData>();
            normalRows.Add(rowData);
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            new BarcodePrintHelper().BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, normalRows, -1);
        }

        private void BCButtonProcess()
        {
            // An edited voucher is updated and a new one is saved; barcodes are printed only if
            // that step succeeded.
            bool shouldGo = false;
            if (_configData._editTransDetails._EditTransId > 0)
            {
                shouldGo = UpdateProcess();
            }
            else
            {
                shouldGo = SaveProcess(Convert.ToInt32(VoucherMethod.General));
            }
            if (shouldGo)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // Body rows are read from the B1 grid before the refresh or clear below, so the
                // printed barcodes match the voucher just written.
                new BarcodePrintHelper().BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, _dexph.GetBodyDataSource(bfd), -1);

                if (_configData._editTransDetails._EditTransId > 0)
                {
                    base.RefreshTransaction();
                }
                else
                {
                    TransClearProcess();
                    SetOSValue();
                }
            }
        }

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Barcode entry is handled only on Enter, for the BarCode column, and only when no
                // edit category is set.
                if (string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery) && columnData != null)
                {
                    if (columnData.ColumnName.Equals(FCols.BarCode.ToString()))
                    {
                        new CYRARELHelper().ProductBarcodeProcessWithoutBin(_configData, FMData);

                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        // The BarCode cell is emptied after the product is added, and bill values
                        // are recalculated: first the value before roundoff from the B1 grid, then
                        // bill value and balance. Focus then moves to the first control of tab H2.
                        rowData.AssignKeyValue(FCols.BarCode.ToString(), string.Empty);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                        new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.H2.ToString());
                    }
                }
            }
            // LastUIElement is updated for every key, not just Enter.
            LastUIElement = sender;
            return 0;
        }
    }
}
