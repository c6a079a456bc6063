/*
 * Runs a stock audit transaction screen on top of FusilBaseTrans. The constructor builds the
 * header and body from this screen's column configuration, adjusted for the user's role, and the
 * base framework then calls the overrides here for save, update, cancel, delete, print, import,
 * hold and field events. Body rows are filled by scanning a barcode into the header ProductBarcode
 * field or by reading a text file of barcodes, and CalculateDiffQty turns each row's counted and
 * system quantities into add and less amounts. Save and update append current-stock queries to the
 * transaction query so both run in one batch. _configData and _viewModel._transId are shared by
 * every flow, copyRowData links Copy to Paste, and the hold fields link HoldProcess to its OK
 * handler.
 */
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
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
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Screen for a stock audit against one storage bin: each body row pairs a counted PhysicalQty
    /// with the SystemQty read from current stock, and the difference is split into add and less
    /// quantities that drive stock posting on save.
    /// </summary>
    public class ERPStockAuditUC : FusilBaseTrans
    {
        /// <summary>
        /// Runs the chained checks in ValidTransaction and the invalid-row cleanup;
        /// ImportDesignProcess replaces it with a new instance.
        /// </summary>
        private FusilTransValidationHelper _valHel;

        private ERPCalculationHelper _erpCalHelper;

        /// <summary>
        /// Applies branch id and branch preferences, disables window buttons and runs screen
        /// loading; it is used from the constructor onward.
        /// </summary>
        public FusilTransProcess _oth;

        private FusilTransDesigner _dh;

        /// <summary>
        /// Holds _transId, which save, cancel, delete and hold all read or write, and the import
        /// features data. ImportDesignProcess replaces it, so anything stored on it before an
        /// import design is lost.
        /// </summary>
        internal FTransViewModel _viewModel;

        /// <summary>
        /// Filled once in the constructor and passed to validation, save, update, cancel and delete
        /// so that all of them see the same functionality entries.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        internal FIDevExpHelper _dexph;

        MSGHelper _msgh;

        ERPCurrentStockHelper _erpcsh;

        /// <summary>
        /// Set by the Copy menu item and read by Paste; it is null until a row has been copied.
        /// </summary>
        private FTransDynamicData copyRowData;

        /// <summary>
        /// Builds the current-stock update query that is appended after the transaction query on
        /// save and after the update query on edit.
        /// </summary>
        private ERPStockHelper est;

        /// <summary>
        /// Keeps the open unhold window reachable from its OK handler, which reads the selection
        /// from that window's body grid.
        /// </summary>
        private ERPUnHoldTransaction unholduc;

        /// <summary>
        /// The three hold fields are set in HoldProcess before the hold window opens and are read
        /// in cwin__ButtonOkClickEvent when OK is pressed.
        /// </summary>
        private FusilMenuItemData holdMenuData;

        private string holdvs;

        private int holdvno;

        #region Other things
        /// <summary>
        /// The order matters: the view model and designer come first, then the configuration is
        /// built, then Design creates the window from the final configuration, and only after that
        /// are branch values set on the header data.
        /// </summary>
        public ERPStockAuditUC(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData();
            // Fills the fresh configuration with this screen's own columns; the next line then
            // applies the role configuration for the logged-in user on top of it, keyed by the
            // menu item id.
            _configData = new ERPScreenConfigData().GetTransactionColumns(fmData, this._configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, this._configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // System screens take their functionality list from the stock audit design class;
            // user-defined transactions keep whatever list the configuration already carries.
            if (!fmData.UserTransaction)
            {
                _configData.screenFunctionalityList = new ERPStockAuditDesignUC(this).Functionality(_configData);
            }
            // A null list leaves screenFunctionalityList empty rather than null, so later calls
            // can pass it without a check.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
        }
       
        /// <summary>
        /// Disables the buttons that do not apply to this audit, runs the shared loading with the
        /// edit id and view flag, lets the base finish, and then focuses the first header control.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.DisableTransWindowButtonsForCYRARELStockAdit();
            _oth.ScreenLoadingProcess(this._configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData, FTabs.Header.ToString());
        }

        private void Design()
        {
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Menu actions are matched on the exact header text. Only Delete returns the removed row
        /// data; every other action, and a sender that is not a CustomMenuItem, returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null)
                {
                    #region Delete
                    if (item.Header.Equals("Delete"))
                    {
                        // After a row is removed, the per-grid total and then the bill value and
                        // balance are recalculated, so the header no longer counts the deleted
                        // row.
                        FTransDynamicData rowdata = _dh.RowDeleteProcess(item, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(item.address, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        return rowdata;
                    }
                    #endregion

                    #region Delete Invalid Rows
                    else if (item.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(item.address, _configData);
                        // Removes every row that fails body validation, then runs the same two
                        // recalculations as Delete.
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    #endregion

                    #region Modify
                    else if (item.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(item, _configData, this);
                    }
                    #endregion

                    #region Copy
                    else if (item.Header.Equals("Copy"))
                    {
                        copyRowData = _dh.RowCopyProcess(item, _configData);
                    }
                    #endregion

                    #region Paste
                    else if (item.Header.Equals("Paste"))
                    {
                        _dh.RowPasteProcess(item, _configData, copyRowData, this);
                    }
                    #endregion
                }
            }
            return null;
        }

        /// <summary>
        /// Passes straight through to the base property.
        /// </summary>
        public override int MenuItemId
        {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
        }

        #endregion

        #region Validation
        /// <summary>
        /// The base check runs first, and the &amp;&amp; chain stops at the first check that fails,
        /// so later checks (and any messages they show) are skipped. The pending balance check is
        /// keyed to the StockTaking menu id rather than this screen's id. Save, update and the hold
        /// OK handler all rely on this method.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (
                        _valHel.ValidateBranch(this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) &&
                        _valHel.HeaderValidation(_configData, _configData._headerData) &&
                        _valHel.BodyValidation(_configData) &&
                        _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                        _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                        _valHel.PendingBalanceQtyValidation(this.FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.StockTaking)) &&
                        _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                        _valHel.BAValuesValidation(_configData) &&
                        _valHel.AmountAdjustValidation(_configData)
                        )
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region SaveTransaction
        /// <summary>
        /// Returns 1 whether or not the save succeeded; the screen is cleared only after a
        /// successful save.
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
        /// The user must confirm that the save is final and updates stock. Success means
        /// SavingTransaction returned an empty string. A null result (the transaction id check
        /// failed) and a non-empty result (text from the database step) both end in the same "check
        /// the entered values" message.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction() && _msgh.MessageBox(MessageType.YESNO, "Are you sure want to save the transaction ? \n once transaction saved can not edit or delete.\n Stock will be update. ", "Yes", "No"))
            {
                string query = SavingTransaction(voucherMethod);
                if (query != null && string.IsNullOrEmpty(query))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, this.FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.MESSAGE, "Please check the entered values.");
            }
            return false;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built first, and only then is _viewModel._transId checked, so
            // the check sees the id that is current after the query has been built.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                // The transaction query and the current-stock update for the same id are joined
                // into one text and handed to TransactionSaveProcess together, so the stock change
                // is not run on its own.
                StringBuilder resultantQuery = new StringBuilder();
                resultantQuery.AppendLine(query);
                resultantQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                string result = new GetDataBaseResultHelper().TransactionSaveProcess(resultantQuery.ToString(), _viewModel._transId,
                    FMData.MenuItemId, voucherMethod);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Builds an insert into FLinkedData that links the current transaction id to the given
        /// one. It is used when a held transaction is resumed.
        /// </summary>
        private string PrepareFLinkedDataTableQuery(long transId)
        {
            Dictionary<string, object> keyvaluepair = new Dictionary<string, object>();
            keyvaluepair.Add("TransId", _viewModel._transId);
            keyvaluepair.Add("LinkedId", transId);
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), keyvaluepair);
        }

        /// <summary>
        /// Reads the output preferences for the selected branch and copies the first row's
        /// AccountId and AccountIdName into the header Account field; with no rows, Account is left
        /// as it is.
        /// </summary>
        private void SetBranchPreferences()
        {
            DataTable dtPref = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            if (dtPref != null && dtPref.Rows.Count > 0)
            {

                _oth.CheckHeaderValueAndAssign(FCols.Account.ToString(), dtPref.Rows[0]["AccountId"].ToString(), dtPref.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
            }
        }
        /// <summary>
        /// Branch preferences are applied again after the clear so that the default Account returns
        /// for the next entry.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }
        #endregion

        #region EditTransaction
        /// <summary>
        /// Pending ids for header and body are filled only when a saved transaction is actually
        /// being edited, meaning the edit id is above 0.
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

        #region Update
        /// <summary>
        /// Returns 0 in every case; the screen is refreshed only when the update succeeded.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess(false))
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Runs only for a loaded transaction that passes validation and the pre-update check. The
        /// reason window must return a reason above 0 and non-empty comments; otherwise nothing is
        /// written and no message is shown. printMode is passed only to the after-update message.
        /// </summary>
        bool UpdateProcess(bool printMode)
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uwin = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (uwin.Reason > 0 && !string.IsNullOrEmpty(uwin.Comments))
                {
                    // The batch order matters: current stock is first reversed for the old
                    // transaction and its stock ledger rows are removed, then the update query
                    // runs, and then current stock is applied again for the same id from the new
                    // rows.
                    StringBuilder deleteQuery = new StringBuilder();
                    deleteQuery.AppendLine(_erpcsh.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    deleteQuery.AppendLine(_erpcsh.ERPDeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                    string insertQuery = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, this.screenFunctionalityList, FMData, uwin);
                    deleteQuery.AppendLine(insertQuery);
                    deleteQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    // The whole batch runs as one query text; an empty result counts as success.
                    string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQuery.ToString());

                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdateForDontPrompt(_configData, FMData, printMode);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.MESSAGE, "Please check the entered values.");
                }
                    
            }
            return false;
        }

        /// <summary>
        /// Prints with the voucher method only after a successful update, then refreshes the
        /// screen.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess(true))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, Convert.ToInt32(VoucherMethod.voucher));
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Print
        public override void PrintDesignTransaction()
        {
            new FusilTransPrintProcess().PrintDesignProcess(this, FMData, FusilPrintMode.PrintDesign, _configData);
        }

        /// <summary>
        /// Prints only when the save succeeded and the id, series and number check passes, so a
        /// failed save prints nothing. It always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, Convert.ToInt32(VoucherMethod.voucher));
                TransClearProcess();
            }
            return true;
        }
        /// <summary>
        /// A transaction opened in view mode (view id above 0) is reprinted directly and the screen
        /// is refreshed. Otherwise the reprint window must return a value above 0 before printing,
        /// and the screen is cleared afterwards.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, Convert.ToInt32(VoucherMethod.reprint));
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, Convert.ToInt32(VoucherMethod.reprint));
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Cancel
        /// <summary>
        /// Returns 0 whatever the cancel routine returns.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window returns the chosen transaction id into _viewModel._transId; 0 means
        /// nothing was chosen. The reversal query for current stock is built first and then run by
        /// the shared cancel routine together with FLinkedData.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // FLinkedData is the only extra table handed to the shared routine.
            string[] tablesList = { FTables.FLinkedData.ToString() };
            V2CancelTransWindow cwin = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string updateFcurrentStkQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransCancelHelper().CancelMechanism(this, tablesList, _configData, _viewModel._transId,
                   cwin.VoucherSeries, cwin.VoucherNo, this.FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),
                  screenFunctionalityList, updateFcurrentStkQuery, cwin.Reason, cwin.Details, showWindow);
            }
            return 0;
        }
        #endregion

        #region delete
        /// <summary>
        /// Returns the value from DeleteTransactionProcess, which is 0 when no transaction was
        /// chosen.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
        /// <summary>
        /// Same flow as cancel: the chosen id comes out of the delete window, and the current stock
        /// reversal query goes to the shared delete routine with FLinkedData.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tablesList = { FTables.FLinkedData.ToString() };
            V2DeleteTransWindow cwin = new FI_TransDesigner.Helpers.FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string updateFcurrentStkQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransDeleteHelper().DeleteMechanism(this, tablesList, _configData, _viewModel._transId,
                    this.FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(),
                    screenFunctionalityList, updateFcurrentStkQuery, cwin, showWindow);
            }
            return 0;
        }
        #endregion

        #region Others
        /// <summary>
        /// The view process is disposed at the end of the using block, before the base view logic
        /// runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess fv = new FusilTransViewProcess(this))
            {
                fv.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        /// <summary>
        /// The manual series, number and flag are written onto the view model through the out
        /// parameters, for the later save to read.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, _configData, this);
            return true;
        }
        #endregion


        /// <summary>
        /// Date changes here are handled in LostKeyboardFocus instead; this hook does nothing and
        /// returns 0.
        /// </summary>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }
        /// <summary>
        /// Addresses starting with "H" are header fields and those starting with "B" are body
        /// grids. A body change to PhysicalQty or SystemQty recomputes the difference on that row
        /// only.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // For the header, Product runs the header calculations; Date recalculates
                    // every row of the B1 body grid and then the totals; BranchId applies the
                    // input preferences of the newly chosen branch again.
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "Product":
                            _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true,
                                true, true);
                            break;
                        case "Date":
                            _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, true, false, false,
                                false);
                            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;

                        case "BranchId":
                            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowdata != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            case "PhysicalQty":
                                CalculateDiffQty(rowdata);
                                break;

                            case "SystemQty":

                                CalculateDiffQty(rowdata);
                                break;
                        }
                    }
                }
            }
            // The base handler always runs after this screen's own handling.
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }

        /// <summary>
        /// Splits PhysicalQty - SystemQty into the posting columns. Example: PhysicalQty 7,
        /// SystemQty 10 gives DiffQty -3, DiffLess 3, DiffQtyOut 3, DiffAdd 0 and DiffQtyIn 0.
        /// With PhysicalQty 12 and SystemQty 10: DiffQty 2, DiffAdd 2, DiffQtyIn 2, and the out
        /// columns 0.
        /// </summary>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            // Both quantities are read fresh from the row, so the result depends only on the row's
            // current values and not on its earlier Diff columns.
            decimal qty = rowdata.GetDecimalTValue(FCols.PhysicalQty.ToString());
            decimal systemQty = rowdata.GetDecimalTValue(ERPTransCols.SystemQty.ToString());
            decimal diff = qty - systemQty;
            rowdata.AssignKeyValue(ERPTransCols.DiffQty.ToString(), qty - systemQty);
            // A difference of exactly 0 takes this branch and leaves DiffQty, DiffAdd, DiffLess
            // and both posting columns at 0.
            if (diff >= 0)
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), diff);
                // The posting columns may be missing from a row's dictionary, so the first call
                // adds them with a big_int type and later calls overwrite them.
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyInForStockPosting.ToString(), FDataTypes.big_int.ToString(), diff);
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), diff);
                }
                // The opposite side is set to 0 so that a row whose count moves from surplus to
                // shortage does not keep its old add amount, and the same holds the other way
                // round.
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), 0M);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), 0M);
            }
            else
            {
                // Math.Abs stores shortages as positive amounts; for example PhysicalQty 4 and
                // SystemQty 9 give DiffLess 5.
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), Math.Abs(diff));
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyOutForStockPosting.ToString(), FDataTypes.big_int.ToString(), Math.Abs(diff));
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), Math.Abs(diff));
                }
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), 0M);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), 0M);
            }
        }

        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                }
            }

            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// Only header buttons are handled: OutAdd adds a row from the header product fields and
        /// then clears those fields, Hold saves the entry as a held transaction, UnHold loads one,
        /// and BBrowse reads scans from a file. The base handler always runs afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "OutAdd":
                            OutAddButtonClickProcess();
                            new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            break;
                        case "Hold":
                            HoldProcess();
                            break;
                        case "UnHold":
                            UnHoldProcess();
                            break;
                        case "BBrowse":
                            BBrowseProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// A bin must be chosen first, and the body must already contain rows, because each line of
        /// the file only raises PhysicalQty on a matching existing row and never adds a new one.
        /// </summary>
        private void BBrowseProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id <= 0)
            {
                _msgh.MessageBox(MessageType.MESSAGE, "Please select Bin.");
                return;
            }
            string fileName = OpenDialogMethod();
            if(!string.IsNullOrEmpty(fileName))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
                if(bodyData!=null && bodyData.Count>0)
                {
                    Dictionary<string, int> dict = GetIntegrationHelperData(fileName);
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);
                }
                else
                {
                    _msgh.MessageBox(MessageType.MESSAGE, "Body should not be empty.");
                }
            }
           
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled, which BBrowseProcess treats as no
        /// file chosen.
        /// </summary>
        private string OpenDialogMethod()
        {
            string path = string.Empty;
            System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog();

            openFileDlg.Filter = "All files (*.*)|*.*";

            if (openFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                path = openFileDlg.FileName;
            }
            return path;
        }
        /// <summary>
        /// Every non-empty line of the file counts as one scan of that barcode, and blank lines are
        /// skipped. An exception stops reading at that point and shows its message; scans already
        /// applied to the body stay in place.
        /// </summary>
        public Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> lineCountAndSalesCount = new Dictionary<string, int>();
            try
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    StreamReader file = new StreamReader(fileName);
                    string strline = string.Empty;
                    using (file)
                    {
                        while ((strline = file.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(strline))
                            {
                                BarcodeScanningProcess(strline);
                            }
                        }
                    }
                    file.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.MESSAGE, "file Not Exists.");
                }
            }
            catch(Exception ex)
            {
                _msgh.MessageBox(MessageType.MESSAGE, ex.Message);
            }
           
            return lineCountAndSalesCount;
        }
        /// <summary>
        /// A scan adds 1 to PhysicalQty on the first row whose SAEBarcodes value matches exactly,
        /// then recomputes that row's difference. Unknown barcodes add no row here; a message is
        /// shown for each one.
        /// </summary>
        private void BarcodeScanningProcess(string barcode)
        {
            // Each line from the file passes through here, so a missing barcode, an empty body or
            // an unknown barcode produces one message per line.
            if(!string.IsNullOrEmpty(barcode))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                ObservableCollection<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd);
                if (dataSource != null && dataSource.Count>0)
                {
                   bool isbarcodeExists = false;
                    for (int i=0; i< dataSource.Count;i++)
                    {
                        if(dataSource[i].GetStringTValue(FCols.SAEBarcodes.ToString()).Equals(barcode))
                        {
                            dataSource[i].AssignKeyValue(FCols.PhysicalQty.ToString(),
                            dataSource[i].GetDecimalTValue(FCols.PhysicalQty.ToString()) + 1);
                            CalculateDiffQty(dataSource[i]);
                            isbarcodeExists = true;
                            break;
                        }
                        
                    }
                    if (!isbarcodeExists)
                    {
                        _msgh.MessageBox(MessageType.YESNO, "Please select valid barcode.");
                    }
                    // The summary row is refreshed after every scan, whether or not a row matched.
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);
                }
                else
                {
                    _msgh.MessageBox(MessageType.YESNO, "Please select planning data.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.YESNO, "Please enter barcode.");
            }
        }
        /// <summary>
        /// Opens the held-transaction list for the current branch under the POSHold menu id. The
        /// instance is kept in unholduc so the OK handler can read its grid; the dialog is modal,
        /// and the using block disposes it once it closes.
        /// </summary>
        private void UnHoldProcess()
        {
            using (ERPUnHoldTransaction uh = new ERPUnHoldTransaction(this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id, Convert.ToInt32(CalroVio.Enums.MenuItemId.POSHold)))
            {
                unholduc = uh;
                uh.cwin._ButtonOkClickEvent += unholdcwin__ButtonOkClickEvent;
                uh.cwin.ShowDialog();
            }
        }
        /// <summary>
        /// Exactly one row must be ticked; zero or several rows only show a message and leave the
        /// window open.
        /// </summary>
        private void unholdcwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (unholduc != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), unholduc._configData);
                List<FTransDynamicData> result = _dexph.GetBodyDataSource(bfd).ToList();
                if (result != null && result.Count > 0)
                {
                    List<FTransDynamicData> results = result.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (results.Count == 1)
                    {
                        long transId = 0;
                        // If the TransId text does not parse, transId stays 0, and the link and
                        // stock queries below are skipped.
                        long.TryParse(results[0].GetStringTValue(UnHoldEnum.TransId.ToString()), out transId);
                        // The held transaction is loaded into this screen as an UnHold interface
                        // before the link row and stock reversal are written.
                        new FusilTransEditProcess().TransEdit(FMData, _configData, this, transId, TypeOfInterface.UnHold.ToString());

                        if (transId > 0)
                        {
                            StringBuilder resultantQuery = new StringBuilder();
                            resultantQuery.AppendLine(PrepareFLinkedDataTableQuery(transId));
                            // The link insert and the reversal of the held transaction's
                            // current-stock effect run together in one query text.
                            resultantQuery.AppendLine(new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInHoldTransDelete(transId));
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(resultantQuery.ToString());
                        }

                        transId = 0;

                        unholduc.cwin.Close();
                    }
                    else if (results.Count > 1)
                    {
                        _msgh.MessageBox(MessageType.YESNO, "Please select only one voucher.");
                    }
                    else if (results.Count == 0)
                    {
                        _msgh.MessageBox(MessageType.YESNO, "Please select atleaset one voucher.");
                    }
                }
            }
        }
        /// <summary>
        /// Hold is allowed only for a new entry. The series comes from the POSHold voucher series
        /// settings, and holdvno is first set to the maximum number for that series, but it is then
        /// overwritten with PreviousVid from the hold window's header, so the number saved and
        /// shown is the one that window holds.
        /// </summary>
        private void HoldProcess()
        {
            if (HoldValidation())
            {
                holdMenuData = new FusilMenuItemData();
                holdMenuData.MenuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.POSHold);
                holdMenuData.MenuItemName = CalroVio.Enums.MenuItemId.POSHold.ToString();
                holdMenuData.Module = "ERP";
                holdvs = _viewModel.vsd.GetAdvancedVoucherSeries(_viewModel.GetVoucherSeriesTextProperties(_configData, holdMenuData), "POSHold");
                holdvno = _viewModel.vsd.GetMaxVoucherNo(holdvs, holdMenuData.MenuItemId);
                using (ERPHoldTransactionUC htrans = new ERPHoldTransactionUC(holdvs, holdvno))
                {
                    holdvno = htrans._configData._headerData.GetIntTValue(FCols.PreviousVid.ToString());
                    // The window is kept in holdWin so the OK handler can close it after saving.
                    holdWin = htrans.cwin;
                    htrans.cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
                    htrans.cwin.ShowDialog();
                }
            }
        }
        CustomWindow holdWin;
        /// <summary>
        /// Returns true only for a new, unsaved entry that is not in view mode; edit and view each
        /// show their own message.
        /// </summary>
        private bool HoldValidation()
        {
            if (_configData._editTransDetails._EditTransId == 0)
            {
                if (viewClicked == false)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.YESNO, "You can not hold the transaction in View mode.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.YESNO, "You can not hold the transaction in Edit mode.");
            }
            return false;
        }
        /// <summary>
        /// Saves the hold only when the transaction is valid, shows the series-and-number text and
        /// clears the screen. The hold window is closed whether or not the save succeeded.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                string result = SavingHoldTransaction(holdMenuData, holdvs, holdvno);
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.YESNO, "Hold Transaction saved successfully with VoucherNo " + _viewModel.vsd.GetVoucherSeriesNoWithCharacter(holdvs, holdvno));
                    TransClearProcess();
                }
            }
            holdWin.Close();
        }
        /// <summary>
        /// Works like SavingTransaction, but with the hold save query and the hold-specific
        /// current-stock query. The batch runs through ExecuteQueryFromDB, and the method returns
        /// null when the id check fails.
        /// </summary>
        public string SavingHoldTransaction(FusilMenuItemData holdMenuData, string vs, int vno)
        {
            string query = _viewModel.HoldTransSaveQuery(_configData, holdMenuData, vs, vno, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder resultantQuery = new StringBuilder();
                resultantQuery.AppendLine(query);
                resultantQuery.AppendLine(new ERPCurrentStockHelper().ERPFCurrentStockUpdationInHoldTransQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().ExecuteQueryFromDB(resultantQuery.ToString());
            }
            return null;
        }

        /// <summary>
        /// For header check boxes only the B1 grid is looked up; the rest is left to the base
        /// handler.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        #region BARCODE SCANNING
        /// <summary>
        /// Reacts only to Return, and only while EditCatogery is empty. After a non-empty
        /// ProductBarcode is processed, the H1 header section and the barcode field are cleared so
        /// the next scan starts from an empty field.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
            {
                _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName.Equals(FCols.ProductBarcode.ToString()))
                {
                    if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString())))
                    {
                        BarcodeAddingProcessNew(columnData, _configData, FMData.MenuItemId, ERPQueriesSP.GetBarcodeDetails.ToString());
                        _fdh.HeaderClearProcessByAddress(_configData, FTabs.H1.ToString());
                        _configData._headerData.AssignKeyValue(FCols.ProductBarcode.ToString(), string.Empty);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// Uses ProductBarcode, falling back to ScanBarcode. The query picks the first barcode id
        /// with that text, then joins current stock for the selected bin. SystemQty and BalQty
        /// become 0 when the bin holds none of it, and Qty starts at 1.
        /// </summary>
        private void BarcodeAddingProcessNew(TransColumnPropertiesData columnData, FTransFeaturesData configData, int menuItemId, string spName)
        {
            string barcode = configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString());
            if (string.IsNullOrEmpty(barcode))
            {
                barcode = configData._headerData.GetStringTValue(FCols.ScanBarcode.ToString());
            }
            // The bin is checked before the barcode, so with no bin the message is about the
            // storage bin even when the barcode is also empty.
            long binId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            if (binId > 0)
            {
                if (!string.IsNullOrEmpty(barcode))
                {
                    // Single quotes in the barcode are doubled so the text stays inside the SQL
                    // string literal. When no barcode matches, @barcodeId is NULL, the WHERE
                    // clause returns no rows and "Barcode invalid" is shown. The left joins still
                    // return one row with zero quantities when the bin has no stock of it, and
                    // they return several rows when the bin has several current-stock rows for
                    // that barcode.
                    string query = "Declare @barcodeId bigint\r\n"
                    + "Set @barcodeId = (Select top(1) BarcodeId from dbo.FBarcodeMst where Barcode = '" + barcode.Replace("'", "''") + "')\r\n"
                    + "Select fbm.ProductId as ProductId,fbm.Barcode as Barcodes,fbm.BarcodeId as BarcodeId,ISNULL(fc.BId,0) as BId,\r\n"
                    + "ISNULL(fc.Qty,0) as SystemQty,ISNULL(fc.Qty,0) as BalQty,1 as Qty,mb.IsSerialNoProduct as IsSerialNoProduct,ISNULL(fc.RackId,0) as RackId\r\n"
                    + "from dbo.FBarcodeMst fbm\r\n"
                    + "left join dbo.MstBaseUnit mb on fbm.ProductId = mb.MstId\r\n"
                    + "left join dbo.FI_Trans_ERPCurrentStock fc on fc.BarcodeId = fbm.BarcodeId and fc.BinId = " + binId.ToString() + "\r\n"
                    + "where fbm.BarcodeId = @barcodeId";
                    DataTable dtBarcodeData = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dtBarcodeData != null && dtBarcodeData.Rows.Count > 0)
                    {
                        BodyRowsAddingProcess(dtBarcodeData, configData, barcode);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.YESNO, "Barcode invalid.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.YESNO, "Barcode should not be empty.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.YESNO, "StorageBin should not be empty.");
            }
        }

        /// <summary>
        /// With a single result row, an existing row that has the same product, the same barcode
        /// and PhysicalQty above 0 is incremented instead of adding a duplicate. More than one
        /// result row always goes to the filling path.
        /// </summary>
        private void BodyRowsAddingProcess(DataTable dt, FTransFeaturesData configData, string barcode)
        {
            // The existing-row match compares the row's ProductName value, as a long turned to
            // text, with the ProductId text; for example ProductId 42 matches a row whose
            // ProductName holds 42. A row with PhysicalQty 0 is not reused, so a new row is added
            // in its place.
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                if (dt.Rows.Count == 1)
                {
                    ObservableCollection<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd);
                    if (dataSource != null && dataSource.Count > 0)
                    {
                        string productId = dt.Rows[0]["ProductId"].ToString();
                        string barcodes = dt.Rows[0]["Barcodes"].ToString();
                        List<FTransDynamicData> existingRows = dataSource.Where(x => x.GetLongTValue(FCols.ProductName.ToString()).ToString().Equals(productId)
                            && x.GetDecimalTValue(FCols.PhysicalQty.ToString()) > 0
                            && x.GetStringTValue(FCols.SAEBarcodes.ToString()).Equals(barcodes)).ToList();
                        if (existingRows != null && existingRows.Count() > 0)
                        {
                            existingRows[0].AssignKeyValue(FCols.PhysicalQty.ToString(), existingRows[0].GetDecimalTValue(FCols.PhysicalQty.ToString()) + 1);
                            CalculateDiffQty(existingRows[0]);
                            // After the increment, the difference and the scan calculations are
                            // run again on the reused row only.
                            new ERPCalculationHelper().ERPBarcodeScanCalculations(existingRows[0], configData._headerData, false, true, false, false, bfd);
                        }
                        else
                        {
                            BodyFillingProcessByBarcode(dt, bfd, configData);
                        }
                    }
                    else
                    {
                        BodyFillingProcessByBarcode(dt, bfd, configData);
                    }
                }
                else
                {
                    BodyFillingProcessByBarcode(dt, bfd, configData);
                }
                // The body summary is refreshed once, after whichever path was taken.
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        /// <summary>
        /// For several result rows, each row is keyed as RackId_BId; for example (3, 7) and (3, 9)
        /// give "3_7" and "3_9". Only when more than one distinct key exists does the duplicate
        /// chooser open, and afterwards every body row is recalculated because the chooser may have
        /// added to any of them. A single result row goes to BFDValuesFilling.
        /// </summary>
        private void BodyFillingProcessByBarcode(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows.Count > 1)
                {
                    List<string> rackAndBIds = dt.AsEnumerable().Select(x => x["RackId"].ToString() + "_" + x["BId"].ToString()).Distinct().ToList();
                    if (rackAndBIds != null && rackAndBIds.Count > 1)
                    {
                        using (ERPSIDuplicateBarcodesUC duplicatesUC = new ERPSIDuplicateBarcodesUC(dt, bfd, configData))
                        {
                            duplicatesUC.cwin.ShowDialog();
                        }
                        ObservableCollection<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd);
                        if (dataSource != null && dataSource.Count > 0)
                        {
                            for (int i = 0; i < dataSource.Count; i++)
                            {
                                CalculateDiffQty(dataSource[i]);
                            }
                        }
                    }
                }
                else
                {
                    BFDValuesFilling(dt, bfd, configData);
                }
            }
        }

        /// <summary>
        /// Adds one body row per result row through FillRow.
        /// </summary>
        private void BFDValuesFilling(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FillRow(dt.Rows[i], bfd, configData, dt);
            }
        }

        /// <summary>
        /// Starts from the grid's default row dictionary and adds typed slots for BarcodeId, SlNo,
        /// Unit and RackId, then copies every query column into the row by name, so values such as
        /// SystemQty and Qty come straight from the current-stock query.
        /// </summary>
        private void FillRow(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt)
        {
            FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            rowData.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.mst_id.ToString(), 0);
            rowData.AddMemberToDict(FCols.SlNo.ToString(), FDataTypes.small_int.ToString(), 0);
            rowData.AddMemberToDict(FCols.Unit.ToString(), FDataTypes.mst_id.ToString(), 0);
            rowData.AddMemberToDict(FCols.RackId.ToString(), FDataTypes.big_int.ToString(), 0);
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                DataColumn column = dt.Columns[i];
                rowData.AssignKeyValue(column.ColumnName, dr[column]);
            }
            ERPSIBarcodeAddingProcess.AssignStockAuditRow(rowData, dr);
            // The row gets a one-entry barcode list whose Id comes from BarcodeId, whose Name
            // comes from SAEBarcodes and whose ParentId comes from BId when that column exists, or
            // stays at its default otherwise.
            List<CommonMstData> barcodeDataSource = new List<CommonMstData>();
            CommonMstData barcodeData = new CommonMstData();
            barcodeData.Id = rowData.GetLongTValue(FCols.BarcodeId.ToString());
            barcodeData.Name = rowData.GetStringTValue(FCols.SAEBarcodes.ToString());
            if (dt.Columns.Contains(FCols.BId.ToString()))
            {
                long bId = 0;
                long.TryParse(dr["BId"].ToString(), out bId);
                barcodeData.ParentId = bId;
            }
            barcodeDataSource.Add(barcodeData);
            rowData.AddMemberToDict(FCols.BarcodeDataSource.ToString(), FDataTypes.V2StringArrayList.ToString(), barcodeDataSource);
            rowData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.long_int.ToString(), barcodeData.ParentId);
            // For a unit equal to ThanBarcodeProduct, a popup asks for the quantity, and the row
            // is added with that PhysicalQty only if OK is clicked; any other unit is added
            // directly.
            if (rowData.GetLongTValue(FCols.Unit.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (ERPThanBarcodePopup popup = new ERPThanBarcodePopup(rowData, 0M, 0M))
                {
                    if (popup.cwin.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.PhysicalQty.ToString(), popup._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                        _dexph.AddItemsToSource(bfd, rowData);
                    }
                }
            }
            else
            {
                _dexph.AddItemsToSource(bfd, rowData);
            }
            // The difference and the scan calculations then run on the row.
            CalculateDiffQty(rowData);
            new ERPCalculationHelper().ERPBarcodeScanCalculations(rowData, configData._headerData, false, true, false, false, bfd);
        }
        #endregion

        /// <summary>
        /// The row returned by the add process is not used by ButtonProcess.
        /// </summary>
        private FTransDynamicData OutAddButtonClickProcess()
        {
            return new ERPSIAddProcess().AddButtonClickProcessForStockAudit(_configData._headerData, _configData, FMData);
        }

        /// <summary>
        /// A BAValue above 0 locks the Branch and Account header fields.
        /// </summary>
        private void ReadOnlyBARelatedColumns()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.BAValue.ToString()) > 0)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.Account.ToString());
            }
        }

        /// <summary>
        /// Both the configure and restore buttons rebuild the column set from an empty
        /// FTransFeaturesData(0), so both return the same base columns for this screen.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new ERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new ERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// Builds the columns for other tabs in view mode, with the fixed argument 2.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new ERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 2);
        }

        #region CALCULATIONS
        /// <summary>
        /// editClicked is true only when the interface type is Trans.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            bool editClicked = false;
            if (transactionType.Equals(TypeOfInterface.Trans.ToString()))
            {
                editClicked = true;
            }
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, editClicked, btnConfigData, transactionType);
        }

        /// <summary>
        /// Tab 0 is the body. A non-empty transactionType means saved or held rows are being
        /// loaded, and the calculation then runs with its second flag off; new rows run with it on.
        /// The charges, deductions and taxes tab uses its own calculation.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, FTransFeaturesData btnConfigData, string transactionType)
        {

            if (tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, false, true, false, bfd);
                }
                else
                {
                    _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, true, false, bfd);
                }
                BodyValuesFillingProcess(bfd, rowData, transId, tabId, editClicked, transactionType);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductionTaxes))
            {
                new FusilTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }
        /// <summary>
        /// Only the B1 grid is handled. A child row is ordered by its ParentId and any other row by
        /// its SlNo.
        /// </summary>
        public void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long summId = rowData.GetLongTValue(FCols.SummarizationId.ToString());
            if (bfd.address == "B1")
            {
                int orderBy = 0;
                if (rowData.GetIntTValue(FCols.ParentId.ToString()) > 0)
                {
                    orderBy = rowData.GetIntTValue(FCols.ParentId.ToString());
                }
                else
                {
                    orderBy = rowData.GetIntTValue(FCols.SlNo.ToString());
                }
                
                
                new FusilTransHelper().SetProductProperties(rowData, FCols.Product.ToString());
                // Barcodes are assigned against the header bin, except on DC screens (by menu id
                // or base menu id), where the header InputAccount id is used in its place.
                long binId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DC)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DC)))
                {
                    binId = _configData._headerData.GetCMDTValue(FCols.InputAccount.ToString()).Id;
                }
                // Tab 0 is passed on as the Body stock ledger tab id; other tabs pass their own
                // id.
                if (tabId == 0)
                {
                    _erpCalHelper.AssignERPBarcodes(transId, orderBy, rowData, Convert.ToInt32(StockLedgerTabIds.Body), summId, FCols.Barcodes.ToString(), editClicked, binId, transactionType);
                }
                else
                {
                    _erpCalHelper.AssignERPBarcodes(transId, orderBy, rowData, tabId, summId, FCols.Barcodes.ToString(), editClicked, binId, transactionType);
                }
                List<CommonMstData> barcodeData = _dexph.GetBarcodeList(rowData);
                // Barcode attributes are filled from the first barcode in the row's list.
                if (barcodeData.Count > 0)
                {
                    new FusilTransViewProcess(this).FillingBarcodeAttributes(rowData, barcodeData[0].Id);
                }
                // The difference is recalculated only in new mode, so rows loaded for edit or view
                // keep their stored Diff values.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    CalculateDiffQty(rowData);
                }
            }
        }

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // When an interface type is given, the balance is calculated, every row's SlNo is
            // reset to 0 for an unhold, and the balance is calculated again after that reset.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _erpCalHelper.CalculateBalanceForSIInEditMode(_configData);
                if (typeOfInterface.Equals(TypeOfInterface.UnHold.ToString()))
                {
                    ObservableCollection<FTransDynamicData> listRows = _dexph.GetBodyDataSource(bfd);
                    if (listRows != null && listRows.Count > 0)
                    {
                        for (int i = 0; i < listRows.Count; i++)
                        {
                            listRows[i].AssignKeyValue(FCols.SlNo.ToString(), 0);
                        }
                    }
                }
                _erpCalHelper.CalculateBalanceForSIInEditMode(_configData);
            }
            // The BA-related lock runs on every bill value calculation, before the base logic.
            ReadOnlyBARelatedColumns();
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion

        #region Dynamiic screen Import process
        /// <summary>
        /// Lets the user pick import columns for this menu item; it returns 0.
        /// </summary>
        public override int ImportColumns()
        {
            new FusilImportProcess().ImportColumnsProcess(this.FMData, _configData);
            return 0;
        }

        /// <summary>
        /// The base import logic runs after this screen's own browse-and-import process.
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
        /// Each B1 row's Barcodes text is split on commas, and each part is looked up according to
        /// the configured barcode type; for example "A1,B2" gives two lookups. With Eligible, an
        /// unknown barcode is still added with id 0. With Ineligible, the row with the highest
        /// FBRates BId is used, and an unknown barcode is left out.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD headerbfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> dt;
            ObservableCollection<FTransDynamicData> bodyCol;
            dt = new FusilImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            bodyCol = _dexph.GetBodyDataSource((headerbfd));
            for (int i = 0; i < bodyCol.Count(); i++)
            {
                string barcodeValue = bodyCol[i].GetStringTValue(FCols.Barcodes.ToString());
                if (!string.IsNullOrEmpty(barcodeValue))
                {
                    string[] barcodeArray = barcodeValue.Split(',');
                    if (barcodeArray != null && barcodeArray.Count() > 0)
                    {
                        string barcodeType = new TellaDex.Helpers.TransConfigHelper().GetERPTransBarcodeTypes(FMData);
                        List<CommonMstData> barcodeDataSource = new List<CommonMstData>();
                        for (int j = 0; j < barcodeArray.Count(); j++)
                        {
                            if (barcodeType.Equals(TransBarcodeTypes.Eligible.ToString()))
                            {
                                string query = "Select Top(1) BarcodeId  from dbo.FBarcodeMst where barcode = '" + barcodeArray[j].Replace("'", "''") + "'";
                                string barcodeId = new GetDataBaseResultHelper().GetResultFromDB(query);
                                if (!string.IsNullOrEmpty(barcodeId))
                                {
                                    long barcodeIdValue = 0;
                                    long.TryParse(barcodeId, out barcodeIdValue);
                                    barcodeDataSource.Add(new CommonMstData(barcodeIdValue, barcodeArray[j]));
                                }
                                else
                                {
                                    barcodeDataSource.Add(new CommonMstData(0, barcodeArray[j]));
                                }
                            }

                            else if (barcodeType.Equals(TransBarcodeTypes.Ineligible.ToString()))
                            {


                                string query = "Select Top(1) a.BarcodeId,b.BId from dbo.FBarcodeMst a\r\n"
                                + "left join dbo.FBRates b on a.BarcodeId = b.BarcodeId\r\n"
                                + "where barcode = '" + barcodeArray[j].Replace("'", "''") + "'\r\n"
                                + "order by b.bId desc";
                                DataTable dtBarcodeData = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                                if (dtBarcodeData != null && dtBarcodeData.Rows.Count > 0)
                                {
                                    long barcodeBid = 0;
                                    long.TryParse(dtBarcodeData.Rows[0]["BId"].ToString(), out barcodeBid);

                                    long barcodeIdValue = 0;
                                    long.TryParse(dtBarcodeData.Rows[0]["BarcodeId"].ToString(), out barcodeIdValue);
                                    CommonMstData commonMst = new CommonMstData(barcodeIdValue, barcodeArray[j]);
                                    commonMst.ParentId = barcodeBid;
                                    barcodeDataSource.Add(commonMst);
                                }
                            }
                        }
                        bodyCol[i].AddMemberToDict(FCols.BarcodeDataSource.ToString(), FDataTypes.V2StringArrayList.ToString(), barcodeDataSource);
                    }
                }

                // A row with ActualQty 0 is calculated with the first flag on, and any other row
                // with it off.
                if (bodyCol[i].GetDecimalTValue(FCols.ActualQty.ToString()) == 0)
                {
                    _erpCalHelper.ERPCalculations(bodyCol[i], _configData._headerData, true, true, true, false, headerbfd);
                }
                else
                {
                    _erpCalHelper.ERPCalculations(bodyCol[i], _configData._headerData, false, true, true, false, headerbfd);
                }


            }
            // The updated rows are assigned back to the grid as its items source.
            _dexph.AssignItemSourceToDataGrid(headerbfd, bodyCol);

        }


        /// <summary>
        /// The import columns must exist. The configuration is rebuilt with them, and on a
        /// non-empty import result the design is rebuilt. ifd is stored only after
        /// ImportDesignProcess because that step replaces _viewModel. An empty result refreshes the
        /// screen, and the import window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            FusilImportProcess fi = new FusilImportProcess();
            ImportFeaturesData ifd = new FusilImportHelper().GetImportFeaturesData(this.FMData.MenuItemId, this._configData);
            if (ifd.headerList.Count() > 0)
            {
                this._configData = fi.TransactionImportColumnsPreparation(ifd, new ERPScreenConfigData().GetTransactionColumns(this.FMData, this._configData, this), this);
                if (!string.IsNullOrEmpty(fi.TransBrowseAndImportProcess(this.FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    _viewModel._ifd = ifd;

                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Binds the body grid to the default view of its DataTable, which holds the
                    // imported data.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.YESNO, "Import Columns Not found.");
            }
            win.Close();
        }

        /// <summary>
        /// Recreates the validation helper, view model and designer, rebuilds the content from the
        /// import configuration, and applies branch id and preferences again.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }
        #endregion

        /// <summary>
        /// Saves through the import process, using the import features data kept on the view model.
        /// </summary>
        public override int ImportSaveTransaction()
        {
            new FusilImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        /// <summary>
        /// Body totals are carried to the header before the per-grid total and the bill value and
        /// balance are calculated.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            return 0;
        }

        /// <summary>
        /// Uses the sales modify-row helper with an empty loyalty card collection before the base
        /// handling.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForSalesModifyRow(colsList, rowData, currentCellValue, this, _configData, new ObservableCollection<LoyalityCardsDefinationData>());
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// A shortcut on the single NarrationShortcuts column opens the narration popup and, on OK,
        /// stores Narration1. Either way it returns without opening the general body shortcut
        /// window, which every other case opens with its OK handler attached.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.NarrationShortcuts.ToString())
                {
                    if (rowData != null)
                    {
                        NarrationShortCutBodyUC nw = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.NarrationShortcuts.ToString()), FCols.NarrationShortcuts.ToString());
                        if (nw.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.NarrationShortcuts.ToString(), nw._narrationData.Narration1);
                            return;
                        }
                    }
                    return;
                }
            }
            FIBodyShortcuts ivs = new FIBodyShortcuts(colsList, rowData, this, bfd,this._configData._editTransDetails.EditCatogery);
            ivs._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(ivs, this._configData, bfd, this).ShortcutOkClickProcess;
            ivs._cwin.ShowDialog();
        }
        /// <summary>
        /// An empty draft result counts as success: the draft message is shown and the screen
        /// refreshed. It returns 1 in every case.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            string result = DraftSaveProcess(voucherMethod, out dvs);
            if (string.IsNullOrEmpty(result))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        /// <summary>
        /// Prints the draft with the voucher method passed in and then refreshes; it always returns
        /// true.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            string result = DraftSaveProcess(voucherMethod, out dvs);
            if (string.IsNullOrEmpty(result))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        /// <summary>
        /// dvs is first set to empty and then filled by the view model's draft save, which the
        /// callers use for the draft message.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, this.FMData, voucherMethod, out dvs);
        }

    }
}
