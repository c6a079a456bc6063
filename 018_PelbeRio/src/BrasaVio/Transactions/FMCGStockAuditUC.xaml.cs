/*
 * Runs a WPF stock-audit transaction screen. The constructor builds the column configuration, lays
 * out the window and applies branch preferences, and the overrides then answer grid and header
 * edits and the save, update, cancel, delete, print, import and draft requests raised through the
 * base transaction class. Amount edits recompute the row first, then body totals, then header bill
 * values. Case and piece quantity edits compare the counted quantity with a system quantity read
 * from the current-stock table and split the difference into add and less columns for stock
 * posting. Save and update send a current-stock query in the same database call as the transaction
 * query. Most methods share _configData, which the constructor and the import path replace, and
 * the view model's transaction id, which cancel and delete fill through out parameters.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Transactions.Helpers;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BrasaVio.Transactions
{
    public class FMCGStockAuditUC : FusilBaseTrans
    {
        FusilTransValidationHelper _valHel;
        FMCGCalculationHelper _fmcgCalHelper;
        public FusilTransProcess _oth;
        FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Screen-level functionality entries passed to validation, save, edit, cancel and delete.
        /// The constructor starts this list empty and copies the config's entries into it, so later
        /// replacement of _configData.screenFunctionalityList does not reach it.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        internal FIDevExpHelper _dexph;
        MSGHelper _msgh;
        FMCGCurrentStockHelper _fmcgcsh;
        FMCGTransHelper _fmcgh;
        /// <summary>
        /// Holds the row captured by the Copy menu item for a later Paste. It stays null until Copy
        /// runs and is kept across several pastes.
        /// </summary>
        FTransDynamicData copyRowData;
        public FMCGStockAuditUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            _valHel = new FusilTransValidationHelper();

            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);

            // The config is built in two passes: column definitions from FMCGScreenConfigData,
            // then ApplyConfiguration for this menu item and the logged-in user's role id. The
            // second pass receives the output of the first, so their order matters.
            _configData = new FTransFeaturesData(0);

            _configData = new FMCGScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);

            // The window content is built from the finished config before the branch id and branch
            // input preferences are applied to the header data.
            Design();

            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Only non-user transactions take their functionality list from FMCGSADesign. For user
            // transactions the config keeps whatever list it already carried, and the null check
            // below allows that list to be absent.
            if (!fmData.UserTransaction)
            {
                _configData.screenFunctionalityList = new FMCGSADesign(this).Functionality(_configData);
            }
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
        }

        /// <summary>
        /// Order on load: the buttons are disabled, the loading process runs with the edit id and
        /// view flag, the base handler runs, and focus goes to the first header control last.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.DisableTransWindowButtonsForFMCGStockAdit();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }

        void Design()
        {
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Dispatches grid context-menu commands by exact, case-sensitive header text. Only
        /// "Delete" returns a row, the one from RowDeleteProcess. Any other header, an unmatched
        /// header, a null sender or a sender that is not a CustomMenuItem returns null.
        /// </summary>
        private  FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem selectedMenuItem = sender as CustomMenuItem;

                if (selectedMenuItem != null)
                {
                    if (selectedMenuItem.Header.Equals("Delete"))
                    {
                        // After a row is removed, the body totals before round-off are recomputed
                        // first and the header bill value and balance second. Every amount change
                        // in this class uses this same two-step order.
                        FTransDynamicData deleteRow = _dh.RowDeleteProcess(selectedMenuItem, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(selectedMenuItem.address, _configData);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                        return deleteRow;
                    }
                    // "Delete" has already returned, so this starts a separate if/else chain for
                    // the remaining headers.
                    if (selectedMenuItem.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(selectedMenuItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd,_configData);
                        _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                    }
                    else if (selectedMenuItem.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(selectedMenuItem, _configData, this);
                    }
                    else if (selectedMenuItem.Header.Equals("Copy"))
                    {
                        // Copy only stores the row. Nothing reaches the grid until Paste runs.
                        copyRowData = _dh.RowCopyProcess(selectedMenuItem, _configData);
                    }
                    else if (selectedMenuItem.Header.Equals("Paste"))
                    {
                        // If Paste comes before any Copy, copyRowData is passed as null.
                        _dh.RowPasteProcess(selectedMenuItem, _configData, copyRowData, this);
                    }
                }
            }
            return null;
        }
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        #region Transaction Save
        /// <summary>
        /// Runs the base checks first, then nine checks in a fixed order: branch, header, body,
        /// financial accounts, inventory postings, pending balance quantity, pending setoff
        /// postings, BAValuesValidation and amount adjustment. It stops at the first check that
        /// returns false, so later checks never run after an earlier failure.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (!_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
                {
                    return false;
                }
                if (!_valHel.HeaderValidation(_configData, _configData._headerData))
                {
                    return false;
                }
                if (!_valHel.BodyValidation(_configData))
                {
                    return false;
                }
                if (!_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                if (!_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                // The pending-balance check receives the SalesInvoice menu item id, not this
                // screen's FMData id.
                if (!_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
                {
                    return false;
                }
                if (!_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                if (!_valHel.BAValuesValidation(_configData))
                {
                    return false;
                }
                if (!_valHel.AmountAdjustValidation(_configData))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Always returns 1, whether or not the save succeeded. The screen is cleared only when
        /// SaveProcess reports success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if(SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// Validates, then asks for confirmation, then saves. Returns true only when
        /// SavingTransaction returns an empty string. A null result (the id check failed) or a
        /// non-empty result shows the error message. Failed validation or a declined prompt returns
        /// false without that message.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {

            if (ValidTransaction())
            {
                if (_msgh.MessageBox(MessageType.Message, "Are you sure want to save the transaction ? \n once transaction saved can not edit or delete.\n Stock will be update. ", "Yes", "No"))
                {
                    string queryresult = SavingTransaction(voucherMethod);
                    if (queryresult != null && string.IsNullOrEmpty(queryresult))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the common transaction query first and only then checks the view model's
        /// transaction id with _fdh.CheckTransId. If the id passes, the current-stock update for
        /// that id is appended on its own line and both go through one TransactionSaveProcess call.
        /// If it fails, null is returned, which SaveProcess treats as a failure.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder saveQ = new StringBuilder();
                saveQ.AppendLine(query);
                saveQ.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(saveQ.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Builds an insert into FLinkedData that pairs the view model's transaction id (TransId)
        /// with the given id (LinkedId).
        /// </summary>
        string PrepareFLinkedDataTableQuery(long transId)
        {

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("TransId", _viewModel._transId);
            parameters.Add("LinkedId", transId);
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), parameters);
        }
        #endregion
        #region Transaction Clear

        /// <summary>
        /// Reads the branch output preferences for the header's branch id. When at least one row
        /// comes back, the first row's AccountId and AccountIdName go to CheckHeaderValueAndAssign
        /// for the ManAccName header column. A null or empty table leaves the header untouched.
        /// </summary>
        void SetBranchPreferences()
        {
            System.Data.DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            if (dt != null && dt.Rows.Count > 0)
            {
                _oth.CheckHeaderValueAndAssign(FCols.ManAccName.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
            }            
        }
        /// <summary>
        /// The view model clears first, and the branch preferences are applied afterwards, so the
        /// branch account values are offered to ManAccName again on the cleared screen.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData,_paramsDict);
            SetBranchPreferences();
        }
        #endregion
        #region Transaction Edit

        /// <summary>
        /// The base edit runs first. Pending ids for the header and body are filled only when it
        /// leaves a positive edit transaction id; zero skips this step.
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
        #region Transaction Update
        /// <summary>
        /// Always returns 0. The refresh runs only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess(false))
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// The &amp;&amp; chain runs left to right: a positive edit id, then validation, then
        /// CheckTransactionBeforeUpdate, so validation never runs without an edit id. A reason
        /// window must then return a positive Reason and non-empty Comments. The batch holds, in
        /// order, FMCGUpdateFcurrentStockQueryInDelete and DeletedAllRowsFromStockLedgerQuery for
        /// the edited id, then the update query, then FMCGFCurrentStockUpdationQuery for the same
        /// id. Reordering these changes what each query sees. An empty result string means success.
        /// </summary>
        private bool UpdateProcess(bool printMode)
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper transUpdateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow updWin = transUpdateHelper.UpdateTransactionReasonProcess();
                // A missing reason or an empty comment shows the error message. A non-empty
                // database result, or a failed first condition, returns false without any message.
                if (updWin.Reason > 0 && !string.IsNullOrEmpty(updWin.Comments))
                {
                    StringBuilder updateQ = new StringBuilder();

                    updateQ.AppendLine(_fmcgcsh.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    updateQ.AppendLine(_fmcgcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                    updateQ.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updWin));
                    updateQ.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    string ret = new GetDataBaseResultHelper().ExecuteQueryFromDB(updateQ.ToString());
                    if (string.IsNullOrEmpty(ret))
                    {
                        _viewModel.GetMsgAfterUpdateForDontPrompt(_configData, FMData, printMode);
                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion
        #region Transaction Update Print

        /// <summary>
        /// Prints in mode 1 and refreshes only after a successful update. Always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess(true))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        public override void PrintDesignTransaction()
        {
            new FusilTransPrintProcess().PrintDesignProcess(this, FMData, FusilPrintMode.PrintDesign, _configData);
        }

        /// <summary>
        /// Saves, then prints only if the view model confirms the transaction id, voucher series
        /// and number. The screen is cleared only after printing, so a save whose id confirmation
        /// fails leaves the screen as it is. Always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        /// <summary>
        /// If a viewed transaction is loaded, it is reprinted in mode 2 and the screen refreshed.
        /// Otherwise TransReprintProcess supplies an id, and only a positive id is printed in mode
        /// 2 and then cleared. Always returns true.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                base.RefreshTransaction();
            }
            else
            {
                var transId = new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow);
                if (transId > 0)
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion
        #region Cancel Transaction
        /// <summary>
        /// The result of CancelTransactionProcess is discarded, and 0 is always returned.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window's out parameter writes straight into _viewModel._transId, so the view
        /// model's id is overwritten even when nothing is chosen. Only for a positive id is the
        /// current-stock query for that id built and passed to CancelMechanism, together with the
        /// window's series, number, reason and details. CancelMechanism's result is returned;
        /// otherwise 0.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tables = null;

            FTransCancelHelper transCancelHelper = new FTransCancelHelper();
            V2CancelTransWindow cancelWin = transCancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var updateQuery = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return transCancelHelper.CancelMechanism(this, tables, _configData, _viewModel._transId, cancelWin.VoucherSeries, cancelWin.VoucherNo, FMData,
                    _configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), screenFunctionalityList,updateQuery, cancelWin.Reason, cancelWin.Details, showWindow);
            }
            return 0;
        }
        #endregion
        #region Delete Transaction
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
        /// <summary>
        /// Works like cancel. The delete window fills _viewModel._transId, and for a positive id
        /// the current-stock query and the whole delete window go to DeleteMechanism, whose result
        /// is returned. Any other id returns 0.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Delete also clears linked-voucher rows from FLinkedData. Cancel passes no tables.
            var tables = new[] { FTables.FLinkedData.ToString() };

            FTransDeleteHelper transDeleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow  deleteWin = transDeleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var updateQuery = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return transDeleteHelper.DeleteMechanism(this, tables, _configData, _viewModel._transId, FMData,
                    _configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), screenFunctionalityList, updateQuery, deleteWin, showWindow);
            }
            return 0;
        }
        #endregion
        #region Transaction View
        /// <summary>
        /// The view process is disposed by the using block before the base view runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using(FusilTransViewProcess viewTr=new FusilTransViewProcess(this))
            {
                viewTr.ViewTransactionProcess(FMData,_configData,this,showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        #endregion
        #region Manual Voucher
        /// <summary>
        /// The out parameters write the manual voucher series, number and flag straight into view
        /// model fields. Always returns 0.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        #endregion
        #region Transaction Configuration
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData,this);
            return true;
        }
        #endregion
        #region ChangeEvents

        /// <summary>
        /// Date changes need no handling here. It returns 0 without calling the base.
        /// </summary>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }
        /// <summary>
        /// For header columns (address starting with "H"), the ProductGroupId combo box is filled
        /// with FMCG product groups only while its ItemsSource is still null, so loading the
        /// control again does not query again. Every column then goes to the base handler.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case  "ProductGroupId":
                            var datag = sender as ComboBox;
                            if (datag != null && datag.ItemsSource == null) datag.ItemsSource = _fmcgh.GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.FmcgProductGroup));
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Acts only when the column address equals the Body tab name; every other address goes
        /// straight to the base. Amount columns run AccERPCalculations on the row, then body totals
        /// before round-off, then header bill value and balance. The three flags passed to
        /// AccERPCalculations differ per column and must be kept exactly as written.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.Equals(FTabs.Body.ToString()))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    switch (columnData.ColumnName)
                    {
                        // A batch change reloads batch details and recalculates, then refreshes
                        // the batch balance and system quantities, so the difference columns
                        // follow the new batch.
                        case "BatchId":
                            _fmcgh.GetBatchDetailsForSales(rowData);
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            GetBatchBalQty(rowData);
                            SystemQtyFilling(rowData);
                            break;
                        case "FIProductId":
                            // A product change loads the product's batches before recalculating.
                            // Within this handler, only this case passes true as the last
                            // AccERPCalculations flag.
                            _fmcgh.GetBatchesListbyProduct(rowData, _configData,2);                            
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            GetBatchBalQty(rowData);
                            SystemQtyFilling(rowData);
                            break;
                        case "CaseRate":
                        case "PieceRate":
                                _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                                 _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "DiscRate":
                            // If Disc is zero, DiscRate is forced back to zero. This case and the
                            // Disc case are the only ones here that pass false as the first flag.
                            if (rowData.GetDecimalTValue(FCols.Disc.ToString()).Equals(decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                            }
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "Disc":
                            // Disc is recomputed from DiscRate and MRP, which replaces whatever
                            // was typed into Disc.
                            decimal disc=_fmcgCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.DiscRate.ToString()), rowData.GetDecimalTValue(FCols.MRP.ToString()));
                            rowData.AssignKeyValue(FCols.Disc.ToString(), disc);
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "AddlDiscRate":
                            // Mirrors DiscRate: a zero AddlDisc forces AddlDiscRate to zero, but
                            // the first flag is true here.
                            if (rowData.GetDecimalTValue(FCols.AddlDisc.ToString()).Equals(decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), decimal.Zero);
                            }
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "AddlDisc":
                            // AddlDisc is recomputed from AddlDiscRate and PSR through a new
                            // FMCGTransHelper, not the calculation helper used for Disc.
                            decimal discx = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(FCols.AddlDiscRate.ToString()), rowData.GetDecimalTValue(FCols.PSR.ToString()));
                            rowData.AssignKeyValue(FCols.AddlDisc.ToString(), discx);
                            _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            break;
                        case "GMD":
                            _fmcgCalHelper.CalculateAfterGMDValues(rowData, _configData._headerData, bfd);
                            // After GMD values are recalculated, the header totals refresh only
                            // when CheckTransactionType accepts the edit details. Otherwise only
                            // the row changes.
                            if (_dexph.CheckTransactionType(_configData._editTransDetails))
                            {
                                _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
                            }
                            break;
                        // Quantity edits recompute the case or piece difference, then the helper's
                        // QtyInBU and the combined case and piece total. Bill values are left
                        // unchanged.
                        case "CaseQty":
                            CalculateDiffQty(rowData);
                            _fmcgCalHelper.QtyInBuProcess(rowData);
                            _fmcgCalHelper.CaseAndPieceTotalQty(rowData);
                            break;
                        case "PieceQty":
                            CalculatePDiffQty(rowData);
                            _fmcgCalHelper.QtyInBuProcess(rowData);
                            _fmcgCalHelper.CaseAndPieceTotalQty(rowData);
                            break;
                        // Editing a system quantity recomputes only the difference on its own
                        // side, case or piece.
                        case "CaseSystemQty":
                            CalculateDiffQty(rowData);
                            break;
                        case "PSystemQty":
                            CalculatePDiffQty(rowData);
                            break;
                        case "ProductGroupId":
                            _fmcgh.ProductGroupChangeProcess(_configData, this);
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);        
        }

        /// <summary>
        /// For a positive batch id, reads Qty from the current-stock table for that batch and the
        /// header bin, and stores it as BatchBalQty. A null row, a non-positive batch or an empty
        /// result leaves the column unchanged. Unlike SystemQtyFilling, the bin id is not checked
        /// here.
        /// </summary>
        public void GetBatchBalQty(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                var batchId = rowData.GetCMDTValue(FMCGCols.BatchId.ToString()).Id;
                var binId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                if (batchId > 0)
                {
                    var qry = @"select  Qty from dbo.FI_Trans_FMCG_CurrentStock where BatchId in ("+batchId+") and BinId in ("+binId+")";
                    var batchBalQty = new GetDataBaseResultHelper().GetResultFromDB(qry);
                    if(!string.IsNullOrEmpty(batchBalQty))
                    rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), batchBalQty);
                }
            }
        }

        /// <summary>
        /// QtyInBU = CF × CaseQty + PieceQty, converted with Convert.ToInt32, which rounds half to
        /// even. Example: CF 12, 3 cases, 5 pieces gives 41. A zero or negative total is not
        /// written, so an earlier value stays.
        /// </summary>
        private void QtyInBuProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                decimal caseQty = rowData.GetDecimalTValue(FMCGCols.CaseQty.ToString());
                decimal pieceQty = rowData.GetDecimalTValue(FMCGCols.PieceQty.ToString());
                int qtyInBu = Convert.ToInt32((rowData.GetDecimalTValue(FMCGCols.CF.ToString()) * caseQty) + pieceQty);
                if (qtyInBu > 0)
                {
                    rowData.AssignKeyValue(FMCGCols.QtyInBU.ToString(), qtyInBu);
                }
            }

        }

        /// <summary>
        /// FreeQtyInBU = CF × CaseFreeQty + PieceFreeQty, rounded the same way and stored only when
        /// positive. Example: CF 24, 1 free case, 0 free pieces gives 24.
        /// </summary>
        private void QtyInBuForFreeQtyProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                decimal caseFreeQty = rowData.GetDecimalTValue(FMCGCols.CaseFreeQty.ToString());
                decimal pieceFreeQty = rowData.GetDecimalTValue(FMCGCols.PieceFreeQty.ToString());
                int freeQtyInBU = Convert.ToInt32((rowData.GetDecimalTValue(FMCGCols.CF.ToString()) * caseFreeQty) + pieceFreeQty);
                if (freeQtyInBU > 0)
                {
                    rowData.AssignKeyValue(FMCGCols.FreeQtyInBU.ToString(), freeQtyInBU);
                }
            }

        }

        /// <summary>
        /// Needs both a positive batch id and a positive header bin id. With either missing, every
        /// system and difference column is reset to zero.
        /// </summary>
        private void SystemQtyFilling(FTransDynamicData addedRow)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);           
            if (addedRow != null)
            {
                long batchId = addedRow.GetCMDTValue(FMCGCols.BatchId.ToString()).Id;
                long binId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;

                if (batchId > 0 && binId > 0)
                {                    
                    // Splits the stock quantity for the batch and bin into whole cases (Qty / CF
                    // cast to int) and leftover pieces (Qty % CF), or 0 and 0 when CF is not
                    // positive. Example: Qty 30, CF 12 gives CaseSystemQty 2 and PSystemQty 6.
                    var query = @"select 
(case when r.CF > 0 then  CAST(a.Qty/r.CF as int) else 0 end) as CaseSystemQty
,(case when r.CF > 0 then CAST(a.Qty%r.CF as int) else 0 end) as PSystemQty
 from dbo.FI_Trans_FMCG_CurrentStock a
join dbo.MstStorageBinProperties s on a.BinId = s.MstId
JOIN dbo.Mst_FMCG_BatchesMst b ON a.BatchId =b.BatchId
join dbo.Mst_FMCG_BatchesMstRates r on r.BatchId =a.BatchId
 where b.BatchId  =  " + batchId+ " and a.BinId ="+binId+"";
                    var systemQtyDt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (systemQtyDt != null && systemQtyDt.Rows.Count > 0)
                    {
                        // Each column the query returns is copied into the row under its own
                        // alias, so renaming an alias changes which row key gets set. Only the
                        // first result row is used.
                        for (int i = 0; i < systemQtyDt.Columns.Count; i++)
                        {
                            var colName = systemQtyDt.Columns[i].ColumnName;
                            addedRow.AssignKeyValue(colName, systemQtyDt.Rows[0][colName]);
                        }
                    }
                    // The differences are recomputed even when no stock row came back; in that
                    // case the row keeps its earlier system quantities.
                    CalculateDiffQty(addedRow);
                    CalculatePDiffQty(addedRow);
                }
                else
                {
                    addedRow.AssignKeyValue(FMCGCols.CaseSystemQty.ToString(),decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.PSystemQty.ToString(),decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.CDiffAdd.ToString(), decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.PDiffAdd.ToString(), decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.CDiffLess.ToString(), decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.PDiffLess.ToString(), decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.CDiffQty.ToString(), decimal.Zero);
                    addedRow.AssignKeyValue(FMCGCols.PDiffQty.ToString(), decimal.Zero); 
                }
            }
        }

        /// <summary>
        /// CDiffQty = CaseQty − CaseSystemQty, signed. A zero or positive result goes to CDiffAdd
        /// and the In posting key. A negative result goes, as its absolute value, to CDiffLess and
        /// the Out posting key. The opposite pair is zeroed. Posting keys are added to the row
        /// dictionary when the row lacks them. Example: counted 3, system 5 gives CDiffQty −2,
        /// CDiffLess 2, Out 2, CDiffAdd 0.
        /// </summary>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            decimal pqSum = rowdata.GetDecimalTValue(FMCGCols.CaseQty.ToString());//for stock posting
            decimal pqSum11 = rowdata.GetDecimalTValue(FMCGCols.CaseSystemQty.ToString());
            decimal result = pqSum - pqSum11;

            rowdata.AssignKeyValue(FMCGCols.CDiffQty.ToString(), (pqSum - pqSum11));
            if (result >= 0)
            {
                rowdata.AssignKeyValue(FMCGCols.CDiffAdd.ToString(), result);
                if (!rowdata._MyDict.ContainsKey(FMCGCols.CDiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(FMCGCols.CDiffQtyInForStockPosting.ToString(),FDataTypes.Decimal.ToString(), result);
                }
                else
                {
                    rowdata.AssignKeyValue(FMCGCols.CDiffQtyInForStockPosting.ToString(), result);
                }
                rowdata.AssignKeyValue(FMCGCols.CDiffLess.ToString(), decimal.Zero);
                rowdata.AssignKeyValue(FMCGCols.CDiffQtyOutForStockPosting.ToString(), decimal.Zero);
            }
            else
            {
                rowdata.AssignKeyValue(FMCGCols.CDiffLess.ToString(), Math.Abs(result));
                if (!rowdata._MyDict.ContainsKey(FMCGCols.CDiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(FMCGCols.CDiffQtyOutForStockPosting.ToString(), FDataTypes.Decimal.ToString(), Math.Abs(result));
                }
                else
                {
                    rowdata.AssignKeyValue(FMCGCols.CDiffQtyOutForStockPosting.ToString(), Math.Abs(result));
                }
                rowdata.AssignKeyValue(FMCGCols.CDiffAdd.ToString(), decimal.Zero);
                rowdata.AssignKeyValue(FMCGCols.CDiffQtyInForStockPosting.ToString(), decimal.Zero);
            }
        }


        /// <summary>
        /// The piece counterpart of CalculateDiffQty. Pieces and cases are compared separately with
        /// no carry between them. Example: counted 7, system 4 gives PDiffQty 3, PDiffAdd 3, In 3,
        /// PDiffLess 0. With CF 12, counting 1 case and 0 pieces against a system 0 cases and 12
        /// pieces gives +1 case and −12 pieces.
        /// </summary>
        private void CalculatePDiffQty(FTransDynamicData rowdata)
        {
            decimal pqSum = rowdata.GetDecimalTValue(FMCGCols.PieceQty.ToString()); //for stock posting
            decimal npqSum = rowdata.GetDecimalTValue(FMCGCols.PSystemQty.ToString());
            decimal result = pqSum - npqSum;

            rowdata.AssignKeyValue(FMCGCols.PDiffQty.ToString(), (pqSum - npqSum));
            if (result >= 0)
            {
                rowdata.AssignKeyValue(FMCGCols.PDiffAdd.ToString(), result);
                if (!rowdata._MyDict.ContainsKey(FMCGCols.PDiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(FMCGCols.PDiffQtyInForStockPosting.ToString(), FDataTypes.Decimal.ToString(), result);
                }
                else
                {
                    rowdata.AssignKeyValue(FMCGCols.PDiffQtyInForStockPosting.ToString(), result);
                }
                rowdata.AssignKeyValue(FMCGCols.PDiffLess.ToString(), decimal.Zero);
                rowdata.AssignKeyValue(FMCGCols.PDiffQtyOutForStockPosting.ToString(), decimal.Zero);
            }
            else
            {
                rowdata.AssignKeyValue(FMCGCols.PDiffLess.ToString(), Math.Abs(result));
                if (!rowdata._MyDict.ContainsKey(FMCGCols.PDiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(FMCGCols.PDiffQtyOutForStockPosting.ToString(), FDataTypes.Decimal.ToString(), Math.Abs(result));
                }
                else
                {
                    rowdata.AssignKeyValue(FMCGCols.PDiffQtyOutForStockPosting.ToString(), Math.Abs(result));
                }
                rowdata.AssignKeyValue(FMCGCols.PDiffAdd.ToString(), decimal.Zero);
                rowdata.AssignKeyValue(FMCGCols.PDiffQtyInForStockPosting.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Changing the header bin clears barcode-type products from the body. Body system
        /// quantities are read per header bin in SystemQtyFilling.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H")) // for header based
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    switch (columnData.ColumnName)
                    {
                        case "BinId":
                            _dexph.ClearBodyBarcodeTypeProducts(bfd,_configData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        #endregion
        #region Body Row Edit Ending

        /// <summary>
        /// Validation is delegated, and errorMsg is set by the callee.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        #endregion             

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                }
            }
                
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        #region Bill Value Calculation

        /// <summary>
        /// When header RoundOff is positive, the BranchId and ManAccName header controls are
        /// disabled. A zero or negative value leaves them as they are; this method never enables
        /// them.
        /// </summary>
        private void ReadOnlyBARelatedColumns()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.RoundOff.ToString()) > decimal.Zero)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.ManAccName.ToString());
            }
        }
        #endregion

        #region Screen Configuration Process

        /// <summary>
        /// Both the config button and restore rebuild the columns from a new FTransFeaturesData(0).
        /// Neither carries over the current config or the constructor's ApplyConfiguration pass.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FMCGScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new FMCGScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// Sub-window columns come from the other-tabs view process, with mode 2.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new FMCGScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 2);
        }
        /// <summary>
        /// editClicked is true only for the RowEditing interface type. The batch balance is
        /// refreshed after the row calculation.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            bool editClicked = false;
            if (transactionType.Equals(TypeOfInterface.RowEditing.ToString()))
            {
                editClicked = true;
            }
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, editClicked, btnConfigData, transactionType);

            GetBatchBalQty(rowData);
        }
        /// <summary>
        /// Body tab 0 recalculates the row. The second flag is false when a transaction type is
        /// given and true when it is null or empty. The charges, deductions and taxes tab is
        /// calculated separately.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, FTransFeaturesData btnConfigData, string transactionType)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId.Equals(0))
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, false, false);
                }
                else
                {
                    _fmcgCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false);
                }
            }
            if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductionsTaxes))
            {
                new FusilTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }
        public void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long fmcgCatId = rowData.GetLongTValue(FCols.ProdRateCatId.ToString());
        }
        /// <summary>
        /// For any non-empty interface type, the balance is calculated. In Edit mode every body
        /// row's AdjStatus is then reset to 0, and the balance is calculated again after the reset.
        /// RoundOff-based disabling and the base calculation run on every call, including a null
        /// type.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _fmcgCalHelper.CalculateBalanceForSIInEditMode(_configData);
                if (typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                {
                    ObservableCollection<FTransDynamicData> TE = _dexph.GetBodyDataSource(bfd);
                    if (TE != null && TE.Count > 0)
                    {
                        for (int i = 0; i < TE.Count; i++)
                        {
                            TE[i].AssignKeyValue(FCols.AdjStatus.ToString(), 0);
                        }
                    }
                }
                _fmcgCalHelper.CalculateBalanceForSIInEditMode(_configData);
            }

            ReadOnlyBARelatedColumns();

            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion







        #region TRANSACTION IMPORT

        public override int ImportColumns()
        {
            new FusilImportProcess().ImportColumnsProcess(FMData,_configData);
            return 0;
        }
        /// <summary>
        /// The import runs first, and the base BrowseAndImport result is returned afterwards.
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
        /// Loads master data into the imported body rows, then for each row recalculates (last flag
        /// true, as for a product change) and fills system quantities and differences from current
        /// stock. The rows change in place before the source is assigned back to the grid.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new FusilImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            var bodyDataSrc = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < bodyDataSrc.Count(); i++)
            {
                _fmcgCalHelper.AccERPCalculations(bfd, bodyDataSrc[i], _configData._headerData, true, false, true);
                SystemQtyFilling(bodyDataSrc[i]);
            }
            _dexph.AssignItemSourceToDataGrid(bfd, bodyDataSrc);
        }
        /// <summary>
        /// When this menu item has import columns, the config is rebuilt for import from newly
        /// generated transaction columns and a file is browsed. A non-empty path rebuilds the
        /// screen, keeps the import features, binds the body grid to its DataTable's default view,
        /// and adds _MenuItemId and _EditTransId (0) header keys. An empty path refreshes the
        /// screen instead. The passed window is closed on every path.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            ImportFeaturesData fi;
            FusilImportHelper _fich = new FusilImportHelper();
            FusilImportProcess fip = new FusilImportProcess();

            fi = _fich.GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (fi.headerList.Count() > 0)
            {
                _configData = fip.TransactionImportColumnsPreparation(fi, new FMCGScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                var impPath =  fip.TransBrowseAndImportProcess(FMData, _configData, fi);                
                if (!string.IsNullOrEmpty(impPath))
                {
                    ImportDesignProcess();
                    // This must follow ImportDesignProcess, which replaces _viewModel.
                    _viewModel._ifd = fi;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Integer.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.Integer.ToString(), 0);
                }                
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "Import Columns Not found.");
            }
            win.Close();
        }

        /// <summary>
        /// Recreates the validation helper, view model and designer, then repeats the constructor's
        /// layout and branch steps on the import config, including the branch output preferences.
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

        public override int ImportSaveTransaction()
        {
            new FusilImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);            
            return 0;
        }

        /// <summary>
        /// Body totals are carried to the header first, then body totals before round-off, then
        /// bill value and balance.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);            
            _fmcgCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _fmcgCalHelper.CalculateBillValueAndBalance(_configData);
            return 0;
        }
        #endregion

        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        #region SHORTCUTS

        /// <summary>
        /// A single Narration column opens the narration editor and writes Narration1 back only
        /// when OK is clicked. Any other column list, including null or several columns, opens the
        /// general body shortcut dialog. Its OK handler is attached before the modal ShowDialog
        /// call.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC win = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                    if (win.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration.ToString(), win._narrationData.Narration1);
                    }
                }
            }
            else
            {
                var cwin = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
                cwin._cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(cwin, _configData, bfd, this).ShortcutOkClickProcess);
                cwin._cwin.ShowDialog();
            }
        }
        #endregion

        #region TRANSACTION DRAFT

        /// <summary>
        /// An empty result from DraftSaveProcess means success: the draft message is shown using
        /// dvs and the screen is refreshed. Always returns 1.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                base.RefreshTransaction();
            }
            return 1;
        }
        /// <summary>
        /// Prints with the given voucher method as the print mode, where the regular save and
        /// update prints pass 1. Always returns true.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                base.RefreshTransaction();
            }
            return true;
        }
        /// <summary>
        /// dvs is set to empty first and then filled by the view model, whose result string is
        /// returned unchanged.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        #endregion
    }
}
