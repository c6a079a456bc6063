/*
 * Runs a sales-type transaction screen whose behaviour depends on the menu item id (BaseMenuItemId
 * when positive, else MenuItemId), such as sales invoice, delivery challan, sales return or export
 * invoice. The constructor builds _configData in three stages, designs the window from it, and
 * then fills header defaults from the branch. UI events carry a column whose Address starts with
 * "H" (header) or equals "B1" (item grid). Handlers switch on ColumnName, recalculate rows, then
 * recompute totals with CalculateBVBfrRoundoff first. Save, update, print, cancel and delete pass
 * validation or e-invoice checks, then send query text to GetDataBaseResultHelper, where an empty
 * string means success.
 */
#pragma warning disable IDE1006 // Naming Styles
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using FI_TransDesigner.Rules;
using System.Collections.ObjectModel;
using FI_TransDesigner.ShortcutsHelper;
using WelroLor.Transactions.CYRARELHelpers;
using CalveRel.Constants;
using FI_TransDesigner.Import;
using Newtonsoft.Json;
using FI_TransDesigner.OtherWindows;
using BelveLin.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.CustomControls;
using CopyVoucherNoFillProcess = BelveRel.ERPTransactions.CopyVoucherNoFillProcess;

#pragma warning restore IDE1006 // Naming Styles
namespace WelroLor.Transactions
{
    public class CYRARELSalesMasterTransaction : LandevelBaseTrans
    {
        #region Variables
        /// <summary>
        /// Validation helper used by ValidTransaction, ValidateMasterTransaction and the "Delete
        /// Invalid Rows" menu item. ImportDesignProcess replaces it with a fresh instance.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Calculation helper behind nearly every handler. Row changes go through
        /// CYRARELCalculations or CYRARELCalculationsForAllRows, header product-strip changes
        /// through CYRARELHeaderCalculations, and totals through CalculateBVBfrRoundoff followed by
        /// CalculateBV or CalculateBillValueAndBalance.
        /// </summary>
        public CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
        /// <summary>
        /// Used for setting the branch id, the screen-loading step on Loaded, and the branch
        /// preference lookups in SetBranchPreferences.
        /// </summary>
        public LandevelTransProcess _oth = new LandevelTransProcess();
        /// <summary>
        /// Designer that builds the window content in Design and handles row delete, row modify,
        /// row-edit-ending validation and new-row creation. It is created with this screen and
        /// rebuilt in ImportDesignProcess.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// Holds the state that passes between save, print, cancel and delete: _transId,
        /// _voucherSeries, voucherNo, the manual voucher fields, and _ifd for import.
        /// ImportDesignProcess replaces it, which drops any of that state held at the time.
        /// </summary>
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        /// <summary>
        /// The class never assigns this list. The Delete menu item removes a deleted row's
        /// DBTransId from it only when a caller has set it.
        /// </summary>
        public List<long> dupBarcodeTransIdList;
        public MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Passed to CalculateBillValueAndBalance and a few other helpers on most recalculation
        /// paths. The class never assigns it, so those calls receive whatever a caller has set,
        /// possibly null.
        /// </summary>
        public ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination;
        /// <summary>
        /// Stock helper that supplies the current-stock and stock-ledger query parts in
        /// UpdateProcess and the serial-number row adding in the AddOrChange button.
        /// </summary>
        public CYRARELCurrentStockHelper _rgfcsh = new CYRARELCurrentStockHelper();
        /// <summary>
        /// E-invoice helper. Its checks gate edit, delete and cancel, and it fills e-waybill
        /// defaults and party details when account or e-invoice options change.
        /// </summary>
        private EInvoiceHelper _einHelper = new EInvoiceHelper();
        /// <summary>
        /// E-waybill values for the current document. AccountId focus loss, the IsEWaybill checkbox
        /// and the EWaybillDetails button replace this dictionary wholesale, and TransClearProcess
        /// passes it to the clear step after save.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict = new Dictionary<string, object>();
        public LandevelTransHelper _fth = new LandevelTransHelper();
        /// <summary>
        /// Set by SetBranchPreferences when it filled an empty GroupValue on the AccountId column
        /// from branch data. ConfigureTransaction reads it to blank that value again. Nothing
        /// resets it to false.
        /// </summary>
        private bool partyGroupValueAssignedFromMaster;
        /// <summary>
        /// Same as the party flag, but for the Executive column's GroupValue filled from the
        /// branch's ExecutiveGroupId.
        /// </summary>
        private bool executiveGroupValueAssignedFromMaster;
        #endregion

        /// <summary>
        /// Order matters: the view model and designer exist before _configData is built, Design
        /// needs the final _configData, and SetBranchId must run before SetBranchPreferences
        /// because the preferences are looked up by the header's BranchId.
        /// </summary>
        public CYRARELSalesMasterTransaction(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            // The configuration is built in three stages: an empty feature set, then the
            // transaction columns for this menu item, then the current user role's configuration
            // applied on top. Each stage returns the object the next stage consumes.
            _configData = new FTransFeaturesData(0);
            _configData = new CYRARELScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // Builds the window from _configData. Any change to _configData made after this point
            // is not part of the initial layout unless Design is called again, as
            // ImportDesignProcess does.
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            // Stores the mobile-app notification setting for this menu item on the view model,
            // using the finished configuration.
            _viewModel.AssignSendMobAppNotifications(fmData, _configData);
        }

        #region Events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs the screen loading process with the current edit id and viewClicked before the
            // base handler. Focus then moves to the first header control.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }

        #region Branch Preferences and Party Details
        /// <summary>
        /// Fills header defaults (accounts, party and executive group filters, tax class, body
        /// bins) from the selected branch. It acts only on a new document: when an edit or view id
        /// is set it does nothing. It runs from the constructor, after every clear, when BranchId
        /// loses focus, and after an import redesign.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                // The base menu item id, when positive, stands in for the menu item id, so a
                // screen derived from a base type follows the base type's rules. The same rule
                // recurs in BAButtonProcess, ChargesDeductionsProcess and PaymentsProcess.
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                    menuItemId = FMData.BaseMenuItemId;

                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // Export invoice, sales return and the stock-journal sales type read the
                    // input-side branch preferences, which can also carry a sales return account.
                    // Every other type reads the output-side preferences and additionally sets the
                    // tax class and body bins.
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.ExportInvoice)) ||
                        menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)) ||
                        menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Stock_Journal_Sales)))
                    {
                        // Only the first returned row is used. A null or empty table leaves the
                        // header untouched.
                        DataTable dt = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // SalesReturnAccId is optional in the result. When present, it and its
                            // display name go into the RAccountId header column.
                            if (dt.Columns.Contains("SalesReturnAccId"))
                            {
                                if (dt.Rows[0]["SalesReturnAccId"] != null)
                                    _oth.CheckHeaderValueAndAssign(FCols.RAccountId.ToString(), dt.Rows[0]["SalesReturnAccId"].ToString(), dt.Rows[0]["SalesReturnAccIdName"].ToString(), _configData._headerData);
                            }

                            // AccountId and AccountIdName are read without a column check, so the
                            // preference result must always contain them.
                            _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);

                            // The branch's party group becomes the filter (GroupValue) of the
                            // AccountId column, but only when that column has no group configured.
                            // The flag records that the value came from here so
                            // ConfigureTransaction can remove it.
                            if (dt.Columns.Contains("SalesPartyGroupId"))
                            {
                                if (dt.Rows[0]["SalesPartyGroupId"] != null)
                                {
                                    string ar = dt.Rows[0]["SalesPartyGroupId"].ToString();
                                    TransColumnPropertiesData colPrts = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
                                    if (colPrts != null && string.IsNullOrEmpty(colPrts.GroupValue))
                                    {
                                        colPrts.GroupValue = ar;
                                        partyGroupValueAssignedFromMaster = true;
                                    }
                                }
                            }

                            // The executive group follows the same rule: it is written only into
                            // an empty GroupValue on the Executive column, and the executive flag
                            // is set.
                            if (dt.Columns.Contains("ExecutiveGroupId"))
                            {
                                if (dt.Rows[0]["ExecutiveGroupId"] != null)
                                {
                                    string eg = dt.Rows[0]["ExecutiveGroupId"].ToString();
                                    TransColumnPropertiesData colPrts = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Executive.ToString())).FirstOrDefault();
                                    if (colPrts != null && string.IsNullOrEmpty(colPrts.GroupValue))
                                    {
                                        colPrts.GroupValue = eg;
                                        executiveGroupValueAssignedFromMaster = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The output-side branch reads the same AccountId, SalesPartyGroupId and
                        // ExecutiveGroupId columns as the input side, but never the sales return
                        // account.
                        DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);

                            if (dt.Columns.Contains("SalesPartyGroupId"))
                            {
                                if (dt.Rows[0]["SalesPartyGroupId"] != null)
                                {
                                    string ar = dt.Rows[0]["SalesPartyGroupId"].ToString();
                                    TransColumnPropertiesData colPrts = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
                                    if (colPrts != null && string.IsNullOrEmpty(colPrts.GroupValue))
                                    {
                                        colPrts.GroupValue = ar;
                                        partyGroupValueAssignedFromMaster = true;
                                    }
                                }
                            }

                            if (dt.Columns.Contains("ExecutiveGroupId"))
                            {
                                if (dt.Rows[0]["ExecutiveGroupId"] != null)
                                {
                                    string eg = dt.Rows[0]["ExecutiveGroupId"].ToString();
                                    TransColumnPropertiesData colPrts = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Executive.ToString())).FirstOrDefault();
                                    if (colPrts != null && string.IsNullOrEmpty(colPrts.GroupValue))
                                    {
                                        colPrts.GroupValue = eg;
                                        executiveGroupValueAssignedFromMaster = true;
                                    }
                                }
                            }
                        }
                        // Only the output side derives the tax class from the account's state and
                        // applies the header bin to the body rows.
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        GetBBinProcess();
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when the item grid has a BBinId column. It loads the bins for the header's
        /// BinId and LocationId into the body, then sets every existing row's BBinId to the header
        /// bin.
        /// </summary>
        private void GetBBinProcess()
        {
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            List<TransColumnPropertiesData> upCols = bfd.bodyColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.BBinId.ToString())).ToList();

            if (upCols != null && upCols.Count > 0)
            {
                var bin = _configData._headerData.GetCMDTValue(FCols.BinId.ToString());
                var loc = _configData._headerData.GetCMDTValue(FCols.LocationId.ToString());

                // Loads the bin list for the header bin and location into the grid before any row
                // value is set.
                _fdh.GetBodyBinsByLocation(bin.Id, loc.Id, bfd);
                ObservableCollection<FTransDynamicData> dbRows = _dexph.GetBodyDataSource(bfd);
                if (dbRows != null && dbRows.Count > 0)
                {
                    for (int i = 0; i < dbRows.Count; i++)
                    {
                        dbRows[i].AssignKeyValue(CYRARELColNames.BBinId.ToString(), bin);
                    }
                }
            }
        }
        #endregion
        #region Design and Trans Configure
        private void Design()
        {
            // Replaces the whole window content, so calling it again (as ImportDesignProcess does)
            // rebuilds every control from the current _configData.
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        /// <summary>
        /// Method to handle menu item click event
        /// </summary>
        /// <param name="sender"></param>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // The row returned by the processing step goes back to the caller. It is the deleted
            // row for "Delete" and null for every other menu item.
            return MenuItemClicksProcess(sender);
        }
        #endregion
        /// <summary>
        /// Method to handle menu item click events
        /// </summary>
        /// <param name="sender"></param>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            // Dispatches on the menu header text. "Delete" removes the row and recalculates the
            // totals. "Delete Invalid Rows" drops the rows the validator rejects in the grid named
            // by the item's address. "Modify" hands the row to the designer.
            if (sender != null)
            {
                CustomMenuItem menItem = sender as CustomMenuItem;
                if (menItem != null)
                {
                    if (menItem.Header.Equals("Delete"))
                    {
                        // The totals are recalculated after the delete so the bill value no longer
                        // includes the removed row.
                        FTransDynamicData _rowdata = _dh.RowDeleteProcess(menItem, _configData, this, false);
                        var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);

                        if (dupBarcodeTransIdList != null && _rowdata != null)
                        {
                            // A deleted row that came from a duplicate-barcode transaction carries
                            // DBTransId. When that value does not parse, transId stays 0 and the
                            // removal finds nothing unless the list holds 0.
                            var refrenceTransId = _rowdata.GetTValue("DBTransId");
                            if (refrenceTransId != null)
                            {
                                long transId = 0;
                                long.TryParse(refrenceTransId.ToString(), out transId);
                                dupBarcodeTransIdList.Remove(transId);
                            }
                        }
                        return _rowdata;
                    }
                    else if (menItem.Header.Equals("Delete Invalid Rows"))
                    {
                        // Unlike "Delete", this works on the grid named by the menu item's
                        // address, not always B1.
                        var bfd = _fdh.GetBFD(menItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);

                    }
                    else if (menItem.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(menItem, _configData, this);
                    }
                }
            }
            // Non-"Delete" items and a null or non-CustomMenuItem sender all return null.
            return null;
        }
        #region MenuItemId
        /// <summary>
        /// Overriding overall menuitemid
        /// </summary>
        public override int MenuItemId
        {
            set { base.MenuItemId = value; }
            get { return base.MenuItemId; }
        }
        #endregion
        #region Transaction Save
        /// <summary>
        /// Method to validate all mandatory columns
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // Exchange quantities are switched to positive before any check runs, so this change
            // stays in the data even when validation then fails.
            _cyrarelCalHelper.ExchangeQtyChangeToPositiveForFLinkedDataSetoffpostingBeforeSave(_configData);
            if (base.ValidTransaction())
            {
                // The checks short-circuit left to right: branch, header, body, pending ids,
                // bills-adjustment values, then amount adjustment. The first failure stops the
                // rest, so only its messages appear.
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) &&
                    _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData) &&
                    _valHel.CheckPendingIdExistsOrNot(FMData, _configData) && _valHel.BAValuesValidation(_configData) && (_valHel.AmountAdjustValidation(_configData)))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Save and update both use this stricter check. It adds financial account, inventory
        /// posting and pending set-off posting checks, driven by screenFunctionalityList, on top of
        /// ValidTransaction.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                    _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList) && _valHel.AmountAdjustValidation(_configData))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Saving process entry point
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save succeeded. The screen is cleared only after a
            // successful save.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// Saves only user transactions that pass master validation. SavingTransaction returns an
        /// empty string on success, and any other text is treated as failure and shown as a generic
        /// message.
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
                    _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Before adding new row, this row is used to validate the body data
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// After editing the last row, add new row
        /// </summary>
        /// <param name="bfd"></param>
        /// <returns></returns>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        /// <summary>
        /// Main Saving Procedure
        /// </summary>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The whole document is written by the one query the view model builds from the
            // configuration and screen functionality list. It is run with the view model's current
            // transaction id and the chosen voucher method.
            StringBuilder strQry = new StringBuilder();
            string masterQueryResult = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            strQry.AppendLine(masterQueryResult);

            return new GetDataBaseResultHelper().TransactionSaveProcess(strQry.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        /// <summary>
        /// After save, clear process executed
        /// </summary>
        public virtual void TransClearProcess()
        {
            // After a save, e-invoice and e-waybill values are cleared and the view model resets
            // the screen. Branch preferences are then applied again so the next new document
            // starts with the branch defaults.
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, FCols.AccountId.ToString());
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }
        #endregion
        #region Transaction Edit
        /// <summary>
        /// Before editing the Document, Fill Data
        /// </summary>
        /// <param name="showWindow"></param>
        public override void EditTransaction(bool showWindow)
        {
            // The base call loads the document first, and the pending-id fill and read-only setup
            // depend on it. Pending ids are filled only for user transactions, while the read-only
            // setup runs for any edit id above zero.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (FMData.UserTransaction)
                {
                    //fill pending Id
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
                //Edit Process Require Readonly
                _fdh.EditProcessRequireReadonly(_configData);
            }
        }

        /// <summary>
        /// Before edit validation, we check EINvoice condition
        /// </summary>
        /// <param name="editTransId"></param>
        /// <returns></returns>
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The base check runs first. The e-invoice check with "edit" reads the edit id from
            // _configData._editTransDetails, not from the editTransId parameter.
            if (base.ValidateEditTranaction(editTransId) && _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
            {
                return true;
            }
            return false;
        }
        #endregion
        #region Transaction Update

        /// <summary>
        /// Call this function to get update the data
        /// </summary>
        /// <returns></returns>
        public override int UpdateTransaction()
        {
            // Returns 0 in every case. The screen is refreshed only after a successful update.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        private bool UpdateProcess()
        {
            // An update needs a positive edit id, full master validation and a successful
            // pre-update check for the edit category. Only then is the reason window shown.
            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper _frsh = new FTransUpdateHelper();
                var updateWindow = _frsh.UpdateTransactionReasonProcess();
                // The update goes ahead only when a reason above zero was chosen and comments were
                // entered. Otherwise nothing is sent and false is returned.
                if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                {
                    StringBuilder strQry = new StringBuilder();
                    // The four query parts run as one batch in the order appended. The two stock
                    // parts for the edited id come before the document update query, and the
                    // current-stock updation part comes after it, so reordering them changes which
                    // data each part sees.
                    strQry.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    strQry.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));

                    strQry.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, updateWindow));

                    strQry.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                    // An empty result string means the batch succeeded. The update message is
                    // shown only then.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(strQry.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Exception, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The HSN tax summary is rebuilt (false: without opening its window) before
                // printing, so the print uses current tax figures. Print mode 1 here matches the
                // print after save.
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion
        #region Transaction Print
        /// <summary>
        /// DON'T Enter any code in this method
        /// </summary>
        public override void PrintDesignTransaction()
        {
            // Opens print design for this screen and configuration without saving or validating.
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.PrintDesign,_configData);
        }
        /// <summary>
        /// Enter save code here
        /// </summary>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Prints only when the save succeeded and the transaction id, series and number set by
            // the save pass the print check. The return value is true in every case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        /// <summary>
        /// Here, Print saved document
        /// </summary>
        /// <returns></returns>
        public override bool ReprintTransaction(bool showWindow)
        {
            // In view mode the open document is printed with mode 2 and the screen refreshed.
            // Otherwise a reprint window picks a document, and a positive result prints it and
            // then clears the screen.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion
        #region Transaction Cancel
        /// <summary>
        /// Call this function to cancel a transaction
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // Returns 0 whatever the cancel outcome.
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _ccDBT = null;
            FTransCancelHelper _fcsh = new FTransCancelHelper();
            // The cancel window writes the chosen transaction id into _viewModel._transId through
            // the out parameter. Zero means nothing was chosen, and the method returns 0.
            V2CancelTransWindow vtw = _fcsh.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // Cancellation continues only when the e-invoice cancel check passes for that id.
                if (_einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel")) //validating the irn cancellation
                {
                    // The current-stock query for the cancelled id is built here and handed to
                    // CancelMechanism with the window's series, number, reason and details, so the
                    // stock change and the cancel are processed together.
                    string currentStockQuery = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    return _fcsh.CancelMechanism(this, _ccDBT, _configData, _viewModel._transId, vtw.VoucherSeries, vtw.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, currentStockQuery, vtw.Reason, vtw.Details, showWindow);
                }
            }
            return 0;
        }
        #endregion
        #region Transaction Delete
        public override int DeleteTransaction(bool showWindow)
        {
            // Returns 0 whatever the delete outcome.
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // CYRARELProductBarcodeDetails is passed to the delete mechanism, while cancel passes no
            // such table list.
            var _ccDBT = new string[] { FTables.CYRARELProductBarcodeDetails.ToString() };
            FTransDeleteHelper _fdsh = new FTransDeleteHelper();
            // Like cancel, the window sets _viewModel._transId. A zero id ends the process without
            // deleting.
            V2DeleteTransWindow vdw = _fdsh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                // The same e-invoice check used for edit runs here with "delete". A failure stops
                // the delete.
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    string currentStockQuery = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                    // The current-stock query for the deleted id goes with the delete, along with
                    // the delete window and the barcode table list.
                    return _fdsh.DeleteMechanism(this, _ccDBT, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, currentStockQuery, vdw, showWindow);
                }
            }
            return 0;
        }
        #endregion
        #region Transaction View
        /// <summary>
        /// Here, To view the document
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed when loading ends, before the base view handling runs.
            using (LandevelTransViewProcess _fvh = new LandevelTransViewProcess(this))
            {
                _fvh.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        #endregion
        #region Transaction Manual Voucher
        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and voucher value are written straight into the
            // view model fields through out parameters.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        #endregion
        public override bool ConfigureTransaction()
        {
            // Group filters that came from branch preferences are removed before the configuration
            // process runs, so they are not treated as configured values. Group values set by
            // configuration are untouched, because the flags are set only when the column had
            // none.
            if (partyGroupValueAssignedFromMaster)
            {
                TransColumnPropertiesData partyCol = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
                if (partyCol != null)
                {
                    partyCol.GroupValue = string.Empty;
                }
            }
            if (executiveGroupValueAssignedFromMaster)
            {
                TransColumnPropertiesData executiveCol = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Executive.ToString())).FirstOrDefault();
                if (executiveCol != null)
                {
                    executiveCol.GroupValue = string.Empty;
                }
            }
            // Always returns true once the configuration process has run.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        #region Trans Controls
        #region DatePicker Selected Date Changed
        /// <summary>
        /// This function will be used or triggered when date control selected date is changed
        /// </summary>
        /// <param name="columnData"></param>
        /// <returns></returns>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            if (columnData.Address.StartsWith("H"))
            {
            }
            else if (columnData.Address.StartsWith("B"))
            {
            }
            return 0;
        }
        #endregion
        #region ComboBox Selection Changed
        /// <summary>
        /// This function will be used or triggered when combobox selection is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // When the header's BinId changes, the body's barcode-type products are cleared. The
            // base handler runs in every case.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    if (columnData.ColumnName == FCols.BinId.ToString())
                    {
                        //Clear body Bbin
                        _dexph.ClearBodyBarcodeTypeProducts(bfd, _configData);
                    }
                }
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);

        }
        #endregion
        /// <summary>
        /// This function will be used or triggered when textbox control lost focues
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowdata"></param>
        /// <returns></returns>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData,  FTransDynamicData rowdata)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // The grid and account id are read before the switch, so accid is the account
                    // value at the moment focus left the field.
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    long accid = _configData._headerData.GetLongTValue(FCols.AccountId.ToString());
                    switch (columnData.ColumnName)
                    {
                        // A date change recalculates every row and the charges and deductions
                        // taxes, then the totals. All rows run with the first flag true, the same
                        // pattern as PriceListId.
                        case "Date":
                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, true, true, false, false, FMData);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "BranchId":
                            // Branch defaults are applied again. SetBranchPreferences does nothing
                            // while a document is being edited or viewed.
                            SetBranchPreferences();
                            break;
                        // Order matters: the tax class is set from the account's state before the
                        // charges, payments, e-waybill defaults and party details change. All rows
                        // and the header strip are then recalculated under that tax class, and the
                        // totals follow.
                        case "AccountId":
                            _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                            _fdh.ChangeAccountIdInCDAndPay(_configData);
                            _eWaybillDict=_einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                            _fth.GetHeaderPartyDetails(_configData._headerData, accid);
                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        // A price list change recalculates every row and the header strip with the
                        // first flag true, then the totals.
                        case "PriceListId":
                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, true, true, false,false,FMData);
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false, FMData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        // A tax class change recalculates rows and the header strip with the first
                        // flag false, then the charges and deductions taxes, then the totals.
                        case "TaxClass":
                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false,false,FMData);
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        // DiscStructure is the only all-rows call that passes true as the fourth
                        // flag. It is followed by the totals.
                        case "DiscStructure":
                            _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, true, true, false, true, FMData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        case "Product":
                            // The product strip's product, quantity and rate (FHeaderProduct,
                            // FHQty, FHeaderRate; the sales return's rate and discount WOPRATE,
                            // WOPDISCRATE, WOPDISC). Product, like ProductAlias, passes true as the
                            // last flag of the strip's calculation. The quantity, rate and
                            // discount fields pass false.
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true,true, FMData);
                            break;
                        // Quantity, rate and discount fields of the header product strip
                        // recalculate only the strip, with the last flag false. The body totals
                        // are not touched.
                        case "HQty":
                        case "WOPRATE":
                        case "Rate":
                        case "WOPDISCRATE":
                        case "WOPDISC":
                        case "WOPADDLDISCRATE":
                        case "WOPADDLDISC":
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                            break;
                        // Cash or card amounts only recompute the refund, without any bill
                        // recalculation.
                        case "CashAmt":
                        case "CardAmt":
                            _cyrarelCalHelper.CalculateRefund(_configData._headerData);
                            break;
                        // The alias is resolved first, then the strip is recalculated the same way
                        // as for Product.
                        case "ProductAlias":
                            _fdh.ProductAliasProcess(_configData);
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                            break;
                        case "RoundoffType":
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        // When an edit, view or reprint id is set, the edit-mode bill value
                        // calculation runs, which is not given the loyalty definitions. A new
                        // document uses the full calculation.
                        case "BvBfrRoundoff":
                            if (_configData._editTransDetails._EditTransId > 0 || _configData._editTransDetails._ViewTransId > 0 || _configData._editTransDetails._ReprintTransId > 0)
                            {
                                _cyrarelCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                            }
                            else
                            {
                                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            }
                            break;
                    }
                }
                else
                {
                    // Only the B1 item grid is handled, and only when a row is supplied.
                    if (columnData.Address.Equals("B1"))
                    {
                        var bfd = _fdh.GetBFD(columnData.Address, _configData);
                        if (rowdata != null)
                        {
                            switch (columnData.ColumnName)
                            {
                                // Values depending on the conversion factor are recomputed for the
                                // new unit before the row calculation, so the row uses the new
                                // unit's factor.
                                case "UnitId":
                                    _cyrarelCalHelper.CalAfterCFValuesByUnit(rowdata, bfd, _configData._headerData);
                                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, true, FMData);
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    break;
                                // After quantity changes, the row and totals are recalculated and
                                // then the barcode details are refreshed, with the row passed as
                                // both arguments.
                                case "Qty":
                                case "MainUnitQty":
                                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, true, FMData);
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    BarcodeVersion2Helper _bv = new BarcodeVersion2Helper();
                                    _bv.BarcodeDetailsProcess(rowdata, rowdata);
                                    break;
                                case "Rate":
                                case "RATE":
                                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, true, FMData);
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    break;
                                // Rows flagged ProClearance take no discount: rate and amount are
                                // forced to zero without recalculating. Other rows have the rate
                                // checked, the amount reset when the rate ends up zero, then the
                                // row and totals recalculated.
                                case "DiscRate":
                                case "DISCRATE":
                                    if (!rowdata.GetBooleanTValue(FCols.ProClearance.ToString()))
                                    {
                                        _cyrarelCalHelper.CheckDiscRate(rowdata, CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate));

                                        if (rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate)).Equals(decimal.Zero))
                                        {
                                            rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.Disc), decimal.Zero);
                                        }
                                        _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, false, FMData);
                                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);

                                    }
                                    else
                                    {
                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate), decimal.Zero);
                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.Disc), decimal.Zero);
                                    }
                                    break;
                                case "Disc":
                                case "DISC":
                                    if (!rowdata.GetBooleanTValue(FCols.ProClearance.ToString()))
                                    {
                                        // The amount the user entered is turned back into a rate
                                        // against the gross LnTotal. The rate is then checked, and
                                        // the row is recalculated from that rate.
                                        decimal discountValueInAmt = rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.Disc));
                                        // For example, Disc 50 on LnTotal 1000 is passed to
                                        // RSPDiscRateCalculation as 50 and 1000, and the rate it
                                        // returns replaces DiscRate before the check.
                                        decimal ItemAmount = rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.LnTotal));

                                        CYRARELTransHelper _rtrans = new CYRARELTransHelper();
                                        decimal percentageCost = _rtrans.RSPDiscRateCalculation(discountValueInAmt, ItemAmount);

                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate), percentageCost);
                                        _cyrarelCalHelper.CheckDiscRate(rowdata, CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate));

                                        // If the check leaves the rate at zero, the amount is
                                        // cleared too, so the row is not recalculated with an
                                        // amount that no rate backs.
                                        if (rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate)).Equals(decimal.Zero))
                                        {
                                            rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.Disc), decimal.Zero);
                                        }
                                        _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, false, FMData);
                                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    }
                                    else
                                    {
                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.DiscRate), decimal.Zero);
                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.Disc), decimal.Zero);
                                    }
                                    break;
                                // Unlike DiscRate, the additional discount rate is applied even on
                                // ProClearance rows. The rate is checked, the amount is cleared
                                // when the rate is zero, then row and totals are recalculated.
                                case "AddlDisc_Rate":
                                case "ADDLDISCRATE":
                                    _cyrarelCalHelper.CheckDiscRate(rowdata, CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc_Rate));

                                    if (rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc_Rate)).Equals(decimal.Zero))
                                    {
                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc), decimal.Zero);
                                    }
                                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, false, FMData);
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    break;
                                case "AddlDisc":
                                case "ADDLDISC":
                                    // LnTotal and Disc are read before the new rate is worked out,
                                    // so the base is the line total after the first discount.
                                    decimal amt = rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.LnTotal));
                                    decimal dis = rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.Disc));

                                    CYRARELTransHelper _rt = new CYRARELTransHelper();
                                    // The additional discount rate is computed on the amount left
                                    // after the first discount. For example, LnTotal 1000 with Disc
                                    // 100 gives a base of 900.
                                    decimal percentageAddlCost = _rt.RSPDiscRateCalculation(rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc)), amt - dis);

                                    rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc_Rate), percentageAddlCost);
                                    _cyrarelCalHelper.CheckDiscRate(rowdata, CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc_Rate));

                                    if (rowdata.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc_Rate)).Equals(decimal.Zero))
                                    {
                                        rowdata.AssignKeyValue(CYRARELCalculationHelper.RowName(rowdata, FCols.AddlDisc), decimal.Zero);
                                    }
                                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowdata, _configData._headerData, false, true, false, false, FMData);
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    break;
                                // Batch (GMD) values are recalculated for the row. Totals are
                                // recomputed only when CheckTransactionType accepts the current
                                // edit details.
                                case "BatchDiscount":
                                case "GMD":
                                    _cyrarelCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData, bfd);
                                    if (_dexph.CheckTransactionType(_configData._editTransDetails))
                                    {
                                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // The base handler runs after every branch, including columns not listed above.
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }
        #region Button Controls Invokes
        #region Trans Button control process progress
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // The item grid is fetched once, up front, for the cases that recompute totals.
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Totals are recomputed whether or not the add succeeded. The header
                        // product fields are cleared only on success, so a failed add keeps the
                        // user's entries for correction.
                        case "Add":
                            bool avRes = AddButtonClickProcess();
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            if (avRes)
                            {
                                new RGFSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            }
                            break;
                        // The out variant of the add process, with no target list and false. The
                        // serial-number mapping result it reports is not used here.
                        case "OutAdd":
                            bool oavRes = OutAddButtonClickProcess();
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            if (oavRes)
                            {
                                new RGFSIAddProcess().ClearProductsFieldsInHeader(_configData);
                            }
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CustomerCreation":
                            BtnCustomerCreation();
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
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
                        case "GetData":
                            GetDataButtonProcess();
                            break;
                        // The party creation process returns a configuration that replaces
                        // _configData for the rest of the screen's life.
                        case "PC":
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        // The details window's returned dictionary replaces _eWaybillDict. The out
                        // flag is not used.
                        case "EWaybillDetails":
                            bool sendToShowDialogProcess = false;
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out sendToShowDialogProcess);
                            break;
                        // true opens the HSN summary. The print paths call the same method with
                        // false.
                        case "HSNSummary":
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "BG":
                            BarcodeGenerationButtonProcess();
                            break;
                        case "AgInvFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "ProductCreation":
                            new MastersCreationHelper().ProductCreation();
                            break;
                        case "PartyCreation":
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(CalroVio.Enums.MenuItemId.Customer), _configData._headerData);
                            break;
                        case "BarcodeMasterRates":
                            new CYRARELTransHelper().GetBarcodesMstRatesAndAttributiesData(_configData, FMData);
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                    }
                }
                else if (columnData.Address.Equals("B1"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "BarcodeDetails":
                            BtnBarcodeDetailsProcess(rowData, true);
                            break;
                        // Rows with a serial number above zero first add their serial-numbered
                        // products. Barcode details are refreshed and totals recomputed for every
                        // row.
                        case "AddOrChange":
                            if (rowData.GetLongTValue(FCols.SNo.ToString()) > 0)
                            {
                                _rgfcsh.AddSerialNoProductsProcess(rowData, _configData, FMData, _LoyalityCardsDefination);
                            }
                            BarcodeVersion2Helper _bv = new BarcodeVersion2Helper();
                            _bv.BarcodeDetailsProcess(rowData, rowData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                    }
                }
            }
            // The base handler runs after every button.
            return base.ButtonProcess(sender, columnData, rowData);
        }

        #region New BA Method
        private void BAButtonProcess()
        {
            // The pending type is Sales for sales invoice, delivery challan and point-of-sale
            // invoice, and SalesReturn for every other menu type, so the empty-string guard below
            // always passes.
            int menuItemId = FMData.MenuItemId;

            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;

            string pendingType = string.Empty;
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan)) ||
                               menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PointofSaleInvoice)))
            {
                pendingType = Convert.ToInt32(PendingType.Sales).ToString();
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)))
            {
                pendingType = Convert.ToInt32(PendingType.SalesReturn).ToString();
            }
            else
            {
                pendingType = Convert.ToInt32(PendingType.SalesReturn).ToString();
            }

            if (!string.IsNullOrEmpty(pendingType))
            {
                // Totals are recomputed after the bills adjustment object is built and before it
                // is disposed, so adjusted amounts are reflected in the balance.
                using (FBillsAdjustments _fba = new FBillsAdjustments(_configData._headerData, pendingType,_configData._editTransDetails))
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                }
            }
        }
        #endregion
        #region Against Invoice
        /// <summary>
        /// Loads the lines of an earlier delivery challan, sales order, quotation or sales invoice,
        /// found by its series-number text in AgeNo, into the item grid. A positive branch id is
        /// required. Success stores the found id in Description and locks BranchId and AccountId.
        /// Failure shows a prompt and sets Description to 0.
        /// </summary>
        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id > 0)
            {
                var bin = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                string inputInvoice = _configData._headerData.GetStringTValue(FCols.AgeNo.ToString());
                if (!string.IsNullOrEmpty(inputInvoice))
                {
                    // A positive day limit adds a date filter. A limit of 0 or less searches with
                    // no date limit.
                    decimal DateValidationDays = Convert.ToDecimal(new CYRARELTransHelper().GetExchangeDays());
                    StringBuilder sbi = new StringBuilder();
                    // Single quotes in the entered number are doubled before it is placed in the
                    // query text, so O'12 becomes O''12.
                    string _QryVchSeriesNum = "select a.TransId from dbo.Voucher a " + Environment.NewLine
                        + " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine
                        + " where dbo.VoucherSeriesNo(a.TransId) = '" + inputInvoice.Replace("'", "''") + "'" + Environment.NewLine +
                        " and  a.MenuItemId in( select * from dbo.GetMultiMenuItemIds('" + Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan).ToString() + "," + Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesOrder).ToString() + "," + Convert.ToInt32(CalroVio.Enums.MenuItemId.Quotation).ToString() + "," + Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice).ToString() + "'))";

                    // With a limit of 7, a document dated 10 days ago gives a DATEDIFF of 10 and
                    // is excluded, while one dated 7 days ago is kept.
                    string _QryDateVldation = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + DateValidationDays;
                    sbi.AppendLine(_QryVchSeriesNum);
                    if (DateValidationDays > 0)
                        sbi.AppendLine(_QryDateVldation);
                    string _amTransId = new GetDataBaseResultHelper().GetResultFromDB(sbi.ToString());

                    if (!string.IsNullOrEmpty(_amTransId))
                    {
                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        // The found transaction id is passed to the stored procedure inside single
                        // quotes. Its rows become the new item lines.
                        var _dtAdjBills = new LandevelTransProcess().GetResultBySP(SPName.FiProcGetDetailsAgInv.ToString(), "'" + _amTransId + "'");

                        if (_dtAdjBills != null && _dtAdjBills.Rows.Count > 0)
                        {
                            _configData._headerData.AssignKeyValue(FCols.Description.ToString(), _amTransId);
                            // The grid is emptied before filling, so earlier lines are replaced,
                            // not merged.
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                            List<FTransDynamicData> BodySource = new List<FTransDynamicData>();
                            for (int j=0;j < _dtAdjBills.Rows.Count; j++)
                            {
                                FTransDynamicData fd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                // Each result column fills the matching row key or, if the row
                                // lacks it, is added as a new list-type member, so no returned
                                // column is lost.
                                for (int i = 0; i < _dtAdjBills.Columns.Count; i++)
                                {
                                    string colname = _dtAdjBills.Columns[i].ColumnName.ToString();
                                    if(fd._MyDict.ContainsKey(colname))
                                    {
                                        fd.AssignKeyValue(colname, _dtAdjBills.Rows[j][colname]);
                                    }
                                    else
                                    {
                                        fd.AddMemberToDict(colname, FDataTypes.ListType.ToString(), _dtAdjBills.Rows[j][colname]);
                                    }
                                    
                                    // The header account takes the AccountId of each row in turn,
                                    // so the last row's account is the one that remains.
                                    if (colname.Equals(FCols.AccountId.ToString()))
                                    {
                                        _configData._headerData.AssignKeyValue(FCols.AccountId.ToString(), _dtAdjBills.Rows[j][colname]);
                                    }
                                }
                                CYRARELCalculationHelper _rcal = new CYRARELCalculationHelper();
                                // Barcodes are rebuilt from the row's linked transaction and
                                // linked row number, and the first barcode's id and parent id then
                                // fill the barcode properties.
                                _rcal.AssignBarcodesList(fd.GetLongTValue(CYRARELColNames.LinkedTransId.ToString()), fd.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()), fd, 4, 0, FCols.StockBarcode.ToString(), false, string.Empty);
                                var bl =_dexph.GetBarcodeList(fd);
                                if (bl.Count > 0)
                                {
                                    new LandevelTransViewProcess(this).FillingBarcodeProperties(fd, bl[0].Id, bl[0].ParentId);
                                }
                                // Each row is recalculated with all four flags false before it is
                                // added to the list.
                                _rcal.CYRARELCalculations(bfd, fd, _configData._headerData, false, false, false, false, FMData);
                                if (fd != null)
                                    BodySource.Add(fd);
                            }
                            // The grid source is replaced in one step with the built rows, and the
                            // totals follow.
                            _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(BodySource));
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);

                            ReadonlyColumn(FCols.BranchId.ToString());
                            ReadonlyColumn(FCols.AccountId.ToString());
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Prompt, "Invalid Voucher no (or) Return Days Exceeded.");
                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                            _configData._headerData.AssignKeyValue(FCols.Description.ToString(), 0);
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Prompt, "Invalid Voucher no (or) Return Days Exceeded.");
                        _configData._headerData.AssignKeyValue(FCols.Description.ToString(), 0);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Prompt, "Please enter InvNo.");
                }
            }
        }
        private void ReadonlyColumn(string colName)
        {
            // Nothing happens when the header has no value or UI element for the column.
            var acc = _configData._headerData.GetValue(colName);
            if (acc != null && acc.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(acc.Element);
            }
        }
        #endregion
        #region Barcode Generation
        private void BarcodeGenerationButtonProcess()
        {
            // A positive branch id is required. The barcode window is created with that branch and
            // disposed when the using block ends, and nothing runs inside the block.
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id > 0)
            {
                using (CreateBarcodeWinUC cbuc = new CreateBarcodeWinUC(_configData._headerData.GetLongTValue(FCols.BranchId.ToString()), null, 1, false, false))
                {

                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Prompt, "Branch should not be empty.");
            }
        }
        #endregion
        private void BtnBarcodeDetailsProcess(FTransDynamicData rowData, bool openPopup)
        {
            // A null row is ignored. Otherwise the barcode details process runs for the row,
            // opening the popup when openPopup is true.
            if (rowData != null)
            {
                BarcodeVersion2Helper _bv = new BarcodeVersion2Helper();
                _bv.BtnBarcodeDetailsProcess(rowData, openPopup);
            }
        }
        private void CopyVNoFillProcess()
        {
            // Copies from the voucher number typed into the CopyVNo header field.
            new CopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);
        }
        #endregion
        #endregion
        #region Checkbox Event
        /// <summary>
        /// Returns 0 without calling the base handler, unlike the other event overrides here.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // The header strip is always recalculated for the inclusive change. Rows
                        // and totals are recalculated only when the grid has rows.
                        case "Inclusive":
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                            var dt = _dexph.GetBodyDataSource(bfd).ToList();
                            if (dt != null && dt.Count > 0)
                            {
                                _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false, FMData);
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            }
                            break;
                        // Checking AmountReturn clears TotalAdjAdvance. The balance is recomputed
                        // whether the box was checked or cleared.
                        case "AmountReturn":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.AmountReturn.ToString()))
                                _configData._headerData.AssignKeyValue(FCols.TotalAdjAdvance.ToString(), decimal.Zero);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            break;
                        // Checked: party details are read and the tax class description is set for
                        // the e-invoice. Cleared: party details are assigned through the
                        // request-values helper instead.
                        case "IsEInvoice":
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
                        // The e-invoice and e-waybill columns are added to the header before the
                        // defaults are filled, since the filling writes into them.
                        case "IsEWaybill":
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                            break;
                        // The seven Copy*ToRate options are mutually exclusive. Checking any one
                        // sets the other six to 0, and clearing one changes nothing else.
                        case "CopyWSPToRate":
                            if(_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(),0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(),0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;

                        case "CopyPRateToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyMRPToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyPCostToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyOSPToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyBRSP1ToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                            }
                            break;
                        case "CopyBRSP2ToRate":
                            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            }
                            break;
                    }
                }
                else if (columnData.Address.Equals("B1"))
                {
                    // Ticking Settled on an item row recomputes the received amount.
                    if (columnData.ColumnName.Equals("Settled"))
                    {
                        _cyrarelCalHelper.RecivedAmtCalucation(_configData);
                    }
                }
            }
            return 0;
        }
        #endregion
        #region Textbox Preview Key Down
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Only Enter is handled, and only when no edit category is set.
            if (e.Key == Key.Return && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
            {
                if (columnData.ColumnName.Equals(FCols.BarcodeSearch.ToString()))
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // An empty barcode search does nothing. Otherwise the barcode is added through
                    // the named stored procedure, the search field and its header tab are cleared,
                    // and totals and the grid summary are refreshed.
                    if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.BarcodeSearch.ToString())))
                    {

                        new SIBarcodeAddingProcess().BarcodeAddingProcessNew(columnData, _configData, FMData, CYRARELQueriesSP.SPBarcodeAdding.ToString(), _LoyalityCardsDefination);
                        rowData.AssignKeyValue(FCols.BarcodeSearch.ToString(), string.Empty);
                        var _tabName = _configData._headerData._MyDict[FCols.BarcodeSearch.ToString()].TabName;
                        _fdh.HeaderClearProcessByAddress(_configData, _tabName);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBV(_configData);
                        _dexph.UpdateBodySummaryData(bfd);
                    }
                }
                else if (columnData.ColumnName.Equals(FCols.AgeNo.ToString()))
                {
                    AgainstInvoiceProcess(columnData);
                }
            }

            // Bill value and balance are recomputed on every key that reaches this method, Enter
            // or not.
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        #endregion
        #region Button Control Invokes
        private void GetDataButtonProcess()
        {
            // A positive branch id is required before the get-data window opens.
            long _brId = _configData._headerData.GetCMDTValue(
                FCols.BranchId.ToString()).Id;
            if (_brId > 0)
            {
               
                using (RGFSRGetDataUC _exuc = new RGFSRGetDataUC(_brId, FMData))
                {
                    // The control is kept in exuc so the OK handler, which receives only sender
                    // and event args, can read its grid. The handler is attached before ShowDialog
                    // blocks.
                    exuc = _exuc;
                    _exuc.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(excwin__ButtonOkClickEvent);
                   
                    _exuc.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Prompt, "Please select Branch.");
            }
        }
        /// <summary>
        /// Holds the last get-data control. It is not cleared after the control is disposed.
        /// </summary>
        RGFSRGetDataUC exuc;
        void excwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (exuc != null)
            {
                // Reads the window's own B17 grid through its configuration. Rows with Select
                // ticked are taken.
                var bfd = _fdh.GetBFD(FTabs.B17.ToString(), exuc._configData);
                var dt = _dexph.GetBodyDataSource(bfd).ToList();
                if (dt != null && dt.Count > 0)
                {
                    var selectList = dt.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectList.Count > 0)
                    {
                        // When any selected row asks for more than its balance, nothing is added
                        // and the window stays open.
                        if (BalanceQtyValidationForSubWin(selectList))
                        {
                            var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            var dtb = _dexph.GetBodyDataSource(_bfd).ToList();
                            for (int i = 0; i < selectList.Count; i++)
                            {

                                // A selected line is skipped when the grid already has a row with
                                // the same LinkedTransId and LinkedRNo. For example, transaction
                                // 500 row 2 cannot be brought in twice.
                                if (dtb.Where(x =>
                                {
                                    if (x.GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id.ToString().Equals(selectList[i].GetStringTValue(CYRARELColNames.LinkedTransId.ToString())))
                                    {
                                        return x.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()).Equals(selectList[i].GetIntTValue(CYRARELColNames.LinkedRNo.ToString()));
                                    }
                                    else
                                        return false;
                                }).FirstOrDefault() == null)
                                {
                                    FTransDynamicData fd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                                    for (int x = 0; x < selectList[i]._MyDict.Count; x++)
                                    {
                                        string key = selectList[i]._MyDict.ElementAt(x).Key;
                                        // Only the first selected line copies values into matching
                                        // header keys, and VoucherNo is excluded. This happens
                                        // only when that first line is not already in the grid.
                                        if (i == 0 && !key.Equals(FCols.VoucherNo.ToString()) && _configData._headerData._MyDict.ContainsKey(key))
                                        {
                                                _configData._headerData.AssignKeyValue(key, selectList[i].GetTValue(key));
                                        }
                                        // Keys the new row already has are copied. BarcodeId is
                                        // added as a list-type member when absent. Other unknown
                                        // keys are dropped.
                                        if (fd._MyDict.ContainsKey(key))
                                        {

                                            fd.AssignKeyValue(key, selectList[i].GetTValue(key));
                                        }
                                        else if (key.Equals(FCols.BarcodeId.ToString()))
                                        {
                                            fd.AddMemberToDict(key, FDataTypes.ListType.ToString(), selectList[i].GetTValue(key));
                                        }

                                        // Pieces and LinkedQty take the picked quantity (the window's
                                        // Qty), so the quantity taken is recorded against the source line.
                                        fd.AssignKeyValue(FCols.Pieces.ToString(), selectList[i].GetDecimalTValue(FCols.Qty.ToString()));
                                        fd.AssignKeyValue(CYRARELColNames.LinkedQty.ToString(), selectList[i].GetDecimalTValue(FCols.Qty.ToString()));
                                    }
                                    // The window's grid holds the product and the picked quantity as Product and
                                    // Qty (FENLATROProduct, FENLATROQty): the row takes them under its grid's names
                                    // (RowName) and the product under ProductId, which the stock rule reads.
                                    CYRARELCalculationHelper.AssignProduct(fd, new CommonMstData { Id = selectList[i].GetLongTValue(FCols.Product.ToString()) });
                                    fd.AssignKeyValue(CYRARELCalculationHelper.RowName(fd, FCols.Qty), selectList[i].GetDecimalTValue(FCols.Qty.ToString()));

                                    _cyrarelCalHelper.CYRARELCalculations(_bfd, fd, _configData._headerData, false, true, true, false, FMData);
                                    _dexph.AddItemsToSource(_bfd, fd);
                                }
                            }
                            // The customer and loyalty points are filled from the first selected
                            // line's ActId, even when that line was skipped as a duplicate.
                            _cyrarelCalHelper.CustomerDataWithLoyaltiPointsFillingProcess(selectList[0].GetLongTValue(FCols.ActId.ToString()), _configData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _cyrarelCalHelper.CalculateBV(_configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData,_LoyalityCardsDefination);
                            // The window closes only after a successful add.
                            exuc.cwin.Close();
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Prompt, "Please select atleaset one product.");
                    }
                }
            }
        }
        /// <summary>
        /// True only when every row has ExQty greater than or equal to Qty. The first failing
        /// row is reported by its 1-based number, and an empty list returns false.
        /// </summary>
        public bool BalanceQtyValidationForSubWin(List<FTransDynamicData> list)
        {
            bool bRes = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].GetDecimalTValue("ExQty") >= list[i].GetDecimalTValue(FCols.Qty.ToString()))
                {
                    bRes = true;
                }
                else
                {
                    int x = i + 1;
                    new MSGHelper().MessageBox(MessageType.Prompt, "Row " + x.ToString() + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }
            return bRes;
        }

        private bool OutAddButtonClickProcess()
        {
            bool isSerialNoMapping;
            // The serial-number mapping result is not used.
            return new RGFSIAddProcess().AddButtonClickProcess(_configData._headerData, _configData, FMData, null, false, out isSerialNoMapping);
        }

        private bool AddButtonClickProcess()
        {
            // Calls the add process with a new empty list.
            return new RGFSIAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData, FMData);
        }

        private void ChargesDeductionsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;

            // The charges window mode is 2 for delivery challan, quotation, sales order and sales
            // invoice, 1 for sales return and 0 for any other type. Totals are recomputed before
            // the window object is disposed.
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan)) ||
                    menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Quotation)) ||
                    menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesOrder)) ||
                    menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
            {
                using (FChargesDeductionsUC cdu = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))//1:for sales 2:for DC n Invoice input 
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)))//salesreturn
            {
                using (FChargesDeductionsUC cdu = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))//1:for sales return,
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                }
            }
            else
            {
                using (FChargesDeductionsUC cdu = new FChargesDeductionsUC(_configData._headerData, 0, _configData._editTransDetails))
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                }
            }
        }
        private void PaymentsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;

            // Payments open only for delivery challan, sales order, quotation and sales invoice
            // (mode 2) or sales return (mode 1). Other types do nothing. Totals here are
            // recomputed without the loyalty definitions.
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan))||
                menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesOrder))||
                menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Quotation)) ||
                menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
            {
                using (FPayments pu = new FPayments(_configData._headerData, 2, _configData._editTransDetails))//1:for sales 2:for DC n Invoice input 
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);

                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)))//salesreturn
            {
                using (FPayments pu = new FPayments(_configData._headerData, 1, _configData._editTransDetails))//1:for sales return,
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);

                }
            }
        }
        private void DiscPercentageFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // ProClearance rows are left out, so they keep their discount.
            ObservableCollection<FTransDynamicData> dt = new ObservableCollection<FTransDynamicData>(_dexph.GetBodyDataSource(bfd).Where(x => !x.GetBooleanTValue(FCols.ProClearance.ToString())));

            for (int i = 0; i < dt.Count(); i++)
            {
                // Each remaining row takes the header DiscPercentage as its DiscRate and is
                // recalculated. The header percentage is reset to zero afterwards, so a second
                // click applies 0.
                dt[i].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[i], FCols.DiscRate), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                _cyrarelCalHelper.CYRARELCalculations(bfd, dt[i], _configData._headerData, false, true, false, false, FMData);
            }

            new FIDevExpHelper().UpdateBodySummaryData(bfd);
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBV(_configData);
            _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), decimal.Zero);
        }
        private void DiscAmountFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Rows flagged ProClearance are excluded. With no eligible rows nothing happens and
            // the header DiscAmount keeps its value.
            ObservableCollection<FTransDynamicData> dt = new ObservableCollection<FTransDynamicData>(_dexph.GetBodyDataSource(bfd).Where(x => !x.GetBooleanTValue(FCols.ProClearance.ToString())));
            if (dt != null && dt.Count > 0)
            {
                // A single eligible row takes the whole header amount, and its rate is derived
                // from its LnTotal.
                if (dt.Count == 1)
                {
                    // For example, a header amount of 50 on one row with LnTotal 1000 gives Disc
                    // 50 and the rate RSPDiscRateCalculation returns for 50 and 1000.
                    dt[0].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[0], FCols.Disc), _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                    CYRARELTransHelper _rt = new CYRARELTransHelper();
                    decimal percentageCost = _rt.RSPDiscRateCalculation(dt[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[0], FCols.Disc)), dt[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[0], FCols.LnTotal)));
                    dt[0].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[0], FCols.DiscRate), percentageCost);
                    _cyrarelCalHelper.CYRARELCalculations(bfd, dt[0], _configData._headerData, false, true, false, false, FMData);
                }
                else
                {
                    // Spreads the header amount across rows in proportion to their LnTotal. With
                    // LnTotal 300 and 100 and a header amount of 40, the rows get 30 and 10. When
                    // the total is zero nothing is spread, but the header amount is still reset.
                    decimal totaline = dt.Sum(x => x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.LnTotal)));
                    if (totaline != decimal.Zero)
                    {
                        for (int i = 0; i < dt.Count(); i++)
                        {
                            dt[i].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[i], FCols.Disc), (dt[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[i], FCols.LnTotal)) / totaline) * _configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                            CYRARELTransHelper _rt = new CYRARELTransHelper();
                            decimal percentageCost = _rt.RSPDiscRateCalculation(dt[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[i], FCols.Disc)), dt[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[i], FCols.LnTotal)));
                            dt[i].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[i], FCols.DiscRate), percentageCost);
                            _cyrarelCalHelper.CYRARELCalculations(bfd, dt[i], _configData._headerData, false, true, false, false, FMData);
                        }
                    }
                }
                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBV(_configData);
                _configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), decimal.Zero);
            }

        }

        private void AddlDiscPercentageFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Every row is included here, ProClearance rows too.
            ObservableCollection<FTransDynamicData> bodydef = _dexph.GetBodyDataSource(bfd);

            for (int i = 0; i < bodydef.Count(); i++)
            {
                // Each row's AddlDisc_Rate becomes the header AddlDiscPercentage, the row is
                // recalculated, and the header value is reset to zero.
                bodydef[i].AssignKeyValue(CYRARELCalculationHelper.RowName(bodydef[i], FCols.AddlDisc_Rate), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                _cyrarelCalHelper.CYRARELCalculations(bfd, bodydef[i], _configData._headerData, false, true, false, false, FMData);
            }

            new FIDevExpHelper().UpdateBodySummaryData(bfd);
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBV(_configData);
            _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), decimal.Zero);
        }

        private void AddlDiscAmountFillButtonProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // All rows take part, including ProClearance rows. An empty grid leaves the header
            // amount as it is.
            ObservableCollection<FTransDynamicData> dt = _dexph.GetBodyDataSource(bfd);
            if (dt != null && dt.Count > 0)
            {
                if (dt.Count == 1)
                {
                    // With one row the whole amount goes to it, and the rate base is LnTotal minus
                    // Disc. For example, LnTotal 500, Disc 50 and header 45 give AddlDisc 45 on a
                    // base of 450.
                    decimal amt = dt[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[0], FCols.LnTotal));
                    decimal dis = dt[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[0], FCols.Disc));
                    dt[0].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[0], FCols.AddlDisc), _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                    CYRARELTransHelper _rt = new CYRARELTransHelper();
                    decimal percentageCost = _rt.RSPDiscRateCalculation(dt[0].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[0], FCols.AddlDisc)), amt - dis);
                    dt[0].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[0], FCols.AddlDisc_Rate), percentageCost);
                    _cyrarelCalHelper.CYRARELCalculations(bfd, dt[0], _configData._headerData, false, true, false, false, FMData);
                }
                else
                {
                    // The additional amount is spread in proportion to each row's LnTotal minus
                    // Disc. Rows at 300-0 and 200-100 with a header amount of 40 get 30 and 10.
                    decimal totaline = dt.Sum(x => x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.LnTotal))) - dt.Sum(x => x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.Disc)));
                    if (totaline != decimal.Zero)
                    {
                        for (int i = 0; i < dt.Count(); i++)
                        {
                            decimal amt = dt[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[i], FCols.LnTotal));
                            decimal dis = dt[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[i], FCols.Disc));
                            decimal ItemAmount = amt - dis;
                            dt[i].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[i], FCols.AddlDisc), (ItemAmount / totaline) * _configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                            CYRARELTransHelper _rt = new CYRARELTransHelper();
                            decimal percentageCost = _rt.RSPDiscRateCalculation(dt[i].GetDecimalTValue(CYRARELCalculationHelper.RowName(dt[i], FCols.AddlDisc)), ItemAmount);
                            dt[i].AssignKeyValue(CYRARELCalculationHelper.RowName(dt[i], FCols.AddlDisc_Rate), percentageCost);
                            _cyrarelCalHelper.CYRARELCalculations(bfd, dt[i], _configData._headerData, false, true, false, false, FMData);
                        }
                    }
                }
                new FIDevExpHelper().UpdateBodySummaryData(bfd);
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBV(_configData);
                _configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), decimal.Zero);
            }

        }

        private void BtnCustomerSearch()
        {
            // The customer search window is created with the header data and disposed, and nothing
            // runs inside the using block.
            using (FCustomerSearch cs = new FCustomerSearch(_configData._headerData))
            {

            }
        }

        private void BtnCustomerCreation()
        {
            // The CustomerId column properties, or null when that column is absent, are passed to
            // the creation window. Totals are recomputed before it is disposed.
            TransColumnPropertiesData cmdata = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.CustomerId.ToString())).FirstOrDefault();
            using (FCustomerCreation cs = new FCustomerCreation(_configData._headerData, cmdata, _configData))
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            }
        }

        private void BtnSearchPanel()
        {
            // HBinId is copied from BinId in BillValueCalculation, and the panel cannot open while
            // it is zero.
            CommonMstData _dgBranch = _configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString());
            if (_dgBranch.Id > 0)
            {
                int reportId = Convert.ToInt32(FOtherTabs.SearchPanel);
                var reportuc =new RGFSPReportUC(reportId, new RGFSPReportDesignUC().ReportDesign(Convert.ToInt32(FOtherTabs.SearchPanel)));
                // The panel is filtered by the bin and the document date.
                reportuc.reportData._reportOptData.AssignKeyValue("BinId", _dgBranch.Id);
                reportuc.reportData._reportOptData.AssignKeyValue("Date", _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()));
                var cwin = new CustomWindow(reportuc, "Ok", "Cancel", "Search Panel", false, reportuc);
                cwin.Height = 650;
                cwin.Width = 1000;
                // On OK, rows whose Select value reads "true" in any letter case are added. The
                // window closes only when at least one row was selected.
                cwin._ButtonOkClickEvent += (s, e) =>
                {
                    if (reportuc.btnOk_Click())
                    {
                        // The Select column is compared as lowercase text "true".
                        var selectlist = reportuc._design.GetBodyDataSource().AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower().Equals("true")).ToList();

                        if (selectlist != null && selectlist.Count > 0)
                        {
                            var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            for (int i = 0; i < selectlist.Count; i++)
                            {
                                decimal bpc;
                                // For example, Qty "2" is added, while "0", "" or text that does
                                // not parse leaves bpc at 0 and the row is skipped.
                                decimal.TryParse(selectlist[i][FCols.Qty.ToString()].ToString(), out bpc);
                                // Rows with zero quantity (the panel's Qty), or a quantity that
                                // does not parse, are not added.
                                if (bpc > 0)
                                {
                                    reportuc.AddAllProductsToBody(selectlist[i], _configData, FMData);
                                }
                            }
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(_bfd, _configData);
                            _cyrarelCalHelper.CalculateBV(_configData);
                            // Cash and card values are reassigned after the added rows change the
                            // bill value.
                            _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            cwin.Close();
                        }
                    }
                };
                cwin.ShowDialog();
            }
            else
            {
                _msgh.MessageBox(MessageType.Prompt, "Please select the Bin.");
            }
        }

        #region Ad Hoc Stock
        private void BtnAdhocStockProcess()
        {
            // A positive header BinId is required. As with the get-data window, the control is
            // kept in a field so the OK handler can read it.
            if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id > 0)
            {
                using (CYRARELAdhocStockUC _auc = new CYRARELAdhocStockUC())
                {
                    asuc = _auc;
                    _auc.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(ascwin__ButtonOkClickEvent);
                    _auc.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Prompt, "Bin shoud not be empty.");
            }
        }
        /// <summary>
        /// Holds the last ad hoc stock control. It is not cleared after disposal.
        /// </summary>
        CYRARELAdhocStockUC asuc;
        void ascwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (asuc != null)
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                var dt = _dexph.GetBodyDataSource(bfd).ToList();
                if (asuc._configData._headerData != null)
                {
                    // A product id above zero and a non-empty stock barcode are both required.
                    // Otherwise a prompt is shown and the window stays open.
                    if (asuc._configData._headerData.GetCMDTValue(FCols.HProduct.ToString()).Id > 0 && !string.IsNullOrEmpty(asuc._configData._headerData.GetStringTValue(FCols.StockBarcode.ToString())))
                    {
                        var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        FTransDynamicData fd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                        // Matching keys are copied into a default body row. HProduct is added as
                        // ProductId and HQty as UnitQty, both with the long type.
                        for (int i = 0; i < asuc._configData._headerData._MyDict.Count; i++)
                        {
                            string key = asuc._configData._headerData._MyDict.ElementAt(i).Key;
                            if (fd._MyDict.ContainsKey(key))
                            {
                                fd.AssignKeyValue(key, asuc._configData._headerData.GetTValue(key));
                            }
                            if (key.Equals(FCols.HProduct.ToString()))
                            {
                                fd.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.LongType.ToString(), asuc._configData._headerData.GetTValue(key));
                            }
                            if (key.Equals(FCols.HQty.ToString()))
                            {
                                fd.AddMemberToDict(FCols.UnitQty.ToString(), FDataTypes.LongType.ToString(), asuc._configData._headerData.GetTValue(key));
                            }
                        }
                        if (!string.IsNullOrEmpty(fd.GetStringTValue(FCols.StockBarcode.ToString())))
                        {
                            List<CommonMstData> listItem = new List<CommonMstData>();
                            CommonMstData clist = new CommonMstData();
                            // Only leading and trailing commas are trimmed, so ",A1," gives "A1",
                            // while "A1,B2" stays as one name. The result becomes a one-item
                            // BarcodeId list with id 0.
                            clist.Name = fd.GetStringTValue(FCols.StockBarcode.ToString()).Trim(',');
                            listItem.Add(clist);
                            fd.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.ListType.ToString(), listItem);
                        }
                        CYRARELCalculationHelper _rcal = new CYRARELCalculationHelper();
                        // The new row is recalculated before it is added. The totals use
                        // CalculateBV, not the balance calculation.
                        _rcal.CYRARELCalculations(_bfd, fd, _configData._headerData, false, true, true, false, FMData);
                        _dexph.AddItemsToSource(bfd, fd);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBV(_configData);
                        asuc.cwin.Close();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Prompt, "Product And Barcode Required.");
                    }
                }
            }
        }
        #endregion

        #endregion
        #endregion
        #region screen Config
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Config and restore both return freshly built transaction columns without the role
            // configuration that the constructor applies.
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // eType is 2 for delivery challan, sales order, quotation and sales invoice, 1 for
            // sales return and 0 otherwise. It is passed with the menuItemId parameter when the
            // sub-window columns are built.
            int eType = 0;
            int menuItemid = FMData.MenuItemId;
           
            if (FMData.BaseMenuItemId > 0)
                menuItemid = FMData.BaseMenuItemId;

            if (menuItemid.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.DeliveryChallan)) ||
                menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesOrder)) ||
                menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Quotation)) ||
                menuItemid.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice)))
            {
                eType = 2;// chrgs dedctns UC props
            }
            else if (menuItemid.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesReturn)))//salesreturn
            {

                eType = 1;
            }

            return new CYRARELScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0),this,eType);
        }
        #endregion

        #region Shortcut
        /// <summary>
        /// function used to process row wise shortcut
        /// </summary>
        /// <param name="colsList"></param>
        /// <param name="rowData"></param>
        /// <param name="bfd"></param>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
           // A shortcut on the single Narration column opens the narration editor. On OK the row
           // takes Narration1 and the method returns. If that editor is not confirmed, the general
           // shortcut window opens next.
           if(colsList !=null && colsList.Count==1)
            {
                if(colsList[0].ColumnName==FCols.Narration.ToString())
                {
                    if (rowData != null)
                    {
                        var _ncller = new FI_TransDesigner.CustomControls.NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                        if (_ncller.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.Narration.ToString(), _ncller._narrationData.Narration1);
                            return;
                        }

                    }
                }
            }
            // The OK handler is attached before the dialog blocks. Totals are recomputed only when
            // the shortcut window was confirmed.
            var shcut = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            shcut._cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(shcut, _configData, bfd, this).ShortcutOkClickProcess);
            shcut._cwin.ShowDialog();
           
            if (shcut != null && shcut._cwin.OKClicked)
            {
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBV(_configData);
            }
        }


        #endregion

        #region BodyValues Filling
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            bool editClicked = false;

            // editClicked is true only when transactionType is exactly the Edit interface name.
            if (transactionType.Equals(TypeOfInterface.Edit.ToString()))
                editClicked = true;

            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, editClicked, btnConfigData, transactionType);
        }
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, FTransFeaturesData btnConfigData, string transactionType)
        {
            // Tab 0 is the item grid. Its rows are recalculated, with the second flag false when a
            // transaction type is given (loading a saved document) and true when blank, and then
            // their barcode data is filled.
            if (tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowData, _configData._headerData, false, false, true, false, FMData);
                }
                else
                {
                    _cyrarelCalHelper.CYRARELCalculations(bfd, rowData, _configData._headerData, false, true, true, false, FMData);
                }
                BodyValuesFillingProcess(bfd, rowData, transId, tabId, editClicked, transactionType);
                return;
            }
            // Charges and deductions rows get their taxes and HSN code. Any other tab is left
            // unchanged.
            if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductions))
            {
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }
        public void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            // The linked transaction id is read for every grid, but only B1 rows use it.
            long linkedTransId = rowData.GetLongTValue(FCols.LinkedTransId.ToString());
            if (bfd.address == "B1")
            {
                // TRNo is the row number that is passed with the transaction id to rebuild the
                // row's barcode list.
                int refcid = rowData.GetIntTValue(FCols.TRNo.ToString());//get the TRNo from UC
                List<CommonMstData> cmdList;
                new LandevelTransHelper().SetProductProperties(rowData, FCols.ProductId.ToString());
                _cyrarelCalHelper.AssignBarcodesList(transId, refcid, rowData, tabId, linkedTransId, FCols.StockBarcode.ToString(), editClicked, transactionType);
                //barcode calculate
                BarcodeVersion2Helper _bv = new BarcodeVersion2Helper();
                _bv.BarcodeDetailsProcess(rowData, rowData);

                // When the row has barcodes, the first one's id and parent id fill the barcode
                // properties.
                cmdList = _dexph.GetBarcodeList(rowData);
                if (cmdList.Count > 0)
                {
                    new LandevelTransViewProcess(this).FillingBarcodeProperties(rowData, cmdList[0].Id, cmdList[0].ParentId);
                }
            }
        }
        #endregion

        #region Bills
        #region
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
           // HBinId mirrors the header BinId id, and BtnSearchPanel reads it.
           _configData._headerData.AssignKeyValue(CYRARELColNames.HBinId.ToString(), _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id);
       
            // A non-empty interface type (loading a saved document) uses the edit-mode bill value
            // and reloads party details. Otherwise the full totals are recomputed. The base
            // calculation runs afterwards in both cases.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _cyrarelCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd,_configData);
                _cyrarelCalHelper.CalculateBV(_configData);
                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion
        #endregion
        #region Import Implementation
        #region Import Columns
        public override int ImportColumns()
        {
            // Hands the import column setup to the import process.
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
        #endregion
        #region Browse And Import
        public override int BrowseAndImport(Window win)
        {
            // The window is closed inside BrowseAndImportProcess, and the base handler runs
            // afterwards.
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }
        #endregion
        #region Import Calculation
        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }
        private void ImportCalculationProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Master data from the import features is filled into every grid before the rows are
            // walked.
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            var bodyRows = _dexph.GetBodyDataSource(bfd);
            for (int j = 0; j < bodyRows.Count(); j++)
            {
                // A comma-separated StockBarcode becomes a BarcodeId list. For example, "A1,B2"
                // gives two entries in that order.
                var barcodeStr = bodyRows[j].GetStringTValue(FCols.StockBarcode.ToString());
                if (!string.IsNullOrEmpty(barcodeStr))
                {
                    string[] spl = barcodeStr.Split(',');
                    if (spl != null && spl.Count() > 0)
                    {
                        // The barcode type is read from configuration for each row that has
                        // barcodes.
                        var barcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(FMData);
                        List<CommonMstData> cmdList = new List<CommonMstData>();
                        for (int sp = 0; sp < spl.Count(); sp++)
                        {
                            if (barcodeType.Equals(TransBarcodeTypes.Barcode.ToString()))
                            {
                                // With barcode creation disabled, each code must already exist.
                                // The newest rate entry (highest BId) supplies the parent id, and
                                // the product name found sets ProductId. Codes with no match are
                                // dropped from the list.
                                if (LoginUserOptions.DisableBarcodeCreation)
                                {
                                    string QrySearch = @"Select Top(1) a.BarcodeId,b.BId,dbo.MstName(a.ProductId) as ProductId from dbo.FBarcodeMst a
                                left join dbo.FBRates b on a.BarcodeId = b.BarcodeId
                                where barcode = '" + spl[sp].Replace("'", "''") + @"' 
                                order by b.bId desc";
                                    DataTable dtb = new GetDataBaseResultHelper().GetDataTableByQuery(QrySearch);
                                    if (dtb != null && dtb.Rows.Count > 0)
                                    {
                                        long bid = 0, barid = 0;
                                        long.TryParse(dtb.Rows[0]["BId"].ToString(), out bid);
                                        long.TryParse(dtb.Rows[0]["BarcodeId"].ToString(), out barid);
                                        CommonMstData cmd = new CommonMstData(barid, spl[sp]);
                                        cmd.ParentId = bid;
                                        cmdList.Add(cmd);
                                        var pr = dtb.Rows[0]["ProductId"].ToString();
                                        if (!string.IsNullOrEmpty(pr))
                                        {
                                            bodyRows[j].AssignKeyValue(FCols.ProductId.ToString(), pr);
                                        }
                                    }
                                }
                                else
                                {
                                    // With creation allowed, each code is kept with id 0 and no
                                    // lookup.
                                    cmdList.Add(new CommonMstData(0, spl[sp]));
                                }
                            }
                            else if (barcodeType.Equals(TransBarcodeTypes.BID.ToString()))
                            {
                                // The BID type always looks the code up, whatever the creation
                                // option.
                                string QrySearch = @"Select Top(1) a.BarcodeId,b.BId,dbo.MstName(a.ProductId) as ProductId from dbo.FBarcodeMst a
                                left join dbo.FBRates b on a.BarcodeId = b.BarcodeId
                                where barcode = '" + spl[sp].Replace("'", "''") + @"'
                                order by b.bId desc";
                                DataTable dtb = new GetDataBaseResultHelper().GetDataTableByQuery(QrySearch);
                                if (dtb != null && dtb.Rows.Count > 0)
                                {
                                    long bid = 0, barid = 0;
                                    long.TryParse(dtb.Rows[0]["BId"].ToString(), out bid);
                                    long.TryParse(dtb.Rows[0]["BarcodeId"].ToString(), out barid);
                                    CommonMstData cmd = new CommonMstData(barid, spl[sp]);
                                    cmd.ParentId = bid;
                                    cmdList.Add(cmd);
                                    var pr = dtb.Rows[0]["ProductId"].ToString();
                                    if (!string.IsNullOrEmpty(pr))
                                    {
                                        bodyRows[j].AssignKeyValue(FCols.ProductId.ToString(), pr);
                                    }
                                }
                            }
                        }
                        bodyRows[j].AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.ListType.ToString(), cmdList);
                    }
                }

                // A row with zero UnitQty is recalculated with the first flag true, and other rows
                // with it false. The base body functions then run for the row.
                if (bodyRows[j].GetDecimalTValue(FCols.UnitQty.ToString()) == decimal.Zero)
                {
                    _cyrarelCalHelper.CYRARELCalculations(bfd, bodyRows[j], _configData._headerData, true, true, true, false, FMData);
                }
                else
                {
                    _cyrarelCalHelper.CYRARELCalculations(bfd, bodyRows[j], _configData._headerData, false, true, true, false, FMData);
                }
                base.AllBodyFunctionsCalculations(bodyRows[j], bfd.bodyColsList, string.Empty);
            }
   
            // The grid source is reassigned with the same rows once all rows are processed.
            _dexph.AssignItemSourceToDataGrid(bfd, bodyRows);
        }
        #endregion
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess _fip = new LandevelImportProcess();
            ImportFeaturesData imppData = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            // Import needs at least one header import column. Otherwise a prompt is shown.
            if (imppData.headerList.Count() > 0)
            {
                // Import columns are prepared from freshly fetched transaction columns, and the
                // result replaces _configData.
                _configData = _fip.TransactionImportColumnsPreparation(imppData, new CYRARELScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                var retun = _fip.TransBrowseAndImportProcess(FMData, _configData, imppData);
                // A non-empty import result rebuilds the screen and keeps the import features in
                // the view model for the later calculate and save steps. An empty result refreshes
                // the screen.
                if (!string.IsNullOrEmpty(retun))
                {
                    ImportDesignProcess();
                    _viewModel._ifd = imppData;
                    var _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // The grid is bound to the default view of its DataTable.
                    _bfd.dgBody.ItemsSource = _bfd.dgBody.dt.DefaultView;
                    // Menu item id and an edit id of 0 are added to the header dictionary.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.IntType.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.IntType.ToString(), 0);
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Prompt, "Import Columns Not found.");
            }
            win.Close();
        }

        private void ImportDesignProcess()
        {
            // Repeats the constructor's set-up on the current _configData without rebuilding it,
            // so the imported columns survive.
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // When barcode creation is disabled, a barcode master rates column for header tab H1
            // is added before the window is rebuilt.
            if (LoginUserOptions.DisableBarcodeCreation){
                _configData.HeaderColsList.Add(new CYRARELBarcodeMasterRates(200, "H1").colData);

            }
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            // Applies the import-time window visibility for this menu item after the window is
            // rebuilt.
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        #endregion
        #region
        public override int ImportSaveTransaction()
        {
            // Saves using the import features kept by BrowseAndImportProcess.
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        #endregion
        #region
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            #region Calculation for amt

            // Body totals are carried to the header first, and the bill value and balance are then
            // computed from them.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);

            #endregion

            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd,_configData);
            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData,_LoyalityCardsDefination);
            return 0;
        }
        #endregion
        #endregion
        #region Draft Implementation
        #region
        /// <summary>
        /// Returns 1 in every case. On success, the message uses the draft voucher text from
        /// DraftSaveProcess, then the screen refreshes.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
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
            // After a successful draft save, the voucher method is passed as the print mode, where
            // the other print paths use 1 or 2.
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                //Print functionality
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        /// <summary>
        /// Draft saving skips the validation the normal save runs. An empty returned string means
        /// success, and dvs carries the draft voucher text.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        #endregion
        #endregion
    }
}
