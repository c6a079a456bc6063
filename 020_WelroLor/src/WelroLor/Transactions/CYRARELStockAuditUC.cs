/*
 * Runs a stock audit screen in which each body row pairs a physically counted quantity (Qty) with
 * the stock the system holds (SystemQty). Every row's difference is split into an inward or
 * outward posting quantity. Rows come from several sources: a header barcode scan that queries
 * current stock for the chosen bin, a search panel, a text file of scanned barcodes, or a
 * spreadsheet import. After adding or counting, rows sharing the same rate entry (BId) can be
 * merged. Saving validates the screen, asks for confirmation and then sends the common transaction
 * query and a current-stock update query as one batch. A hold/unhold flow parks a transaction
 * under its own voucher series and restores it later. Several fields carry state between a dialog
 * and its OK handler: the hold voucher data, the unhold picker, and the row copied for a later
 * Paste.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Screen class plugged into the LandevelBaseTrans hooks. The base class drives load, menu,
    /// focus, button, save, print and import events, and this class overrides them with stock-audit
    /// behaviour.
    /// </summary>
    public class CYRARELStockAuditUC : LandevelBaseTrans
    {
        LandevelTransValidationHelper _valHel;
        CYRARELCalculationHelper _cyrarelCalHelper;
        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        internal FIDevExpHelper _dexph;
        MSGHelper _msgh;
        CYRARELCurrentStockHelper _rgfcsh;
        /// <summary>
        /// Row captured by the last "Copy" menu action and handed to "Paste". It stays null until a
        /// row has been copied.
        /// </summary>
        FTransDynamicData copyRowData;
        /// <summary>
        /// Menu data describing the hold transaction. HoldProcess builds it and
        /// cwin__ButtonOkClickEvent reads it when the hold is saved.
        /// </summary>
        LandevelMenuItemData holdMenuData;
        /// <summary>
        /// Hold voucher series, hold voucher number and hold window are set by HoldProcess for its
        /// OK handler. unholduc keeps the unhold picker so its OK handler can read the selected
        /// voucher after the dialog opens.
        /// </summary>
        string holdvs; int holdvno; CustomWindow holdWin; UnHoldTransaction unholduc;

        /// <summary>
        /// Configuration is built in three passes before anything is drawn: base features, then
        /// this screen's columns, then the role-specific configuration of the logged-in user
        /// applied over those columns.
        /// </summary>
        public CYRARELStockAuditUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            _configData = new CYRARELScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // Design reads the finished _configData, so it must follow the configuration passes.
            // The branch calls after it act on the header that the configuration holds.
            Design();
            _oth.SetBranchId(_configData._headerData);
            // The branch id passed here is read back from the header after SetBranchId, so
            // branch-dependent input defaults follow the branch just assigned.
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.CBranchId.ToString()).Id);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

            // Only non-user transactions take their functionality list from this screen's design
            // class. User transactions keep whatever list the configuration already holds.
            if (!fmData.UserTransaction)
                _configData.screenFunctionalityList = new CYRARELStockAuditDesign(this).Functionality(_configData);

            // The local copy is the list handed to validation, save, hold, cancel and delete. A
            // null configuration list leaves it empty.
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
        }
        /// <summary>
        /// Window buttons are disabled before the loading process runs. Loading receives the edit
        /// transaction id and the view flag, so the screen opens in new, edit or view state. Focus
        /// goes to the first header control last, after the base load.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.DisableTransWindowButtonsForCYRARELStockAdit();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);

            // for first control got focus
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }
        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches on the menu item's Header text, and only for CustomMenuItem senders. Only
        /// "Delete" returns the removed row; every other action returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                if (sender is CustomMenuItem menuitem)
                {
                    if (menuitem.Header.Equals("Delete"))
                    {
                        // After removing the row, the bill value before round-off is recalculated
                        // first and then the bill value and balance, because the second
                        // calculation works from the totals the first one produces.
                        FTransDynamicData rowdata = _dh.RowDeleteProcess(menuitem, _configData, this, false);
                        BFD _bfd = _fdh.GetBFD(menuitem.address, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                        return rowdata;
                    }
                    else if (menuitem.Header.Equals("Delete Invalid Rows"))
                    {
                        // The body grid is looked up from the menu item's address. Invalid rows
                        // are deleted, and the same two-step recalculation as for a single delete
                        // follows.
                        BFD _bfd = _fdh.GetBFD(menuitem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(_bfd, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    else if (menuitem.Header.Equals("Modify"))
                        _dh.RowModifyProcess(menuitem, _configData, this);
                    else if (menuitem.Header.Equals("Copy"))
                        copyRowData = _dh.RowCopyProcess(menuitem, _configData);
                    else if (menuitem.Header.Equals("Paste"))
                        _dh.RowPasteProcess(menuitem, _configData, copyRowData, this);
                }
            }
            return null;
        }

        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }
        /// <summary>
        /// Runs the checks in a fixed order and stops at the first one that fails, so later checks
        /// never run once an earlier check has rejected the screen. The base validation must pass
        /// before any stock-audit check runs.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (!_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.CBranchId.ToString()).Id))
                    return false;

                if (!_valHel.HeaderValidation(_configData, _configData._headerData))
                    return false;

                if (!_valHel.BodyValidation(_configData))
                    return false;

                if (!_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                    return false;

                if (!_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    return false;

                // The pending balance check is told the stock-audit menu id explicitly instead of
                // using FMData's id.
                if (!_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAudit)))
                    return false;

                if (!_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                    return false;

                if (!_valHel.BAValuesValidation(_configData))
                    return false;

                if (!_valHel.AmountAdjustValidation(_configData))
                    return false;

                return true;
            }
            else return false;
        }
        /// <summary>
        /// Returns 1 whether or not saving succeeded. The screen is cleared only after a successful
        /// save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();

            return 1;
        }
        public bool SaveProcess(int voucherMethod)
        {
            // Because of the && short-circuit, the confirmation question appears only after
            // validation has passed. Answering "No" returns false without saving.
            if (ValidTransaction() && _msgh.MessageBox(CalroVio.Enums.MessageType.Question, "Are you sure want to save the transaction ? \n once transaction saved can not edit or delete.\n Stock will be update. ", "Yes", "No"))
            {
                string savingTransaction = SavingTransaction(voucherMethod);

                // An empty string means the batch succeeded. A null comes back when the
                // transaction id check in SavingTransaction fails, and that case, like any error
                // text, shows the "check the entered values" message.
                if (savingTransaction != null && string.IsNullOrEmpty(savingTransaction))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else { _msgh.MessageBox(MessageType.Msg, "Please check the entered values."); }
            }
            return false;
        }
        /// <summary>
        /// Builds the common insert query for the current transaction id and appends the
        /// current-stock update for the same id as one text batch. The batch is sent to
        /// TransactionSaveProcess along with the menu id and voucher method. The helper's message
        /// is returned; null is returned when the transaction id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query1 = new StringBuilder();
                query1.AppendLine(query);
                query1.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                var msg = new GetDataBaseResultHelper().TransactionSaveProcess(query1.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(msg);
                return msg;
            }
            else
                return null;
        }
        /// <summary>
        /// Reads the branch's output preferences and, when at least one row comes back, puts the
        /// first row's AccountId and AccountIdName into the header Account field. An empty or null
        /// table leaves the account as it is.
        /// </summary>
        private void SetBranchPreferences()
        {
            DataTable data = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.CBranchId.ToString()).Id);
            if (data != null && data.Rows.Count > 0)
                _oth.CheckHeaderValueAndAssign(FCols.Account.ToString(), data.Rows[0]["AccountId"].ToString(), data.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
        }
        /// <summary>
        /// Clears the screen after a save or hold, then reapplies the branch preferences so the
        /// cleared header gets its default account again. Reversing the two calls would wipe the
        /// account that was just filled.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }
        /// <summary>
        /// Editing is refused outright with a message. Changes after saving go through
        /// UpdateProcess or cancel/delete instead.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            _msgh.MessageBox(MessageType.Msg, "Editing cannot be allowed for this transaction, This transaction is handling runtime balances.");
        }
        /// <summary>
        /// Returns 0 in every case and refreshes the screen only when the update succeeded.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess(false))
                RefreshTransaction();

            return 0;
        }
        /// <summary>
        /// Proceeds only for an existing edit id that also passes validation and the pre-update
        /// check. It then asks for an update reason, requiring a positive reason code and non-empty
        /// comments. The printMode flag is passed only to the after-update message.
        /// </summary>
        private bool UpdateProcess(bool printMode)
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                var upd = new FTransUpdateHelper().UpdateTransactionReasonProcess();

                if (upd.Reason > 0 && !string.IsNullOrEmpty(upd.Comments))
                {
                    // Four statements are batched in this order: the stock reversal and
                    // stock-ledger deletion for the edited id, then the update query, then the
                    // current-stock update for the same id. Reordering them would change which row
                    // state each statement sees.
                    StringBuilder query = new StringBuilder();
                    query.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    query.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    query.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, upd));
                    query.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    // An empty result from the database helper is treated as success. Any text is
                    // treated as an error.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query.ToString())))
                    {
                        _viewModel.GetMsgAfterUpdateForDontPrompt(_configData, FMData, printMode);
                        return true;
                    }
                    else
                        _msgh.MessageBox(MessageType.Msg, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Same as UpdateTransaction, but a successful update is printed with print mode 1 before
        /// the refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess(true))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }

            return 0;
        }
        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.PrintDesign, _configData);
        }
        /// <summary>
        /// Saves first. Printing (mode 1) and clearing happen only when the save succeeded and the
        /// saved id, series and number pass the before-print check. Returns true regardless.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        /// <summary>
        /// In view mode the transaction being viewed is printed again with mode 2 and the screen
        /// refreshes. Otherwise a reprint picker runs, and a positive result prints the chosen
        /// transaction with mode 2 and clears the screen.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                TransReprintProcess reprint = new TransReprintProcess();
                if (reprint.ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel helper asks which transaction to cancel, using the header date, and writes
        /// the chosen id into _viewModel._transId. A zero id means nothing was chosen, and the
        /// method returns 0. Otherwise the cancel mechanism receives the reversal query for that
        /// id, together with the reason and details captured by the helper.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tables = null;
            var cancelProcess = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
                return new FTransCancelHelper().CancelMechanism(this, tables, _configData, _viewModel._transId, cancelProcess.VoucherSeries, cancelProcess.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(),
                    screenFunctionalityList, new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId), cancelProcess.Reason, cancelProcess.Details, showWindow);
            else
                return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
        /// <summary>
        /// Deleting passes FLinkedData, where the audit's links go, and the query that reverses
        /// this transaction's stock, to the shared delete mechanism.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var arry = new string[] { FTables.FLinkedData.ToString() };
            var deleteProcess = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            // A zero id from the delete helper means nothing was picked, and the method returns 0
            // without touching stock.
            if (_viewModel._transId > 0)
                return new FTransDeleteHelper().DeleteMechanism(this, arry, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(),
                    screenFunctionalityList, new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId), deleteProcess, showWindow);
            else
                return 0;
        }
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed by the using block before the base view logic runs.
            using (LandevelTransViewProcess viewproc = new LandevelTransViewProcess(this))
            {
                viewproc.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag are written into view-model fields, where
            // the later save reads them.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            if (columnData.Address.StartsWith("H")) ;
            else if (columnData.Address.StartsWith("B")) ;

            return 0;
        }
        /// <summary>
        /// Header fields and body grid B1 are handled differently. The body branch requires the
        /// address to equal "B1" exactly, while the header branch accepts any address starting with
        /// "H". The base handler runs in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                switch (columnData.ColumnName)
                {
                    // A date change reruns the calculations for every body row, then the bill
                    // value before round-off, then the bill value and balance, in that order.
                    case "Date":
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, true, false, false, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;

                    // A branch change reloads the input defaults for the branch now selected in
                    // the header.
                    case "BranchId":
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.CBranchId.ToString()).Id);
                        break;

                    case "Product":
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                        break;
                    default: break;
                }
            }
            else if (columnData != null && columnData.Address.Equals("B1"))
            {
                var bfd = _fdh.GetBFD(columnData.Address, _configData);

                if (rowdata != null)
                {
                    switch (columnData.ColumnName)
                    {
                        // Editing either the counted or the system quantity recomputes the row's
                        // difference columns.
                        case "Qty":
                            CalculateDiffQty(rowdata);
                            break;
                        case "SystemQty":
                            CalculateDiffQty(rowdata);
                            break;
                        default:
                            break;
                    }

                }

            }
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }
        /// <summary>
        /// Difference = counted Qty minus SystemQty. A positive or zero difference goes to DiffAdd
        /// and the inward posting column; a negative one goes, as an absolute value, to DiffLess
        /// and the outward posting column. The opposite pair is set to zero. Examples: Qty 12 with
        /// SystemQty 10 gives DiffQty 2, DiffAdd 2, In 2, DiffLess 0, Out 0. Qty 8 with SystemQty
        /// 10 gives DiffQty -2, DiffLess 2, Out 2, DiffAdd 0, In 0. Equal quantities take the first
        /// branch and zero all four columns.
        /// </summary>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            decimal PhyQty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            decimal SysQty = rowdata.GetDecimalTValue(CYRARELColNames.SystemQty.ToString());
            decimal DiffQty = (PhyQty - SysQty);

            rowdata.AssignKeyValue(CYRARELColNames.DiffQty.ToString(), PhyQty - SysQty);

            if (DiffQty >= 0)
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), DiffQty);

                // The posting quantity keys may be absent from a freshly built row, so they are
                // added with a text-column type the first time and only assigned afterwards.
                if(!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyInForStockPosting.ToString()))
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyInForStockPosting.ToString(), FDataTypes.DataGridTextColumn.ToString(), DiffQty);
                else
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), DiffQty);

                rowdata.AssignKeyValue(CYRARELColNames.DiffLess.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), 0m);
            }
            else
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffLess.ToString(), Math.Abs(DiffQty));

                if (!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyOutForStockPosting.ToString()))
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), FDataTypes.DataGridTextColumn.ToString(), Math.Abs(DiffQty));
                else
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), Math.Abs(DiffQty));

                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), 0m);
            }
        }
        /// <summary>
        /// When the header BinId changes, the barcode-type products already in the body are cleared
        /// through the helper. The base handler still runs afterwards.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                if (columnData.ColumnName == "BinId")
                {
                    _dexph.ClearBodyBarcodeTypeProducts(bfd, _configData);
                }

            }

            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// Only header buttons are handled here, dispatched by column name. The base button handler
        /// runs afterwards in all cases.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                if (columnData.Address.StartsWith("H"))
                {
                    // Header Buttons goes here
                    switch (columnData.ColumnName)
                    {
                        case "OutAdd":
                            // The header product fields are cleared only when the add succeeded,
                            // so a rejected add leaves the entered values in place for correction.
                            if (OutAddButtonClickProcess())
                                new RGFSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            break;
                        case "Hold": HoldProcess(); break;
                        case "UnHold": UnHoldProcess(); break;
                        case "BBrowse": BBrowseProcess(); break;
                        case "SP": BtnSearchPanel(); break;
                        case "BarcodeMasterRates": new CYRARELTransHelper().GetBarcodesMstRatesAndAttributiesData(_configData, FMData); break;
                        case "DeleteAndExportInvalidRows": _valHel.RemoveAndExportInvalidRows(bfd, FMData); break;
                        case "Merge": MergeProcess(); break;


                        default: break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Runs only for a new transaction (edit id 0) and only after the user confirms. It works
        /// in three passes over the body. First it removes rows that cannot be merged. Then it
        /// picks rows sharing a barcode ParentId with another row. Finally it groups those rows and
        /// folds each group into its first row. ParentId is filled from the rate entry BId when
        /// rows are added, so rows are merged per barcode rate entry.
        /// </summary>
        private void MergeProcess()
        {
            if (_configData._editTransDetails._EditTransId == 0 && _msgh.MessageBox(MessageType.Question, "Are you sure want to merge data?", "Ok", "Cancel"))
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                ObservableCollection<FTransDynamicData> bodyItemsSource = _dexph.GetBodyDataSource(bfd);

                if (bodyItemsSource != null && bodyItemsSource.Count > 0)
                {
                    // A row is dropped when it has no Barcodes key, an empty barcode list, or any
                    // barcode whose ParentId is 0. Rows whose dictionary is null are not matched
                    // and stay in the body.
                    var nullorempty = bodyItemsSource.Where(x => x._MyDict != null && (!x._MyDict.ContainsKey(FCols.Barcodes.ToString()) || _dexph.GetBarcodeList(x).Count == 0 || _dexph.GetBarcodeList(x).Where(y => y.ParentId == 0).ToList().Count > 0)).ToList();
                    if (nullorempty != null && nullorempty.Count() > 0)
                    {
                        for (int i = 0; i < nullorempty.Count; i++)
                            bodyItemsSource.Remove(nullorempty[i]);
                    }
                    // A row qualifies when any of its barcodes has the same ParentId as a barcode
                    // on some other row. The comparison goes by reference, so a row never matches
                    // itself.
                    var rows = bodyItemsSource.Where(x =>
                    {
                        if (x._MyDict != null)
                        {
                            if (x._MyDict.ContainsKey(FCols.Barcodes.ToString()))
                            {
                                return _dexph.GetBarcodeList(x).Any(barcode => bodyItemsSource.Any(otherRow => otherRow != x && otherRow._MyDict != null && otherRow._MyDict.ContainsKey(FCols.Barcodes.ToString()) && _dexph.GetBarcodeList(otherRow).Any(b => b.ParentId == barcode.ParentId)));
                            }
                        }
                        return false;
                    }).ToList();

                    if (rows != null && rows.Count() > 0)
                    {
                        // The group key is the smallest ParentId in the row's barcode list. Groups
                        // of one row are filtered out and left untouched.
                        var FinalRow = rows.GroupBy(row => _dexph.GetBarcodeList(row).OrderBy(b => b.ParentId).
                        FirstOrDefault()?.ParentId).Where(g => g.Count() > 1);

                        if (FinalRow != null)
                        {
                            foreach (var group in FinalRow)
                            {
                                // Example: rows with Qty 2 and Qty 3 in the same group become one
                                // row with Qty 5. The other row is removed and the differences are
                                // recomputed on the kept row against its own SystemQty.
                                List<FTransDynamicData> titleList = group.ToList();
                                FTransDynamicData firstRow = titleList[0];
                                decimal newQty = titleList.Sum(r => r.GetDecimalTValue(FCols.Qty.ToString()));
                                firstRow.AssignKeyValue(FCols.Qty.ToString(), newQty);
                                CalculateDiffQty(firstRow);

                                for (int i = 1; i < titleList.Count; i++)
                                    bodyItemsSource.Remove(titleList[i]);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Needs a bin in the header, otherwise only a message is shown. It opens the count-sheet
        /// search panel, filtered by the bin and the header date, in a 1000 by 650 window.
        /// </summary>
        private void BtnSearchPanel()
        {
            RGFPVSPReportUC _reportuc;
            CustomWindow _cwin;

            var bin = _configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString());
            if (bin.Id > 0)
            {
                int MenuItemId = Convert.ToInt32(FOtherTabs.CYRARELStockUtilityCountSheetSearchPanel);
                _reportuc = new RGFPVSPReportUC(MenuItemId, new RGFPVSPReportDesignUC().ReportDesign(Convert.ToInt32(FOtherTabs.CYRARELStockUtilityCountSheetSearchPanel)));
                _reportuc.reportData._reportOptData.AssignKeyValue("BinId", bin.Id);
                _reportuc.reportData._reportOptData.AssignKeyValue("Date", _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()));

                _cwin = new CustomWindow(_reportuc, "Ok", "Cancel", "Search Panel", false, _reportuc);
                _cwin.Height = 650;
                _cwin.Width = 1000;
                _cwin._ButtonOkClickEvent += delegate (object s, RoutedEventArgs e)
                {
                    // The search panel marks picked rows through a "Select" column whose text is
                    // compared case-insensitively with "true".
                    var rows = _reportuc._design.GetBodyDataSource().AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower().Equals("true")).ToList();

                    // The window closes only after at least one row was selected. With nothing
                    // ticked, OK leaves the panel open.
                    if (rows != null && rows.Count() > 0)
                    {
                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                        for (int i = 0; i < rows.Count; i++)
                        {
                            // Each picked row is added to the body for the header bin. Its
                            // SystemQty is then overwritten with the panel's available quantity
                            // (SPAvlQty) so the difference is measured against that figure.
                            var rowdata = _reportuc.AddAllProductsToBody(rows[i], _configData, FMData, bin.Id);
                            if(rowdata != null)
                            {
                                rowdata.AssignKeyValue(CYRARELColNames.SystemQty.ToString(), rows[i][CYRARELColNames.SPAvlQty.ToString()]);
                                CalculateDiffQty(rowdata);
                            }
                        }
                        // After all rows are added, the before-round-off value is recalculated
                        // first, then the bill value.
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBV(_configData);
                        _cwin.Close();
                    }
                };
                _cwin.ShowDialog();
            }
            else
                _msgh.MessageBox(MessageType.Question, "Please select the Bin.");
        }
        /// <summary>
        /// Needs a bin, a chosen file and a non-empty body. Each line of the file is treated as one
        /// scanned barcode that raises a matching row's count. The body summary is refreshed once
        /// after the whole file.
        /// </summary>
        private void BBrowseProcess()
        {
            if (_configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id > 0)
            {
                var ret = OpenDialogMethod();
                if (!string.IsNullOrEmpty(ret))
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfd).ToList();


                    if (list != null && list.Count > 0)
                    {
                        GetIntegrationHelperData(ret);
                        new FIDevExpHelper().UpdateBodySummaryData(bfd);
                    }
                    else
                        _msgh.MessageBox(MessageType.Msg, "Body should not be empty.");

                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Msg, "Please select Bin.");
            }
        }
        /// <summary>
        /// Shows a WinForms open dialog accepting any file type. Returns the full path on OK, or an
        /// empty string on cancel; an empty string makes the caller do nothing.
        /// </summary>
        private string OpenDialogMethod()
        {
            string fileName = string.Empty;

            // browse files-----
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All files (*.*)|*.*";

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                return dlg.FileName;
            else
                return string.Empty;
        }
        /// <summary>
        /// Reads the file line by line and scans each non-empty line as a barcode, so a barcode
        /// repeated on five lines adds 5 to its row's Qty. A missing file or an empty name shows a
        /// message. Any exception during reading is shown as a message instead of being thrown.
        /// </summary>
        public Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();

            try
            {
                if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                {
                    StreamReader file = new StreamReader(fileName);
                    string line = String.Empty;
                    using (file)
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                BarcodeScanningProcess(line);
                            }
                        }
                    }
                    file.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Msg, "file Not Exists.");
                }
            }
            catch (Exception ex)
            {

                _msgh.MessageBox(MessageType.Msg, ex.Message);
            }

            return dict;
        }
        /// <summary>
        /// Finds the first body row whose Barcode text, less any trailing comma, equals the scanned value and adds 1 to its
        /// Qty. An unknown barcode only shows a message. Because of the break, duplicate matches
        /// after the first are not counted.
        /// </summary>
        private void BarcodeScanningProcess(string barcode)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                ObservableCollection<FTransDynamicData> bodyItemsSource = _dexph.GetBodyDataSource(bfd);
                if (bodyItemsSource != null && bodyItemsSource.Count > 0)
                {
                    bool CanAdd = false;

                    for (int i = 0; bodyItemsSource.Count > i; i++)
                    {
                        // The stored Barcode text may end with a comma, so one trailing comma run
                        // is trimmed before the exact, case-sensitive comparison. For example,
                        // "AB12," matches the scanned "AB12".
                        if (bodyItemsSource[i].GetStringTValue(FCols.Barcode.ToString()).TrimEnd(',').Equals(barcode))
                        {
                            bodyItemsSource[i].AssignKeyValue(FCols.Qty.ToString(), (bodyItemsSource[i].GetDecimalTValue(FCols.Qty.ToString()) + 1));
                            CalculateDiffQty(bodyItemsSource[i]);
                            CanAdd = true;
                            break;
                        }
                    }
                    // An unmatched line produces its own message, so a file with many unknown
                    // barcodes produces one message per line. The summary is still refreshed after
                    // each line.
                    if (!CanAdd) { _msgh.MessageBox(MessageType.Question, "Please select valid barcode."); }
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);

                }
                else
                    _msgh.MessageBox(MessageType.Question, "Please select planning data.");

            }
            else
                _msgh.MessageBox(MessageType.Question, "Please enter barcode.");
        }
        /// <summary>
        /// Prepares a separate hold transaction. It builds menu data for the hold menu id with this
        /// screen's module, then takes the advanced voucher series with the "SAHold" argument and
        /// that series' highest voucher number.
        /// </summary>
        private void HoldProcess()
        {
            if (HoldValidation())
            {
                holdMenuData = new LandevelMenuItemData();
                holdMenuData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.CYRARELStockAuditHold);
                holdMenuData.MenuItemName = CalroVio.Enums.MenuItemId.CYRARELStockAuditHold.ToString();
                holdMenuData.Module = this.FMData.Module;

                holdvs = _viewModel.vsd.GetAdvancedVoucherSeries(_viewModel.GetVoucherSeriesTextProperties(_configData, holdMenuData), "SAHold");
                holdvno = _viewModel.vsd.GetMaxVoucherNo(holdvs, holdMenuData.MenuItemId);

                using (HoldTransactionUC holduc = new HoldTransactionUC(holdvs, holdvno))
                {
                    // The voucher number is read back from the hold control's header, so it may
                    // differ from the one just computed. The window is kept in holdWin for the OK
                    // handler to close.
                    holdvno = holduc._configData._headerData.GetIntTValue(FCols.VoucherNo.ToString());
                    holdWin = holduc.cwin;
                    holduc.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
                    holduc.cwin.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Holding is allowed only for a new transaction that is neither being edited nor opened in
        /// view mode. Each refusal shows its own message and returns false.
        /// </summary>
        private bool HoldValidation()
        {
            if (_configData._editTransDetails._EditTransId == 0)
            {
                if (!viewClicked)
                    return true;
                else
                    _msgh.MessageBox(MessageType.Question, "You can not hold the transaction in View mode.");
            }
            else
                _msgh.MessageBox(MessageType.Question, "You can not hold the transaction in Edit mode.");

            return false;
        }
        /// <summary>
        /// Validates, then saves the hold with the series and number stored by HoldProcess. On
        /// success it reports the formatted voucher number and clears the screen. The hold window
        /// closes whether or not validation or saving succeeded.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                var msg = SavingHoldTransaction(holdMenuData, holdvs, holdvno);
                if (msg != null && string.IsNullOrEmpty(msg))
                {
                    _msgh.MessageBox(MessageType.Question, "Hold Transaction saved successfully with VoucherNo " + _viewModel.vsd.GetVoucherSeriesNoWithCharacter(holdvs, holdvno));
                    TransClearProcess();
                }
            }

            holdWin.Close();
        }
        /// <summary>
        /// Pairs the hold save query with the hold-specific current-stock update in one batch. It
        /// returns null when the transaction id check fails; otherwise it returns the database
        /// result, where an empty string means success.
        /// </summary>
        public string SavingHoldTransaction(LandevelMenuItemData holdMenuData, string vs, int vno)
        {
            var query = _viewModel.HoldTransSaveQuery(_configData, holdMenuData, vs, vno, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query1 = new StringBuilder();
                query1.AppendLine(query);
                query1.AppendLine(_rgfcsh.RGFFCurrentStockUpdationInHoldTransQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().ExecuteQueryFromDB(query1.ToString());
            }
            else
                return null;
        }
        /// <summary>
        /// Opens a picker of held vouchers for the header branch and the hold menu id. The control
        /// is kept in unholduc so the OK handler can read its body.
        /// </summary>
        private void UnHoldProcess()
        {
            using (UnHoldTransaction holduc = new UnHoldTransaction(_configData._headerData.GetCMDTValue(FCols.CBranchId.ToString()).Id, Convert.ToInt32(CalroVio.Enums.MenuItemId.CYRARELStockAuditHold), false))
            {
                unholduc = holduc;
                holduc.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(unholdcwin__ButtonOkClickEvent);
                holduc.cwin.ShowDialog();
            }
        }
        /// <summary>
        /// Exactly one voucher must be ticked; more or none only shows a message and leaves the
        /// picker open. The picked hold id is parsed from its TransId text, leaving 0 when parsing
        /// fails.
        /// </summary>
        private void unholdcwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (unholduc != null)
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), unholduc._configData);
                List<FTransDynamicData> rows = _dexph.GetBodyDataSource(bfd).ToList();

                if (rows != null && rows.Count > 0)
                {
                    var getselectedvouchers = rows.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();

                    if (getselectedvouchers.Count == 1)
                    {
                        long tempsaid = 0;
                        getselectedvouchers[0].GetStringTValue(FCols.VoucherNo.ToString());
                        long.TryParse(getselectedvouchers[0].GetStringTValue(UnHoldEnum.TransId.ToString()), out tempsaid);

                        // The held transaction is loaded into this screen as an UnHold edit, which
                        // makes BodyValuesFillingProcess and BillValueCalculation take their
                        // unhold paths.
                        new LandevelTransEditProcess().TransEdit(FMData, _configData, this, tempsaid, TypeOfInterface.UnHold.ToString());

                        if (tempsaid > 0)
                        {
                            // For a positive hold id, a link row from the current transaction to
                            // the hold and the reversal of the hold's stock are batched together.
                            // The result of the batch is not inspected.
                            StringBuilder query = new StringBuilder();
                            query.AppendLine(PrepareFLinkedDataTableQuery(tempsaid));
                            query.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInHoldTransDelete(tempsaid));
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(query.ToString());
                        }
                        tempsaid = 0;
                        unholduc.cwin.Close();
                    }
                    else if (getselectedvouchers.Count > 1)
                        _msgh.MessageBox(MessageType.Question, "Please select only one voucher.");
                    else if (getselectedvouchers.Count == 0)
                        _msgh.MessageBox(MessageType.Question, "Please select atleaset one voucher.");
                }
            }
        }
        /// <summary>
        /// Inserts a link between the current transaction id and the resumed hold id into
        /// FLinkedData.
        /// </summary>
        private string PrepareFLinkedDataTableQuery(long transId)
        {
            // TransId is the current view-model transaction id at the time of the call; LinkedId
            // is the resumed hold. The insert text comes from the shared helper for the
            // FLinkedData table.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("TransId", _viewModel._transId);
            dict.Add("LinkedId", transId);

            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), dict);
        }
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var disFDH = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Handles Enter only when the screen is not in an edit category. When the header barcode
        /// box holds text, the barcode is looked up and added, the header product section is
        /// cleared, and the barcode box is emptied ready for the next scan.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
            {
                var disFDH = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                if (columnData.ColumnName.Equals(FCols.HBarcode.ToString()))
                {
                    if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.HBarcode.ToString())))
                    {
                        BarcodeAddingProcessNew(columnData, _configData, FMData.MenuItemId);
                        _fdh.HeaderClearProcessByAddress(_configData, FTabs.HProduct.ToString());
                        _configData._headerData.AssignKeyValue(FCols.HBarcode.ToString(), string.Empty);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        /// <summary>
        /// Uses the header barcode, or the tag number when the barcode is empty. The bin comes from
        /// HBinId, which BillValueCalculation copies from BinId. Empty bin or empty barcode only
        /// shows a message.
        /// </summary>
        private void BarcodeAddingProcessNew(TransColumnPropertiesData columnData, FTransFeaturesData configData, int menuItemId)
        {
            string barcode = string.Empty;
            barcode = configData._headerData.GetStringTValue(FCols.HBarcode.ToString());
            if (string.IsNullOrEmpty(barcode))
            {
                barcode = configData._headerData.GetStringTValue(FCols.HTagNo.ToString());
            }

            var binId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            var date = configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd");

            if (binId > 0)
            {
                if (!string.IsNullOrEmpty(barcode))
                {
                    // Single quotes are doubled so the value can sit inside the quoted SQL
                    // literals below.
                    string safeBarcode = barcode.Replace("'", "''");
                    // Batch in two steps. First, rows are read from the current stock for this
                    // barcode in the header bin, with SystemQty and BalQty taken from the stock
                    // and Qty set to 1. If no stock row exists, the barcode master joined with
                    // every rate entry is read instead, with SystemQty and BalQty 0. Disc is PRate
                    // minus PCost when positive, and DiscRate is that difference as a percentage
                    // of PRate. Example: PRate 200 and PCost 150 give Disc 50 and DiscRate 25. A
                    // barcode with several rate entries returns several rows.
                    string _query = "begin\r\n" +
                    "--Declare @barcodeId bigint\r\n" +
                    "--Set @barcodeId = (Select top(1) BarcodeId from dbo.FBarcodeMst where Barcode = '" + safeBarcode + "') \r\n" +
                    "Select fbm.ProductId as ProductId,fbm.Barcode+',' as Barcodes,fbm.BarcodeId as BarcodeId,fc.BId as BId,\r\n" +
                    "fc.Qty as SystemQty,fc.Qty as BalQty,1 as Qty,mb.IsSerialNoProduct as IsSerialNoProduct,f.PRate as PRate,f.PCost as PCost,\r\n" +
                    "f.RSP as Rate, f.RSPDisc as RSPDisc, f.RSPDiscRate as RSPDiscRate\r\n" +
                    " ,case when f.PRate - f.PCost > 0 then ((f.PRate - f.PCost )/f.PRate)*100 else 0 end as DiscRate\r\n" +
                    " ,case when f.PRate - f.PCost > 0 then f.PRate - f.PCost else 0 end as Disc\r\n" +
                    ",f.MRP as MRP,ISNULL(f.WSP,0) as WSP,ISNULL(f.OSP,0) as OSP,f.RSP as RSP\t\t\r\n" +
                    ",fbm.BrandId AS BrandId\r\n" +
                    ",fbm.CategoryId AS CategoryId\r\n" +
                    ",fbm.SubCategoryId AS SubCategoryId\r\n" +
                    ",fbm.TypeId AS TypeId\r\n" +
                    ",fbm.StyleNo AS StyleNo\r\n" +
                    ",fbm.ColourId AS ColourId\r\n" +
                    ",fbm.SizeId AS SizeId\r\n" +
                    ",fbm.SubTypeId AS SubTypeId\r\n" +
                    ",fbm.FitId AS FitId\r\n" +
                    ",fbm.FashionId AS FashionId\r\n" +
                    ",fbm.PatternId AS PatternId\r\n" +
                    ",fbm.PartNo AS PartNo\r\n" +
                    ",fbm.DesignNo AS DesignNo\r\n" +
                    "into #finalTemp\r\n" +
                    "from dbo.FI_Trans_CYRAREL_CurrentStock fc\r\n" +
                    "join dbo.FBarcodeMst fbm on fc.BarcodeId = fbm.BarcodeId\r\n" +
                    "join dbo.MstBaseUnit mb on fbm.ProductId = mb.MstId\r\n" +
                    "join dbo.FBRates f on f.BarcodeId =fc.BarcodeId and fc.BId = f.BId\r\n" +
                    "where fc.BarcodeId in (Select BarcodeId from dbo.FBarcodeMst where Barcode = '" + safeBarcode + "')\r\n" +
                    "and fc.BinId =" + binId.ToString() + "\r\n" +
                    "\r\n" +
                    "if not exists(select * from #finalTemp)\r\n" +
                    "begin \r\n" +
                    "Select fbm.ProductId as ProductId,fbm.Barcode+',' as Barcodes,fbm.BarcodeId as BarcodeId,f.BId as BId,\r\n" +
                    "0 as SystemQty,0 as BalQty,1 as Qty,mb.IsSerialNoProduct as IsSerialNoProduct,f.PRate as PRate,f.PCost as PCost,\r\n" +
                    "f.RSP as Rate, f.RSPDisc as RSPDisc, f.RSPDiscRate as RSPDiscRate\r\n" +
                    " ,case when f.PRate - f.PCost > 0 then ((f.PRate - f.PCost )/f.PRate)*100 else 0 end as DiscRate\r\n" +
                    " ,case when f.PRate - f.PCost > 0 then f.PRate - f.PCost else 0 end as Disc\r\n" +
                    ",f.MRP as MRP,ISNULL(f.WSP,0) as WSP,ISNULL(f.OSP,0) as OSP,f.RSP as RSP\t\t\r\n" +
                    ",fbm.BrandId AS BrandId\r\n" +
                    ",fbm.CategoryId AS CategoryId\r\n" +
                    ",fbm.SubCategoryId AS SubCategoryId\r\n" +
                    ",fbm.TypeId AS TypeId\r\n" +
                    ",fbm.StyleNo AS StyleNo\r\n" +
                    ",fbm.ColourId AS ColourId\r\n" +
                    ",fbm.SizeId AS SizeId\r\n" +
                    ",fbm.SubTypeId AS SubTypeId\r\n" +
                    ",fbm.FitId AS FitId\r\n" +
                    ",fbm.FashionId AS FashionId\r\n" +
                    ",fbm.PatternId AS PatternId\r\n" +
                    ",fbm.PartNo AS PartNo\r\n" +
                    ",fbm.DesignNo AS DesignNo \r\n" +
                    "from  dbo.FBarcodeMst fbm  \r\n" +
                    "join dbo.MstBaseUnit mb on fbm.ProductId = mb.MstId\r\n" +
                    "join dbo.FBRates f on f.BarcodeId =fbm.BarcodeId\r\n" +
                    "where fbm.BarcodeId in (Select BarcodeId from dbo.FBarcodeMst where Barcode = '" + safeBarcode + "')\r\n" +
                    "end\r\n" +
                    "else\r\n" +
                    "begin\r\n" +
                    "select * from #finalTemp\r\n" +
                    "end\r\n" +
                    "drop table #finalTemp\r\n" +
                    "end";

                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(_query);

                    // An empty or null result means the barcode is unknown in the master, so
                    // nothing is added.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        BodyRowsAddingProcess(dt, configData, barcode);
                    }
                    else
                        _msgh.MessageBox(MessageType.Question, "Barcode invalid.");
                }
                else
                    _msgh.MessageBox(MessageType.Question, "Barcode should not be empty.");
            }
            else
                _msgh.MessageBox(MessageType.Question, "StorageBin should not be empty.");

        }
        /// <summary>
        /// A single result row first looks for an existing body row with the same product id whose
        /// Barcode text equals the query's comma-suffixed Barcodes value. A match gets Qty plus 1
        /// and its row calculations, differences and audit properties recomputed. With no match, an
        /// empty body or several result rows, new rows are built instead. The summary is refreshed
        /// in every case.
        /// </summary>
        private void BodyRowsAddingProcess(DataTable dt, FTransFeaturesData configData, string barcode)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);

                if (dt.Rows.Count == 1)
                {
                    ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
                    if (bodyDataSource != null && bodyDataSource.Count > 0)
                    {
                        string productId = dt.Rows[0]["ProductId"].ToString();
                        string barcodes = dt.Rows[0]["Barcodes"].ToString();
                        string BId = dt.Rows[0]["BId"].ToString();
                        long isSerialNo = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"]);

                        var exists = bodyDataSource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetStringTValue(FCols.Barcode.ToString()).Equals(barcodes)).ToList();
                        if (exists != null && exists.Count() > 0)
                        {
                            exists[0].AssignKeyValue(FCols.Qty.ToString(), exists[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                            new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, exists[0], configData);
                            CalculateDiffQty(exists[0]);
                            new CYRARELCalculationHelper().PropertiesForStockAudit(bfd, exists[0], configData._headerData);
                        }
                        else
                            BodyFillingProcessByBarcode(dt, bfd, configData);
                    }
                    else
                        BodyFillingProcessByBarcode(dt, bfd, configData);
                }
                else
                    BodyFillingProcessByBarcode(dt, bfd, configData);

                _dexph.UpdateBodySummaryData(bfd);

            }
        }
        /// <summary>
        /// With several result rows, a picker dialog is shown only when their rates actually
        /// differ. If all rows carry identical rates, the first row is added.
        /// </summary>
        private void BodyFillingProcessByBarcode(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                //if selecting same barcode with different rates(2,3...) 
                if (dt.Rows.Count > 1)
                {
                    bool iscondition = false;
                    // When the purchase rate columns exist, six rate fields are compared as text;
                    // otherwise only Rate, MRP and DiscRate. Example: two rows with Rate 100 and
                    // Rate 120 give two distinct entries and open the picker, while two identical
                    // rows add the first one.
                    if (dt.Columns.Contains("PRate") && dt.Columns.Contains("Disc") && dt.Columns.Contains("PCost"))
                    {
                        var distinctBarcodes = dt.AsEnumerable().Select(x => new { Rate = x["Rate"].ToString(), MRP = x["MRP"].ToString(), PRate = x["PRate"].ToString(), DiscRate = x["DiscRate"].ToString(), Disc = x["Disc"].ToString(), PCost = x["PCost"].ToString() }).Distinct().ToList();
                        if (distinctBarcodes != null && distinctBarcodes.Count > 1)
                            iscondition = true;
                    }
                    else
                    {
                        var distinctBarcodes = dt.AsEnumerable().Select(x => new { Rate = x["Rate"].ToString(), MRP = x["MRP"].ToString(), DiscRate = x["DiscRate"].ToString() }).Distinct().ToList();
                        if (distinctBarcodes != null && distinctBarcodes.Count > 1)
                            iscondition = true;
                    }

                    if (iscondition)
                    {
                        using (RGFSIDuplicateBarcodesUC duplibarUc = new RGFSIDuplicateBarcodesUC(dt, bfd, configData, FMData))
                        {
                            duplibarUc.cwin.ShowDialog();
                            // Differences are computed only when the picker was confirmed and
                            // actually produced a row.
                            if (duplibarUc.cwin.OKClicked && duplibarUc.addingrowData != null)
                                CalculateDiffQty(duplibarUc.addingrowData);
                        }
                    }
                    else
                        FillRow(dt.Rows[0], bfd, configData, dt);
                }
                else
                {
                    // With a single result row, the row-by-row fill below adds exactly one body
                    // row.
                    BFDValuesFilling(dt, bfd, configData);
                }
            }
        }
        private void BFDValuesFilling(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
                FillRow(dt.Rows[i], bfd, configData, dt);
        }
        /// <summary>
        /// Builds a body row from the grid's default dictionary. Four keys are added with 0 so the
        /// result columns of the same names can be assigned, and then every result column is copied
        /// by name. The bin is taken from the header HBinId.
        /// </summary>
        private void FillRow(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt)
        {
            FTransDynamicData rowdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            rowdata.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.BarcodeId.ToString(), 0);
            rowdata.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.CheckBox.ToString(), 0);
            rowdata.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.BarcodeId.ToString(), 0);
            rowdata.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.DataGridTextColumn.ToString(), 0);

            for (int j = 0; j < dt.Columns.Count; j++)
            {
                DataColumn dc = dt.Columns[j];
                rowdata.AssignKeyValue(dc.ColumnName, dr[dc]);
            }
            rowdata.AssignKeyValue(CYRARELColNames.BBinId.ToString(), _configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));

            var listofbarcodes = new List<CommonMstData>();
            // A one-item barcode list is built with Id = BarcodeId, Name = Barcode text without
            // commas, and ParentId = the rate entry BId. BId stays 0 when the column is missing or
            // not numeric. MergeProcess groups on this ParentId.
            CommonMstData barcodeS = new CommonMstData();
            barcodeS.Id = rowdata.GetLongTValue(FCols.BarcodeId.ToString());
            barcodeS.Name = rowdata.GetStringTValue(FCols.Barcode.ToString()).Trim(new[] { ',' });
            if (dt.Columns.Contains(FCols.BId.ToString()))
            {
                long BId = 0;
                long.TryParse(dr["BId"].ToString(), out BId);
                barcodeS.ParentId = BId;
            }
            listofbarcodes.Add(barcodeS);
            rowdata.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.CheckedComboBoxEdit.ToString(), listofbarcodes);

            rowdata.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Id.ToString(), barcodeS.ParentId);

            // For products flagged as the ThanBarcodeProduct type, a popup supplies the quantity,
            // and the row joins the grid only if OK was clicked. Other products are added directly
            // with the quantity from the query.
            if (rowdata.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (CYRARELThanBarcodePopup thanpop = new CYRARELThanBarcodePopup(rowdata, 0, 0))
                {
                    if (thanpop.cwin.OKClicked)
                    {
                        rowdata.AssignKeyValue(FCols.Qty.ToString(), thanpop._configData._headerData.GetDecimalTValue(FCols.Qty.ToString())); 
                        _dexph.AddItemsToSource(bfd, rowdata);

                    }
                }
            }
            else
                _dexph.AddItemsToSource(bfd, rowdata);

            // Differences and stock-audit properties are computed after the add in both paths,
            // including when the popup was cancelled.
            CalculateDiffQty(rowdata);
            new CYRARELCalculationHelper().PropertiesForStockAudit(bfd, rowdata, configData._headerData);

        }
        private bool OutAddButtonClickProcess()
        {
            return new RGFSIAddProcess().AddButtonClickProcessForStockAudit(_configData._headerData, _configData, FMData);
        }

        /// <summary>
        /// Once the header BA balance quantity is above zero, the branch and account header
        /// controls are disabled so they cannot change.
        /// </summary>
        private void ReadOnlyBARelatedColumns()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.BABalQty.ToString()) > 0)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.CBranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.Account.ToString());
            }
        }
        /// <summary>
        /// The configure and restore buttons both return a freshly built column set for this
        /// screen, not the current one.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new CYRARELScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, 2);
        }
        /// <summary>
        /// editClicked is true only for the Editing interface type. The interface type is passed on
        /// unchanged.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            bool editClicked = false;
            if (transactionType.Equals(TypeOfInterface.Editing.ToString()))
                editClicked = true;

            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, editClicked, btnConfigData, transactionType);
        }
        /// <summary>
        /// Tab 0 is the body grid. The charges-and-deductions tab recalculates its charges and
        /// taxes against the header instead.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, FTransFeaturesData btnConfigData, string transactionType)
        {
            // Body ->
            if (tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                    _cyrarelCalHelper.PropertiesForStockAudit(bfd, rowData, _configData._headerData);
                else
                    _cyrarelCalHelper.PropertiesForStockAudit(bfd, rowData, _configData._headerData);

                BodyValuesFillingProcess(bfd, rowData, transId, tabId, editClicked, transactionType);
            }
            // Header Charges or Deductions ->
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesAndDeductions))
            {
                // included this for header calc once clicked from body header button
                new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }
        /// <summary>
        /// Handles only grid B1. It sets product properties, then fills the barcode list: the
        /// unhold assignment for UnHold, the normal assignment otherwise, both using the row's
        /// BalQty and serial transaction id.
        /// </summary>
        public void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long SrlTransId = rowData.GetLongTValue(FCols.SrlTransId.ToString());

            if (bfd.address == "B1")
            {
                int qty = rowData.GetIntTValue(FCols.BalQty.ToString());

                new LandevelTransHelper().SetProductProperties(rowData, FCols.Product.ToString());
                if (transactionType.Equals("UnHold"))
                    _cyrarelCalHelper.AssignUnHoldStock(transId, qty, rowData, tabId, SrlTransId, FCols.Barcode.ToString(), editClicked, transactionType);
                else
                    _cyrarelCalHelper.AssignBarcodesList(transId, qty, rowData, tabId, SrlTransId, FCols.Barcode.ToString(), editClicked, transactionType);

                // The first barcode in the list supplies the row's attributes and purchase rates,
                // looked up by its Id and its ParentId (the rate entry).
                var barcodes = _dexph.GetBarcodeList(rowData);
                if (barcodes.Count > 0)
                {
                    new LandevelTransViewProcess(this).FillingBarcodeAttributes(rowData, barcodes[0].Id);
                    new LandevelTransViewProcess(this).FillingBarcodePRates(rowData, barcodes[0].Id, barcodes[0].ParentId);
                }
                // Differences are recomputed only when neither editing nor viewing, so loaded edit
                // or view rows keep the difference values they were saved with.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    CalculateDiffQty(rowData);
                }
            }
        }
        /// <summary>
        /// The header's bin (BinId) is copied into HBinId before any calculation, because
        /// barcode lookups read HBinId.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            _configData._headerData.AssignKeyValue(CYRARELColNames.HBinId.ToString(), _configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id);

            // With an interface type given, the balance calculation runs twice. For UnHold, every
            // body row's BalQty is set to 0 between the two runs, so the second run starts from
            // zero balances.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _cyrarelCalHelper.CalculateBalanceForSIInEditMode(_configData);
                if (typeOfInterface.Equals(TypeOfInterface.UnHold.ToString()))
                {
                    ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(bfd);
                    if (items != null && items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            items[i].AssignKeyValue(FCols.BalQty.ToString(), 0);
                        }
                    }
                }
                _cyrarelCalHelper.CalculateBalanceForSIInEditMode(_configData);
            }

            // Runs on every calculation so the branch and account lock follows the BA balance just
            // computed.
            ReadOnlyBARelatedColumns();
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
        /// <summary>
        /// The import work runs first, then the base browse-and-import, whose result is returned.
        /// </summary>
        public override int BrowseAndImport(Window win)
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
        /// Resolves imported barcodes against the master. It first loads body master data, then
        /// sends all barcodes in one query and, for each row, fills the barcode list, product and
        /// SystemQty from the result, recalculates rates and differences, and finally rebinds the
        /// grid and offers a merge.
        /// </summary>
        private void ImportCalculationProcess()
        {
            long binid = _configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id;
            var disBFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(disBFD);

            string query_list = new PrepareQueryHelper().list<string>(items.Select(x => x.GetStringTValue(FCols.Barcode.ToString())));

            PrepareQueryHelper _p = new PrepareQueryHelper();
            var arry = query_list.Split(new[] { ',' });

            // Barcodes are packed as attributes of one XML document that the query unpacks with
            // nodes(), instead of being spliced into an IN list.
            XElement batches = new XElement("Batch");
            if (arry != null && arry.Count() > 0)
            {
                foreach (var item in arry)
                    batches.Add(new XElement("BatchesData", new XAttribute("Barcodes", _p.ReplaceSingleQuoteToDoubleQuoteInAString(item))));
            }
            // Returns every rate entry for each barcode, with SystemQty from current stock in the
            // header bin or 0 when there is no stock row. Results are sorted by BId descending, so
            // the lookup below takes the highest BId. For example, with entries 3 and 5, BId 5 is
            // used.
            string query = $@"declare @input as xml
set @input ='" + batches.ToString() + @"' 
Select a.BarcodeId,b.BId,a.ProductId as ProductId,dbo.MstName(a.ProductId) as ProductName,a.Barcode,
ISNULL((Select Qty as SystemQty  From dbo.FI_Trans_CYRAREL_CurrentStock where BarcodeId = a.BarcodeId and BId = b.BId and BinId = " + binid + @"),0) as SystemQty
from dbo.FBarcodeMst a
join dbo.FBRates b on a.BarcodeId = b.BarcodeId
where barcode in (Select C.value('@Barcodes', 'nvarchar(250)') From @input.nodes('/Batch/BatchesData') T(C))
order by b.bId desc";

            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            for (int i = 0; i < items.Count(); i++)
            {
                var row = items[i];
                var str = row.GetStringTValue(FCols.Barcode.ToString());

                if (!string.IsNullOrEmpty(str))
                {
                    var barcodeArry = str.Split(new[] { ',' });

                    if (barcodeArry != null && barcodeArry.Count() > 0)
                    {
                        var type = new TransConfigHelper().GetCYRARELTransBarcodeTypes(FMData);
                        var barcodes = new List<CommonMstData>();

                        for (int j = 0; j < barcodeArry.Count(); j++)
                        {
                            if (type.Equals(TransBarcodeTypes.AutoGeneration.ToString()))
                            {
                                if (!LoginUserOptions.DisableBarcodeCreation)
                                    barcodes.Add(new CommonMstData(0, barcodeArry[j]));
                            }
                            else if (type.Equals(TransBarcodeTypes.BarcodeData.ToString()))
                            {
                                var rows = dt.AsEnumerable().FirstOrDefault(x => x["Barcode"].ToString().Equals(barcodeArry[j]));
                                if (rows != null)
                                {
                                    long BId = 0;
                                    long.TryParse(rows["BId"].ToString(), out BId);

                                    long BarcodeId = 0;
                                    long.TryParse(rows["BarcodeId"].ToString(), out BarcodeId);

                                    barcodes.Add(new CommonMstData(BarcodeId, barcodeArry[j]) { ParentId = BId });

                                    long productid = Convert.ToInt64(rows["ProductId"].ToString());
                                    string productname = rows["ProductName"].ToString();

                                    CommonMstData data = new CommonMstData(productid, productname);
                                    if (productid > 0)
                                        items[i].AssignKeyValue(FCols.Product.ToString(), data);

                                    decimal qty;
                                    decimal.TryParse(rows["SystemQty"].ToString(), out qty);
                                    items[i].AssignKeyValue(CYRARELColNames.SystemQty.ToString(), qty);

                                }
                            }
                        }
                        items[i].AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.CheckedComboBoxEdit.ToString(), barcodes);
                        // A comma is appended so the Barcode text ends like the stored comma form.
                        // For example, "A1,B2" becomes "A1,B2,".
                        items[i].AssignKeyValue(FCols.Barcode.ToString(), items[i].GetStringTValue(FCols.Barcode.ToString()) + ",");
                        new BarcodeVersion2Helper().BarcodeDetailsProcess(items[i], items[i]);
                    }
                }
                // A zero rate asks CYRARELCalculations to fill the rate (first flag true). An imported
                // non-zero rate is kept.
                if (items[i].GetDecimalTValue(FCols.Rate.ToString()) == 0)
                    _cyrarelCalHelper.CYRARELCalculations(disBFD, items[i], _configData._headerData, true, true, true, false, FMData);
                else
                    _cyrarelCalHelper.CYRARELCalculations(disBFD, items[i], _configData._headerData, false, true, true, false, FMData);

                CalculateDiffQty(items[i]);
            }

            // The grid is rebound to the updated items before merging. MergeProcess still asks for
            // confirmation and does nothing while editing.
            _dexph.AssignItemSourceToDataGrid(disBFD, items);
            MergeProcess();
        }
        /// <summary>
        /// Proceeds only when the screen has import header columns. It rebuilds the configuration
        /// with the import columns and runs the browse-and-import. A non-empty result redesigns the
        /// screen; an empty one refreshes it. The calling window is closed in every path.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess imp = new LandevelImportProcess();
            FI_TransDesigner.Rules.ImportFeaturesData importFeaturesData = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (importFeaturesData.headerList.ToArray().Count() > 0)
            {
                _configData = imp.TransactionImportColumnsPreparation(importFeaturesData, new CYRARELScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!string.IsNullOrEmpty(imp.TransBrowseAndImportProcess(FMData, _configData, importFeaturesData)))
                {
                    ImportDesignProcess();
                    // The import features must be stored after ImportDesignProcess, because that
                    // method replaces _viewModel. Assigning them earlier would lose them.
                    // ImportCalculationProcess and ImportSaveTransaction read them from here.
                    _viewModel._ifd = importFeaturesData;
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                    // The body grid is bound to the default view of its data table, which holds
                    // the imported rows.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;

                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Id.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.Id.ToString(), 0);
                }
                else
                    RefreshTransaction();
            }
            else
                _msgh.MessageBox(MessageType.Question, "Import Columns Not found.");

            win.Close();
        }
        /// <summary>
        /// Recreates the validation helper, view model and designer, so earlier view-model state is
        /// discarded. It adds the barcode-master-rates button when barcode creation is disabled and
        /// always adds the delete-and-export button. It shows the Merge button at position 250 with
        /// width 150 before redrawing and reapplying the branch.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            if (LoginUserOptions.DisableBarcodeCreation)
                _configData.HeaderColsList.Add(new CYRARELBarcodeMasterRates(200, "H1").colData);

            _configData.HeaderColsList.Add(new CYRARELDeleteAndExportInvalidRows(250, "H1").colData);
            var col = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.Merge.ToString())).FirstOrDefault();
            if (col != null)
            {
                col.IsHidden = false;
                col.Position = 250;
                col.Width = 150;
            }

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
        /// <summary>
        /// Header totals are carried forward from the body first, then the before-round-off value,
        /// then bill value and balance. The passed data source is not used.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // on excel import user manually column inserted called.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
            return 0;
        }
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The row is modified with an empty loyalty card collection before the base
            // modification runs.
            new CYRARELModifyHelper().ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData, new ObservableCollection<LoyalityCardsDefinationData>());
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        /// <summary>
        /// A shortcut on the single Narration column opens the narration editor and writes back its
        /// first narration only on OK. Any other column set opens the general body shortcut window,
        /// whose OK handler applies the changes.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC _ncut = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                    if (_ncut.win.OKClicked)
                        rowData.AssignKeyValue(FCols.Narration.ToString(), _ncut._narrationData.Narration1);
                }
            }
            else
            {
                FIBodyShortcuts _FIB = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
                _FIB._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(_FIB, _configData, bfd, this).ShortcutOkClickProcess;
                _FIB._cwin.ShowDialog();

                if (_FIB != null && _FIB._cwin.OKClicked) ;
            }
        }

        #region Draft Transaction Work

        /// <summary>
        /// An empty result from the draft save means success. The draft series is then reported and
        /// the screen refreshed. Returns 1 either way.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            var saveprocess = DraftSaveProcess(voucherMethod, out dvs);

            if (string.IsNullOrEmpty(saveprocess))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }

            return 1;
        }
        /// <summary>
        /// After a successful draft save, voucherMethod is passed as the print mode argument, where
        /// the other print paths pass 1 or 2. Returns true either way.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            var saveprocess = DraftSaveProcess(voucherMethod, out dvs);

            if (string.IsNullOrEmpty(saveprocess))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        /// <summary>
        /// Delegates to the view model, which returns the draft voucher series through dvs. dvs is
        /// set to empty first, so it has a value on every path.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }

        #endregion
    }
}
