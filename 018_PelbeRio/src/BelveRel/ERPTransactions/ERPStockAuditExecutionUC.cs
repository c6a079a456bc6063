/*
 * Runs a stock audit screen: once a bin and a planning entry are chosen, GetData fills the body
 * with that bin's barcodes and their current stock as SystemQty. Each barcode scan, typed or read
 * from a file, adds one to the matching row's PhysicalQty, and CalculateDiffQty splits the row's
 * difference into surplus and shortfall columns for stock posting. Save, update and hold send the
 * transaction query and a current-stock query in one batch, while cancel and delete hand a stock
 * query to their helpers. Hold and unhold keep state in fields from opening a dialog until its OK
 * handler runs, so the opener must run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_URALib;

namespace BelveRel.ERPTransactions
{
    public class ERPStockAuditExecutionUC:LandevelBaseTrans
    {
        /// <summary>
        /// Copy of the configured functionality entries, made once in the constructor. It is never
        /// null, even when the config list is. Validation, save, hold, edit and cancel read this
        /// copy, while update and delete pass _configData.screenFunctionalityList instead.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        public ERPCalculationHelper _erpCalHelper = new ERPCalculationHelper();
        public LandevelTransProcess _oth = new LandevelTransProcess();
        LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        /// <summary>
        /// Row captured by the Copy menu item and handed back by Paste. It stays null until the
        /// first Copy, and each Copy replaces it.
        /// </summary>
        FTransDynamicData copyRowData;
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        ERPStockHelper est = new ERPStockHelper();
        /// <summary>
        /// Hold state. HoldProcess fills holdMenuData, holdvs, holdvno and holdWin before showing
        /// the hold dialog, and cwin__ButtonOkClickEvent reads them to save under that series and
        /// number and then to close holdWin.
        /// </summary>
        LandevelMenuItemData holdMenuData;
        string holdvs = "";
        int holdvno = 0;
        FI_MessageLib.Default.CustomWindow holdWin;
        /// <summary>
        /// Set by UnHoldProcess before its modal dialog opens, so the unhold OK handler can read
        /// that dialog's body grid and close its window. It keeps pointing at the last opened
        /// dialog.
        /// </summary>
        ERPUnHoldTransaction unholduc;
        /// <summary>
        /// The order of steps matters. Column definitions are built first, then role configuration
        /// is applied to them, and only then does Design build the window from _configData.
        /// SetBranchId runs before the BranchId value is read for branch preferences. Functionality
        /// entries are generated only for non-user transactions, and for user transactions whatever
        /// the config already holds is copied. Branch preferences are applied again after the
        /// functionality step.
        /// </summary>
        public ERPStockAuditExecutionUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new ERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            if (!fmData.UserTransaction)
                _configData.screenFunctionalityList = new ERPSAEDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null) { screenFunctionalityList.AddRange(_configData.screenFunctionalityList); }
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
        }
        /// <summary>
        /// Passes the current edit transaction id and the view flag into the shared loading
        /// process, then moves focus to the first configured control after loading has filled the
        /// inputs.
        /// </summary>
        public override void BaseTransaction_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            new FControlsFocusHelper().FirstControlFocusToScreen(_configData);
        }
        /// <summary>
        /// Rebuilds the whole window content from the current _configData. ImportDesignProcess
        /// calls it again after an import replaces the configuration.
        /// </summary>
        void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches on the exact Header text of a CustomMenuItem, and any other sender or header
        /// returns null. Only Delete returns row data, which is the row taken from the grid. Both
        /// delete paths then recompute the pre-roundoff value and afterwards the bill value and
        /// balance, because removing rows changes the body totals.
        /// </summary>
        FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mi = sender as CustomMenuItem;
                if (mi != null)
                {
                    if (mi.Header.Equals("Delete"))
                    {
                        FTransDynamicData rowData = _dh.RowDeleteProcess(mi, _configData, this);
                        BFD bfd = _fdh.GetBFD(mi.address, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        return rowData;
                    }
                    else if (mi.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(mi.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                    else if (mi.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(mi, _configData, this);
                    }
                    else if (mi.Header.Equals("Copy"))
                    {
                        // Only the copy is kept here. Paste later passes it back, so a Paste
                        // before any Copy passes null.
                        copyRowData = _dh.RowCopyProcess(mi, _configData);
                    }
                    else if (mi.Header.Equals("Paste"))
                    {
                        _dh.RowPasteProcess(mi, _configData, copyRowData, this);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Plain auto-property, settable by the base or the host.
        /// </summary>
        public override int MenuItemId
        {
            get;
            set;
        }
        /// <summary>
        /// The validators are joined with &amp;&amp;, so evaluation stops at the first one that
        /// returns false. For example, when header validation fails, the body, posting, pending-id,
        /// BA value and amount checks never run. Reordering them changes which checks run for an
        /// invalid transaction.
        /// </summary>
        public override bool ValidTransaction()
        {
            base.ValidTransaction();
            if (_valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData) && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && _valHel.CheckPendingIdExistsOrNot(FMData, _configData) && _valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The screen is cleared only when SaveProcess succeeds. 1 is returned on every path.
        /// </summary>
        public override int SaveTransaction(Int32 voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        /// <summary>
        /// Validation comes first, then the save batch. SavingTransaction reports success with an
        /// empty string, and any other text, including its own id-check message, leads to the error
        /// box. On success the post-save message is shown but the screen is not cleared here, which
        /// lets PrintTransaction print the saved values before refreshing.
        /// </summary>
        public bool SaveProcess(Int32 voucherMethod)
        {
            if (ValidTransaction())
            {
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
        /// Returns an error text or an empty string. When the transaction id check passes, the
        /// common transaction query and the current-stock update query for the same _transId go
        /// into one batch, so the stock change is sent together with the transaction rows.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query =  _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query1 = new StringBuilder();
                query1.AppendLine(query);
                query1.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(query1.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }
        /// <summary>
        /// Resets the screen through the view model after a save, then reapplies preferences for
        /// whichever branch the header holds afterwards.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
        }
        /// <summary>
        /// After the base edit step, pending ids are filled for header and body only when an edit
        /// transaction id above zero is set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
        }
        /// <summary>
        /// Refreshes the screen only when the update succeeds. 0 is returned either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                base.RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// Three gates must pass in order: an edit id above zero, validation, and the edit-process
        /// check on the stored transaction and its category. The reason dialog then needs a reason
        /// above zero and non-empty comments. Otherwise nothing is written and false is returned
        /// without a message.
        /// </summary>
        bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,_configData._editTransDetails.EditCatogery))
            {
                var reasondata = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (reasondata.Reason > 0 && !string.IsNullOrEmpty(reasondata.Comments))
                {
                    // The two stock-helper queries for the edited transaction come before the
                    // prepared update query, and the same stock update query that a fresh save
                    // appends comes last, after the transaction rows are rewritten in the batch.
                    StringBuilder updateQuery = new StringBuilder();
                    updateQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    updateQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    updateQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, reasondata));
                    updateQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    // An empty result means success. Any error text shows the message and returns
                    // false.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Prints in mode 1, as after a fresh save, and refreshes only after a successful update.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.WithPreview, _configData);
        }
        /// <summary>
        /// SaveProcess leaves the saved values on screen, and the id check confirms the saved
        /// series and number before printing. The refresh runs only after printing. true is
        /// returned even when nothing was saved or printed.
        /// </summary>
        public override bool PrintTransaction(Int32 voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return true;
        }
        /// <summary>
        /// Mode 2 is used for reprints. In view mode the transaction already on screen is printed
        /// and the screen refreshed. Otherwise the reprint window picks one, and a positive result
        /// leads to printing and then a clear.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                base.RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Passes the non-null functionality copy held in the field.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The list parameter hides the field of the same name. The helper picks a voucher and
        /// writes its id into _viewModel._transId through the out parameter, and a zero or negative
        /// id means nothing was chosen, so 0 is returned. Otherwise the stock query text for that
        /// id is built first and handed to the cancel mechanism, together with the FLinkedData
        /// table name and the series, number, reason and details taken from the cancel window.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var tableNames = new string[] { FTables.FLinkedData.ToString() };
            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            V2CancelTransWindow dcwin = cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string ucd = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cancelHelper.CancelMechanism(this, tableNames, _configData, _viewModel._transId, dcwin.VoucherSeries, dcwin.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()), screenFunctionalityList, ucd, dcwin.Reason, dcwin.Details, showWindow);
            }
            else
                return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            // Passes the config's own functionality list rather than the copy, and that list can
            // be null when no functionality was configured.
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Same flow as cancel, but with no table names and with the whole delete window passed on.
        /// A non-positive id returns 0 without building the stock query.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tableNames = null;
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow dcwin = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string ucd = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return deleteHelper.DeleteMechanism(this, tableNames, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString()), screenFunctionalityList, ucd, dcwin, showWindow);
            }
            else
                return 0;
        }

        /// <summary>
        /// The view process runs and is disposed before the base view step.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess vtp = new LandevelTransViewProcess(this))
            {
                vtp.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        /// <summary>
        /// The manual series, number and voucher come back through out parameters straight into the
        /// view model fields.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        /// <summary>
        /// Opens the configuration process for this screen and always reports true.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        /// <summary>
        /// No action here. The header Date case in LostKeyboardFocus is where date-driven
        /// recalculation runs.
        /// </summary>
        public override int DatePickerSelectedDateChanged(System.Object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }
        /// <summary>
        /// Header date changes recompute every row and the bill value. A change to PhysicalQty or
        /// SystemQty in a body row recomputes that row's diff.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Addresses starting with H belong to header inputs and those starting with B to
                // body grids. The header branch always works on the B1 body.
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // A new header date reruns the row calculations for every B1 row first, so
                        // the pre-roundoff value and the bill value and balance are computed only
                        // after all rows.
                        case "Date":
                            _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, true, false, false, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "BranchId":
                            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                            break;
                        // Header Product recalculates the header input row, passing the header as
                        // both the row and the header.
                        case "Product":
                            _erpCalHelper.ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        decimal rate = rowData.GetDecimalTValue(FCols.Rate.ToString());
                        switch (columnData.ColumnName)
                        {
                            case "PhysicalQty":
                                CalculateDiffQty(rowData);
                                break;
                            case "SystemQty":
                                CalculateDiffQty(rowData);
                                break;
                        }
                    }
                }
            }

            // The base handler runs after these screen-specific updates, for every column,
            // including those not handled above.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }


        /// <summary>
        /// Only header buttons are handled, and the column name decides the action. OutAdd only
        /// shows a placeholder message. The base handler runs afterwards for every button.
        /// </summary>
        public override int ButtonProcess(System.Object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                LandevelDesignerHelper fh = new LandevelDesignerHelper();
                BFD bfd = fh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Hold":
                            HoldProcess();
                            break;
                        case "UnHold":
                            UnHoldProcess();
                            break;
                        case "OutAdd":
                            _msgh.MessageBox(MessageType.Success, "Work in progress.");
                            break;
                        case "GetData":
                            GetDataButtonClikProcss(rowData);
                            break;
                        case "BBrowse":
                            BBrowseProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Toggling Inclusive recalculates the header inputs first. Rows and totals are
                    // recomputed only when the B1 body has rows, so an empty grid skips that
                    // recalculation.
                    if (columnData.ColumnName == "Inclusive")
                    {
                        _erpCalHelper.ERPCalculations(_configData._headerData, _configData._headerData, false, false, false, false, bfd);
                        List<FTransDynamicData> filteredBodyData = _dexph.GetBodyDataSource(bfd).ToList();
                        if (filteredBodyData != null && filteredBodyData.Count > 0)
                        {
                            _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, false, false, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        }
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && sender is CustomComboBox)
            {
                // Fills the planning combo with entries dated on or after the header date whose
                // TransId is not yet used as a LinkedId in FLinkedData. The date goes into the
                // query as yyyyMMdd text. When no row comes back, the existing ItemsSource is left
                // as it was.
                if (columnData.ColumnName == "PlaningData")
                {
                    string query = "Select TransId as Id,PlanningName as Name From dbo.FI_Trans_ERP_StockPanningData  where PlanningDate >= '"+ _configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString())+ "' and TransId not in (select LinkedId from dbo.FLinkedData)";
                    StringBuilder sp = new StringBuilder();
                    sp.Append(query);
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sp.ToString());
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        CustomComboBox cb = sender as CustomComboBox;
                        if (cb != null)
                        {
                            cb.ItemsSource = PlanDataItemSourceList(dt);
                        }
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Maps the Id and Name columns to list entries in row order. A DBNull Id makes
        /// Convert.ToInt64 throw, while a DBNull Name becomes an empty string.
        /// </summary>
        List<CommonMstData> PlanDataItemSourceList(DataTable dt)
        {
            var list = new List<CommonMstData>();
            for (var i = 0; dt.Rows.Count > i; i++)
            {
                var cmdt = new CommonMstData();
                cmdt.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                cmdt.Name = dt.Rows[i]["Name"].ToString();
                list.Add(cmdt);
            }
            return list;
        }
        /// <summary>
        /// Only Return is handled. Product adds the entered code to the body. HCode first runs the
        /// lost-focus logic, then adds an OutAdditional row, and when a row comes back it clears
        /// the header product fields and recomputes totals. OutAddDays passes the outer check but
        /// has no branch of its own.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    if ((columnData.ColumnName.Equals(FCols.HCode.ToString()) || columnData.ColumnName.Equals(FCols.Product.ToString()) || columnData.ColumnName.Equals(FCols.OutAddDays.ToString())))
                    {
                        if (columnData.ColumnName.Equals(FCols.Product.ToString()))
                        {
                            new ERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                        }
                        else if (columnData.ColumnName.Equals(FCols.HCode.ToString()))
                        {
                            LostKeyboardFocus(sender, columnData, rowData);
                            FTransDynamicData OutAddRowData = OutAddButtonClickProcess();
                            if (OutAddRowData != null)
                            {
                                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                                new ERPSIAddProcess().ClearProductsFieldsInHeader(_configData);
                                _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _erpCalHelper.CalculateBV(_configData);
                            }
                            // The base button handler is called for HCode even when no row was
                            // added, and in that case it receives null.
                            base.ButtonProcess(sender, columnData, OutAddRowData);
                        }
                    }
                    else if (columnData.ColumnName.Equals(FCols.ProductBarcode.ToString()))
                    {
                        // The barcode field is emptied after each scan, so the same code must be
                        // entered again to count a second unit.
                        BarcodeScanningProcess(_configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString()));
                        _configData._headerData.AssignKeyValue(FCols.ProductBarcode.ToString(), string.Empty);
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// The config button and restore both rebuild column definitions from an empty features
        /// object, so they return the same result.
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
        /// Sub-window columns are built for the user window type of the given menu item.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new ERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, FViewWindowType.User_Window);
        }
        #region Hold Transactions

        /// <summary>
        /// Hold runs only for a new transaction outside view mode. The hold is filed under
        /// SupplierStockAuditExecution with an advanced series built from the screen's series
        /// settings and a fixed hold key. The next number comes from the maximum for that series,
        /// and then the hold control's own HVoucherNo replaces it. The OK handler is attached
        /// before the modal ShowDialog, because ShowDialog returns only after the window closes.
        /// </summary>
        void HoldProcess()
        {
            if (HoldValidation())
            {
                holdMenuData = new LandevelMenuItemData();
                holdMenuData.MenuItemId = (Convert.ToInt32(CalroVio.Enums.MenuItemId.SupplierStockAuditExecution));
                holdMenuData.MenuItemName = CalroVio.Enums.MenuItemId.SupplierStockAuditExecution.ToString();
                holdvs = _viewModel.vsd.GetAdvancedVoucherSeries(_viewModel.GetVoucherSeriesTextProperties(_configData, holdMenuData), "SAEHold");
                holdvno = _viewModel.vsd.GetMaxVoucherNo(holdvs, holdMenuData.MenuItemId);
                using (ERPHoldTransactionUC _ERPHoldTransactionUC = new ERPHoldTransactionUC(holdvs, holdvno))
                {
                    holdvno = _ERPHoldTransactionUC._configData._headerData.GetIntTValue(FCols.HVoucherNo.ToString());
                    holdWin = _ERPHoldTransactionUC.cwin;
                    _ERPHoldTransactionUC.cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
                    _ERPHoldTransactionUC.cwin.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Edit mode is checked before view mode, so a transaction opened for edit gets the edit
        /// message even when the view flag is set.
        /// </summary>
        bool HoldValidation()
        {
            if (_configData._editTransDetails._EditTransId == 0)
            {
                if (!viewClicked)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Success, "You can not hold the transaction in View mode.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "You can not hold the transaction in Edit mode.");
            }
            return false;
        }
        /// <summary>
        /// Success is only an empty string. SavingHoldTransaction returns null when the transaction
        /// id check fails, which also skips the message and the clear. The hold window closes
        /// whether or not validation and saving succeeded.
        /// </summary>
        void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (ValidTransaction())
            {
                string result = SavingHoldTransaction(holdMenuData, holdvs, holdvno);
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Success, "Hold Transaction saved successfully with VoucherNo " + _viewModel.vsd.GetVoucherSeriesNoWithCharacter(holdvs, holdvno));
                    TransClearProcess();
                }
            }
            holdWin.Close();
        }
        /// <summary>
        /// Same shape as SavingTransaction, but it uses the hold query, the hold-specific stock
        /// query and ExecuteQueryFromDB, so the result is whatever that call returns. null marks a
        /// failed id check.
        /// </summary>
        public    string SavingHoldTransaction(LandevelMenuItemData holdMenuData, string vs, int vno)
        {
            string HoldQuery = _viewModel.HoldTransSaveQuery(_configData, holdMenuData, vs, vno, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(HoldQuery);
                query.AppendLine(new ERPCurrentStockHelper().ERPFCurrentStockUpdationInHoldTransQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().ExecuteQueryFromDB(query.ToString());
            }
            else
                return null;
        }
        /// <summary>
        /// Lists held transactions for the current header branch and this menu item. unholduc is
        /// set before the modal dialog opens so that the OK handler can read its grid.
        /// </summary>
        void UnHoldProcess()
        {
            using (ERPUnHoldTransaction unhtrans = new ERPUnHoldTransaction(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id, Convert.ToInt32(CalroVio.Enums.MenuItemId.SupplierStockAuditExecution)))
            {
                unholduc = unhtrans;
                unhtrans.cwin._ButtonOkClickEvent += unholdcwin__ButtonOkClickEvent;
                unhtrans.cwin.ShowDialog();
            }
        }
        /// <summary>
        /// Exactly one selected row is needed. With none or with several, a message is shown and
        /// the dialog stays open. The held transaction is loaded into this screen with the UnHold
        /// interface type, which BillValueCalculation treats specially.
        /// </summary>
        void unholdcwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (unholduc != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), unholduc._configData);
                List<FTransDynamicData> filteredBodyData = _dexph.GetBodyDataSource(bfd).ToList();
                if (filteredBodyData != null && filteredBodyData.Count > 0)
                {
                    List<FTransDynamicData> selectedRows = filteredBodyData.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectedRows.Count == 1)
                    {
                        string voucherNo = selectedRows[0].GetStringTValue(FCols.HVoucherNo.ToString());
                        long transId = 0;
                        // TryParse leaves transId at 0 for a missing or non-numeric value, and
                        // then no link or stock query is sent, though the dialog still closes.
                        long.TryParse(selectedRows[0].GetStringTValue(UnHoldEnum.TransId.ToString()), out transId);
                        new LandevelTransEditProcess().TransEdit(FMData, _configData, this, transId, TypeOfInterface.UnHold.ToString());
                        if (transId > 0)
                        {
                            // The link row and the stock query for the held transaction are sent
                            // together in one batch.
                            StringBuilder query1 = new StringBuilder();
                            query1.AppendLine(PrepareFLinkedDataTableQuery(transId));
                            query1.AppendLine(new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInHoldTransDelete(transId));
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(query1.ToString());
                        }
                        transId = 0;
                        unholduc.cwin.Close();
                    }
                    else if (selectedRows.Count > 1)
                        _msgh.MessageBox(MessageType.Success, "Please select only one voucher.");
                    else if (selectedRows.Count == 0)
                        _msgh.MessageBox(MessageType.Success, "Please select atleaset one voucher.");
                }
            }
        }
        /// <summary>
        /// TransId is the current screen's _viewModel._transId and LinkedId is the held transaction
        /// passed in. The planning combo query hides any TransId that already appears as a LinkedId
        /// in this table.
        /// </summary>
        string PrepareFLinkedDataTableQuery(long transId)
        {
            Dictionary<string, object> columnDataDict = new Dictionary<string, object>();
            columnDataDict.Add(FCols.TransId.ToString(), _viewModel._transId);
            columnDataDict.Add(FCols.LinkedId.ToString(), transId);
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), columnDataDict);
        }
        #endregion
        /// <summary>
        /// Importing scanned barcodes needs a bin and a non-empty body, because a scan can only
        /// raise PhysicalQty on an existing row. Cancelling the file dialog does nothing. Totals
        /// are refreshed once more after the whole file.
        /// </summary>
        void BBrowseProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id > 0)
            {
                string FileName = OpenDialogMethod();
                if (!string.IsNullOrEmpty(FileName))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> filteredBodyData = _dexph.GetBodyDataSource(bfd).ToList();
                    if (filteredBodyData != null && filteredBodyData.Count > 0)
                    {
                        GetIntegrationHelperData(FileName);
                        _dexph.UpdateBodySummaryData(bfd);
                    }
                    else
                        _msgh.MessageBox(MessageType.Error, "Body should not be empty.");
                }
            }
            else
                _msgh.MessageBox(MessageType.Error, "Please select Bin.");
        }
        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is not confirmed with OK.
        /// </summary>
        private string OpenDialogMethod()
        {
            string fileName = string.Empty;
            System.Windows.Forms.OpenFileDialog openfile = new System.Windows.Forms.OpenFileDialog();
            openfile.Filter = "All files (*.*)|*.*";
            if (openfile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return openfile.FileName;
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Each non-empty line counts as one scan, so a barcode listed three times adds three to
        /// its row. Lines are not trimmed, so a trailing space makes the exact match fail. A
        /// missing file or a read error ends in a message rather than an exception.
        /// </summary>
        public Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> PhysicalHeaders = new Dictionary<string, int>();
            try
            {
                if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                {
                    System.IO.StreamReader file = new System.IO.StreamReader(fileName);
                    string line = string.Empty;

                    using (file)// The using block is used to call dispose automatically even if there is an exception and to avoid finally block    
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                BarcodeScanningProcess(line);
                            }
                        }
                    }
                    file.Close();//close file
                }
                else
                    _msgh.MessageBox(MessageType.Error, "file Not Exists.");
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
            return PhysicalHeaders;
        }
        /// <summary>
        /// Builds one OutAdditional row from the header inputs with an empty list of existing rows.
        /// The HCode caller checks for null before recomputing totals.
        /// </summary>
        FTransDynamicData OutAddButtonClickProcess()
        {
            return new ERPSIAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData, FPropertyType.OutAdditional);
        }
        /// <summary>
        /// Needs a bin in the header and a planning entry in the row passed by the button. It then
        /// reads the planning entry's ProductIds, BrandIds and CategoryIds. Each value is reduced
        /// to one integer by ToBigIntText, and a missing planning row leaves all three at 0.
        /// </summary>
        private void GetDataButtonClikProcss(FTransDynamicData rowData)
        {
            long binId = 0;
            string productId = String.Empty;
            string brandId = String.Empty;
            string categoryId = String.Empty;
            binId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            if (binId > 0)
            {
                if (rowData.GetCMDTValue(ERPTransCols.PlaningData.ToString()).Id > 0)
                {
                    var query = "Select ProductIds,BrandIds,CategoryIds From dbo.FI_Trans_ERP_StockPanningData where TransId =" + rowData.GetCMDTValue(ERPTransCols.PlaningData.ToString()).Id.ToString() + "";
                    DataTable dt2 = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        productId = dt2.Rows[0]["ProductIds"].ToString();
                        brandId = dt2.Rows[0]["BrandIds"].ToString();
                        categoryId = dt2.Rows[0]["CategoryIds"].ToString();
                    }
                    productId = ToBigIntText(productId);
                    brandId = ToBigIntText(brandId);
                    categoryId = ToBigIntText(categoryId);
                    // Each temp table gets this bin's barcodes with their current stock, filtered
                    // by one value. A value of 1 matches every Mst entry of one fixed type with
                    // GroupId 0 and Inactive 0, any other value matches only that id, and 0
                    // matches nothing. The non-empty tables are intersected on BarcodeId. Example:
                    // product 0, brand 5 and category 0 leave only the brand table filled, so its
                    // rows come back alone. When all three are empty, no result set is returned.
                    string qur2 = " Declare @binId bigint set @binId =" + binId.ToString() + "\r\n Declare @productId bigint set @productId =" + productId + "\r\n Declare @brandId bigint set @brandId =" + brandId + "\r\n Declare @categoryId bigint set @categoryId =" + categoryId + "\r\n \r\n CREATE TABLE #ProductsData (BarcodeId bigint, Barcode nVARCHAR(max),ProductId bigint,BrandId bigint,CategoryId bigint,Qty decimal(18,6))\r\n CREATE TABLE #BrandsData (BarcodeId bigint,  Barcode nVARCHAR(max),ProductId bigint,BrandId bigint,CategoryId bigint,Qty decimal(18,6))\r\n CREATE TABLE #CategoryData (BarcodeId bigint, Barcode nVARCHAR(max),ProductId bigint,BrandId bigint,CategoryId bigint,Qty decimal(18,6))\r\n IF (@productId = 1) \r\n Insert into #ProductsData\r\n SELECT a.BarcodeId as BarcodeId, Barcode, ProductId,BrandId,CategoryId,Qty  from dbo.FBarcodeMst a\r\n join dbo.FI_Trans_ERPCurrentStock c on  a.BarcodeId = c.BarcodeId\r\n Where a.ProductId IN(select MstId from dbo.Mst where TypeId = 1119 and GroupId = 0 and Inactive =0)\r\n and BinId = @binId\r\n ELSE  \r\n Insert into #ProductsData\r\n SELECT a.BarcodeId as BarcodeId, Barcode, ProductId,BrandId,CategoryId,Qty from dbo.FBarcodeMst a\r\njoin dbo.FI_Trans_ERPCurrentStock c on  a.BarcodeId = c.BarcodeId\r\n Where a.ProductId IN(@productId) and a.ProductId > 0\r\n and BinId = @binId\r\n IF (@brandId = 1) \r\n Insert into #BrandsData\r\n SELECT a.BarcodeId as BarcodeId, Barcode, ProductId,BrandId,CategoryId,Qty from dbo.FBarcodeMst a\r\njoin dbo.FI_Trans_ERPCurrentStock c on a.BarcodeId = c.BarcodeId\r\n Where BrandId IN(select MstId from dbo.Mst where TypeId = 1121 and GroupId = 0 and Inactive =0)\r\n and BinId = @binId\r\n ELSE  \r\n Insert into #BrandsData\r\n SELECT a.BarcodeId as BarcodeId, Barcode, ProductId,BrandId,CategoryId,Qty from dbo.FBarcodeMst a\r\njoin dbo.FI_Trans_ERPCurrentStock c on a.BarcodeId = c.BarcodeId\r\n Where BrandId IN(@brandId) and BrandId > 0\r\n and BinId = @binId\r\n IF (@categoryId = 1) \r\n Insert into #CategoryData\r\n SELECT a.BarcodeId as BarcodeId, Barcode, ProductId,BrandId,CategoryId,Qty from dbo.FBarcodeMst a\r\njoin dbo.FI_Trans_ERPCurrentStock c on a.BarcodeId = c.BarcodeId\r\n Where CategoryId IN(select MstId from dbo.Mst where TypeId = 1123 and GroupId = 0 and Inactive =0)\r\n and BinId = @binId\r\n ELSE  \r\n Insert into #CategoryData\r\n SELECT a.BarcodeId as BarcodeId, Barcode, ProductId,BrandId,CategoryId,Qty from dbo.FBarcodeMst a\r\njoin dbo.FI_Trans_ERPCurrentStock c on a.BarcodeId = c.BarcodeId\r\n Where CategoryId IN(@categoryId) and CategoryId > 0\r\n and BinId = @binId\r\n declare @pcount int set @pcount= (select count(*) from #ProductsData)\r\n declare @brndcount int set @brndcount= (select count(*) from #BrandsData)\r\n declare @categcount int set @categcount= (select count(*) from #CategoryData)\r\n if(@pcount >0 and @brndcount > 0 and @categcount > 0)\r\n begin \r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId,a.Qty from #ProductsData a \r\n join #BrandsData b on  a.BarcodeId = b.BarcodeId\r\n join #CategoryData c on  a.BarcodeId = c.BarcodeId\r\n end\r\n else if(@pcount >0 and @brndcount >0 and @categcount = 0)\r\n begin \r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId,a.Qty from #ProductsData a \r\n join #BrandsData b on  a.BarcodeId = b.BarcodeId\r\n end\r\n else if(@pcount > 0 and @brndcount = 0 and @categcount = 0)\r\n begin\r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId,a.Qty from #ProductsData a \r\n end\r\n else if(@pcount > 0 and @brndcount = 0 and @categcount > 0)\r\n begin\r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId,a.Qty from #ProductsData a\r\n join #CategoryData b on a.BarcodeId = b.BarcodeId\r\n end\r\n else if(@pcount = 0 and @brndcount > 0 and @categcount = 0)\r\n begin\r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId,a.Qty from #BrandsData a\r\n end\r\n else if(@pcount = 0 and @brndcount > 0 and @categcount > 0)\r\n begin\r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId ,a.Qty from #BrandsData a \r\n join #CategoryData b on a.BarcodeId = b.BarcodeId\r\n end\r\n else if(@pcount = 0 and @brndcount = 0 and @categcount > 0)\r\n begin\r\n select a.BarcodeId, a.Barcode, a.ProductId, a.BrandId, a.CategoryId ,a.Qty from #CategoryData a \r\n end\r\n drop table #ProductsData,#BrandsData,#CategoryData";
                    DataTable dt1 = new GetDataBaseResultHelper().GetDataTableByQuery(qur2);
                    // The body is cleared before filling even when the query returns no rows, so a
                    // GetData with no matches leaves an empty grid.
                    _fdh.BodyClearProcess(_configData);
                    if (dt1 != null && dt1.Rows.Count > 0)
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        for (int i = 0; dt1.Rows.Count > i; i++)
                        {
                            // Each row starts from the body template's default values before the
                            // query columns are written in.
                            FTransDynamicData rowdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                            rowdata.AssignKeyValue(FCols.ProductName.ToString(), Convert.ToInt64(dt1.Rows[i]["ProductId"]));
                            rowdata.AssignKeyValue(FCols.BrandId.ToString(), Convert.ToInt64(dt1.Rows[i]["BrandId"]));
                            rowdata.AssignKeyValue(FCols.CategoryId.ToString(), Convert.ToInt64(dt1.Rows[i]["CategoryId"]));
                            rowdata.AssignKeyValue(FCols.SAEBarcodes.ToString(), dt1.Rows[i]["Barcode"].ToString());
                            // SystemQty holds the bin's current stock. PhysicalQty stays at its
                            // default until items are scanned or typed, so the first diff shows
                            // the full stock as shortfall.
                            rowdata.AssignKeyValue(ERPTransCols.SystemQty.ToString(), Convert.ToDecimal(dt1.Rows[i]["Qty"]));
                            // BarcodeId may be missing from the template, so it is added with a
                            // long type when absent and assigned otherwise.
                            if (!rowdata._MyDict.ContainsKey(FCols.BarcodeId.ToString()))
                            {
                                rowdata.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.long_type.ToString(), Convert.ToInt64(dt1.Rows[i]["BarcodeId"]));
                            }
                            else
                            {
                                rowdata.AssignKeyValue(FCols.BarcodeId.ToString(), Convert.ToInt64(dt1.Rows[i]["BarcodeId"]));
                            }
                            // A one-entry Barcodes list pairs the BarcodeId with the barcode text,
                            // the same list shape the import path builds from comma-separated
                            // codes.
                            var barcodeList = new List<CommonMstData>();
                            var cmdt = new CommonMstData();
                            cmdt.Id = rowdata.GetLongTValue(FCols.BarcodeId.ToString());
                            cmdt.Name = rowdata.GetStringTValue(FCols.SAEBarcodes.ToString());
                            barcodeList.Add(cmdt);
                            rowdata.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.List_CommonMstData.ToString(), barcodeList);
                            // Row calculations and the diff both run before the row is added to
                            // the grid source.
                            new ERPCalculationHelper().ERPCalculations(rowdata, _configData._headerData, false, false, false, false, bfd);
                            CalculateDiffQty(rowdata);
                            _dexph.AddItemsToSource(bfd, rowdata);
                        }
                    }
                }
                else
                    _msgh.MessageBox(MessageType.Success, "Please select planning data.");
            }
            else
                _msgh.MessageBox(MessageType.Success, "Please select bin.");
        }
        /// <summary>
        /// Turns text into one invariant-culture integer or "0". For example, "  42 " gives "42",
        /// while "12,15", an empty value or a non-number gives "0". The result is placed into the
        /// SQL as a bigint literal.
        /// </summary>
        private static string ToBigIntText(string value)
        {
            long number;
            if (!string.IsNullOrEmpty(value) && long.TryParse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "0";
        }
        /// <summary>
        /// One scan counts one unit. Only the first body row whose SAEBarcodes text matches
        /// exactly, including case, gets PhysicalQty + 1. Unknown barcodes change nothing and show
        /// a message. The grid must already be loaded, because scans cannot add new rows.
        /// </summary>
        void BarcodeScanningProcess(string barcode)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                ObservableCollection<FTransDynamicData> itemSource = _dexph.GetBodyDataSource(bfd);
                if (itemSource != null && itemSource.Count > 0)
                {
                    bool IsBarcodeExists = false;
                    for (int i = 0; itemSource.Count > i; i++)
                    {
                        if (itemSource[i].GetStringTValue(FCols.SAEBarcodes.ToString()).Equals(barcode))
                        {
                            itemSource[i].AssignKeyValue(FCols.PhysicalQty.ToString(), itemSource[i].GetDecimalTValue(FCols.PhysicalQty.ToString()) + decimal.One);
                            CalculateDiffQty(itemSource[i]);
                            IsBarcodeExists = true;
                            break;
                        }
                    }
                    if (!IsBarcodeExists)
                    {
                        _msgh.MessageBox(MessageType.Success, "Please select valid barcode.");
                    }
                    // Totals refresh after every scan, matched or not.
                    _dexph.UpdateBodySummaryData(bfd);
                }
                else
                    _msgh.MessageBox(MessageType.Success, "Please select planning data.");
            }
            else
                _msgh.MessageBox(MessageType.Success, "Please enter barcode.");
        }
        /// <summary>
        /// Recomputes the surplus and shortfall columns from PhysicalQty and SystemQty. DiffQty
        /// keeps the sign. Exactly one of DiffAdd or DiffLess is non-zero, and the stock-posting
        /// pair mirrors them. Example: PhysicalQty 7, SystemQty 10 gives DiffQty -3, DiffLess 3,
        /// DiffQtyOutForStockPosting 3, and DiffAdd and DiffQtyInForStockPosting 0. PhysicalQty 12
        /// with SystemQty 10 gives DiffAdd 2 and DiffQtyInForStockPosting 2.
        /// </summary>
        void CalculateDiffQty(FTransDynamicData rowdata)
        {
            decimal qty = rowdata.GetDecimalTValue(FCols.PhysicalQty.ToString());
            decimal sysqty = rowdata.GetDecimalTValue(ERPTransCols.SystemQty.ToString());
            decimal value = qty - sysqty;
            rowdata.AssignKeyValue(ERPTransCols.DiffQty.ToString(), qty - sysqty);
            // Equal quantities take this branch, so every diff column ends at 0.
            if (value >= 0)
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), value);
                // The posting keys may be absent from a row, so the first write adds them with a
                // decimal type, while DiffAdd and DiffLess are assigned directly.
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyInForStockPosting.ToString(), FDataTypes.decimal_type.ToString(), value);
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), value);
                }
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), decimal.Zero);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), decimal.Zero);
            }
            else
            {
                // Math.Abs turns the negative difference into a positive shortfall, so -3 becomes
                // 3.
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), Math.Abs(value));
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyOutForStockPosting.ToString(), FDataTypes.decimal_type.ToString(), Math.Abs(value));
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), Math.Abs(value));
                }
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), decimal.Zero);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), decimal.Zero);
            }
        }
        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        /// <summary>
        /// The browse runs before the base step, and BrowseAndImportProcess closes the passed
        /// window on every path.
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
        /// For each imported row, the comma-separated Barcode text becomes a Barcodes list.
        /// ProductLevel looks up the most recent BarcodeId by descending bId and keeps unknown
        /// codes with id 0. ProductLevelWithHistory takes the first match's BarcodeId, with its BId
        /// as ParentId, and drops unknown codes. Any other type leaves the list empty. Example:
        /// "A1,B2" under ProductLevel gives two entries, one per code.
        /// </summary>
        void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            ObservableCollection<FTransDynamicData> filteredBodyData = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < filteredBodyData.Count(); i++)
            {
                string txtbarcodes = filteredBodyData[i].GetStringTValue(FCols.Barcode.ToString());
                if (!string.IsNullOrEmpty(txtbarcodes))
                {
                    // Codes are not trimmed, so "A1, B2" looks up " B2" with its leading space.
                    string[] SplitingBarcodes = txtbarcodes.Split(',');
                    if (SplitingBarcodes != null && SplitingBarcodes.Count() > 0)
                    {
                        string barcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(FMData);
                        var barcodeList = new List<CommonMstData>();
                        for (int br = 0; br < SplitingBarcodes.Count(); br++)
                        {
                            if (barcodeType.Equals(TransBarcodeTypes.ProductLevel.ToString()))
                            {
                                // Single quotes inside a code are doubled so that the code stays
                                // one SQL string literal.
                                string query = "Select Top(1) BarcodeId  from dbo.FBarcodeMst where barcode = '" + SplitingBarcodes[br].Replace("'", "''") + "' order by bId desc";
                                var resultVal = new GetDataBaseResultHelper().GetResultFromDB(query);
                                if (!string.IsNullOrEmpty(resultVal))
                                {
                                    long id = 0;
                                    long.TryParse(resultVal, out id);
                                    barcodeList.Add(new CommonMstData(id, SplitingBarcodes[br]));
                                }
                                else
                                {
                                    barcodeList.Add(new CommonMstData(0, SplitingBarcodes[br]));
                                }
                            }
                            else
                            {
                                if (barcodeType.Equals(TransBarcodeTypes.ProductLevelWithHistory.ToString()))
                                {
                                    string query = "Select BarcodeId, BId  from dbo.FBarcodeMst where barcode = '" + SplitingBarcodes[br].Replace("'", "''") + "'";
                                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        long SrcId = 0;
                                        long.TryParse(dt.Rows[0]["BId"].ToString(), out SrcId);
                                        long id = 0;
                                        long.TryParse(dt.Rows[0]["BarcodeId"].ToString(), out id);
                                        CommonMstData cmstdata = new CommonMstData(id, SplitingBarcodes[br]);
                                        cmstdata.ParentId = SrcId;
                                        barcodeList.Add(cmstdata);
                                    }
                                }
                            }
                        }
                        filteredBodyData[i].AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.List_CommonMstData.ToString(), barcodeList);
                    }
                }
                // A zero Rate runs the calculation with its first flag on, and any other rate with
                // it off. The remaining flags are the same in both calls.
                if (filteredBodyData[i].GetDecimalTValue(FCols.Rate.ToString()) == decimal.Zero)
                {
                    _erpCalHelper.ERPCalculations(filteredBodyData[i], _configData._headerData, true, true, true, false, bfd);
                }
                else
                {
                    _erpCalHelper.ERPCalculations(filteredBodyData[i], _configData._headerData, false, true, true, false, bfd);
                }
            }
            // The recalculated collection is assigned back to the grid after all rows are done.
            _dexph.AssignItemSourceToDataGrid(bfd, filteredBodyData);
        }
        /// <summary>
        /// Needs configured import columns, and the config is rebuilt with them before the file is
        /// processed. A non-empty result from TransBrowseAndImportProcess counts as success here,
        /// unlike the save paths, where empty means success. The window passed in is closed on
        /// every path.
        /// </summary>
        void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess ip = new LandevelImportProcess();
            ImportFeaturesData import_data = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (import_data.headerList.Count() > 0)
            {
                _configData = ip.TransactionImportColumnsPreparation(import_data, new ERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!string.IsNullOrEmpty(ip.TransBrowseAndImportProcess(FMData, _configData, import_data)))
                {
                    // ImportDesignProcess replaces _viewModel, so _ifd is stored only after it;
                    // set earlier, it would be lost with the old view model.
                    ImportDesignProcess();
                    _viewModel._ifd = import_data;
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // The grid is bound to its DataTable's default view, and the header gets
                    // _MenuItemId and an _EditTransId of 0.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    _configData._headerData.AddMemberToDict("_MenuItemId", CalroVio.Enums.FDataTypes.int_type.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", CalroVio.Enums.FDataTypes.int_type.ToString(), 0);
                }
            }
            else
                _msgh.MessageBox(MessageType.Success, "Import Columns Not found.");
            win.Close();
        }
        /// <summary>
        /// Repeats the constructor's setup without rebuilding the config. It creates new helpers
        /// and a new view model, builds a fresh window from the imported _configData, sets the
        /// branch id and preferences, and finally sets the main panel visibility for import.
        /// </summary>
        void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }
        public override int ImportSaveTransaction()
        {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        /// <summary>
        /// Body totals are carried to the header before the pre-roundoff value and then the bill
        /// value and balance are computed.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<Object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            return 0;
        }
        /// <summary>
        /// Only B1 on tab 0 and the Additional tab are handled. Any non-empty transaction type,
        /// such as Edit or UnHold, runs the row calculation with only the third flag on, while an
        /// empty type turns the first three flags on.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            if (tabId == 0)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    bool editClicked = false;
                    if (transactionType.Equals(TypeOfInterface.Edit.ToString()))
                        editClicked = true;
                    if (!string.IsNullOrEmpty(transactionType))
                    {
                        _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, false, true, false, bfd);
                    }
                    else
                    {
                        _erpCalHelper.ERPCalculations(rowData, _configData._headerData, true, true, true, false, bfd);
                    }
                    BodyValuesFillingProcess(bfd, rowData, transId, tabId, editClicked, transactionType);
                }
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.Additional))
            {
                new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }
        void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long outAddId = rowData.GetLongTValue(FCols.HOutAddId.ToString());
        }
        /// <summary>
        /// The modify helper updates the row first, and the base step then receives the modified
        /// row.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        /// <summary>
        /// A non-empty interface type uses the edit-mode bill calculation, and for UnHold every
        /// body row's HAdvance is also reset to 0. Without a type, the same two totals steps as a
        /// fresh entry run. The base step follows in both cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _erpCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                if (typeOfInterface.Equals(TypeOfInterface.UnHold.ToString()))
                {
                    var filteredBodyList = _dexph.GetBodyDataSource(bfd);
                    if (filteredBodyList != null && filteredBodyList.Count > 0)
                    {
                        for (int i = 0; i < filteredBodyList.Count; i++)
                        {
                            filteredBodyList[i].AssignKeyValue(FCols.HAdvance.ToString(), 0);
                        }
                    }
                }
            }
            else
            {
                _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        /// <summary>
        /// Draft save reports success with an empty string. The message then uses the draft series
        /// returned through dvs before the screen refreshes. 1 is returned on every path.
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
        /// Prints in mode 1 only after a successful draft save, then refreshes. Returns true on
        /// every path.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return true;
        }
        /// <summary>
        /// Delegates to the view model, which sets dvs. Callers treat an empty result as success.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
           return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
    }
}
