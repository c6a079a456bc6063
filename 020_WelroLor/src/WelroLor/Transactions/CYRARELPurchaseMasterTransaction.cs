/*
 * Runs a purchase-style production transaction screen. The constructor builds `_configData` from
 * screen and role configuration, renders the window from it, then seeds header defaults: roundoff
 * type, branch, and party and account preferences. Row menu actions change body grids and
 * recompute bill values. Save, update, cancel and delete each pass layered validation and
 * e-invoice checks, then send one batch of SQL text that includes current-stock statements. All
 * steps share `_configData` (header and body data), `_viewModel._transId` and `copyRowData`, and
 * after a successful save `TransClearProcess` resets the screen and reapplies branch preferences.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using CalveRel.ViewModels;
using WelroLor.Transactions.CYRARELHelpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace WelroLor.Transactions
{
    public partial class CYRARELPurchaseMasterTransaction : FusilBaseTrans
    {
        #region Part_1
        #region Declaration

        /// <summary>
        /// Created in the constructor, not here. It is used by `ValidTransaction`,
        /// `ValidateMasterTransaction` and the "Delete Invalid Rows" menu action.
        /// </summary>
        public FusilTransValidationHelper _valHel;
        /// <summary>
        /// Recomputes the before-roundoff bill value, the bill value and the balance after row
        /// deletions, and turns exchange quantities positive before validation.
        /// </summary>
        public CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
        /// <summary>
        /// Built in the constructor with this screen as owner. It produces the window content in
        /// `Design` and carries out row delete, modify, copy, paste and new-row creation.
        /// </summary>
        public FusilTransDesigner _dh;
        /// <summary>
        /// Built from `FMData`, so the constructor must set `FMData` first. Its `_transId` is
        /// written by the cancel and delete helpers through `out` and read when saving and
        /// printing.
        /// </summary>
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        public CYRARELTransHelper _cyrarelHelper = new CYRARELTransHelper();

        //Rate Conversion Logic
        private Dictionary<string, string> RateConversionList;

        /// <summary>
        /// Holds the row taken by the last "Copy" and is handed to every later "Paste". It stays
        /// null until the first Copy and is not cleared by Paste.
        /// </summary>
        FTransDynamicData copyRowData;
        public MSGHelper _msgh = new MSGHelper();
        public FusilTransProcess _oth = new FusilTransProcess();
        /// <summary>
        /// Builds the current-stock and stock-ledger SQL text that is appended to the save and
        /// update batches.
        /// </summary>
        public CYRARELCurrentStockHelper _rgfcsh = new CYRARELCurrentStockHelper();
        /// <summary>
        /// Gates edit, delete and cancel with e-invoice checks keyed by transaction id.
        /// </summary>
        public EInvoiceHelper _einHelper = new EInvoiceHelper();
        /// <summary>
        /// Passed to the e-invoice and e-waybill clear step after each save or print.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict = new Dictionary<string, object>();
        /// <summary>
        /// Loads product properties during edit and fills the tax summary by HSN before every
        /// print.
        /// </summary>
        public FusilTransHelper _fth = new FusilTransHelper();
        #endregion
        #endregion
        #region Contructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CYRARELPurchaseMasterTransaction"/> class.
        /// </summary>
        /// <param name="fmData">The fm data.</param>
        public CYRARELPurchaseMasterTransaction(FusilMenuItemData fmData)
            : base(fmData)
        {
            #region Part_1
            // `FMData` must be assigned before `_viewModel` is built, since `FTransViewModel`
            // takes it.
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            // `_configData` is replaced at each step of this chain: first an empty features
            // object, then the screen's columns, then the same data with the current role's
            // configuration applied.
            _configData = new FTransFeaturesData();
            _configData = new CYRARELScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // `Design` must come after configuration because the window is built from the finished
            // `_configData`.
            Design();
            // With the footwear option on, the header `EFW` flag is set to true after the window
            // exists.
            if (LoginUserOptions.EnableFootwear)
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.EFW.ToString(), true);
            } 
            #endregion
            //Rate Conversion Logic
            RateConversionListGetting();
            // Stores the RSP/MRP roundoff type in the header. It falls back to 0 when the settings
            // read yields nothing.
            GetRSPMRPRoundoffType();
            // The branch id is placed in the header before `SetBranchPreferences`, which reads the
            // `FromBranch` id.
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();

        }

        #endregion
        #region Methods
        /// <summary>
        /// Handles the Loaded event of the BaseTransaction control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Receives the edit id and `viewClicked` so that screen loading can fill an existing
            // transaction. `SetWIPBin` runs after it, so bin lookups see the header as loading
            // left it.
            _oth.ScreenLoadingProcess(_configData,
            _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            SetWIPBin();
            base.BaseTransaction_Loaded(sender, e);
            #region Part_1.6
            // Focus goes to the first control of tab `B1` only after the base load has finished.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.B1.ToString());
            #endregion
        }

        /// <summary>
        /// Does nothing unless the header has a `WIPBinId` column. It loads the WIP and excess bins
        /// through the transit-bin lookup and the damaged bins through the damaged-bin lookup, all
        /// by `LocationId`.
        /// </summary>
        private void SetWIPBin()
        {
            if (_configData._headerData._MyDict.ContainsKey(CYRARELProductionColNames.WIPBinId.ToString()))
            {
                _fdh.GetTransitBinsByLocation("LocationId", CYRARELProductionColNames.WIPBinId.ToString(), _configData._headerData);
                _fdh.GetDamagedBinsByLocation("LocationId", CYRARELProductionColNames.DMBinId.ToString(), _configData._headerData);
                _fdh.GetTransitBinsByLocation("LocationId", CYRARELProductionColNames.ExcessBinId.ToString(), _configData._headerData);

                // Only the WIP bin is tested. If its id is 0, all three bins get their
                // `MstIdsEnum` defaults. If the WIP bin is set, none are touched, even when
                // `DMBinId` is 0.
                if (_configData._headerData.GetCMDTValue(CYRARELProductionColNames.WIPBinId.ToString()).Id == 0)
                {
                    _configData._headerData.AssignKeyValue(CYRARELProductionColNames.WIPBinId.ToString(), Convert.ToInt64(MstIdsEnum.WIPBIN_1001010000007400));  //WIP BIN
                    _configData._headerData.AssignKeyValue(CYRARELProductionColNames.DMBinId.ToString(), Convert.ToInt64(MstIdsEnum.DMBIN_1001010000007300));  //DM BIN
                    _configData._headerData.AssignKeyValue(CYRARELProductionColNames.ExcessBinId.ToString(), Convert.ToInt64(MstIdsEnum.EXCESS_BIN_1001010000007400)); //EXCESS BIN
                }
            }
        }
        /// <summary>
        /// Sets the branch preferences.
        /// </summary>
        public void SetBranchPreferences()
        {
            // Without `FMData` nothing is applied.
            if (FMData != null)
            {
                // A menu derived from another (`BaseMenuItemId` > 0) is treated as its base menu
                // for the output/input choice below.
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                    menuItemId = FMData.BaseMenuItemId;
                // Preferences are applied only to a new transaction, meaning both the edit id and
                // the view id are 0. Opened transactions keep their stored values.
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {


                    // The two output menus read output preferences for the `FromBranch`. These can
                    // fill both the accounting account (from `PurchaseReturnAccId`) and
                    // `FromParty`. Every other menu uses input preferences and fills only
                    // `FromParty`.
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CYRAREL_OUTPUT_FROM_FACTORY)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.CYRAREL_OUTPUT_FROM_JOBWORKER)))
                    {

                        // Only the first row of the returned table is used, and each column is
                        // applied only if the table contains it.
                        DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.FromBranch.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            if (dt.Columns.Contains("PurchaseReturnAccId"))
                            {
                                if (dt.Rows[0]["PurchaseReturnAccId"] != null)
                                {
                                    // Passes the id and its display name together; the helper
                                    // decides whether the header value is assigned.
                                    _oth.CheckHeaderValueAndAssign(FCols.AccountingAccountId.ToString(), dt.Rows[0]["PurchaseReturnAccId"].ToString(), dt.Rows[0]["PurchaseReturnAccIdName"].ToString(), _configData._headerData);
                                }
                            }
                            if (dt.Columns.Contains("PurchasePartyId"))
                            {
                                if (dt.Rows[0]["PurchasePartyId"] != null)
                                {
                                    _oth.CheckHeaderValueAndAssign(FCols.FromParty.ToString(), dt.Rows[0]["PurchasePartyId"].ToString(), dt.Rows[0]["PurchasePartyIdName"].ToString(), _configData._headerData);
                                }
                            }
                        }


                    }
                    else
                    {

                        DataTable dt = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.FromBranch.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            if (dt.Columns.Contains("PurchasePartyId"))
                            {
                                if (dt.Rows[0]["PurchasePartyId"] != null)
                                {
                                    _oth.CheckHeaderValueAndAssign(FCols.FromParty.ToString(), dt.Rows[0]["PurchasePartyId"].ToString(), dt.Rows[0]["PurchasePartyIdName"].ToString(), _configData._headerData);
                                }
                            }
                        }

                    }
                    // The tax class is set from the account's state after the party may have
                    // changed, and body bins are loaded afterwards.
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                    GetBBinProcess();
                }
            }
        }

        /// <summary>
        /// Acts only when grid `B1` has a `BBinId` column. It loads the bin list for the `ToBranch`
        /// and `ToParty` into that grid.
        /// </summary>
        private void GetBBinProcess()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            List<TransColumnPropertiesData> bbinList = (from x in bfd.bodyColsList
                                                        where x.ColumnName.Equals(CYRARELColNames.BBinId.ToString())
                                                        select x).ToList();
            if (bbinList != null && bbinList.Count > 0)
            {
                var branchData = _configData._headerData.GetCMDTValue(FCols.ToBranch.ToString());
                var partyData = _configData._headerData.GetCMDTValue(FCols.ToParty.ToString());
                _fdh.GetBodyBinsByLocation(branchData.Id, partyData.Id, bfd);
                var bodyData = _dexph.GetBodyDataSource(bfd);
                if (bodyData != null && bodyData.Count > 0)
                {
                    // Every existing body row gets the whole `ToBranch` master value as its
                    // `BBinId`, whereas `DataGridRowEditEnding` gives new rows the header bin's
                    // Id.
                    for (int tdr = 0; tdr < bodyData.Count; tdr++)
                    {
                        bodyData[tdr].AssignKeyValue(CYRARELColNames.BBinId.ToString(), branchData);
                    }
                }
            }
        }

        /// <summary>
        /// Compares header `FGQty` with `WIPQty`. With WIP 10, an FG of 10 passes and an FG of 10.5
        /// fails with a message. Equal values are accepted.
        /// </summary>
        public bool ReceiptsPlanningQtyValidations()
        {
            var WIPQty = _configData._headerData.GetDecimalTValue(CYRARELProductionColNames.WIPQty.ToString());
            var acceptedQty = _configData._headerData.GetDecimalTValue(CYRARELProductionColNames.FGQty.ToString());
            if (acceptedQty > WIPQty)
            {
                _msgh.MessageBox(MessageType.Fail, "Qty should be less than or equals to WIP Qty.");
                return false;
            }

            return true;
        }

        public void GetRSPMRPRoundoffType()
        {
            // Stays 0 when the settings table is empty or the read or conversion throws.
            int roundoffType = 0;
            try
            {
                string query = @"select RSPMRPRoundoffType from dbo." + CYRARELTables.CYRARELSettings;
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first settings row is read.
                    roundoffType = Convert.ToInt32(dt.Rows[0]["RSPMRPRoundoffType"].ToString());
                }

            }
            catch (Exception ex)
            {
                // On failure the error text is shown and the default 0 is still stored below.
                MessageBox.Show(ex.Message);
            }
            // Added in every case, so later code can rely on the `RSPMRPRoundoffType` member being
            // present in the header.
            _configData._headerData.AddMemberToDict(CYRARELColNames.RSPMRPRoundoffType.ToString(), FDataTypes.Int.ToString(),roundoffType);
        }

        /// <summary>
        /// Designs this instance.
        /// </summary>
        public void Design()
        {
            // Replaces the whole window content with a layout built from the current
            // `_configData`.
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        /// <summary>
        /// Menu item click send by PageDesignControls.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns></returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Dispatches on the menu item's header text. A null sender or a non-`CustomMenuItem`
        /// yields null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var menuItem = sender as CustomMenuItem;
                if (menuItem != null)
                {
                    #region DELETE
                    // Delete is the only action that returns row data. After removing the row it
                    // recomputes the grid's before-roundoff bill value, then the overall bill
                    // value and balance.
                    if (menuItem.Header.Equals("Delete"))
                    {
                        var data = _dh.RowDeleteProcess(menuItem, _configData, this);
                        BFD bfd = _fdh.GetBFD(menuItem.address, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        return data;
                    }
                    // This is a separate `if`, but because Delete returns early only one action
                    // runs per click. Invalid rows are removed from the addressed grid and the
                    // same two recalculations follow.
                    if (menuItem.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(menuItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                    }
                    else if (menuItem.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(menuItem, _configData, this);
                    }
                    #region Copy/Paste
                    else if (menuItem.Header.Equals("Copy"))
                    {
                        // Keeps the copied row in `copyRowData` so that a later Paste, possibly
                        // into another row, can use it.
                        copyRowData = _dh.RowCopyProcess(menuItem, _configData);
                    }
                    else if (menuItem.Header.Equals("Paste"))
                    {
                        _dh.RowPasteProcess(menuItem, _configData, copyRowData, this);
                    }
                    #endregion
                    #endregion
                }
            }
            return null;
        }

        #region FusilBaseTrans
        public override int MenuItemId { get; set; }
        #endregion
        /// <summary>
        /// Valids the transaction.
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // Exchange quantities are made positive before any check runs, so this change stays in
            // the data even when validation fails.
            _cyrarelCalHelper.ExchangeQtyChangeToPositiveForFLinkedDataSetoffpostingBeforeSave(_configData);
            if (base.ValidTransaction())
            {
                // The checks run in order and stop at the first failure: branch, header, body,
                // pending ids, BA values, then amount adjustment.
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.FromBranch.ToString()).Id) &&
                    _valHel.HeaderValidation(_configData, _configData._headerData) &&
                    _valHel.BodyValidation(_configData) &&
                    _valHel.CheckPendingIdExistsOrNot(FMData, _configData) &&
                    _valHel.BAValuesValidation(_configData) &&
                    _valHel.AmountAdjustValidation(_configData))
                {
                    return true;

                }
            }
            return false;
        }

        public bool ValidateMasterTransaction()
        {
            // Adds the financial, inventory and pending set-off posting checks to
            // `ValidTransaction`. `AmountAdjustValidation` runs a second time here.
            if (ValidTransaction() &&
                    _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                    _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                    _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                    _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }
            return false;
        }

        ///// <summary>
        ///// Saves the transaction.
        ///// </summary>
        ///// <param name="voucherMethod">The voucher method.</param>
        ///// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // 1. Save Process - If Fails Empty Clears.
            // 2. Clear Process - Empty Clears.
            if (SaveProcess(voucherMethod))
            {
                // The screen is cleared only after a successful save. The method returns 1 whether
                // or not the save succeeded.
                TransClearProcess();
            }
            return 1;
        }

        private bool SaveProcess(int voucherMethod)
        {
            // Transactions not marked as user transactions are never saved, and no message is
            // shown.
            if (FMData.UserTransaction == false)
                return false;
            if (ValidateMasterTransaction())
            {
                // A null or empty result from the batch save means success. Any other text shows a
                // database failure message.
                var errorNo = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(errorNo))
                {
                    // Shows the after-save message for the voucher method just used.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.DBFail, "Please check the entered values.");
            }
            return false;
        }


        ///// <summary>
        ///// check before create new row.
        ///// </summary>
        ///// <param name="errorMsg">The error MSG.</param>
        ///// <returns></returns>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Row-ending validation is delegated entirely to the designer, which also fills
            // `errorMsg`.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// Datas the grid row edit ending.
        /// </summary>
        /// <returns>BFD</returns>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // Creates the next blank row for the grid.
            var newRow = _dh.NewRowData(bfd);
            if (newRow != null)
            {
                if (newRow._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
                {
                    // Where an `ExpiryDate` column exists, the new row starts with 1800-01-01.
                    newRow.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
                }
            }
            // Every new row takes its `BBinId` from the Id of the header's `HBinId`.
            newRow.AssignKeyValue(CYRARELColNames.BBinId.ToString(),_configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id);
            return newRow;
        }



        /// <summary>
        /// Saving the transaction.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            #region PART - 1
            StringBuilder FFinalHeaderQuery = new StringBuilder();
            // The common header and body queries are built first. `_viewModel._transId` is read
            // only after this call, to key the stock query and the save.
            string FFinalHeaderQuerys = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);//HEDAER AND BODY QUERIES
            FFinalHeaderQuery.AppendLine(FFinalHeaderQuerys);
            
            #region Updating FCurrentStock
            // The current-stock statements are appended after the header and body statements in
            // the same batch.
            FFinalHeaderQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
            #endregion

            // Returns the save result text, where empty means success to `SaveProcess`.
            return new GetDataBaseResultHelper().TransactionSaveProcess(FFinalHeaderQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            #endregion
        }

        /// <summary>
        /// Transactions the clear process.
        /// </summary>
        public virtual void TransClearProcess()
        {

            // The e-invoice and e-waybill clear step is keyed on `FromParty`. The two inward
            // menus, matched by own or base id, use `ToBranchId` instead.
            string colname = FCols.FromParty.ToString();
            if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.INWARDS_FROM_FACTORY)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.INWARDS_FROM_FACTORY)) ||
                (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.INWARD_FROM_JOBWORKER)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.INWARD_FROM_JOBWORKER))))
            {
                colname = "ToBranchId";
            }
            #region E-Invoice Process and E-Waybill Process
            TransReqValsHelper _treqh = new TransReqValsHelper();
            _treqh.ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, colname);
            #endregion
            // The view model clears the screen data, and then branch preferences are applied again
            // for the next entry.
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            this.SetBranchPreferences();
        }
        /// <summary>
        /// Edit Transaction
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            // The base edit loads the transaction first. Everything below runs only when a real
            // edit id (> 0) is present.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (FMData.UserTransaction)
                {
                    // Pending ids for the header and body are filled for user transactions here.
                    // Screens with barcodes fill them again below whatever the transaction type.
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList,
                        _configData._editTransDetails._EditTransId);
                }
                if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.HBarcodes.ToString()))
                {
                    int menuItemId = FMData.MenuItemId;
                    if (FMData.BaseMenuItemId > 0)
                        menuItemId = FMData.BaseMenuItemId;
                    // Product properties come from `FinalGoodId` for the `OUTPUT_FROM_CYRAREL`
                    // menu (own or base id) and from `FinishedGoodId` for every other menu.
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.OUTPUT_FROM_CYRAREL)))
                    {
                        _fth.GetProductProperties(_configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinalGoodId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                    }
                    else
                    {
                        _fth.GetProductProperties(_configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                    }
                   
                    // Loads the barcodes recorded against this transaction for the header's
                    // `ToBranch`.
                    DataTable barcodesTable = new GetBarcodesInfo().GetCYRARELBarcodes(_configData._editTransDetails._EditTransId, 0, 0,1, 0, _configData._headerData.GetCMDTValue(FCols.ToBranch.ToString()).Id);
                    if (barcodesTable != null && barcodesTable.Rows.Count > 0)
                    {
                        string barcodestrig = string.Empty;
                        // Returns the list of barcodes and, through `barcodestrig`, the joined
                        // text shown in the header.
                        List<CommonMstData> barcodesList = new FusilDesignerHelper().GetBarcodesListByVoucher(barcodesTable, _configData._editTransDetails._EditTransId, 0, out barcodestrig);
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), barcodestrig);
                        _configData._headerData.AddMemberToDict(CYRARELColNames.HBarcodesList.ToString(), FDataTypes.TcmDT.ToString(), barcodesList);
                        // The first barcode supplies the header barcode id, the parent id and the
                        // barcode properties. An empty list leaves these unset.
                        if (barcodesList.Count > 0)
                        {
                            _configData._headerData.AddMemberToDict(CYRARELColNames.HBarcodeId.ToString(), FDataTypes.Long.ToString(), barcodesList[0].Id);
                            _configData._headerData.AddMemberToDict(CYRARELColNames.HBId.ToString(), FDataTypes.Long.ToString(), barcodesList[0].ParentId);
                            _cyrarelHelper.BarcodePropetiesFillingProcessInHeaderEdit(barcodesList[0], _configData._headerData);
                        }

                        if (_configData._editTransDetails._EditTransId > 0)
                        {
                            FTransValuesData barcodesListData = _configData._headerData.GetValue(CYRARELColNames.HBarcodesList.ToString());
                            var temp = new List<CommonMstData>();
                            for (int i = 0; i < barcodesList.Count(); i++)
                            {
                                    temp.Add(barcodesList[i]);
                            }
                            // The edit value gets its own list holding the same items, so adding
                            // to or removing from one list does not change the other.
                            barcodesListData.TEditValue = temp;
                        }
                    }
                    if (_configData._headerData._MyDict.ContainsKey(FCols.BarcodeFrom.ToString()))
                    {
                        // When `BarcodeFrom` is 0, the barcode text is blanked while the barcode
                        // list and ids stay in the header.
                        if (_configData._headerData.GetLongTValue(FCols.BarcodeFrom.ToString()).Equals(0))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), string.Empty);
                        }
                    }
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList,
                       _configData._editTransDetails._EditTransId);
                }
                // Read-only rules for edit mode are applied last, after all values are filled.
                _fdh.EditProcessRequireReadonly(_configData);

            }

        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                // Editing needs the base check and the e-invoice check to pass, and is always
                // refused for the CYRAREL Production sub-module.
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
                {
                    // The sub-module is compared by exact, case-sensitive text.
                    if (!FMData.SubModule.Equals("CYRAREL Production"))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        public override int UpdateTransaction()
        {
            // Refreshes only after a successful update. The method always returns 0.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // The gates run in order: a real edit id, full master validation, the edit-process
            // check for the category, then the barcode availability check.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidateMasterTransaction())
                {
                    if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        if (CheckBarcodesSoldOrAvailableForUpdate())
                        {
                            var reason = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                            // A chosen reason (> 0) with non-empty comments is required. Empty
                            // comments end the update with false and no message.
                            if (reason.Reason > 0)
                            {
                                if (!string.IsNullOrEmpty(reason.Comments))
                                {
                                    StringBuilder values = new StringBuilder();
                                    // Batch order matters: the stock and stock-ledger deletion
                                    // queries for the old rows come first, then the update query,
                                    // then current-stock updation from the updated rows. All of
                                    // them are sent as one text.
                                    values.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                                    values.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                                    values.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, reason));
                                    values.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                                    // Empty result text means the update succeeded.
                                    string flagAfterSave = new GetDataBaseResultHelper().TransactionUpdateProcess(values.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                                    if (string.IsNullOrEmpty(flagAfterSave))
                                    {
                                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                        return true;
                                    }
                                    _msgh.MessageBox(MessageType.DBFail, "Please check the entered values.");
                                }
                                
                            }
                        }

                    }

                }

            }
            return false;
        }


        /// <summary>
        /// Update all the values to the database in the database
        /// </summary>
        /// <returns></returns>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The tax summary by HSN must be filled before printing, and the screen is
                // refreshed after printing.
                _fth.GetTaxSummaryDetailsByHSN(_configData);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Print the Transaction Design.
        /// </summary>
        /// <returns></returns>
        public override void PrintDesignTransaction()
        {
            // Opens the print design in print-after-save mode.
            new FusilTransPrintProcess().PrintDesignProcess(this, FMData, FusilPrintMode.PrintAfterSave, _configData);
        }
        /// <summary>
        /// Print Transaction.
        /// </summary>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing happens only when the save succeeded and the view model confirms the
            // transaction id, series and number. The screen is cleared after printing, so the
            // printed data is still present during the print.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                TransClearProcess();
            }
            // Returns true whether or not anything was saved or printed.
            return true;
        }
        /// <summary>
        /// Reprint the Transaction.
        /// </summary>
        /// <param name="showWindow"></param>
        /// <returns></returns>
        public override bool ReprintTransaction(bool showWindow)
        {
            // In view mode the loaded transaction is reprinted and the screen refreshed. Otherwise
            // a reprint selection is made first.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FPrintMode.Reprint);
                RefreshTransaction();
            }
            else
            {
                // A positive result means a transaction was chosen. It is printed and the screen
                // is cleared afterwards.
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData);
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)FPrintMode.Reprint);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Cancels the transaction.
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // The cancel result is discarded, and the method always returns 0.
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] queriesList = null;
            // The helper picks the transaction, with a window when `showWindow` is true, and
            // writes its id into `_viewModel._transId` through `out`.
            var canData = new FTransCancelHelper().CancelTransactionProcess(
                _configData._headerData.GetStringTValue(FCols.SeriesId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // The cancellation continues only for a chosen transaction (id > 0) that passes
                // the e-invoice cancel check. Otherwise the method returns 0.
                if (_einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
                {
                    // The stock deletion query for the chosen transaction is built here and handed
                    // to the cancel mechanism with the voucher series, number, reason and details.
                    var cyrarelUpdateFcurrentStockQueryInDelete =
                       new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                    return new FTransCancelHelper().CancelMechanism(this, queriesList, _configData, _viewModel._transId, canData.VoucherSeries,
                        canData.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.SeriesId.ToString()).ToString(), screenFunctionalityList,
                        cyrarelUpdateFcurrentStockQueryInDelete,
                        canData.Reason,
                        canData.Details,
                        showWindow);
                }
                
            }
            return 0;
        }
        /// <summary>
        /// Deletes the transaction.
        /// </summary>
        /// <returns></returns>
        public override int DeleteTransaction(bool showWindow)
        {
            // The delete result is discarded, and the method always returns 0.
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] queriesList = null;
            // As with cancel, the helper writes the chosen transaction id into
            // `_viewModel._transId` and returns the data needed later by `DeleteMechanism`.
            var delData = new FTransDeleteHelper().DeleteTransactionProcess(
                _configData._headerData.GetStringTValue(FCols.SeriesId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                // Deletion uses the shared e-invoice edit/delete check in "delete" mode. A failed
                // check or an id of 0 returns 0.
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    // The stock deletion query is built for the chosen transaction and passed into
                    // the delete mechanism together with the earlier delete data.
                    var cyrarelUpdateFcurrentStockQueryInDelete =
                        new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);

                    return new FTransDeleteHelper().DeleteMechanism(this, queriesList,
                        _configData, _viewModel._transId, FMData,
                        _configData._headerData.GetStringTValue(FCols.SeriesId.ToString()).ToString(), screenFunctionalityList,
                        cyrarelUpdateFcurrentStockQueryInDelete, delData, showWindow);
                }
                
            }
            return 0;
        }
        #endregion
    }
}
