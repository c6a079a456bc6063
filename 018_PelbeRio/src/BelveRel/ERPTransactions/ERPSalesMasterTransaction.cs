/*
 * Runs one sales-side ERP voucher screen. It builds the window from screen and role configuration,
 * recomputes row values and bill totals on field, button, checkbox and key events, and turns the
 * screen into SQL batches for save, update, cancel and delete, each carrying a stock query. The
 * shared state is _configData, whose header data and B1 body most handlers read and write, and
 * _viewModel, which holds the transaction id used by save, print, cancel and delete. Most
 * recalculations end with CalculateBVBfrRoundoff and then CalculateBillValueAndBalance. A positive
 * BaseMenuItemId replaces MenuItemId wherever behaviour depends on the screen.
 */
using CalroVio.Enums;
using BelveLin.Helpers;
using BelveRel.ERPTransactions.ERPModels;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static FI_TransDesigner.Helpers.TransReqValsHelper;
using System.Collections;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using Newtonsoft.Json;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Several collaborators are given `this`: the designer, the view, print-design, copy-voucher
    /// and shortcut processes. So the public fields below can be reached from them as well as from
    /// the overrides in this class.
    /// </summary>
    public class ERPSalesMasterTransaction : LandevelBaseTrans
    {
        public LandevelTransValidationHelper _valHel;
        public ERPCalculationHelper _erpCalHelper;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Holds DBTransId values. When a body row is deleted through the "Delete" menu item, that
        /// row's DBTransId is removed from this list. A null list is tolerated there and simply
        /// skipped.
        /// </summary>
        public List<long> dupBarcodeTransIdList;
        public MSGHelper _msgh;
        /// <summary>
        /// Passed to CalculateBillValueAndBalance on most paths. Several paths pass null in its
        /// place instead: the fill buttons, charges, payments, bills adjustment, barcode entry,
        /// search panel, ad hoc stock and shortcut dialogs.
        /// </summary>
        public ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination;

        /// <summary>
        /// Replaced rather than merged each time e-way bill defaults are filled or the details
        /// dialog returns. The clear step after save, the IRN request and the e-way bill request
        /// all receive it.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;

        public EInvoiceHelper _einHelper;
        public LandevelTransHelper _fth;

        public ERPStockHelper est;
        /// <summary>
        /// Set while the ad hoc stock dialog is open, so that ascwin__ButtonOkClickEvent can read
        /// that dialog's header data and close it. It is not reset afterwards and keeps pointing at
        /// the last dialog.
        /// </summary>
        private ERPAdhocStockUC asuc;
        /// <summary>
        /// The construction order matters. _configData is built in three passes: an empty features
        /// object, then the ERP transaction columns, then the role configuration for the logged-in
        /// user. Design reads the finished configuration to build Content. SetBranchId runs before
        /// SetBranchPreferences because the preferences read BranchId from the header.
        /// </summary>
        public ERPSalesMasterTransaction(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            _configData = new ERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Hands the edit transaction id and the viewClicked flag to the loading process before
            // the first control is focused. The base handler runs last.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            new FControlsFocusHelper().FirstControlFocusToScreen(_configData);
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// Fills header defaults from the selected branch, but only for a fresh entry. For example,
        /// a screen whose BaseMenuItemId is SalesReturn takes the return route even if its own
        /// MenuItemId differs. Debit notes, credit notes and sales returns copy a return account
        /// and the party account from the branch row. Every other screen uses the outputs
        /// preferences.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }
                // Both ids being zero means nothing was opened for edit or view. So an opened
                // voucher keeps its stored accounts, and TransClearProcess and the BranchId focus
                // handler can call this method freely.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DebitNoteForSales)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNoteForSales)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)))
                    {
                        DataTable dt = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // SalesReturnAccId is optional in the returned table. AccountId and
                            // AccountIdName are read without a column check, so the table must
                            // carry both or the indexer throws.
                            if (dt.Columns.Contains("SalesReturnAccId") && dt.Rows[0]["SalesReturnAccId"] != null)
                            {
                                _oth.CheckHeaderValueAndAssign(FCols.SalesAccId.ToString(), dt.Rows[0]["SalesReturnAccId"].ToString(), dt.Rows[0]["SalesReturnAccIdName"].ToString(), _configData._headerData);
                            }
                            _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                        }
                    }
                    else
                    {
                        _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }
                    // Runs after either branch because the party account may just have been
                    // replaced, and the tax class follows that account's state.
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                }
            }
        }
        private void Design()
        {
            // Replaces the whole window content. ImportDesignProcess calls this again after an
            // import rebuilds _configData.
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches on the menu item's Header text, compared as exact literals. Only "Delete"
        /// returns row data. "Delete Invalid Rows", "Modify", an unknown header or a sender that is
        /// not a CustomMenuItem all return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null)
                {
                    if (item.Header.Equals("Delete"))
                    {
                        FTransDynamicData fTransDynamicData = _dh.RowDeleteProcess(item, _configData, this, false);
                        // Totals are recomputed on B1 whatever body the deleted row came from.
                        // "Delete Invalid Rows" below uses the clicked item's address instead.
                        BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        if(dupBarcodeTransIdList!=null && fTransDynamicData != null)
                        {
                            object dbTransIdObj = fTransDynamicData.GetTValue("DBTransId");
                            if (dbTransIdObj != null)
                            {
                                // An id that will not parse leaves dbTransId at 0, so Remove then
                                // drops a stored 0 if there is one. For example, "57" removes 57
                                // from the list.
                                long dbTransId = 0;
                                long.TryParse(dbTransIdObj.ToString(), out dbTransId);
                                dupBarcodeTransIdList.Remove(dbTransId);
                            }
                        }
                        return fTransDynamicData;
                    }

                    else if (item.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD body = _fdh.GetBFD(item.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(body, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(body, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                    }
                    else if (item.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(item, _configData, this);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Passes straight through to the base property and adds no behaviour of its own.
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
        /// The result comes only from the six helper checks. They run in this order and &amp;&amp;
        /// stops at the first false: branch, header, body, pending id, bills adjustment, amount
        /// adjustment. So a header error hides any body errors until it is fixed.
        /// </summary>
        public override bool ValidTransaction()
        {
            base.ValidTransaction();
            if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) &&
                _valHel.HeaderValidation(_configData, _configData._headerData) &&
                _valHel.BodyValidation(_configData) &&
                _valHel.CheckPendingIdExistsOrNot(FMData, _configData) &&
                _valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Save and update both use this stricter check. It adds the financial, inventory and
        /// pending set-off posting checks against screenFunctionalityList, and these run only after
        /// ValidTransaction passes.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns 1 whether or not the save succeeded. Success shows only in whether the screen is
        /// cleared.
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
        /// Saving needs FMData.UserTransaction. When that flag is false, nothing is validated or
        /// saved and the method returns false. An empty string from SavingTransaction means
        /// success. Any text means failure and produces only the generic message.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (FMData.UserTransaction && ValidateMasterTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "Please check the entered values.");
                }
            }
            return false;
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        /// <summary>
        /// Builds one batch: the common transaction query first, then the current-stock update
        /// keyed on _viewModel._transId as it stands after the common query is built.
        /// TransactionSaveProcess runs the two together and returns an empty string on success,
        /// which SaveProcess relies on.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder resultQuery = new StringBuilder();
            string resultQryStr = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);

            resultQuery.AppendLine(resultQryStr);
            resultQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

            return new GetDataBaseResultHelper().TransactionSaveProcess(resultQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        /// <summary>
        /// The e-invoice and e-way bill data is cleared against the AccountId column before the
        /// screen is reset. Branch preferences are then applied again, because the cleared screen
        /// is a new entry with no edit or view id.
        /// </summary>
        public virtual void TransClearProcess()
        {
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, FCols.AccountId.ToString());

            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The GetData key marks a voucher loaded against returned invoices. Only then are the
            // balance quantities of those invoices refilled.
            if (_configData._headerData._MyDict.ContainsKey(ERPTransCols.GetData.ToString()))
            {
                new ERPSRAInvoicesDetailsHelper().FillBalQtyForReturnedInvoices(_configData);
            }
            // Pending ids are refilled only when a real edit id exists and the screen is a user
            // transaction.
            if (_configData._editTransDetails._EditTransId > 0 && FMData.UserTransaction)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The e-invoice check runs only if the base check passes, and it is told the operation
            // is "edit".
            if (base.ValidateEditTranaction(editTransId) && _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns 0 in every case. A successful update is followed by a refresh of the screen.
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
        /// An update needs an edit id, a full master validation and a passing pre-update check. The
        /// reason window must then return a reason id above zero and non-empty comments. If either
        /// is missing, nothing is written and the method returns false.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fuh = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow win = fuh.UpdateTransactionReasonProcess();
                if (win.Reason > 0 && !string.IsNullOrEmpty(win.Comments))
                {
                    StringBuilder resultQuery = new StringBuilder();
                    // The four queries go into one batch in this order. The two stock queries
                    // keyed on the edit id come before the prepared update, and the stock update
                    // for the saved rows comes after it. Reordering them changes which rows each
                    // stock query sees.
                    resultQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    resultQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    resultQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, win));
                    resultQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    // As with save, an empty string means success. Any text leaves the screen as
                    // it was and shows the generic message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(resultQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.OK, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The HSN tax summary is prepared before printing with mode 1. The screen is
                // refreshed, not cleared, because it still holds the updated voucher.
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        public override void PrintDesignTransaction()
        {
            LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
            ftpp.PrintDesignProcess(this, FMData, LandevelPrintMode.Print, _configData);
        }
        /// <summary>
        /// Prints only when the save succeeds and the view model confirms the transaction id,
        /// series and number. If the save succeeds but that check fails, nothing is printed and the
        /// screen is not cleared. The method returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        public override bool ReprintTransaction(bool showWindow)
        {
            // A voucher already open in view mode is printed directly with mode 2 and then
            // refreshed. Otherwise the reprint process picks a voucher, and only a positive result
            // prints it and clears the screen.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                ftpp.PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                    ftpp.PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 1 whatever the cancel process returns.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 1;
        }
        /// <summary>
        /// The cancel window writes the chosen transaction id straight into _viewModel._transId
        /// through the out parameter. A zero id or a failed e-invoice cancel check ends with 0.
        /// Otherwise the stock query for that id, the window's series, number, reason and details,
        /// and a null dependent-table list are handed to CancelMechanism.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] cancelDepTables = null;
            FTransCancelHelper ftch = new FTransCancelHelper();
            V2CancelTransWindow cwin = ftch.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId,showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
            {
                string resultQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return ftch.CancelMechanism(this, cancelDepTables, _configData, _viewModel._transId, cwin.VoucherSeries, cwin.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, resultQuery,cwin.Reason,cwin.Details,showWindow);
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// Works like CancelTransactionProcess, but the e-invoice check is the edit-or-delete check
        /// called with "delete". It also passes the product barcode details table as the only
        /// dependent table, where cancel passes null. DeleteTransaction ignores the returned count
        /// and returns 0.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] delDepTables = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper ftdh = new FTransDeleteHelper();
            V2DeleteTransWindow dwin = ftdh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
                string resultQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return ftdh.DeleteMechanism(this, delDepTables, _configData, _viewModel._transId, FMData,
                    _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, resultQuery, dwin,showWindow);
            }
            return 0;
        }
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed before the base view runs.
            using (LandevelTransViewProcess ftvp = new LandevelTransViewProcess(this))
            {
                ftvp.ViewTransactionProcess(FMData, _configData, this, showWindow);
                _ = _configData._editTransDetails._ViewTransId;
            }

            base.ViewTransaction(showWindow);
        }
        public override int ManualVoucherTransaction()
        {
            // The three out arguments write the manual voucher series, number and flag directly
            // into the view model fields that later save steps read.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        /// <summary>
        /// Does nothing and returns 0. A change of date is handled when the Date field loses focus.
        /// </summary>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }
        /// <summary>
        /// Only a header column (address starting with "H") named BinId triggers work here:
        /// barcode-type products are cleared from the B1 body. Every combo change still reaches the
        /// base handler.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName == FCols.BinId.ToString())
                {
                    _dexph.ClearBodyBarcodeTypeProducts(_bfd, _configData);
                }
            }

            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Recomputes values after a field is left. The address prefix picks the header ("H") or a
        /// body ("B") path. Header cases recompute the B1 rows, then the header, then the totals in
        /// the order each case shows. Body cases recompute only the edited row and then the totals.
        /// Unknown columns fall through to the base handler, which runs for every call.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Date":
                        // Date uses the same flag set for all rows as PriceListId. It also
                        // recalculates the taxes on charges and deductions before the totals.
                        _erpCalHelper.ERPCalculationsForAllRows(_bfd, _configData._headerData, true, true, false, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        break;
                    case "BranchId":
                        SetBranchPreferences();
                        break;
                    // The order matters here. The tax class is set from the account's state first,
                    // so the row and header recalculations that follow use the new class. The
                    // account in charges, deductions and payments, the e-invoice party details,
                    // fresh e-way bill defaults and the header party details are all refreshed
                    // before any amounts change.
                    case "AccountId":
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        _fdh.ChangeAccountIdInCDAndPay(_configData);

                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));

                        _erpCalHelper.ERPCalculationsForAllRows(_bfd, _configData._headerData, false, true, false, false);
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);

                        break;
                    case "PriceListId":
                        _erpCalHelper.ERPCalculationsForAllRows(_bfd, _configData._headerData, true, true, false, false);
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        break;
                    case "TaxClass":
                        _erpCalHelper.ERPCalculationsForAllRows(_bfd, _configData._headerData, false, true, false, false);
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        break;
                    case "DiscStructure":
                        _erpCalHelper.ERPCalculationsForAllRows(_bfd, _configData._headerData, true, true, false, true);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        break;
                    // Product and the WOP quantity, rate and discount fields recompute only the
                    // header entry line. Body rows and bill totals are left alone until that line
                    // is added with Add or OutAdd, which recompute the totals.
                    case "Product":
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    case "WOPQTY":
                    case "HQty":
                    case "WOPRATE":
                    case "WOPDISCRATE":
                    case "WOPDISC":
                    case "WOPADDLDISCRATE":
                    case "WOPADDLDISC":
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    // Cash or card amounts change only the refund. The bill value is not
                    // recomputed.
                    case "CashAmt":
                    case "CardAmt":
                        _erpCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "ProductAlias":
                        // The alias is resolved into the header product fields before the header
                        // is recalculated with the same flags as Product.
                        _fdh.ProductAliasProcess(_configData);
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    case "RoundoffType":
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        break;
                    case "BvBfrRoundoff":
                        // In edit, view or reprint mode the stored-voucher calculation is used. A
                        // fresh entry uses the normal one and passes the loyalty list. In both
                        // branches CalculateBVBfrRoundoff is not called, because the field just
                        // left is BvBfrRoundoff itself.
                        if (_configData._editTransDetails._EditTransId > 0 || _configData._editTransDetails._ViewTransId > 0 || _configData._editTransDetails._ReprintTransId > 0)
                        {
                            _erpCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                        }
                        else
                        {
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        }
                        break;
                }
            }
            else if (columnData != null && columnData.Address.StartsWith("B"))
            {
                // A body column's address names its own body, so the BFD comes from that address
                // rather than from the fixed B1.
                BFD _bfd = _fdh.GetBFD(columnData.Address, _configData);

                // Body recalculation needs the edited row. A null row skips straight to the base
                // handler.
                if (rowdata != null)
                {
                    decimal discRate, disc;
                    switch (columnData.ColumnName)
                    {
                        case "MainUnitQty":
                        case "RATE":
                            // Quantity and rate pass true as the last flag, where the discount
                            // cases below pass false.
                            _erpCalHelper.ERPCalculations(rowdata, _configData._headerData, false, true, false, true, _bfd);
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "DISCRATE":
                            discRate = rowdata.GetDecimalTValue(FCols.DISCRATE.ToString());
                            // Clearing the rate to 0 also zeroes the DISC amount before
                            // recalculation, so a stale amount does not survive. For example, a
                            // row with DISCRATE 10 and DISC 25, changed to DISCRATE 0, ends with
                            // DISC 0.
                            if (discRate.Equals(0))
                            {
                                rowdata.AssignKeyValue(FCols.DISC.ToString(), 0m);
                            }
                            _erpCalHelper.ERPCalculations(rowdata, _configData._headerData, false, true, false, false, _bfd);
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "DISC":
                            var discConversionHelper = new ERPTransHelper();
                            // The discount amount is turned into a rate against MRP. The
                            // additional discount below is measured against the gross less the
                            // discount, the amount its rate is taken on.
                            disc = discConversionHelper.RSPDiscRateCalculation(rowdata.GetDecimalTValue(FCols.DISC.ToString()), rowdata.GetDecimalTValue(FCols.MRP.ToString()));
                            // The rate derived from the amount is written back, so the row
                            // calculation that follows starts from a consistent rate and amount.
                            rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), disc);
                            _erpCalHelper.ERPCalculations(rowdata, _configData._headerData, false, true, false, false, _bfd);
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "ADDLDISCRATE":
                            var addlDisc = rowdata.GetDecimalTValue(FCols.ADDLDISCRATE.ToString());
                            // Mirrors the DISCRATE case: an additional rate of 0 forces ADDLDISC
                            // to 0.
                            if (addlDisc.Equals(0))
                            {
                                rowdata.AssignKeyValue(FCols.ADDLDISC.ToString(), 0m);
                            }
                            _erpCalHelper.ERPCalculations(rowdata, _configData._headerData, false, true, false, false, _bfd);
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "ADDLDISC":
                            var discConversionHelper2 = new ERPTransHelper();
                            // For example, ADDLDISC 9 on a row with GROSS 100 and DISC 10 is
                            // converted against a base of 90.
                            addlDisc = discConversionHelper2.RSPDiscRateCalculation(rowdata.GetDecimalTValue(FCols.ADDLDISC.ToString()), rowdata.GetDecimalTValue(FCols.GROSS.ToString()) - rowdata.GetDecimalTValue(FCols.DISC.ToString()));
                            rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), addlDisc);
                            _erpCalHelper.ERPCalculations(rowdata, _configData._headerData, false, true, false, false, _bfd);
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "GMD":
                            _erpCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData, _bfd);
                            // Bill totals follow a GMD change only when CheckTransactionType
                            // accepts the current edit details. Otherwise just the row is
                            // recalculated.
                            if (_dexph.CheckTransactionType(_configData._editTransDetails))
                            {
                                _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                                _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            }
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // The body lookup here goes through a new LandevelDesignerHelper, not _fdh like
                // the other handlers. The header buttons act on B1, and body buttons act only for
                // B1 with a non-null row.
                BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            // Add and OutAdd differ only in the arguments given to
                            // ERPSIAddProcess. Both recompute the totals and then clear the
                            // product fields in the header, so the entry line is empty for the
                            // next item.
                            AddButtonClickProcess();
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            break;
                        case "OutAdd":
                            OutAddButtonClickProcess();
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "SP":
                            BtnSearchPanel();
                            break;
                        case "AS":
                            BtnAdhocStockProcess();
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "DiscAmountFill":
                            DiscAmountFillButtonProcess();
                            break;
                        case "AddlDiscPersFill":
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscAmountFill":
                            AddlDiscAmountFillButtonProcess();
                            break;
                        case "PC":
                            // The party creation process returns the configuration object, and it
                            // replaces _configData for every later handler.
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        case "HSNSummary":
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "EWaybillDetails":
                            bool ewayBillDetailsIsFound = false;
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out ewayBillDetailsIsFound);
                            break;
                        case "ProductCreation":
                            new MastersCreationHelper().ProductCreation();
                            break;
                        case "PartyCreation":
                            // The party is created under the Customers menu id, with the current
                            // header data passed along.
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(CalroVio.Enums.MenuItemId.Customers),_configData._headerData);
                            break;
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()) && rowData != null)
                {
                    switch (columnData.ColumnName)
                    {
                        case "SOAdd":
                            AddSISerialNoProductsProcess(rowData);
                            break;
                        case "BarcodeDetails":
                            // Opens the barcode details window with openPopup true.
                            BtnBarcodeDetailsProcess(rowData,true);
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void BtnBarcodeDetailsProcess(FTransDynamicData rowData,bool openPopup)
        {
            // The window is created and disposed inside an empty using block, so the method does
            // no work of its own beyond the window's constructor and Dispose.
            if (rowData != null)
            {
                using (ERPBarcodeDetailsWindow win = new ERPBarcodeDetailsWindow(rowData, openPopup))
                {

                }
            }
        }
        /// <summary>
        /// Lets the user pick barcodes for a body row and writes the picks back to it. The row
        /// needs a product id and a barcode type id above zero. Otherwise, or when the dialog is
        /// not confirmed, the row comes back unchanged.
        /// </summary>
        private FTransDynamicData AddSISerialNoProductsProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                if (rowData.GetLongTValue(FCols.PId.ToString()) > 0 && BarcodeTypeValidation(rowData))
                {
                    List<CommonMstData> existingBarcodes = new List<CommonMstData>();
                    if (rowData.GetTValue(FCols.ERPProductBarcodeData.ToString()) != null)
                    {
                        // A value of any other type is ignored, and the dialog starts with an
                        // empty list of existing barcodes.
                        if (rowData.GetTValue(FCols.ERPProductBarcodeData.ToString()) is List<CommonMstData>)
                        {
                            existingBarcodes = rowData.GetTValue(FCols.ERPProductBarcodeData.ToString()) as List<CommonMstData>;
                        }
                    }
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    CommonMstData bin = _configData._headerData.GetCMDTValue(FCols.BinId.ToString());
                    CommonMstData product = rowData.GetCMDTValue(FCols.PName.ToString());
                    using (ERPSIBodyBarcodeSearchUC win = new ERPSIBodyBarcodeSearchUC(bin, product, rowData.GetDecimalTValue(FCols.DefaultUQC.ToString()), existingBarcodes, _configData._editTransDetails._EditTransId,body,rowData))
                    {
                        if (win.cwin.OKClicked)
                        {
                            string referenceData = string.Empty, SerialNo = string.Empty;
                            existingBarcodes = new List<CommonMstData>();
                            // The selected lines come from the dialog's own configuration and its
                            // Body tab, not from this screen's B1.
                            BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), win._configData);
                            var acs=_dexph.GetBodyDataSource(_bfd).ToList().Where(x=>x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                            for(int i=0;i< acs.Count;i++)
                            {
                                CommonMstData selectedBarcodedData = new CommonMstData();
                                selectedBarcodedData.Id = acs[i].GetLongTValue(FCols.BId.ToString());
                                selectedBarcodedData.Name = acs[i].GetStringTValue(FCols.PIdBarcode.ToString());
                                selectedBarcodedData.ParentId = acs[i].GetLongTValue(FCols.BRateId.ToString());
                                selectedBarcodedData.TypeName = acs[i].GetDecimalTValue(FCols.DefaultUQC.ToString()).ToString();
                                selectedBarcodedData.TypeIds = acs[i].GetDecimalTValue(FCols.AvailableQtyInConvQty.ToString()).ToString();
                                string serialno = acs[i].GetStringTValue(FCols.SerialNo.ToString());
                                // Joins names and serials with commas and no trailing comma. For
                                // example, selected barcodes A1 and B2 with serials S1 and S2 give
                                // PIdBarcode "A1,B2" and SerialNo "S1,S2". If nothing is selected,
                                // both become empty strings, the list is empty and RackId is not
                                // touched.
                                if (i == acs.Count - 1)
                                {
                                    referenceData += selectedBarcodedData.Name;
                                    existingBarcodes.Add(selectedBarcodedData);
                                    SerialNo += serialno;
                                }
                                else
                                {
                                    referenceData = referenceData + selectedBarcodedData.Name + ",";
                                    existingBarcodes.Add(selectedBarcodedData);
                                    SerialNo = SerialNo + serialno + ",";
                                }
                                // The row takes its rack from the first selected barcode only.
                                if (i==0)
                                {
                                    rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), acs[0].GetCMDTValue(ERPTransCols.RackId.ToString()));
                                }
                            }
                            rowData.AssignKeyValue(FCols.SerialNo.ToString(), SerialNo);
                            rowData.AssignKeyValue(FCols.PIdBarcode.ToString(), referenceData);
                            // The rebuilt list replaces the earlier one. AsPerBarcode is copied
                            // from the header so the row records how it was filled.
                            rowData.AddMemberToDict(FCols.ERPProductBarcodeData.ToString(), FDataTypes.ObjectList.ToString(), existingBarcodes);
                            rowData.AddMemberToDict(FCols.AsPerBarcode.ToString(), FDataTypes.Boolean.ToString(),_configData._headerData.GetBooleanTValue(FCols.AsPerBarcode.ToString()));
                        }
                    }

                }
            }
            return rowData;
        }
        /// <summary>
        /// True only for a positive BarcodeTypeId. Zero or a missing value blocks the serial-number
        /// dialog.
        /// </summary>
        private bool BarcodeTypeValidation(FTransDynamicData rowData)
        {
            if (rowData.GetLongTValue(FCols.BarcodeTypeId.ToString()) > 0)
            {
                return true;
            }

            return false;
        }
        private void CopyVNoFillProcess()
        {
            // Passes the CopyVNo text from the header to the copy process together with this
            // screen and its configuration.
            new CopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);
        }
        /// <summary>
        /// Chooses the pending-bill type from the resolved menu id. Sales invoice and POS sales
        /// invoice use the sales invoice type, held invoices and outward slips use the held type,
        /// and any other screen falls back to the sales invoice type. Totals are recomputed with a
        /// null loyalty list once the adjustments window has been created, before it is disposed.
        /// </summary>
        private void BAButtonProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            string pendingType = string.Empty;
            switch (menuItemId)
            {
                case (int)CalroVio.Enums.MenuItemId.SalesInvoice:
                case (int)CalroVio.Enums.MenuItemId.POSSalesInvoice:
                    pendingType = Convert.ToInt32(PendingType.SalesInvoice).ToString();
                    break;
                case (int)CalroVio.Enums.MenuItemId.HoldedSalesInvoice:
                case (int)CalroVio.Enums.MenuItemId.OutwardSlip:
                    pendingType = Convert.ToInt32(PendingType.HoldedSalesInvoice).ToString();
                    break;
                default:
                    pendingType = Convert.ToInt32(PendingType.SalesInvoice).ToString();
                    break;
            }
            if (!string.IsNullOrEmpty(pendingType))
            {
                using (FBillsAdjustments fbaw = new FBillsAdjustments(_configData._headerData, pendingType, _configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
        }
        /// <summary>
        /// Handles header checkboxes only. Unlike the other handlers, it returns 0 without calling
        /// the base method.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Inclusive":
                        _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        // The header entry line is always recomputed. The rows and totals are
                        // recomputed only when B1 has rows, so an empty body leaves the bill
                        // totals as they were.
                        List<FTransDynamicData> bodyRows = _dexph.GetBodyDataSource(_bfd).ToList();
                        if (bodyRows != null && bodyRows.Count > 0)
                        {
                            _erpCalHelper.ERPCalculationsForAllRows(_bfd, _configData._headerData, false, true, false, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        }
                        break;
                    case "AmountReturn":
                        // Ticking AmountReturn resets the amount reason id to 0 before the balance
                        // is recomputed. Unticking it leaves the reason as it was.
                        if (_configData._headerData.GetBooleanTValue(ERPTransCols.AmountReturn.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(FCols.AmountResonId.ToString(),0m);
                        }
                        _erpCalHelper.CalculateBillValueAndBalance(_configData,_LoyalityCardsDefination);
                        break;
                    case "IsEInvoice":
                        // Switching e-invoice on fetches the party details and the tax class
                        // description. Switching it off hands the party columns to
                        // TransReqValsHelper instead.
                        if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                        {
                            _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                            _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        }
                        else
                        {
                            new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, FCols.AccountId.ToString());
                        }
                        break;
                    case "IsEWaybill":
                        // The e-invoice and e-way bill columns are added to the header before the
                        // defaults are filled, so that the default filling finds them.
                        new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Only the Enter key triggers the barcode and alias handling below. The final bill value
        /// calculation runs on every key that reaches this handler.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName.Equals(FCols.ProductBarcode.ToString()))
                {
                    if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString())))
                    {
                        // Adds the scanned barcode's product through the output-barcodes query
                        // name with a fresh scheme-types object. The barcode field is then emptied
                        // so the next scan starts blank.
                        new ERPSIBarcodeAddingProcess().BarcodeAddingProcessNew(columnData, _configData, FMData.MenuItemId, ERPQueriesSP.ERPOutputBarcodesDetails.ToString(),new ERPSchemesTypes());
                        rowData.AssignKeyValue(FCols.ProductBarcode.ToString(),string.Empty);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                }
                else if (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                {
                    // The focus-loss logic runs first so the alias is resolved into the header
                    // product fields before OutAdd reads them. The header is cleared and totals
                    // recomputed only when a row was added, but the base button handler is called
                    // even with a null row.
                    LostKeyboardFocus(sender, columnData, rowData);
                    FTransDynamicData newRow= OutAddButtonClickProcess();
                    if (newRow != null)
                    {
                        new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    base.ButtonProcess(sender, columnData, newRow);
                }
            }
            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        private FTransDynamicData OutAddButtonClickProcess()
        {
            // The outward add takes FMData and a null last argument, where AddButtonClickProcess
            // below passes an empty row list and 2.
            return new ERPSIAddProcess().AddButtonClickProcess(_configData._headerData, _configData, FMData, null);
        }
        private FTransDynamicData AddButtonClickProcess()
        {
            return new ERPSIAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData, 2);
        }
        private void ChargesDeductionsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            // POS and ordinary sales invoices open the charges tab with tab 2. A credit note
            // uses tab 1. Any other screen does nothing.
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
            {
                using (FChargesDeductionsUC cwin = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    // Cash and card values are reassigned after the bill value is recomputed, and
                    // this call, unlike the two before it, is given the loyalty list.
                    _erpCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNoteForSales)))
            {
                using (var cwin = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _erpCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }
        /// <summary>
        /// Uses the same screen-to-tab rule as the charges button: tab 2 for POS and ordinary sales
        /// invoices, tab 1 for a credit note, nothing for other screens. Unlike charges, cash and
        /// card values are not reassigned afterwards.
        /// </summary>
        private void PaymentsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
            {
                using (var cwin = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNoteForSales)))
            {
                using (var cwin = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
        }
        private void DocumentAttachmentProcess()
        {
            // As with the barcode details window, creating and disposing the attachment window is
            // the whole action.
            using (var cwin = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {

            }
        }
        /// <summary>
        /// Copies the header discount percentage into every B1 row's DISCRATE and recomputes each
        /// row. For example, 5 sets DISCRATE 5 on all rows. Summary and bill totals follow, and the
        /// header field is reset to 0. An empty body still runs the totals and the reset.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var srcBody = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < srcBody.Count(); i++)
            {
                srcBody[i].AssignKeyValue(FCols.DISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                _erpCalHelper.ERPCalculations(srcBody[i], _configData._headerData, false, true, false, false, _bfd);
            }
            new FIDevExpHelper().UpdateBodySummaryData(_bfd);
            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), 0m);
        }
        /// <summary>
        /// A null or empty body does nothing, and the header DiscAmount keeps its value. With one
        /// row, that row takes the whole amount as DISC and its rate is derived against its MRP.
        /// </summary>
        private void DiscAmountFillButtonProcess()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var srcBody = _dexph.GetBodyDataSource(_bfd);
            if (srcBody != null && srcBody.Count > 0)
            {
                decimal disc = 0;
                if (srcBody.Count == 1)
                {
                    srcBody[0].AssignKeyValue(FCols.DISC.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                    var discConversionHelper = new ERPTransHelper();
                    disc = discConversionHelper.RSPDiscRateCalculation(srcBody[0].GetDecimalTValue(FCols.DISC.ToString()), srcBody[0].GetDecimalTValue(FCols.MRP.ToString()));
                    srcBody[0].AssignKeyValue(FCols.DISCRATE.ToString(), disc);
                    _erpCalHelper.ERPCalculations(srcBody[0], _configData._headerData, false, true, false, false, _bfd);
                }
                else
                {
                    var sum = srcBody.Sum(x => x.GetDecimalTValue(FCols.MRP.ToString()));
                    // When every MRP is zero, no row changes, but the summary, totals and reset
                    // below still run.
                    if (sum != 0)
                    {
                        for (int i = 0; i < srcBody.Count(); i++)
                        {
                            // Spreads the header discount amount over the rows in proportion to
                            // each row's MRP. For example, a discount of 30 over rows with MRP 100
                            // and 200 (sum 300) gives DISC 10 and 20. Each row's DISCRATE is then
                            // derived back from its share.
                            srcBody[i].AssignKeyValue(FCols.DISC.ToString(), (srcBody[i].GetDecimalTValue(FCols.MRP.ToString()) / sum) * _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                            var discConversionHelper = new ERPTransHelper();
                            disc = discConversionHelper.RSPDiscRateCalculation(srcBody[i].GetDecimalTValue(FCols.DISC.ToString()), srcBody[i].GetDecimalTValue(FCols.MRP.ToString()));
                            srcBody[i].AssignKeyValue(FCols.DISCRATE.ToString(), disc);
                            _erpCalHelper.ERPCalculations(srcBody[i], _configData._headerData, false, true, false, false, _bfd);
                        }
                    }
                }
                new FIDevExpHelper().UpdateBodySummaryData(_bfd);
                _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                _configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), 0m);
            }
        }
        /// <summary>
        /// Works like DiscPercentageFillButtonProcess, but sets ADDLDISCRATE from
        /// AddlDiscPercentage and resets that field.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var srcBody = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < srcBody.Count(); i++)
            {
                srcBody[i].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                _erpCalHelper.ERPCalculations(srcBody[i], _configData._headerData, false, true, false, false, _bfd);
            }
            new FIDevExpHelper().UpdateBodySummaryData(_bfd);
            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), 0m);
        }
        /// <summary>
        /// A null or empty body does nothing, and AddlDiscAmount keeps its value. Each row's rate
        /// is derived against its MRP less DISC.
        /// </summary>
        private void AddlDiscAmountFillButtonProcess()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var srcBody = _dexph.GetBodyDataSource(_bfd);
            if (srcBody != null && srcBody.Count > 0)
            {
                decimal AddlDisc = 0;
                if (srcBody.Count == 1)
                {
                    // With a single row, that row takes the whole header amount. Its rate is
                    // measured against MRP minus DISC, the same base the multi-row branch uses.
                    var firstTableTotalAmtAfterDiscount = srcBody[0].GetDecimalTValue(FCols.MRP.ToString()) - srcBody[0].GetDecimalTValue(FCols.DISC.ToString());
                    srcBody[0].AssignKeyValue(FCols.ADDLDISC.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                    var discConversionHelper = new ERPTransHelper();
                    AddlDisc = discConversionHelper.RSPDiscRateCalculation(srcBody[0].GetDecimalTValue(FCols.ADDLDISC.ToString()), firstTableTotalAmtAfterDiscount);
                    srcBody[0].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), AddlDisc);
                    _erpCalHelper.ERPCalculations(srcBody[0], _configData._headerData, false, true, false, false, _bfd);
                }
                else
                {
                    var dicount = srcBody.Sum(x => x.GetDecimalTValue(FCols.MRP.ToString()) - x.GetDecimalTValue(FCols.DISC.ToString()));
                    // A zero sum of MRP less DISC applies nothing to the rows, but the summary,
                    // totals and reset still run.
                    if (dicount != 0)
                    {
                        for (int i = 0; i < srcBody.Count(); i++)
                        {
                            var firstTableTotalAmtAfterDiscount = srcBody[i].GetDecimalTValue(FCols.MRP.ToString()) - srcBody[i].GetDecimalTValue(FCols.DISC.ToString());
                            // Spreads the additional discount in proportion to each row's MRP
                            // minus DISC. For example, 15 over rows worth 50 and 100 after
                            // discount gives ADDLDISC 5 and 10.
                            var applyAdddiscountAmoountBasedOnPercentage = (firstTableTotalAmtAfterDiscount / dicount) * _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString());
                            srcBody[i].AssignKeyValue(FCols.ADDLDISC.ToString(), applyAdddiscountAmoountBasedOnPercentage);
                            var discConversionHelper = new ERPTransHelper();
                            AddlDisc = discConversionHelper.RSPDiscRateCalculation(srcBody[i].GetDecimalTValue(FCols.ADDLDISC.ToString()), firstTableTotalAmtAfterDiscount);
                            srcBody[i].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), AddlDisc);
                            _erpCalHelper.ERPCalculations(srcBody[i], _configData._headerData, false, true, false, false, _bfd);
                        }
                    }
                }
                new FIDevExpHelper().UpdateBodySummaryData(_bfd);
                _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                _configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), 0m);
            }
        }
        private void BtnCustomerSearch()
        {
            using (var cwin = new FCustomerSearch(_configData._headerData))
            {

            }
        }
        private void BtnCustomerCreation()
        {
            // Looks up the CustomerId header column. If it is absent, FirstOrDefault gives null,
            // and that null is passed to the creation window as it is.
            TransColumnPropertiesData accountColumn = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.CustomerId.ToString())).FirstOrDefault();
            using (var cwin = new FCustomerCreation(_configData._headerData, accountColumn, _configData))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            }
        }
        private void BtnSearchPanel()
        {
            CommonMstData bin = _configData._headerData.GetCMDTValue(FCols.BinId.ToString());
            // The search panel needs a bin, and it is also given the menu id and the header date.
            if (bin.Id > 0)
            {
                using (ERPSearchPanelUC win = new ERPSearchPanelUC(bin, FMData.MenuItemId,_configData._headerData.GetDateTimeTValue(FCols.Date.ToString())))
                {
                    if (win.cwin.OKClicked)
                    {
                        BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), win._configData);
                        List<FTransDynamicData> srcBody = _dexph.GetBodyDataSource(_bfd).ToList();
                        for (int i = 0; i < srcBody.Count; i++)
                        {
                            // Each selected line with DefaultUQC above zero is added and the
                            // totals are recomputed right after. A selected line with zero
                            // quantity shows a warning for that line, and the remaining lines are
                            // still processed.
                            if (srcBody[i].GetBooleanTValue(ERPTransCols.Select.ToString()))
                            {
                                if (srcBody[i].GetDecimalTValue(FCols.DefaultUQC.ToString()) > 0)
                                {
                                    win.AddAllProductsToBody(srcBody[i], _configData);
                                    BFD _bfd2 = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd2, _configData);
                                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Warning, "Qty should be greaterthan zero.");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please select the Bin.");
            }
        }

        private void BtnAdhocStockProcess()
        {
            // The ad hoc stock dialog needs a bin. The OK handler is attached before ShowDialog so
            // it fires while the dialog is open, and asuc is set first so the handler can reach
            // the dialog.
            if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id > 0)
            {
                using (ERPAdhocStockUC win = new ERPAdhocStockUC())
                {
                    asuc = win;
                    win.cwin._ButtonOkClickEvent += ascwin__ButtonOkClickEvent;
                    win.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Bin shoud not be empty.");
            }
        }

        /// <summary>
        /// Turns the ad hoc dialog's header into a new B1 row. The row starts from the default
        /// dictionary of the body columns, and only dialog keys that already exist in it are
        /// copied. ProductName is also added as PName and ColorName as ColorId. If the dialog
        /// header is null, nothing is added and the dialog stays open.
        /// </summary>
        private void ascwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (asuc != null)
            {
                BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> _RowsList = _dexph.GetBodyDataSource(_bfd).ToList();
                if (asuc._configData._headerData != null)
                {
                    BFD _bfd1 = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                    for (int i = 0; i < asuc._configData._headerData._MyDict.Count; i++)
                    {
                        var key = asuc._configData._headerData._MyDict.ElementAt(i).Key;
                        if (row._MyDict.ContainsKey(key))
                        {
                            row.AssignKeyValue(key, asuc._configData._headerData.GetTValue(key));
                        }
                        if (key.Equals(FCols.ProductName.ToString()))
                        {
                            row.AddMemberToDict(FCols.PName.ToString(), FDataTypes.String.ToString(), asuc._configData._headerData.GetTValue(key));
                        }
                        if (key.Equals(FCols.ColorName.ToString()))
                        {
                            row.AddMemberToDict(FCols.ColorId.ToString(), FDataTypes.String.ToString(), asuc._configData._headerData.GetTValue(key));
                        }
                    }
                    // A row with a barcode text gets a one-entry barcode list whose id is left at
                    // its default and whose name is that text.
                    if (!string.IsNullOrEmpty(row.GetStringTValue(FCols.PIdBarcode.ToString())))
                    {
                        List<CommonMstData> barcodeDict = new List<CommonMstData>();
                        CommonMstData adhocBarcode = new CommonMstData();
                        adhocBarcode.Name = row.GetStringTValue(FCols.PIdBarcode.ToString());
                        barcodeDict.Add(adhocBarcode);
                        row.AddMemberToDict(FCols.ERPProductBarcodeData.ToString(), FDataTypes.ObjectList.ToString(), barcodeDict);
                    }
                    // The row is calculated with a new ERPCalculationHelper, not the shared
                    // _erpCalHelper, before it is added to the grid and the totals are recomputed.
                    new ERPCalculationHelper().ERPCalculations(row, _configData._headerData, false, true, true, false, _bfd);
                    _dexph.AddItemsToSource(_bfd1, row);
                    _erpCalHelper.CalculateBVBfrRoundoff(_bfd1, _configData);
                    _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    asuc.cwin.Close();
                }
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // The config button and the restore button both rebuild the columns from a fresh
            // FTransFeaturesData, so the two give the same result.
            return new ERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new ERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // The tab id follows the charges rule: 2 for POS and ordinary sales invoices, 1 for a
            // credit note, otherwise 0. The tab comes from the resolved menu id, while the column
            // lookup uses the menuItemId argument.
            int tabId = 0;
            int menuItem = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItem = FMData.BaseMenuItemId;
            }
            if (menuItem.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice)) || menuItem.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
            {
                tabId = 2;
            }
            else if (menuItem.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CreditNoteForSales)))
            {
                tabId = 1;
            }
            return new ERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, tabId);
        }
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            // A shortcut on the single column Narration1 opens the narration dialog. A confirmed
            // narration is written to the row and ends the method. A cancel or a null row falls
            // through to the general shortcut dialog.
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration1.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC nscu = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration1.ToString()), FCols.Narration1.ToString());
                    if (nscu.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration1.ToString(), nscu._narrationData.Narration1);
                        return;
                    }
                }
            }
            FIBodyShortcuts fids = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            // The OK handler is attached before ShowDialog, and totals are recomputed only after a
            // confirmed shortcut.
            fids._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(fids, _configData, bfd, this).ShortcutOkClickProcess;
            fids._cwin.ShowDialog();
            if (fids != null && fids._cwin.OKClicked)
            {
                _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
        }
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            // editClicked is true only when the transaction type equals the Edit interface name
            // exactly.
            bool editClicked = false;
            if (transactionType.Equals(TypeOfInterface.Edit.ToString()))
            {
                editClicked = true;
            }
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, editClicked, btnConfigData, transactionType);
        }
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, FTransFeaturesData btnConfigData, string transactionType)
        {
            // Tab 0 is the body. There a non-empty transaction type, meaning a stored voucher is
            // being loaded, passes false as the second calculation flag, where a new entry passes
            // true. The charges tab only recalculates charge taxes and assigns the HSN code. Other
            // tabs do nothing.
            if (tabId == 0)
            {
                if ((!string.IsNullOrEmpty(transactionType)))
                {
                    _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, false, true, false, bfd);
                }
                else
                {
                    _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, true, false, bfd);
                }
                BodyValuesFillingProcess(bfd, rowData, transId, tabId, editClicked, transactionType);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.Charges))
            {
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }
        /// <summary>
        /// Acts only for the B1 body. The product id and QuomId are read from the row before its
        /// product properties are set. Barcodes are then assigned with the header's current bin.
        /// </summary>
        public void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long _pId = rowData.GetLongTValue(FCols.PId.ToString());
            if (bfd.address == FTabs.B1.ToString())
            {
                int _uomId = rowData.GetIntTValue(FCols.QuomId.ToString());
                _fth.SetProductProperties(rowData, FCols.PName.ToString());

                long currentBinId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                _erpCalHelper.AssignERPBarcodesList(transId, _uomId, rowData, tabId, _pId, FCols.PIdBarcode.ToString(), editClicked, currentBinId, transactionType);
                List<CommonMstData> barcodeList = _dexph.GetBarcodeList(rowData);
                _erpCalHelper.AssignBarcodeDetailsProperties(rowData, rowData);
                // Barcode attributes are filled only when the row has barcodes. Their ids are
                // passed as one list built by PrepareQueryHelper.
                if (barcodeList.Count > 0)
                {
                    _erpCalHelper.FillingBarcodeAttributes(rowData, new PrepareQueryHelper().list(barcodeList.Select(x => x.Id).ToList()));
                }
            }
        }
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty interface type means a stored voucher. It gets the edit-mode bill
            // calculation and a refresh of the header party details. A new entry recomputes
            // before-roundoff and bill value as usual.
            if (typeOfInterface!=null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _erpCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
        public override int BrowseAndImport(System.Windows.Window win)
        {
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }
        /// <summary>
        /// Recalculates every imported B1 row. The body is first filled from the import data held
        /// in _viewModel._ifd. For each row, the comma-separated PIdBarcode text is looked up
        /// according to the screen's barcode type. The resulting list replaces the row's barcode
        /// data. The grid source is reassigned at the end.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> rowList;
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            rowList = _dexph.GetBodyDataSource(_bfd);
            for (int i = 0; i < rowList.Count(); i++)
            {
                string barcodeString = rowList[i].GetStringTValue(FCols.PIdBarcode.ToString());
                if (!string.IsNullOrEmpty(barcodeString))
                {
                    string[] barcodeArray = barcodeString.Split(',');
                    if (barcodeArray != null && barcodeArray.Count() > 0)
                    {
                        string transBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(FMData);
                        List<CommonMstData> barcodeList = new List<CommonMstData>();
                        for (int bci = 0; bci < barcodeArray.Count(); bci++)
                        {
                            // Single quotes are doubled so that a barcode containing one stays
                            // inside the quoted literal of the queries below.
                            string safeBarcode = barcodeArray[bci].Replace("'", "''");
                            if (transBarcodeType.Equals(TransBarcodeTypes.BarcodeWise.ToString()))
                            {
                                string checkQuery = "Select Top(1) BarcodeId  from dbo.FBarcodeMst where barcode = '" + safeBarcode + "'";
                                string barcodeId = new GetDataBaseResultHelper().GetResultFromDB(checkQuery);
                                // In the barcode-wise mode, an unknown barcode is still kept, with
                                // id 0.
                                if (!string.IsNullOrEmpty(barcodeId))
                                {
                                    long Id = 0;
                                    long.TryParse(barcodeId, out Id);

                                    barcodeList.Add(new CommonMstData(Id, barcodeArray[bci]));
                                }
                                else
                                {
                                    barcodeList.Add(new CommonMstData(0, barcodeArray[bci]));
                                }
                            }
                            else if (transBarcodeType.Equals(TransBarcodeTypes.RateWise.ToString()))
                            {
                                string checkQuery = "Select Top(1) a.BarcodeId,b.BId from dbo.FBarcodeMst a\r\n"
                                    + "left join dbo.FBRates b on a.BarcodeId = b.BarcodeId\r\n"
                                    + "where barcode = '" + safeBarcode + "'\r\norder by b.bId desc";
                                DataTable barcodeDetails = new GetDataBaseResultHelper().GetDataTableByQuery(checkQuery);
                                // In the rate-wise mode, the newest rate (highest BId) is taken. A
                                // barcode that is not found is left out, so "A1,B2" with B2
                                // unknown yields a list holding only A1. Any other barcode type
                                // yields an empty list.
                                if (barcodeDetails != null && barcodeDetails.Rows.Count > 0)
                                {
                                    long parentId = 0;
                                    // The left join can return no rate. A null BId then turns into
                                    // an empty string, and TryParse leaves parentId at 0.
                                    long.TryParse(barcodeDetails.Rows[0]["BId"].ToString(), out parentId);


                                    long Id = 0;
                                    long.TryParse(barcodeDetails.Rows[0]["BarcodeId"].ToString(), out Id);

                                    CommonMstData item = new CommonMstData(Id, barcodeArray[bci]);
                                    item.ParentId = parentId;
                                    barcodeList.Add(item);
                                }
                            }
                            
                        }
                        rowList[i].AddMemberToDict(FCols.ERPProductBarcodeData.ToString(), FDataTypes.ObjectList.ToString(), barcodeList);
                    }
                }
                // Rows without a colour pass true as the first calculation flag, and rows with one
                // pass false. The base body functions then run on every row.
                if (rowList[i].GetDecimalTValue(FCols.ColorId.ToString()) == 0)
                {
                    _erpCalHelper.ERPCalculations(rowList[i], _configData._headerData, true, true, true, false, _bfd);
                }
                else
                {
                    _erpCalHelper.ERPCalculations(rowList[i], _configData._headerData, false, true, true, false, _bfd);
                }
                base.AllBodyFunctionsCalculations(rowList[i], _bfd.bodyColsList,string.Empty);
            }
            _dexph.AssignItemSourceToDataGrid(_bfd, rowList);
        }
        /// <summary>
        /// Imports only when import header columns are defined. Here a non-empty result from
        /// TransBrowseAndImportProcess means the import went ahead, unlike save, where an empty
        /// string means success. The calling window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(System.Windows.Window win)
        {
            LandevelImportProcess fip = new LandevelImportProcess();
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                _configData = fip.TransactionImportColumnsPreparation(ifd, new ERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!string.IsNullOrEmpty(fip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    // _ifd is stored after ImportDesignProcess because that method replaces
                    // _viewModel. Storing it earlier would lose it, and ImportCalculationProcess
                    // and ImportSaveTransaction read it from the new view model.
                    _viewModel._ifd = ifd;
                    BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // The grid is bound to the default view of its own data table.
                    _bfd.dgBody.ItemsSource = _bfd.dgBody.dt.DefaultView;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Import Columns Not found.");
            }
            win.Close();
        }
        /// <summary>
        /// Repeats the constructor's setup on the import-prepared _configData instead of rebuilding
        /// the configuration, then lets the main window adjust its visibility for import.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }
        public override int ImportSaveTransaction()
        {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Body totals are carried to the header before the bill value is computed from them.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _erpCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            return 0;
        }
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            // As with save, an empty string means the draft was stored, and dvs carries the value
            // shown in the draft message. The method returns 1 either way.
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                LandevelTransPrintProcess ftpp = new LandevelTransPrintProcess();
                // The voucher method is passed on as the print mode, where the other print paths
                // pass 1 or 2.
                ftpp.PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }

        /// <summary>
        /// Reopens a saved voucher of this screen, found by its series and number, recalculates it and requests its
        /// IRN. The IRN request is not awaited, so this returns false before it completes.
        /// </summary>
        protected bool ViewTransactionEInvProcess(int menuItemId, string vs, int vn, string docType)
        {
            using (LandevelTransEditProcess ftep = new LandevelTransEditProcess())
            {
                // The transaction id comes from the series and number for the given menu id. Zero
                // ends the method with nothing loaded.
                _configData._editTransDetails._EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    // IsEinv is set before ValidateEditTranaction, so the validation sees an
                    // e-invoice edit.
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        // FMData.MenuItemId is overwritten with the argument and keeps that value
                        // afterwards.
                        FMData.MenuItemId = menuItemId;
                        ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = ftep.editPosibilities;
                        // Flagging the header as an e-invoice before the party and tax class steps
                        // matches what ticking IsEInvoice does in CheckBoxProcess.
                        _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        // The series and number are added to the header before the IRN request,
                        // which receives them again as arguments.
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                        _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, docType);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// E-way bill counterpart of ViewTransactionEInvProcess: the bill is requested only after the
        /// details dialog is confirmed, and the request is not awaited.
        /// </summary>
        protected bool ViewTransactionEWBProcess(int menuItemId, string vs, int vn, string transTypeName, string docType)
        {
            using (LandevelTransEditProcess ftep = new LandevelTransEditProcess())
            {
                _configData._editTransDetails._EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = ftep.editPosibilities;
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        // The e-way bill flag is set before the defaults are filled, so the
                        // default filling sees it.
                        _configData._headerData.AssignKeyValue(FCols.IsEWaybill.ToString(), true);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                        bool isValid = false;
                        _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out isValid);
                        // If the details dialog does not report valid details, nothing is
                        // recalculated or requested. The screen is still left holding the voucher
                        // in edit mode with IsEWaybill set.
                        if (isValid)
                        {
                            _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                            _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                            _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, transTypeName, docType, _configData, _eWaybillDict);
                        }
                    }
                }
            }
            return false;
        }
    }
}
