/*
 * Drives a WPF production-entry screen built on LandevelBaseTrans, where the header names a
 * finished good, its bill of materials, unit and quantity, and the Body grid lists raw materials.
 * The constructor builds the column configuration, gathers the functionality list, draws the
 * window and applies branch preferences. After that, framework callbacks (focus loss, buttons,
 * check boxes, totals) recalculate values held in the shared _configData header and the Body grid.
 * Finished-good changes flow from BOM and unit lookups to a conversion factor, a base quantity and
 * required raw-material quantities. Raw-material rate or quantity edits flow back into the
 * finished good's gross and rate, while save, update, print, cancel, delete and import each run a
 * fixed sequence of helper calls.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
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
using DevExpress.Xpf.Core;
using SyvoDex.Transactions;
using System.Data.SqlTypes;
using FI_TransDesigner.OtherWindows;
using System.Collections.ObjectModel;
using BelveLin.Helpers;
using FI_MessageLib.Helper;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Production entry screen: the header holds the finished good, its bill of materials, unit and
    /// quantity, and the body grid (Body) holds the raw materials whose gross values give the
    /// finished good's rate.
    /// </summary>
    public class AccERPSimpleProductionUC : LandevelBaseTrans
    {
        #region Private Members
        /// <summary>
        /// Built-in functionality from SimpleProductionDesign (only for non-user transactions) plus
        /// any entries carried in the screen configuration. Validation, the save query, edit and
        /// delete all use this combined list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList = null;
        /// <summary>
        /// Runs header, body and posting validations for ValidTransaction and removes invalid rows
        /// for the context menu. ImportDesignProcess replaces it with a new instance.
        /// </summary>
        private LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        /// <summary>
        /// Shared calculation helper used for row, header, bill-value and stock-ledger work
        /// throughout the screen.
        /// </summary>
        AccERPCalculationHelper _accERPCalHelper = default;
        /// <summary>
        /// Sets the branch id and branch input preferences, and runs the loading process when the
        /// screen opens.
        /// </summary>
        public LandevelTransProcess _oth = default;
        LandevelTransDesigner _dh = null;
        /// <summary>
        /// Holds the current transaction id, voucher series and number, the manual voucher outputs
        /// and the import features (_ifd). Cancel and delete write the chosen transaction id into
        /// it.
        /// </summary>
        internal FTransViewModel _viewModel = null;
        /// <summary>
        /// Shows the information and general message boxes raised after failed saves, updates and
        /// imports.
        /// </summary>
        private MSGHelper _msgh;
        /// <summary>
        /// Reads, clears, fills and reassigns the Body grid's data source.
        /// </summary>
        private FIDevExpHelper _dexph;
        
        #endregion

        #region Public Constructor        
        /// <summary>
        /// Order matters here: the view model and designer are created first, then the columns are
        /// built and the role configuration is overlaid, then the functionality list is assembled.
        /// Only after that does Design draw the window, and only once the window exists are the
        /// branch settings and the price-list lock applied.
        /// </summary>
        public AccERPSimpleProductionUC(LandevelMenuItemData fmData) : base(fmData)
        {            
            FMData = fmData;
            this._viewModel = new FTransViewModel(FMData);
            this._dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();

            // Builds the default transaction columns into a fresh features object; the next line
            // overlays the settings for the logged-in user's role.
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // User-defined transactions skip the built-in production functionality and keep only
            // what the configuration supplies.
            if (!fmData.UserTransaction)
            {
                screenFunctionalityList = new SimpleProductionDesign(this).Functionality(_configData);

            }
            // Configuration entries are appended after the built-in ones, so both sets reach
            // validation and saving.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            Design();
            this._oth.SetBranchId(_configData._headerData);
            // Turns off Tab-key cycling between the tabs of the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Branch preferences are read from the branch id that SetBranchId has just placed in
            // the header.
            this._oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            // Must follow Design, because it looks up the price-list combo box that Design
            // creates.
            PriceListDisableProcess();
        }
        #endregion

        #region Page Events
        /// <summary>
        /// Runs the loading process with the edit transaction id and view flag before the base
        /// handler, then moves focus to the product or alias field.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }
        #endregion
        #region Design
        private void Design()
        {
            base.Content = this._dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        #endregion
        #region Price List Disbale Process
        /// <summary>
        /// Locks the price-list combo box when either the weighted-average or the last-period rate
        /// option is ticked, and unlocks it otherwise. For example, with WtAvgRates false and
        /// LastPRates true the combo is disabled. Nothing happens if the control is missing or is
        /// not a ComboBox.
        /// </summary>
        private void PriceListDisableProcess()
        {
            var combobox = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FCols.PriceListId.ToString());
            if(_configData._headerData.GetBooleanTValue(AccERPColNames.WtAvgRates.ToString()))
            { 
                if (combobox != null && combobox is ComboBox)
                ((ComboBox)combobox).IsEnabled = false;
            }
            else if(_configData._headerData.GetBooleanTValue(AccERPColNames.LastPRates.ToString()))
            {
                if (combobox != null && combobox is ComboBox)
                    ((ComboBox)combobox).IsEnabled = false;
            }
            else
            {
                if (combobox != null && combobox is ComboBox)
                    ((ComboBox)combobox).IsEnabled = true;
            }
        }
        #endregion
        #region Header Context Menu
        /// <summary>
        /// Context-menu entry point for grid rows; the returned row data is passed back to the
        /// framework.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches on the menu item's header text. Only "Delete" returns the row data from
        /// RowDeleteProcess; "Delete Invalid Rows", "Insert", a null sender or any other item all
        /// return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem lefttag = sender as CustomMenuItem;
                if (lefttag != null)
                {
                    if (lefttag.Header.Equals("Delete"))
                    {
                        FTransDynamicData dynamicdata = _dh.RowDeleteProcess(lefttag, _configData, this, false);
                        var bfd = _fdh.GetBFD(lefttag.address, _configData);

                        return dynamicdata;
                    }
                    else if (lefttag.Header.Equals("Delete Invalid Rows"))
                    {
                        var bfd = _fdh.GetBFD(lefttag.address, _configData);
                        // Removes the rows that fail body validation from the grid named by the
                        // menu item's address.
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (lefttag.Header.Equals("Insert"))
                    {
                        RowInsertProcess();
                    }

                }
            }
            return null;
        }        
        private void RowInsertProcess()
        {

        }
        #endregion
        #region Validation
        /// <summary>
        /// Runs the checks in order and stops at the first one that fails, so later checks
        /// (postings, BA values, amount adjustment) only run on a transaction that passed header
        /// and body validation. The method returns true only when all seven pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            bool ret = false;
            if (_valHel.HeaderValidation(_configData, _configData._headerData) &&
                _valHel.BodyValidation(_configData) &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.BAValuesValidation(_configData) &&
                _valHel.AmountAdjustValidation(_configData))
                ret = true;
            return ret;
        }
        #endregion        
        #region Screen Config
        /// <summary>
        /// Both the configure and the restore buttons rebuild the default columns from an empty
        /// features object, so they return the same configuration.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        /// <summary>
        /// Builds the columns of the sub-window identified by menuItemId for the view process.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this, 1);
        }
        #endregion
        /// <summary>
        /// Called per row while the framework fills grid values. Body rows with a transaction type
        /// (view or edit) are calculated with the first two flags false. New rows pass all three
        /// flags true. Rows of other tabs are only handled when the tab is the tax tab.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()))
            {
                if (!string.IsNullOrEmpty(transactionType)) //view and edit wanted to include
                {
                    _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, false, true);

                }
                else
                {
                    _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true);
                }
            }
            else
            {
                if (tabId == Convert.ToInt32(FOtherTabs.Ot_Tax))
                {
                    CalculateCDTaxes(rowData);
                }
            }
        }
        internal void CalculateCDTaxes(FTransDynamicData rowData)
        {
        }
        #region Save
        /// <summary>
        /// Clears the form only when the save succeeded; the return value is 1 whether or not it
        /// did.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        /// <summary>
        /// Validation gates the save. An empty string from SavingTransaction means success and
        /// triggers the after-save message. Any other text produces a generic information box, and
        /// the method returns false both then and when validation fails.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(this.SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the common transaction query and hands it to the database save together with the
        /// current transaction id, menu item id and voucher method. The returned text is empty on
        /// success and is passed straight back to the caller.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder transactionQuery = new StringBuilder();
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            transactionQuery.AppendLine(query);
            var ret = new GetDataBaseResultHelper().TransactionSaveProcess(transactionQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            var isSaved = string.IsNullOrEmpty(ret);
            return ret;
        }
        #endregion
        #region Edit
        /// <summary>
        /// The base class loads the transaction first. Pending ids are then filled for header and
        /// body only when an edit id is set, that is, greater than zero.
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
        /// Refreshes the screen only after a successful update; the return value is always 0.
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
        /// Needs a loaded edit transaction, passing validation and the pre-update check, in that
        /// order with short-circuiting. It then needs a reason chosen in the update window (Reason
        /// &gt; 0) and non-empty comments. Missing any of these returns false with no update
        /// attempted.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper fTransHelper = new FTransUpdateHelper();

            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow fUpdate = fTransHelper.UpdateTransactionReasonProcess();
                if (fUpdate.Reason > 0 && !string.IsNullOrEmpty(fUpdate.Comments))
                {
                    StringBuilder updateQuery = new StringBuilder();                    
                    // Stock-ledger rows of the edited transaction are deleted in the same batch,
                    // before the update statements, so the update can write them again.
                    updateQuery.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    updateQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, fUpdate));
                    // As with saving, an empty result string means the update succeeded.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(updateQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }
                }
            }
            return false;
        }        
        #endregion
        #region Update Print
        /// <summary>
        /// Updates, prints in mode 1 and then refreshes; printing is skipped when the update fails.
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
        #endregion
        #region Desing Print
        /// <summary>
        /// Opens the print designer for this screen in portrait layout.
        /// </summary>
        public override void PrintDesignTransaction()
        {
           
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.Portrait, _configData);
        }
        #endregion
        #region Print
        /// <summary>
        /// Prints only when the save succeeded and the saved transaction id, series and number pass
        /// the print check. The form is cleared only after printing, so a save that fails the check
        /// leaves the entry on screen. The method always returns true.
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
        #endregion
        #region Re Print
        /// <summary>
        /// When a transaction is open in view mode it is reprinted directly in mode 2 and the
        /// screen is refreshed. Otherwise the reprint window selects one, and a positive result
        /// prints it in mode 2 and clears the form.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                TransClearProcess();
            }
            
            return true;
        }
        #endregion
        #region Transaction Clear
        /// <summary>
        /// Resets the screen after a save and then reapplies branch preferences from the branch id
        /// still in the header.
        /// </summary>
        public virtual void TransClearProcess()
        {
                _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
                _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);

        }
        #endregion

        #region Cancel
        /// <summary>
        /// Passes the configuration's own functionality list, not the combined
        /// screenFunctionalityList field, and ignores the cancel result.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window writes the chosen transaction id into _viewModel._transId through the
        /// out parameter. Zero means nothing was chosen and 0 is returned. Otherwise the window's
        /// series, number, reason and details drive the cancel mechanism.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] propertiesList = null;
            FTransCancelHelper fTransHelper = new FTransCancelHelper();
            V2CancelTransWindow fCancel = fTransHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return fTransHelper.CancelMechanism(this, propertiesList, _configData, _viewModel._transId, fCancel.VoucherSeries, fCancel.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, string.Empty, fCancel.Reason, fCancel.Details, showWindow);
            }
            return 0;
        }
        #endregion        
        #region Delete
        /// <summary>
        /// Uses the combined functionality list and discards the result of the delete process.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Works like the cancel process: the delete window sets _viewModel._transId, and the
        /// delete mechanism runs only for a positive id.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] propertiesList = null;
            FTransDeleteHelper fTransHelper = new FTransDeleteHelper();
            V2DeleteTransWindow fDelete = fTransHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return fTransHelper.DeleteMechanism(this, propertiesList, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, fDelete, showWindow);
            }
            return 0;
        }

        #endregion  
        #region View
        /// <summary>
        /// The view process is disposed by the using block before the base view handler runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (var viewProcess = new LandevelTransViewProcess(this))
            {
                viewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        #endregion        
        #region Manual Voucher
        /// <summary>
        /// The chosen manual voucher series, number and data are written straight into the view
        /// model through out parameters.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        #endregion        
        #region Configure
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        #endregion
        #region Lost Keyboard Focus
        /// <summary>
        /// Recalculations run in a fixed order for each field: row values first, then the bill
        /// value before round-off, then the bill value and balance.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header fields have addresses starting with "H"; the raw material grid is "Body".
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {                    
                    case "Date":
                        this._accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true);
                        this._accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        this._accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    // Changing the branch reapplies that branch's input preferences to the header.
                    case "BranchId":
                        this._oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        break;
                    // Qty and Rate pass the header data as both the row and the header, so the
                    // calculation runs on the header's own fields.
                    case "Qty":
                        this._accERPCalHelper.AccERPCalculations(bfd, _configData._headerData, _configData._headerData, false, false, false);
                        this._accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        this._accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "Rate":
                        this._accERPCalHelper.AccERPCalculations(bfd, _configData._headerData, _configData._headerData, false, false, false);
                        this._accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        this._accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    // The alias is resolved first. Header calculations run only when it resolved
                    // to a product id greater than zero.
                    case "ProductAlias":                        
                        _fdh.ProductAliasProcess(_configData);                        
                        var productAliasData = _configData._headerData.GetCMDTValue(AccERPColNames.ProductAlias.ToString());
                        if (productAliasData != null && productAliasData.Id > 0)
                        {
                            this._accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, false, false);
                        }
                        break;
                    // A new price list recalculates every row and also the quantity difference of
                    // every row, before the totals.
                    case "PriceListId":
                        this._accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true);
                        this._accERPCalHelper.CalculateDifFIQtyForAllRows(bfd, _configData._headerData);
                        this._accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        this._accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    // Reloads the BOM list and the unit list (each selecting its first entry),
                    // recomputes the base quantity and reads the conversion factor. Body rows are
                    // not recalculated here.
                    case "FinishedGoodId":
                        GetBOMSByFinishedGood();
                        GetUnitsByProduct();
                        CalculateHQtyInBase();
                        GetHCF();
                        break;
                    // Example: with FGCF 12 and FGQty 5, HQtyInBase becomes 60, and a raw material
                    // with RMQty 0.5 gets a required quantity of 30.
                    case "FGQty":
                        CalculateHQtyInBase();
                        CalculateBodyValues();
                        break;
                    // The conversion factor of the new unit is read first, so the base quantity
                    // and the body's required quantities use it.
                    case "BaseUnit":
                        GetHCF();
                        CalculateHQtyInBase();
                        CalculateBodyValues();
                        break;
                   
                }

            }
            else if (columnData != null && columnData.Address.Equals(FTabs.Body.ToString()))
            {
                // Editing a raw material's quantity or rate updates its excess quantity and gross
                // value (BatAmt), then the finished good's gross and rate.
                if (columnData.ColumnName == "MainUnitQty" || columnData.ColumnName == "RATE")
                {
                    ExcessQtyCalcluation(rowData);
                    this._accERPCalHelper.GetGrossValue(rowData, FCols.MainUnitQty.ToString(), FCols.RATE.ToString(), FCols.BatAmt.ToString());
                    GetFGRateCalculation(_configData);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Reads the conversion factor of the chosen unit for the finished good from the
        /// alternative-units table. When the row is missing, for example for the base unit, which
        /// the unit list takes from MstBaseUnit, the factor is set to 1. When either id is zero the
        /// factor is 0, which makes HQtyInBase 0.
        /// </summary>
        private void GetHCF()
        {
            long finishedGoodId = _configData._headerData.GetCMDTValue(AccERPColNames.FinishedGoodId.ToString()).Id;
            long baseUnitId = _configData._headerData.GetCMDTValue(AccERPColNames.BaseUnit.ToString()).Id;
            if (baseUnitId > 0 && finishedGoodId > 0)
            {
                string query = "select ConversionFactor as CF   from dbo.MstAlternativeUnits \r\nwhere MstId =" + finishedGoodId.ToString() + " and AlternativeUnitId =" + baseUnitId.ToString();
                string conversionFactor = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(conversionFactor))
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.FGCF.ToString(), conversionFactor);
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.FGCF.ToString(), 1);
                }
            }
            else
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.FGCF.ToString(), 0);
            }
        }
        /// <summary>
        /// HQtyInBase = FGCF × FGQty; for example, a factor of 12 and a quantity of 2.5 give 30.
        /// </summary>
        private void CalculateHQtyInBase()
        {
            decimal conversionFactor = _configData._headerData.GetDecimalTValue(AccERPColNames.FGCF.ToString());
            decimal fgQty = _configData._headerData.GetDecimalTValue(AccERPColNames.FGQty.ToString());
            _configData._headerData.AssignKeyValue(AccERPColNames.HQtyInBase.ToString(), conversionFactor * fgQty);
        }
        /// <summary>
        /// Refills the BaseUnit combo box from the unit tables of the selected finished good.
        /// </summary>
        public void GetUnitsByProduct()
        {
            var control = new LandevelDesignerHelper().GetControlByColumnName(_configData.HeaderColsList.ToArray(), AccERPColNames.BaseUnit.ToString());
            if (control != null && control is ComboBox)
            {
                ComboBox combobox = control as ComboBox;
                long finishedGoodId = _configData._headerData.GetCMDTValue(AccERPColNames.FinishedGoodId.ToString()).Id;
                List<CommonMstData> unitList = new List<CommonMstData>();
                // The combo box's current list object is reused and cleared in place, not
                // replaced.
                if (combobox.ItemsSource != null)
                    unitList = combobox.ItemsSource as List<CommonMstData>;
                if (unitList.Count > 0)
                    unitList.Clear();
                if (finishedGoodId > 0)
                {
                    // The base unit is selected first in the union, so after loading it is the
                    // default unit.
                    string query = " declare @mstId bigint set @mstId =" + finishedGoodId.ToString() + "\r\nselect BaseUnitId as MstId,dbo.MstName(BaseUnitId) as Name from dbo.MstBaseUnit \r\nwhere MstId = @mstId\r\nunion all\r\nselect AlternativeUnitId as MstId,dbo.MstName(AlternativeUnitId) as Name from dbo.MstAlternativeUnits\r\nwhere MstId = @mstId";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int r = 0; r < dt.Rows.Count; r++)
                        {
                            CommonMstData unitData = new CommonMstData();
                            unitData.Name = dt.Rows[r]["Name"].ToString();
                            unitData.Id = Convert.ToInt64(dt.Rows[r]["MstId"].ToString());
                            unitList.Add(unitData);
                        }
                        // ItemsSource is set to null before the same list instance is reassigned,
                        // so the combo box refreshes its items.
                        combobox.ItemsSource = null;
                        combobox.ItemsSource = unitList;
                        // When the query returns no rows, the list stays cleared and the header's
                        // BaseUnit keeps its previous value.
                        _configData._headerData.AssignKeyValue(AccERPColNames.BaseUnit.ToString(), unitList[0]);
                    }
                }
                else
                {
                    // Without a finished good the combo box is bound to the cleared list.
                    combobox.ItemsSource = unitList;
                }
            }
        }
        #endregion        
        #region Button Process
        /// <summary>
        /// Only header buttons are handled. "Fill" loads the BOM lines and then their required
        /// quantities. "Add" adds a row and recalculates totals and line-wise costs only when a row
        /// is supplied.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Fill":
                            BOMFillProcesss();
                            CalculateBodyValues();
                            break;
                        case "Add":
                            AddButtonClickProcess();
                            if (rowData != null)
                            {
                                this._accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                                this._accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                                this._accERPCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
                            }
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Adds a line from the header through the purchase add process, using ProductId as the
        /// product column and R as the rate column.
        /// </summary>
        private FTransDynamicData AddButtonClickProcess()
        {
            return new AccPVAddProcess().AddButtonClickProcess(_configData._headerData,new List<FTransDynamicData>(), _configData, productName: FCols.ProductId.ToString(), rateName: FCols.R.ToString());
        }
        #endregion
        #region Check Box Process
        /// <summary>
        /// The three rate options of the header are handled by their own processes, which keep them
        /// mutually exclusive.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "WtAvgRates":
                            GetWtAvgCheckBoxProcess();
                            break;
                        case "PriceListRates":
                            GetPriceListCheckBoxProcess();
                            break;
                        case "LastPRates":
                            GetLastPeriodCheckBoxProcess();
                            break;
                       
                    }
                }               
            }            
            return base.CheckBoxProcess(sender, columnData, rowData);
        }        
        #endregion        
        #region Totals
        /// <summary>
        /// The base quantity is refreshed before the totals. A non-empty interface type uses the
        /// edit-mode bill value calculation; otherwise the two-step new-entry calculation runs.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            CalculateHQtyInBase();
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        #endregion
        #region Import and Export
        #region Columns
        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
        #endregion
        #region Browse And Import
        /// <summary>
        /// The import (which closes the import window) runs before the base handler.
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
        /// Loads master data for the imported body rows and recalculates each row. Rows whose RATE
        /// is zero pass the first flag as true, while rows that already carry a rate pass it as
        /// false. The recalculated collection is then written back to the grid.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> items = null;
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), this._viewModel._ifd);
            items = _dexph.GetBodyDataSource(bfd);

            for (int i = 0; i < items.Count(); i++)
            {
                if (items[i].GetDecimalTValue(FCols.RATE.ToString()) == 0)
                    _accERPCalHelper.AccERPCalculations(bfd, items[i], _configData._headerData, true, true, true);
                else
                    _accERPCalHelper.AccERPCalculations(bfd, items[i], _configData._headerData, false, true, true);
            }
            _dexph.AssignItemSourceToDataGrid(bfd, items);
        }
        #endregion
        /// <summary>
        /// An empty import header list only shows a message. Otherwise the columns are prepared for
        /// import and the import runs, where, unlike saving, a non-empty result means rows were
        /// loaded. The window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess fip = new LandevelImportProcess();
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                this._configData = fip.TransactionImportColumnsPreparation(ifd, new AccERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);

                if (!string.IsNullOrEmpty(fip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    // ImportDesignProcess replaces _viewModel, so the import features must be
                    // stored after it runs or they would be lost with the old view model.
                    this.ImportDesignProcess();
                    this._viewModel._ifd = ifd;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The grid is bound to the default view of the imported DataTable.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    this._configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.SimpleNumber.ToString(), FMData.MenuItemId);
                    // Marks the imported data as a new transaction (edit id 0) for the current
                    // menu item.
                    this._configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.SimpleNumber.ToString(), 0);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Gerenal, "Import Columns Not found.");
            }
            win.Close();
        }

        /// <summary>
        /// Rebuilds the validation helper, view model and designer, redraws the window with the
        /// imported configuration and reapplies the branch settings, following the same order as
        /// the constructor.
        /// </summary>
        private void ImportDesignProcess()
        {
            this._valHel = new LandevelTransValidationHelper();
            this._viewModel = new FTransViewModel(FMData);
            this._dh = new LandevelTransDesigner(this);

            Design();
            this._oth.SetBranchId(this._configData._headerData);
            this._oth.SetBranchPreferencesForInputs(this._configData._headerData, this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }        
        #endregion
        #region Browse Save
        /// <summary>
        /// Saves the imported rows using the import features stored during browsing.
        /// </summary>
        public override int ImportSaveTransaction()
        {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, this._viewModel._ifd);
                return 0;
        }
        #endregion
        #region Summary Calculations
        /// <summary>
        /// Carries the body totals into the header first, so the bill value steps read the current
        /// totals.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {            
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);            
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null); 
            return 0;
        }
        #endregion
        #region Custom Procedures               
        /// <summary>
        /// Clears the body (taking the edit id into account) and reloads it from the BOM details
        /// procedure, which is called with the header data. Each result row starts from the body's
        /// default dictionary and then receives every result column under that column's name.
        /// </summary>
        private void BOMFillProcesss()
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.GetBOMDetailsForProduction.ToString(), _configData._headerData);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        string columnName = dt.Columns[c].ColumnName;
                        rowData.AssignKeyValue(columnName, dt.Rows[r][columnName]);
                    }
                    _dexph.AddItemsToSource(bfd, rowData);
                }
            }
        }
        /// <summary>
        /// For each body row, ReqQty = HQtyInBase × RMQty, and MainUnitQty is set to the same
        /// value. For example, 60 × 0.25 gives 15 for both. An empty body is left as it is.
        /// </summary>
        private void CalculateBodyValues()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(bfd);
            if (items != null && items.Count > 0)
            {
                decimal qtyInBase = _configData._headerData.GetDecimalTValue(AccERPColNames.HQtyInBase.ToString());
                for (int i = 0; i < items.Count; i++)
                {
                    decimal rmQty = items[i].GetDecimalTValue(AccERPColNames.RMQty.ToString());
                    decimal reqQty = qtyInBase * rmQty;
                    items[i].AssignKeyValue(AccERPColNames.ReqQty.ToString(), reqQty);
                    items[i].AssignKeyValue(FCols.MainUnitQty.ToString(), reqQty);
                }
            }
        }
        /// <summary>
        /// Refills the BOMId combo box with the BOM headers of the selected finished good and
        /// selects the first one. When none exist, the header's BOMId is cleared to null.
        /// </summary>
        public void GetBOMSByFinishedGood()
        {
            var control = new LandevelDesignerHelper().GetControlByColumnName(_configData.HeaderColsList.ToArray(), AccERPColNames.BOMId.ToString());
            if (control != null && control is ComboBox)
            {
                ComboBox combobox = control as ComboBox;
                long finishedGoodId = _configData._headerData.GetCMDTValue(AccERPColNames.FinishedGoodId.ToString()).Id;
                List<CommonMstData> bomList = new List<CommonMstData>();
                // The existing list object is reused and cleared in place, as in
                // GetUnitsByProduct.
                if (combobox.ItemsSource != null)
                    bomList = combobox.ItemsSource as List<CommonMstData>;
                if (bomList.Count > 0)
                    bomList.Clear();
                if (finishedGoodId > 0)
                {
                    string query = "select  MstId as MstId, dbo.MstName(MstId) as Name  from dbo.MstBOMHeader  where FinishedGoodId = " + finishedGoodId.ToString();
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int r = 0; r < dt.Rows.Count; r++)
                        {
                            CommonMstData bomData = new CommonMstData();
                            bomData.Name = dt.Rows[r]["Name"].ToString();
                            bomData.Id = Convert.ToInt64(dt.Rows[r]["MstId"].ToString());
                            bomList.Add(bomData);
                        }
                        combobox.ItemsSource = null;
                        combobox.ItemsSource = bomList;
                        _configData._headerData.AssignKeyValue(AccERPColNames.BOMId.ToString(), bomList[0]);
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(AccERPColNames.BOMId.ToString(), null);
                    }
                }
                else
                {
                    combobox.ItemsSource = bomList;
                }
            }
        }
        /// <summary>
        /// Runs only when FGQty is positive, which keeps the division from dividing by zero.
        /// FGGross is the sum of BatAmt over the body rows, and FGRate = FGGross / FGQty. For
        /// example, rows of 100, 250 and 50 with FGQty 8 give a gross of 400 and a rate of 50.
        /// </summary>
        private void GetFGRateCalculation(FTransFeaturesData configData)
        {
            if (configData._headerData.GetDecimalTValue(AccERPColNames.FGQty.ToString()) > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), configData);
                decimal grossTotal = new FIDevExpHelper().GetSumValue(bfd, FCols.BatAmt.ToString());
                configData._headerData.AssignKeyValue(AccERPColNames.FGGross.ToString(), grossTotal);
                configData._headerData.AssignKeyValue(AccERPColNames.FGRate.ToString(), grossTotal / configData._headerData.GetDecimalTValue(AccERPColNames.FGQty.ToString()));
            }
        }
        #endregion
        #region Rates
        /// <summary>
        /// The combo lock is applied first, from the new check box state. When the option is
        /// ticked, the other two rate options are cleared, each row's weighted-average rate is
        /// fetched, and the finished good's rate is recomputed. Unticking leaves the current rates
        /// in place.
        /// </summary>
        private void GetWtAvgCheckBoxProcess()
        {
            PriceListDisableProcess();
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.WtAvgRates.ToString()))
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.PriceListRates.ToString(), 0);
                _configData._headerData.AssignKeyValue(AccERPColNames.LastPRates.ToString(), 0);
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(bfd);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; items.Count > i; i++)
                    {
                        GetRatesOfRawMaterials(items[i]);
                    }
                }
                GetFGRateCalculation(_configData);
            }
        }
        /// <summary>
        /// Here the other two options are cleared before the lock is applied, so the price-list
        /// combo ends up enabled. Each row is recalculated with all flags true through a new
        /// calculation helper, and then the finished good's rate is recomputed.
        /// </summary>
        private void GetPriceListCheckBoxProcess()
        {
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.PriceListRates.ToString()))
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.WtAvgRates.ToString(), 0);
                _configData._headerData.AssignKeyValue(AccERPColNames.LastPRates.ToString(), 0);
                PriceListDisableProcess();

                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(bfd);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; items.Count > i; i++)
                    {
                        new AccERPCalculationHelper().AccERPCalculations(bfd, items[i], _configData._headerData, true, true, true);
                    }
                }
                GetFGRateCalculation(_configData);
            }
        }
        /// <summary>
        /// Mirrors the weighted-average process but fetches last-period rates. It also applies the
        /// combo lock before checking the option.
        /// </summary>
        private void GetLastPeriodCheckBoxProcess()
        {
            PriceListDisableProcess();
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.LastPRates.ToString()))
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.PriceListRates.ToString(), 0);
                _configData._headerData.AssignKeyValue(AccERPColNames.WtAvgRates.ToString(), 0);
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                ObservableCollection<FTransDynamicData> items = _dexph.GetBodyDataSource(bfd);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; items.Count > i; i++)
                    {
                        GetLastPeriodRatesOfRawMaterials(items[i]);
                    }
                }
                GetFGRateCalculation(_configData);
            }
        }
        /// <summary>
        /// Passes the row's product id to the last-period rate procedure. An empty result leaves
        /// the row unchanged. A result that does not parse gives a rate of 0, because TryParse sets
        /// the output to zero. The gross value is then recomputed as quantity times rate.
        /// </summary>
        private FTransDynamicData GetLastPeriodRatesOfRawMaterials(FTransDynamicData rowData)
        {
            string productId = rowData.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString();
            string result = new GetDataBaseResultHelper().GetResultBySPName(SPName.GetLastPeriodRateOfProduct.ToString(), productId);
            if (!string.IsNullOrEmpty(result))
            {
                decimal rate = 0;
                decimal.TryParse(result, out rate);
                rowData.AssignKeyValue(FCols.RATE.ToString(), rate);
                _accERPCalHelper.GetGrossValue(rowData, FCols.MainUnitQty.ToString(), FCols.RATE.ToString(), FCols.BatAmt.ToString());
            }
            return rowData;
        }
        /// <summary>
        /// Same flow as GetLastPeriodRatesOfRawMaterials, but using the weighted-average rate
        /// procedure.
        /// </summary>
        private FTransDynamicData GetRatesOfRawMaterials(FTransDynamicData rowData)
        {
            string productId = rowData.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString();
            string result = new GetDataBaseResultHelper().GetResultBySPName(SPName.GetWeightedAvgRateOfProduct.ToString(), productId);
            if (!string.IsNullOrEmpty(result))
            {
                decimal rate = 0;
                decimal.TryParse(result, out rate);
                rowData.AssignKeyValue(FCols.RATE.ToString(), rate);
                _accERPCalHelper.GetGrossValue(rowData, FCols.MainUnitQty.ToString(), FCols.RATE.ToString(), FCols.BatAmt.ToString());
            }
            return rowData;
        }
        /// <summary>
        /// ExcessQty = MainUnitQty − ReqQty when that difference is positive, and 0 otherwise or
        /// when no required quantity is set. For example, with a requirement of 30, a quantity of
        /// 34 gives 4 and a quantity of 28 gives 0.
        /// </summary>
        private void ExcessQtyCalcluation(FTransDynamicData rowData)
        {
            decimal qty = rowData.GetDecimalTValue(FCols.MainUnitQty.ToString());
            decimal reqQty = rowData.GetDecimalTValue(AccERPColNames.ReqQty.ToString());
            if (reqQty > 0)
            {
                if (qty - reqQty > 0)
                    rowData.AssignKeyValue(AccERPColNames.ExcessQty.ToString(), qty - reqQty);
                else
                    rowData.AssignKeyValue(AccERPColNames.ExcessQty.ToString(), 0m);
            }
            else
            {
                rowData.AssignKeyValue(AccERPColNames.ExcessQty.ToString(), 0m);
            }
        }
        #endregion

    }
}
