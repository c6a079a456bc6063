/*
 * Runs a stock-audit transaction screen in which each body row holds a product's counted quantity
 * (PhysicalQty) beside a quantity computed from stock ledger rows (SystemQty), with a difference
 * calculated per row and bill totals refreshed afterwards. Products enter the body through the
 * header Add button or by pressing Enter in a product field. Each added row is checked against the
 * body for a duplicate, created with PhysicalQty as its quantity column, and filled with a ledger
 * balance before the difference and totals are recalculated. Save, update, print, cancel, delete,
 * view, import and draft actions mostly pass the shared _configData, FMData and
 * screenFunctionalityList to helper classes, and the view model's _transId carries the transaction
 * chosen in the cancel and delete windows. The constructor must build and apply the configuration
 * before Design builds the window from it, and import rebuilds the window the same way. Editing an
 * existing audit is refused with a warning.
 */
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using ZenviRex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Screen-level overrides of LandevelBaseTrans; _configData, FMData, _fdh and _paramsDict come
    /// from the base class.
    /// </summary>
    public class AccERPStockAuditUC : LandevelBaseTrans
    {
        /// <summary>
        /// Copy of the configured functionality entries, handed to the validators, save, update and
        /// delete; the constructor leaves it empty rather than null when the configuration has
        /// none.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        LandevelTransValidationHelper _valHel;
        AccERPCalculationHelper _accERPCalHelper = new AccERPCalculationHelper();
        /// <summary>
        /// Declared as LandevelTransProcess but holds an AccERPTransProcess, which sets the branch
        /// and the branch-based input preferences.
        /// </summary>
        public LandevelTransProcess _oth = new AccERPTransProcess();
        LandevelTransDesigner _dh;
        /// <summary>
        /// Holds _transId, voucher details and import data between calls; the cancel and delete
        /// windows write _transId through out parameters, and import replaces the whole object.
        /// </summary>
        internal FTransViewModel _viewModel;
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        FIDevExpHelper _dexph = new AccERPDevExpHelper();

        public AccERPStockAuditUC(LandevelMenuItemData fmData) : base(fmData)
        {
            // FMData is assigned before the view model and the configuration calls below read it.
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // The configuration is built in three passes, each replacing _configData: an empty
            // feature set, then the transaction columns, then the role configuration of the
            // logged-in user.
            _configData = new FTransFeaturesData(0);
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // Design builds Content from _configData, so it must follow the configuration passes;
            // moving it earlier would build the window from incomplete columns.
            Design();
            _oth.SetBranchId(_configData._headerData);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // When the menu item is not a user transaction, StockAuditDesign supplies the
            // functionality list and overwrites any list the configuration provided.
            if (!fmData.UserTransaction)
            {
                var scrFunc = new StockAuditDesign(this);
                _configData.screenFunctionalityList = scrFunc.Functionality(_configData);
            }
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Branch preferences are applied for whatever BranchId the header holds once the
            // window has been designed.
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The loading process runs with the edit transaction id before the base Loaded
            // handler, and focus moves to the product or alias input last.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }
        void Design()
        {
            // Replaces the whole window content; ImportDesignProcess calls this again after the
            // configuration changes.
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Chooses the action by exact, case-sensitive header text; a null sender, a sender that is
        /// not a CustomMenuItem or an unmatched header returns null.
        /// </summary>
        FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem _mi = sender as CustomMenuItem;
                if (_mi != null)
                {
                    if (_mi.Header.Equals("Delete"))
                    {
                        // Only the Delete branch returns the row data produced by the designer;
                        // the other branches fall through to return null.
                        FTransDynamicData ftdd = _dh.RowDeleteProcess(_mi, _configData, this, false);
                        var bfd = _fdh.GetBFD(_mi.address, _configData);
                        return ftdd;
                    }
                    else if (_mi.Header.Equals("Delete Invalid Rows"))
                    {
                        var bfd = _fdh.GetBFD(_mi.address, _configData);
                        // Rows that fail body validation in the clicked tab are removed in one
                        // pass.
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (_mi.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }
                }
            }
            return null;
        }
        void RowInsertProcess()
        {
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
        /// The &amp;&amp; chain stops at the first failed check, so later validators do not run
        /// once header or body validation fails, and the order decides which problem is reported
        /// first.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (_valHel.HeaderValidation(_configData, _configData._headerData) &&
                _valHel.BodyValidation(_configData) &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.BAValuesValidation(_configData) &&
                _valHel.AmountAdjustValidation(_configData)
                )
            {
                return true;
            }
            return false;
        }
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
        /// An empty string from SavingTransaction means success; any other text shows only a
        /// generic warning. Failed validation returns false here without a message of its own.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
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
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder sbs = new StringBuilder();
            // The view model builds the full save script from the configuration and functionality
            // list, and it is sent along with the current _transId and the menu item id.
            string qStr = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            sbs.AppendLine(qStr);
            return new GetDataBaseResultHelper().TransactionSaveProcess(sbs.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        public virtual void TransClearProcess()
        {
            // After the clear, branch preferences are reapplied from the BranchId still present in
            // the header, so the next entry starts with the same branch settings.
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
        }
        /// <summary>
        /// Always returns 0; the screen is refreshed only when the update went through.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        bool UpdateProcess()
        {
            FTransUpdateHelper tuh = new FTransUpdateHelper();
            // The checks short-circuit: with no edit transaction id (0 or less) neither validation
            // nor the pre-update check runs.
            if (_configData._editTransDetails._EditTransId > 0 &&
                ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow uWin = tuh.UpdateTransactionReasonProcess();
                // The update goes ahead only when a reason above 0 is picked and comments are
                // entered; otherwise nothing is written and false is returned.
                if (uWin.Reason > 0 && !string.IsNullOrEmpty(uWin.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    // The text from DeleteFStockLedgerData for the edited transaction is placed
                    // ahead of the prepared update query, so both go to the database as one
                    // script.
                    sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, screenFunctionalityList, this.FMData, uWin));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;

        }
        /// <summary>
        /// Any edit request only shows a warning, whatever the showWindow value.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Editing cannot be allowed for this transaction, This transaction is handling runtime balances.");
        }
        /// <summary>
        /// Fills SystemQty for every body row in edit mode, counting ledger rows across the header
        /// branch rather than a storage bin.
        /// </summary>
        private void SystemQtyFillingAtEditMode()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var bdsList = _dexph.GetBodyDataSource(bfd);
            if (bdsList != null && bdsList.Count > 0)
            {
                for (int i = 0; i < bdsList.Count; i++)
                {
                    // The edited transaction's own ledger rows are excluded so the balance does
                    // not count the audit itself. For example, inputs of 100 (10 of them from the
                    // edited transaction) and outputs of 30 give (100 - 10) - 30 = 60.
                    var query = $" select SUM(s.InputQty)-SUM(s.OutputQty) \r\n from dbo.FStockLedger s \r\n Join dbo.FHeader h on h.TransId=s.TransId \r\n where s.BarcodeId = {bdsList[i].GetCMDTValue(FCols.BarcodeId.ToString()).Id.ToString()} \r\n and h.BranchId = {_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id.ToString()} \r\n and s.TransId not in({_configData._editTransDetails._EditTransId.ToString()} )\r\n Group By BarcodeId";
                    string sysQty = new GetDataBaseResultHelper().GetResultFromDB(query);
                    // With no ledger rows the query returns no value, SystemQty keeps its current
                    // value, and the difference is still recalculated below.
                    if (!string.IsNullOrEmpty(sysQty))
                    {
                        bdsList[i].AssignKeyValue(AccERPColNames.SystemQty.ToString(), sysQty);
                    }
                    _accERPCalHelper.CalculateDifFIQty(bdsList[i], _configData._headerData, bfd);
                }
            }
        }
        public override int UpdatePrintTransaction()
        {
            // Printing happens only after a successful update and before the refresh, while
            // _configData still holds the updated transaction.
            if (UpdateProcess())
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)LandevelPrintMode.Print);
                RefreshTransaction();
            }
            return 0;
        }
        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, this.FMData, LandevelPrintMode.Design, _configData);
        }
        /// <summary>
        /// Always returns true. After a successful save the print receives the same _configData,
        /// and the clear runs only after printing; when the id check fails, the saved data stays on
        /// screen uncleared.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)LandevelPrintMode.Print);
                    TransClearProcess();
                }
            }
            return true;
        }
        public override bool ReprintTransaction(bool showWindow)
        {
            // A transaction opened in view mode (_ViewTransId above 0) is reprinted directly and
            // the screen refreshed; otherwise the reprint window picks one, and only a result
            // above 0 leads to printing and clearing.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)LandevelPrintMode.Reprint);
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)LandevelPrintMode.Reprint);
                    TransClearProcess();
                }
            }
            return true;
        }

        public override int CancelTransaction(bool showWindow)
        {
            // Passes the list held on _configData, while DeleteTransaction passes this class's
            // copy; the helper's return value is discarded and 0 is returned.
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] existedRsns = null;
            FTransCancelHelper tch = new FTransCancelHelper();
            // The cancel window writes the selected transaction id into _viewModel._transId; only
            // an id above 0 continues to the cancel mechanism, together with the voucher series,
            // number, reason and details from that window.
            V2CancelTransWindow cWin = tch.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransactionNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return tch.CancelMechanism(this, existedRsns, _configData, _viewModel._transId, cWin.VoucherSeries, cWin.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.TransactionNo.ToString()).ToString(), screenFunctionalityList, string.Empty, cWin.Reason, cWin.Details, showWindow);
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] existedRsns = null;
            FTransDeleteHelper deh = new FTransDeleteHelper();
            // Works the same way as cancel: the delete window sets _viewModel._transId, and only a
            // positive id is passed on with the window itself.
            V2DeleteTransWindow dWin = deh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransactionNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return deh.DeleteMechanism(this, existedRsns, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransactionNo.ToString()).ToString(), screenFunctionalityList, dWin, showWindow);
            }
            return 0;
        }
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed when the using block ends, before the base view
            // handling runs.
            using (LandevelTransViewProcess tbv = new LandevelTransViewProcess(this))
            {
                tbv.ViewTransactionProcess(this.FMData, this._configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag are written straight into the view model
            // through out parameters, for use by later save calls.
            _fdh.ManualVoucherProcess(this, this.FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, this._configData, this);
            return true;
        }
        public override int DatePickerSelectedDateChanged(object sender, CalveRel.Constants.TransColumnPropertiesData columnData)
        {
            return 0;
        }
        public override int LostKeyboardFocus(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header fields have addresses starting with "H" and body grid fields use "Body"; any
            // other address falls through to the base handler only.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // The body tab is looked up once for every header case; the Date case fetches the
                // same tab again as BodyTab.
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Date":
                        var BodyTab = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        // A date change recalculates every body row, then the totals before
                        // round-off, then the bill value and balance, in that order.
                        _accERPCalHelper.AccERPCalculationsForAllRows(BodyTab, _configData._headerData, true, true, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "BranchId":
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        break;
                    case "Qty":
                    case "Rate":
                        // For header Qty or Rate the header data is passed both as the row and as
                        // the header, so only the header entry line is recalculated before the
                        // totals.
                        _accERPCalHelper.AccERPCalculations(bfd, _configData._headerData, _configData._headerData, false, false, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "ProductAlias":
                        _fdh.ProductAliasProcess(_configData);
                        var pCode = _configData._headerData.GetCMDTValue(FCols.PCode.ToString());
                        // Header calculations run only once the alias lookup has resolved a
                        // product code with an Id above 0.
                        if (pCode != null && pCode.Id > 0)
                        {
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, false, false);
                        }
                        break;
                    case "PriceListId":
                        // A price list change recalculates every row and then every row's
                        // difference before the totals, so no row keeps a rate from the old list.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false, false);
                        _accERPCalHelper.CalculateDifFIQtyForAllRows(bfd, _configData._headerData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    default:
                        break;
                }
            }
            else if (columnData != null && columnData.Address.Equals(FTabs.Body.ToString()))
            {
                var bfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowData != null)
                {
                    switch (columnData.ColumnName)
                    {
                        case "PhysicalQty":
                        case "SystemQty":
                        case "RATE":
                            // Changing PhysicalQty, SystemQty or RATE in a body row recalculates
                            // only that row's difference before the totals are refreshed.
                            _accERPCalHelper.CalculateDifFIQty(rowData, _configData._headerData, bfd);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        default:
                            break;
                    }
                }
            }
            // The base handler runs for every column, including header and body columns already
            // handled above.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        public override int ButtonProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only the header Add button is handled here, and the body tab is fetched through
                // a new LandevelDesignerHelper.
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "Add")
                    {
                        var addedRow = AddButtonClickProcess();
                        // addedRow is null when the product is already in the body;
                        // SystemQtyFilling skips null, and the totals are recalculated either way.
                        SystemQtyFilling(addedRow);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        void SystemQtyFilling(FTransDynamicData addedRow)
        {
            // Unlike the edit-mode filler, this query filters by the header's storage bin and
            // takes the barcode from the row's ProductName value.
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            if (addedRow != null)
            {
                // System quantity is the bin's running balance for the row's product (ProductName):
                // total InputQty minus total OutputQty across all ledger rows for the header's bin
                // (FStorageBinId). For example, inputs of 50 and 20 and an output of 30 give 40.
                // When the product has no ledger rows in that bin, the result is empty and
                // SystemQty keeps whatever value the row already had.
                var query = $" select SUM(s.InputQty)-SUM(s.OutputQty) " +
                    $"from dbo.FStockLedger s " +
                    $"Join dbo.FHeader h on h.TransId=s.TransId " +
                    $"where s.BarcodeId = {addedRow.GetLongTValue(FCols.ProductName.ToString()).ToString()} " +
                    $"and s.BinId = {_configData._headerData.GetCMDTValue(FCols.FStorageBinId.ToString()).Id.ToString()} " +
                    "Group By BarcodeId";
                string sysQty = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(sysQty))
                {
                    // The value is stored as the text returned by the query, not converted to a
                    // number.
                    addedRow.AssignKeyValue(AccERPColNames.SystemQty.ToString(), sysQty);
                }
                // The difference is recalculated even when no ledger balance was found, so it
                // always reflects the row's current PhysicalQty and SystemQty.
                _accERPCalHelper.CalculateDifFIQty(addedRow, _configData._headerData, bfd);
            }
        }
        /// <summary>
        /// Returns null without adding when the header product is already present, so callers must
        /// check for null before using the row.
        /// </summary>
        FTransDynamicData AddButtonClickProcess()
        {
            if (ValidateAlreadyProductAddedToBodyOrNot())
            {
                // An empty list is passed as the starting row set, and PhysicalQty is named as the
                // quantity column for the new row.
                return new AccPVAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData, qtyName: FCols.PhysicalQty.ToString());
            }
            return null;
        }
        bool ValidateAlreadyProductAddedToBodyOrNot()
        {
            // The header ProductAlias Id is compared with each body row's BarcodeId; an Id of 0 or
            // less skips the check and allows the add.
            long hProductId = _configData._headerData.GetCMDTValue(FCols.ProductAlias.ToString()).Id;
            if (hProductId > 0)
            {
                var bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> dsltSrc = _dexph.GetBodyDataSource(bfd).ToList();
                if (dsltSrc != null && dsltSrc.Count > 0)
                {
                    // For example, a header alias Id of 42 and a body row with BarcodeId 42 give
                    // one match, so an error is shown and false is returned.
                    List<FTransDynamicData> bodyRows = dsltSrc.Where(x => x.GetCMDTValue(FCols.BarcodeId.ToString()).Id.Equals(hProductId)).ToList();
                    if (bodyRows != null && bodyRows.Count > 0)
                    {
                        _msgh.MessageBox(MessageType.Error, "Already Product added to body.");
                        return false;
                    }
                }
            }
            return true;
        }
        public override int CheckBoxProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Only the Return key triggers any processing; every other key goes straight to the base
        /// handler.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    if (columnData.ColumnName.Equals(FCols.PCode.ToString()) ||
                        columnData.ColumnName.Equals(FCols.ProductId.ToString()) ||
                        columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                    {
                        // PCode runs the alias lookup and ProductId runs the code-based product
                        // adding; ProductAlias needs neither, because its focus handler below does
                        // the lookup.
                        if (columnData.ColumnName.Equals(FCols.PCode.ToString()))
                        {
                            _fdh.ProductAliasProcess(_configData);
                        }
                        else if (columnData.ColumnName.Equals(FCols.ProductId.ToString()))
                            new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                        // The focus handler is called directly so the header calculations for the
                        // column run before the row is added, just as when focus leaves the field.
                        LostKeyboardFocus(sender, columnData, rowData);
                        var addedRow = AddButtonClickProcess();
                        if (addedRow != null)
                        {
                            SystemQtyFilling(addedRow);
                            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            // This path finishes with CalculateBV, whereas the Add button path
                            // calls CalculateBillValueAndBalance.
                            _accERPCalHelper.CalculateBV(_configData);
                        }
                        // The base button handler runs even when no row was added, and then
                        // receives null as the row.
                        base.ButtonProcess(sender, columnData, addedRow);
                    }
                    else if (columnData.ColumnName.Equals(AccERPColNames.CopyVNo.ToString()))
                    {
                        CopyVNoFillProcess();
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        void CopyVNoFillProcess()
        {
            // The number typed into the header CopyVNo field is passed on with the screen and
            // configuration for filling.
            new LandevelCopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(AccERPColNames.CopyVNo.ToString()), FMData, _configData);
        }
        void IsFinanceProcess(CalveRel.Constants.TransColumnPropertiesData columnData)
        {
            // Visibility of the columns linked to the given column is set from the current header
            // values.
            _fdh.SetLinkedColumnsVisibility(_configData._headerData, columnData);
        }

        /// <summary>
        /// Configure and restore both build the columns from a new empty feature set; unlike the
        /// constructor, no role configuration is applied to the result.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Uses the menuItemId argument rather than FMData's, with the final argument fixed at
            // 1.
            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 1);
        }
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            // Only rows in the body tab are recalculated; rows of any other tab are left
            // unchanged. Each body row is recalculated first, then its difference quantity.
            if (bfd.address.Equals(FTabs.Body.ToString()))
            {
                _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, false, true, false);
                _accERPCalHelper.CalculateDifFIQty(rowData, _configData._headerData, bfd);
            }
        }
        internal void CalculateCDTaxes(FTransDynamicData rowData)
        {
        }

        #region Import Functionalities

        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(this.FMData, this._configData);
            return 0;
        }
        public override int BrowseAndImport(Window win)
        {
            // BrowseAndImportProcess closes win before the base handler receives it.
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }
        void ImportCalculationProcess()
        {

            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Master data is loaded into all tabs from the import data saved by
            // BrowseAndImportProcess, which therefore has to run first.
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            // Each imported row is given its bin ledger balance and difference one by one.
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                SystemQtyFilling(bodyDataSource[i]);
            }
            // The source is reassigned to the grid so the changed values are displayed.
            _dexph.AssignItemSourceToDataGrid(bfd, bodyDataSource);
        }
        void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess fip = new LandevelImportProcess();
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            // With no import header columns nothing is imported and only an error is shown; the
            // window is closed on every path.
            if (ifd.headerList.Count() > 0)
            {
                // The import columns are prepared on top of a fresh column set built from the
                // current configuration, and the result replaces _configData.
                _configData = fip.TransactionImportColumnsPreparation(ifd, new AccERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!string.IsNullOrEmpty(fip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    // The window is rebuilt before the import data is stored, because
                    // ImportDesignProcess creates a new view model; storing _ifd first would leave
                    // it on the discarded one.
                    ImportDesignProcess();
                    _viewModel._ifd = ifd;
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The body grid is bound to the default view of its own DataTable so the
                    // imported rows appear.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    // The menu item id and an edit transaction id of 0 are added to the header
                    // members as int values.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.int_.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.int_.ToString(), 0);
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Import Columns Not found.");
            }
            win.Close();
        }
        void ImportDesignProcess()
        {
            // Recreates the helpers and view model and redesigns from the imported configuration,
            // then repeats the constructor's branch setup; screenFunctionalityList keeps its
            // constructor values.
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
            // Saving uses the import data stored on the view model during browse and import.
            new LandevelImportProcess().ImportSaveProcess(this, this._configData, _viewModel._ifd);
            return 0;
        }
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Body totals are carried into the header before the bill value is recalculated from
            // the body grid.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
            return 0;
        }
        #endregion

        #region Bill Value Calculation
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty interface type selects the edit-mode bill value calculation; a null or
            // empty one uses the two standard total steps. The base calculation runs after either
            // path.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion

        #region V2 - Area
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            // An empty result from the draft save means success, after which the message is built
            // from the returned dvs and the screen refreshed. Returns 1 in every case.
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
                // voucherMethod is passed in the print mode slot, where the other print calls pass
                // a LandevelPrintMode value.
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            // dvs is filled by the view model through its own out parameter, replacing the empty
            // preset.
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        #endregion
    }
}
