/*
 * Runs a voucher-entry screen built on FusilBaseTrans. The constructor builds the screen
 * configuration, and the overrides below answer the host's save, update, print, cancel, delete,
 * view, import and draft actions. Header and body edits arrive through LostKeyboardFocus,
 * CheckBoxProcess and ButtonProcess, which recalculate B1 rows and the bill value through the
 * shared calculation helper. Saving runs ValidTransaction and then the posting checks in
 * ValidateMasterTransaction before one query from the view model goes to the database, where an
 * empty result string counts as success. Every method reads and writes the shared _configData, so
 * code that replaces it (import, party creation) changes what every later call sees.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GalveFen.Transactions;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using FenlaTra;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MenuIds = CalroVio.Enums.MenuItemId;
namespace WelroLor.Transactions
{
    /// <summary>
    /// Data-entry screen for purchase vouchers without stock items. Every body lookup goes through
    /// the B1 tab, plus an optional B2 tab that depends on the HasLR header flag.
    /// </summary>
    public class CYRARELPurchaseVoucherWithoutInventoryUC : FusilBaseTrans
    {
        public FusilTransValidationHelper _valHel; // Validation Methods
        public FinCalculationHelper _finCalHelper; // Calculation Methods
        public FusilTransProcess _oth; // Other Methods
        public FusilTransDesigner _dh; // Dynamic Designer Methods
        public FTransViewModel _viewModel; // Import, Save, Update, Validation, Print, Reprint, Delete, Cancel Methods
        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// E-waybill values returned by the e-invoice helper when the account or the IsEWaybill box
        /// changes. The details button passes them back in and stores the result, and
        /// TransClearProcess hands them to the clear step after a save or print.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// Functionality entries from RGFPVWIDesign plus any the configuration adds. The posting
        /// validations, the save query, the update query, cancel and delete all receive this list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// The configuration is built in passes: column definitions from CYRARELScreenConfigData,
        /// then overrides for the logged-in user's role, then the functionality list derived from
        /// the result. Design and the branch setup at the end read the finished _configData, so
        /// they must stay after these steps.
        /// </summary>
        public CYRARELPurchaseVoucherWithoutInventoryUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            this._valHel = new FusilTransValidationHelper();
            this._viewModel = new FTransViewModel(FMData);
            this._dh = new FusilTransDesigner(this);
            this._configData = new FTransFeaturesData();

            this._configData = new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, this._configData);
            this.screenFunctionalityList = new RGFPVWIDesign(this).Functionality(this._configData);
            // Configuration entries are appended after the designer's entries with AddRange, not
            // merged, so an entry present in both lists appears twice. A null configuration list
            // is skipped.
            if (_configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None turns off Tab-key navigation inside the configured tab
            // control.
            KeyboardNavigation.SetTabNavigation(this._configData.tabControl, KeyboardNavigationMode.None);
            Design();
            // The branch id is placed in the header first because SetBranchPreferences reads the
            // header BranchId to fetch the preference row.
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading gets the edit transaction id and the viewClicked flag, then the base handler
            // runs, and only after both does focus go to the first control on the Header tab.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }
        #region Design
        private void Design()
        {
            this.Content = _dh.GetTransWindowWithInterface(_configData, this.FMData, this);
        }
        #endregion
        #region MenuClicks
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches on the menu item's Header text with exact, case-sensitive equality. Only
        /// "Delete" returns row data. "Delete Invalid Rows" and "Insert" act in place and fall
        /// through to return null, which is also the result when sender is null or is not a
        /// CustomMenuItem.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem _cItem = sender as CustomMenuItem;
                if (_cItem != null)
                {
                    if (_cItem.Header.Equals("Delete"))
                    {
                        // The designer removes the row under the menu item's address and returns
                        // that row's data to the caller.
                        FTransDynamicData rowData = _dh.RowDeleteProcess(_cItem, _configData, this);
                        _fdh.GetBFD(_cItem.address, _configData);
                        return rowData;
                    }
                    else if (_cItem.Header.Equals("Delete Invalid Rows"))
                    {
                        // The grid is resolved from the menu item's address, so invalid rows are
                        // removed only from the grid the menu was opened on.
                        BFD bfd = _fdh.GetBFD(_cItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (_cItem.Header.Equals("Insert"))
                    {
                        this.RowInsertProcess();
                    }
                }
            }
            return null;
        }
        private void RowInsertProcess()
        {
            return;
        }
        #endregion
        #region Transaction Process
        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }
        #region Valid Transaction
        /// <summary>
        /// Runs checks in a fixed order and stops at the first failure: base checks, branch,
        /// header, body, pending id, bill-adjustment values, then amount adjustment. It returns
        /// true only when all of them pass, and it shows no message of its own.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                // The branch is checked by the Id of the master value stored under the header's
                // BranchId column.
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
                {
                }
                else
                    return false;
                if (_valHel.HeaderValidation(_configData, _configData._headerData))
                {
                }
                else return false;
                if (_valHel.BodyValidation(_configData))
                {
                }
                else
                    return false;
                if (_valHel.CheckPendingIdExistsOrNot(this.FMData, _configData))
                {
                }
                else return false;
                if (_valHel.BAValuesValidation(_configData))
                {
                }
                else
                    return false;
                if (_valHel.AmountAdjustValidation(_configData))
                {
                    return true;
                }
                else
                    return false;

            }
            else
                return false;
        }
        /// <summary>
        /// Adds the financial-account, inventory-posting and pending set-off checks on top of
        /// ValidTransaction, each given screenFunctionalityList. Save and update both call this
        /// method, so a check added here applies to both paths.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                }
                else
                    return false;
                if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                {
                }
                else
                    return false;
                if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Checks SAC codes in the B1 rows, but only when B1 has columns. A non-empty SAC that does
        /// not start with "99" shows a message naming the row and returns false. An empty SAC
        /// passes. Example: SAC "123" on the third row (index 2) reports Row No '3' and returns
        /// false.
        /// </summary>
        private bool ValidateHSNSAC()
        {
            bool isValid = true;
            BFD _itemBfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            if (_itemBfd.bodyColsList != null)
            {
                // Contains, not equality, so any B1 column whose name includes SACId turns the
                // check on.
                if (_itemBfd.bodyColsList.Where(x => x.ColumnName.Contains(FCols.SACId.ToString())).ToList().Count > 0)
                {
                    // The rows are copied into a List, so the checks below read a snapshot of the
                    // grid.
                    List<FTransDynamicData> f_Items = new FIDevExpHelper().GetBodyDataSource(_itemBfd).ToList();
                    if (f_Items != null && f_Items.Count > 0)
                    {
                        for (int _lD = 0; _lD < f_Items.Count; _lD++)
                        {
                            if (f_Items[_lD]._MyDict.ContainsKey(FCols.SACId.ToString()))
                            {
                                if (!string.IsNullOrEmpty(f_Items[_lD].GetStringTValue(FCols.SACId.ToString())))
                                {
                                    if (f_Items[_lD].GetStringTValue(FCols.SACId.ToString()).StartsWith("99"))
                                    {
                                        isValid = true;
                                    }
                                    else
                                    {
                                        // rowNo is the 1-based position shown to the user, so
                                        // index 0 is row 1.
                                        int rowNo = _lD + 1;
                                        _msgh.MessageBox(MessageType.Message, "Assigned SAC Not Valid.Please Assign Valid SAC.\n SAC Must Start With '99' Only." +
                                            "\n In Body, Row No '" + rowNo + "'");
                                        return false;
                                    }
                                }
                                else
                                {
                                    isValid = true;
                                }
                            }
                            else
                            {
                                // A row whose dictionary lacks the SACId key ends the loop and
                                // returns true at once, so the rows after it are not checked.
                                return true;
                            }
                        }
                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// When the header HasLR value is exactly 0, the B2 body must hold at least one row, or a
        /// message is shown and false returned. Any nonzero HasLR skips the check and returns true.
        /// A null data source counts the same as an empty one.
        /// </summary>
        private bool ValidateSecondBody()
        {
            if (_configData._headerData.GetLongTValue(FCols.HasLR.ToString()) == 0)
            {
                BFD _itemBfd = new FIDevExpHelper().GetBFD(FTabs.B2.ToString(), _configData);
                ObservableCollection<FTransDynamicData> itemsData = new FIDevExpHelper().GetBodyDataSource(_itemBfd);
                if (itemsData != null && itemsData.Count > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "Please enter atleast one LRNo and TotalLots in 'LR Details' body.");
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region Save Transaction
        /// <summary>
        /// The screen is cleared only when SaveProcess reports success, but the return value is 1
        /// either way.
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
        /// Returns true only when ValidateMasterTransaction passes and SavingTransaction returns an
        /// empty string. A non-empty result shows a generic message and returns false. A failed
        /// validation returns false with no message from this method.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidateMasterTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // When HasLR is above 0 the B2 body is enabled again after the save. This
                    // undoes the read-only state that BillValueCalculation puts on B2 under the
                    // same condition.
                    if (_configData._headerData.GetLongTValue(FCols.HasLR.ToString()) > 0)
                    {
                        BFD _itemBfd2 = new FIDevExpHelper().GetBFD(FTabs.B2.ToString(), _configData);
                        new FIDevExpHelper().EnableDevExpBodyByBFD(_itemBfd2);
                    }
                    // The post-save message runs before the caller's TransClearProcess, so it
                    // still sees the saved voucher's data.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Message, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Builds one query from the view model's common query and passes it to the database helper
        /// with the view model's transaction id, the menu item id and the voucher method.
        /// SaveProcess reads an empty returned string as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder queryStrBuilder = new StringBuilder();
            string mainTransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            queryStrBuilder.AppendLine(mainTransQuery);
            return new GetDataBaseResultHelper().TransactionSaveProcess(queryStrBuilder.ToString(), this._viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        #endregion
        #region EditTransaction
        /// <summary>
        /// Editing is allowed only when the base check passes and the e-invoice helper accepts an
        /// "edit". Because &amp;&amp; short-circuits, the helper is never called when the base
        /// check fails. The e-invoice check uses the id stored in _configData, not the editTransId
        /// argument.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId) && _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, operationType: "edit", _configData))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Resets the screen after a save, print or reprint. It clears the e-invoice and e-waybill
        /// values keyed by PartyId, clears the transaction through the view model and makes
        /// TotalLots editable again, since BillValueCalculation makes it read-only for a NewRef
        /// pending id. It then reapplies branch preferences, which only assign defaults when both
        /// the edit and view ids are 0.
        /// </summary>
        public virtual void TransClearProcess()
        {
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, FCols.PartyId.ToString());
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            EnableReadonlyColumn(CYRARELColNames.TotalLots.ToString());
            SetBranchPreferences();
        }
        #endregion
        #region Update Transaction
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled only when an edit id above 0 is present
            // after the base edit has run.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        /// <summary>
        /// The screen is refreshed only after a successful update. The return value is 0 in both
        /// cases.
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
        /// Requires an edit id above 0, a full ValidateMasterTransaction pass and the edit
        /// process's pre-update check, evaluated left to right with short-circuit. A reason window
        /// then opens, and the update goes ahead only with a reason above 0 and non-empty comments.
        /// Example: reason 2 with blank comments returns false with no message.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updater = new FTransUpdateHelper();
            if (this._configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction() &&
                 new FusilTransEditProcess().CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, this._configData._editTransDetails.EditCatogery))
            {
                var comrsnWin = updater.UpdateTransactionReasonProcess();
                if (comrsnWin.Reason > 0 && !string.IsNullOrEmpty(comrsnWin.Comments))
                {
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, this.screenFunctionalityList, this.FMData, comrsnWin);
                    // The database helper gets the prepared query, the edit id and the menu item
                    // id. An empty result is success, and anything else shows the generic message.
                    string dbResult = new GetDataBaseResultHelper().TransactionUpdateProcess(query,
                        _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(dbResult))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else { _msgh.MessageBox(MessageType.Message, "Please check the entered values."); }
                }
            }
            return false;
        }

        #endregion
        #region Print
        /// <summary>
        /// Updates, then prints with mode 1 and refreshes, all only if the update succeeded.
        /// Reprints use mode 2 instead.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        public override void PrintDesignTransaction()
        {
            new FusilTransPrintProcess().PrintDesignProcess(this, FMData, FusilPrintMode.AddNew, _configData);
        }
        /// <summary>
        /// Saves first. Printing and clearing happen only when the save succeeded and the view
        /// model confirms the new transaction id, series and number. It always returns true, so the
        /// result does not tell callers whether anything printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// A voucher already open in view (ViewTransId above 0) prints at once in mode 2 and the
        /// screen is refreshed. Otherwise a selection process runs, and printing and clearing
        /// follow only when it returns above 0.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion
        #region Cancel     
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window writes the chosen id straight into _viewModel._transId through the out
        /// argument, so the view model's id changes even when nothing is cancelled. Cancelling goes
        /// ahead only for an id above 0 that passes the e-invoice "cancel" check. The window's
        /// series, number, reason and details are passed on, screens stays null and no extra
        /// queries are sent.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] screens = null;
            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            V2CancelTransWindow win2 = cancelHelper.CancelTransactionProcess(this._configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), this.FMData,
                out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, operationType: "cancel"))
            {
                return cancelHelper.CancelMechanism(this, screens, _configData, _viewModel._transId, win2.VoucherSeries, win2.VoucherNo, FMData, this._configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(),
                        screenFunctionalityList, otherQueries: string.Empty, reason: win2.Reason, details: win2.Details, showWindow: showWindow);
            }
            return 0;
        }
        #endregion
        #region Delete
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Works like cancel but with the delete window and the e-invoice "delete" check. The check
        /// also receives _configData here, and the chosen id overwrites _viewModel._transId in the
        /// same way.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] screens = null;
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow win2 = deleteHelper.DeleteTransactionProcess(this._configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(), this.FMData,
                out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, operationType: "delete", _configData))
            {
                return deleteHelper.DeleteMechanism(this, screens, _configData, _viewModel._transId, FMData, this._configData._headerData.GetStringTValue(FCols.VoucherType.ToString()).ToString(),
                        screenFunctionalityList, win2, showWindow: showWindow);
            }
            return 0;
        }
        #endregion
        #region View      
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed by the using block before the base ViewTransaction
            // runs.
            using (FusilTransViewProcess _ft = new FusilTransViewProcess(this))
            {
                _ft.ViewTransactionProcess(this.FMData, this._configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        #endregion
        #region Manual Voucher
        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag come back through out parameters straight
            // into the view model's fields.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo,
                out _viewModel.manualVoucher);
            return 0;
        }
        #endregion
        #region FGConfig
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, _configData, this);
            return true;
        }
        #endregion
        #endregion
        #region Validations
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        #endregion
        #region BodyRowEditEnding
        /// <summary>
        /// Builds the new row through the designer, and a null row is returned unchanged. Rows
        /// added to grids other than B1 get no account assignment here.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData rowData = _dh.NewRowData(bfd);
            if (rowData != null)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    // A new B1 row takes the header party as its BAccountId, keeping body
                    // rows tied to the header account.
                    rowData.AssignKeyValue(FinColNames.BAccountId.ToString(), this._configData._headerData.GetCMDTValue(FCols.PartyId.ToString()));
                }
            }
            return rowData;
        }
        #endregion
        #region DateChanged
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
        #region ValueChanged Events
        #region SetBranchPreferences
        /// <summary>
        /// This method is used to Assign Account and TaxClass Values according to BranchPreferences
        /// </summary>
        private void SetBranchPreferences()
        {
            // When the base menu item id is above 0 it replaces the screen's own id, so a derived
            // menu is matched like its base in every check below.
            int _menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                _menuItemId = FMData.BaseMenuItemId;
            }
            // Defaults are applied only to a new voucher, meaning both the edit id and the view id
            // are 0.
            if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0 && FMData != null)
            {
                #region AssignBranchPrefValues For Inputs

                if (_menuItemId.Equals(Convert.ToInt32(MenuIds.Purchases)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseCreditNotes))
                    || _menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseDebitNotes)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseReturns)) ||
                    _menuItemId.Equals(Convert.ToInt32(MenuIds.JobWorkDC_Inward)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.InwardDelivery))
                    || _menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseVoucher_WithoutInventory)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.RentalPurchaseVoucher)))
                {
                    // Preferences are fetched for the header branch id. Only PurchaseReturns then
                    // passes the first row's CashAccId and CashAccIdName to
                    // CheckHeaderValueAndAssign for PartyId. The other input menus fetch the table
                    // but assign nothing in this method. An empty or null table is skipped.
                    DataTable _BrachPrefData = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    if (_BrachPrefData != null && _BrachPrefData.Rows.Count > 0)
                    {
                        if (_menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseReturns)))
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.PartyId.ToString(), _BrachPrefData.Rows[0]["CashAccId"].ToString(), _BrachPrefData.Rows[0]["CashAccIdName"].ToString(), _configData._headerData);
                        }
                    }
                }
                #endregion

                #region AssignBranchPrefValues For Outputs
                else if (_menuItemId.Equals(Convert.ToInt32(MenuIds.Sales)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.SalesCreditNotes))
                        || _menuItemId.Equals(Convert.ToInt32(MenuIds.SalesDebitNotes)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.SalesReturns)) ||
                        _menuItemId.Equals(Convert.ToInt32(MenuIds.JobWorkDC_Outward)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.OutwardDelivery)))
                {
                    // This is the output counterpart of the input branch. Only SalesReturns takes
                    // the first row's cash account into PartyId.
                    DataTable _BrachPrefData = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    if (_BrachPrefData != null && _BrachPrefData.Rows.Count > 0)
                    {
                        if (_menuItemId.Equals(Convert.ToInt32(MenuIds.SalesReturns)))
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.PartyId.ToString(), _BrachPrefData.Rows[0]["CashAccId"].ToString(), _BrachPrefData.Rows[0]["CashAccIdName"].ToString(), _configData._headerData);
                        }
                    }
                }
                #endregion
                // For every new voucher the tax class is reassigned from the account's state,
                // whichever menu branch above ran, or even if none did.
                _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
            }
            if (_menuItemId.Equals(Convert.ToInt32(MenuIds.Sales)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.Purchases))
                || _menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseReturns)) ||
                _menuItemId.Equals(Convert.ToInt32(MenuIds.SalesReturns)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.PurchaseVoucher_WithoutInventory)) || _menuItemId.Equals(Convert.ToInt32(MenuIds.OutwardDelivery)))
            {
                // This check runs regardless of the new-voucher test, so it also applies when
                // editing or viewing. The null-conditional chain counts a missing value, a missing
                // master or an Id of 0 all as 0, and any of these gets the NewRef default for the
                // listed menus.
                if ((_configData._headerData.GetValue(FCols.PendingType.ToString())?.CommonMst?.Id ?? 0) == 0)
                {
                    _configData._headerData.AssignKeyValue(FCols.PendingType.ToString(), Convert.ToInt64(MstIdsEnum.NewRef));
                }
            }
        }
        #endregion
        /// <summary>
        /// Acts when a control loses focus, split by address prefix: "H" for header controls and
        /// "B" for body grids. The base handler always runs at the end, including when columnData
        /// is null.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // The header PartyId is read before any case below changes the header, and the
                    // AccountId case passes it to GetHeaderPartyDetails as the previous party.
                    long _prevPartyId = _configData._headerData.GetLongTValue(FCols.PartyId.ToString());
                    switch (columnData.ColumnName)
                    {
                        // A date change recalculates every B1 row with tax rates and then runs the
                        // tax-class tax calculation. Unlike TaxClassId, it does not recalculate
                        // the bill value.
                        case "Date":
                            BFD _itemsBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            _finCalHelper.FinCalculationsForAllRows(_itemsBfd, _configData._headerData, true);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            break;
                        case "BranchId":
                            SetBranchPreferences();
                            break;
                        case "TaxClassId":
                            BFD _billBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            _finCalHelper.FinCalculationsForAllRows(_billBfd, _configData._headerData, true);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _finCalHelper.CalculateBillValue(_billBfd, _configData);
                            break;
                        case "RoundoffType":
                            BFD _bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            _finCalHelper.CalculateBillValue(_bfd, _configData);
                            // Amount is set to the negated header Roundoff after
                            // CalculateBillValue, so it reads whatever Roundoff that call leaves.
                            // Example: Roundoff 0.40 gives Amount -0.40.
                            _configData._headerData.AssignKeyValue(FinColNames.Amount.ToString(), -_configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
                            break;
                        // The tax class is reassigned and the party copied to every B1 row before
                        // the rows are recalculated, so the row calculations see the new tax class
                        // and account. The bill value is recalculated last, after the taxes.
                        case "AccountId":
                            _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                            SetHAccountIdToBody();
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyId.ToString());
                            _finCalHelper.GetHeaderPartyDetails(_configData._headerData, _prevPartyId);
                            BFD _itembfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            _finCalHelper.FinCalculationsForAllRows(_itembfd, _configData._headerData, true);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _finCalHelper.CalculateBillValue(_itembfd, _configData);
                            break;
                        case "BvBfrRoundoff":
                            BFD _BillBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            _finCalHelper.CalculateBillValue(_BillBfd, _configData);
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    // Body edits use the grid named by the column's own address. When rowData is
                    // null nothing happens apart from the base call.
                    BFD _bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        // The contra account id is captured before any handler changes it and is
                        // passed to GetContraAccBal as the prior value.
                        long _preContraaccId = rowData.GetLongTValue(FinColNames.ContraAccountId.ToString());
                        switch (columnData.ColumnName)
                        {
                            case "Amount":
                                _finCalHelper.FinCalculations(_bfd, rowData, _configData._headerData, taxRates: true, false);
                                _finCalHelper.CalculateBillValue(_bfd, _configData);
                                break;
                            case "BccountId":
                            // All four account-type columns share one path. The sub-ledger choices
                            // are refreshed first, then the row is recalculated with property
                            // lookups, then come the bill value, the contra balance and the
                            // account type.
                            case "AccountId":
                            case "Party":
                            case "ContraAccountId":
                                GetRequiredSubLedgersList(_bfd, rowData);
                                _finCalHelper.FinCalculations(_bfd, rowData, _configData._headerData, taxRates: true, property: true);
                                _finCalHelper.CalculateBillValue(_bfd, _configData);
                                _finCalHelper.GetContraAccBal(rowData, _preContraaccId);
                                _finCalHelper.SetAccTypeIdByDataBase(rowData);
                                break;
                            // Debit and Credit stay mutually exclusive, and DrCrSum holds debit as
                            // a positive number. Example: Credit 50 then Debit 80 leaves Credit 0
                            // and DrCrSum 80. Entering Debit 0 leaves both Credit and DrCrSum
                            // unchanged.
                            case "Debit":
                                decimal currProfileDetDeb = rowData.GetDecimalTValue(FinColNames.Debit.ToString());
                                if (rowData.GetDecimalTValue(FinColNames.Credit.ToString()) > 0 && currProfileDetDeb > 0)
                                {
                                    rowData.AssignKeyValue(FinColNames.Credit.ToString(), 0m);
                                }
                                if (currProfileDetDeb > 0)
                                {
                                    rowData.AssignKeyValue(FinColNames.DrCrSum.ToString(), currProfileDetDeb);
                                }
                                FusilDesignerHelper _fh = new FusilDesignerHelper();
                                // The header RoundOff value is passed to CalculateInCCColsByData
                                // before the bill value is recalculated.
                                _fh.CalculateInCCColsByData(_bfd, _configData._headerData.GetDecimalTValue(FCols.RoundOff.ToString()), rowData);
                                _finCalHelper.CalculateBillValue(_bfd, _configData);
                                break;
                            case "Credit":
                                // This mirrors Debit, but DrCrSum stores the credit as a negative
                                // number. Example: Credit 120 zeroes a positive Debit and sets
                                // DrCrSum to -120.
                                decimal currProfileDetCre = rowData.GetDecimalTValue(FinColNames.Credit.ToString());
                                if (rowData.GetDecimalTValue(FinColNames.Debit.ToString()) > 0 && currProfileDetCre > 0)
                                {
                                    rowData.AssignKeyValue(FinColNames.Debit.ToString(), 0m);
                                }
                                if (currProfileDetCre > 0)
                                {
                                    rowData.AssignKeyValue(FinColNames.DrCrSum.ToString(), (currProfileDetCre * -1));
                                }
                                FusilDesignerHelper _fh1 = new FusilDesignerHelper();
                                _fh1.CalculateInCCColsByData(_bfd, _configData._headerData.GetDecimalTValue(FCols.RoundOff.ToString()), rowData);
                                _finCalHelper.CalculateBillValue(_bfd, _configData);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// This Method is used to Get SubLedgers list By Assigned contra account id for  
        /// Filling SubLedger Combobox
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        public void GetRequiredSubLedgersList(BFD bfd, FTransDynamicData rowData)
        {
            // Nothing happens when the SubLedgerId column is absent or hidden, or when rowData is
            // null.
            TransColumnPropertiesData _slCol = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FinColNames.SubLedgerId.ToString())).FirstOrDefault();
            if (_slCol != null && !_slCol.IsHidden)
            {
                if (rowData != null)
                {
                    // The contra account id decides the list. An id above 0 loads matching
                    // sub-ledgers, and 0 or below sets an empty list.
                    long _contraAccId = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
                    if (_contraAccId > 0)
                    {
                        // Selects active masters (Inactive 0, GroupId 0) listed in
                        // ApplicableSubLedgers for this contra account.
                        string query = "select * from Mst \r\nwhere MstId In(select SubLedgerId from dbo.ApplicableSubLedgers Where MstId = '" + _contraAccId + "')" +
                            "\r\nand Inactive = 0 and GroupId =0";
                        List<CommonMstData> _subCloseLedgerList = new List<CommonMstData>();
                        DataTable _dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (_dataTable != null && _dataTable.Rows.Count > 0)
                        {
                            for (int i = 0; i < _dataTable.Rows.Count; i++)
                            {
                                // Each combo item copies Name, MstId, Code and Description from
                                // the row, and its Tag holds the contra id the list was built for.
                                CommonMstData _cData = new CommonMstData();
                                _cData.Name = _dataTable.Rows[i]["Name"].ToString();
                                _cData.Id = Convert.ToInt64(_dataTable.Rows[i]["MstId"]);
                                _cData.Code = _dataTable.Rows[i]["Code"].ToString();
                                _cData.Description = _dataTable.Rows[i]["Description"].ToString();
                                _cData.Tag = _contraAccId.ToString();
                                _subCloseLedgerList.Add(_cData);
                            }
                            // The combo is filled only when the query returns rows. With no rows,
                            // the previous items stay in place.
                            new FIDevExpHelper().AddComboItemToComboBoxList(bfd, FinColNames.SubLedgerId.ToString(), _subCloseLedgerList);
                        }
                    }
                    else
                    {
                        new FIDevExpHelper().AddComboItemToComboBoxList(bfd, FinColNames.SubLedgerId.ToString(), new List<CommonMstData>());
                    }
                }
            }
        }
        /// <summary>
        /// This method is used to Get BfdData And ItemsData And Assign HAcc id to BAcc id
        /// </summary>
        private void SetHAccountIdToBody()
        {
            // Every existing B1 row's BAccountId is overwritten with the header PartyId master
            // value. New rows get the same value in DataGridRowEditEnding.
            BFD _itemBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> f_Items = new FIDevExpHelper().GetBodyDataSource(_itemBfd);
            for (int i = 0; f_Items.Count > i; i++)
            {
                f_Items[i].AssignKeyValue(FinColNames.BAccountId.ToString(), this._configData._headerData.GetCMDTValue(FCols.PartyId.ToString()));
            }
        }
        #endregion
        #region CheckBox Events
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only header checkboxes are handled, and B1 is looked up once for all the cases.
                if (columnData.Address.StartsWith("H"))
                {
                    BFD _itemsBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                    switch (columnData.ColumnName)
                    {
                        case "Inclusive":
                            // Inclusive first runs FinCalculations with the header data as both
                            // the row and the header. All B1 rows and the bill value are
                            // recalculated only when B1 has at least one row.
                            this._finCalHelper.FinCalculations(_itemsBfd, this._configData._headerData, this._configData._headerData, true, false);
                            List<FTransDynamicData> f_Items = new FIDevExpHelper().GetBodyDataSource(_itemsBfd).ToList();
                            if (f_Items != null && f_Items.Count > 0)
                            {
                                this._finCalHelper.FinCalculationsForAllRows(_itemsBfd, _configData._headerData, taxRates: true);
                                this._finCalHelper.CalculateBillValue(_itemsBfd, _configData);
                            }
                            break;
                        case "IsEInvoice":
                            // Ticking IsEInvoice fetches the party details and the tax-class
                            // description. Clearing it assigns the party details through
                            // TransReqValsHelper instead.
                            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                            {
                                _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.PartyId.ToString());
                                _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                            }
                            else
                            {
                                new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, FCols.PartyId.ToString());
                            }
                            break;
                        case "IsEWaybill":
                            // The e-invoice and e-waybill columns are added to the header
                            // dictionary before the defaults are filled, and the stored e-waybill
                            // values are replaced by the result.
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            this._eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyId.ToString());
                            break;
                        case "RCM":
                            // Toggling RCM only recalculates the bill value of B1.
                            this._finCalHelper.CalculateBillValue(_itemsBfd, _configData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        #endregion
        #region ButtonClick Evnts
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            if (columnData != null)
            {
                BFD _itemsBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    // Only header buttons are handled. Each case opens its own window or process,
                    // and the base ButtonProcess runs afterwards in every case.
                    switch (columnData.ColumnName)
                    {
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "PC":
                            // Party creation returns a configuration that replaces the shared
                            // _configData, so every later call works on the returned object.
                            this._configData = new FusilTransHelper().PartyCreationProcess(_configData);
                            break;
                        case "StandingInstructions":
                            StandingInstructionProcess();
                            break;
                        case "EWaybillDetails":
                            bool _isNavigate = false;
                            // The current e-waybill values and the view transaction id go in, and
                            // the returned dictionary replaces the stored one.
                            this._eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out _isNavigate);
                            break;
                        default:
                            break;
                    }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }
        #region DAButton
        #region EnableReadOnly
        /// <summary>
        /// Makes a header control read-only. It does nothing when the header has no value, or no UI
        /// element, for colName. BillValueCalculation uses it for TotalLots.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            FTransValuesData f_trData = this._configData._headerData.GetValue(colName);
            if (f_trData != null && f_trData.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(f_trData.Element);
            }
        }
        /// <summary>
        /// The opposite of ReadonlyColumn, with the same no-op when the value or element is
        /// missing. TransClearProcess uses it to unlock TotalLots.
        /// </summary>
        private void EnableReadonlyColumn(string colName)
        {
            FTransValuesData f_trData = this._configData._headerData.GetValue(colName);
            if (f_trData != null && f_trData.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnlyFalse(f_trData.Element);
            }
        }
        #endregion
        /// <summary>
        /// Builds a comma-separated pair of pending type ids for the bills adjustment window.
        /// Purchase-side menus get OnAccount and OnAccountDebit, and sales-side menus get Advance
        /// and AdvanceCredit. Menus not listed, PurchaseVoucher_WithoutInventory among them, leave
        /// the string empty, so no window opens.
        /// </summary>
        private void BAButtonProcess()
        {
            int _menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                _menuItemId = FMData.BaseMenuItemId;
            }
            string transTypeId = string.Empty;
            switch (_menuItemId)
            {
                case (int)MenuIds.Purchases:
                case (int)MenuIds.JobWorkDC_Inward:
                case (int)MenuIds.PurchaseCreditNotes:
                case (int)MenuIds.PurchaseDebitNotes:
                case (int)MenuIds.InwardDelivery:
                    // Each id is the integer value of the enum member, so the string reads as two
                    // numbers joined by one comma with no spaces.
                    transTypeId = Convert.ToInt32(PendingType.OnAccount).ToString();
                    transTypeId = transTypeId + "," + Convert.ToInt32(PendingType.OnAccountDebit).ToString();
                    break;
                case (int)MenuIds.Sales:
                case (int)MenuIds.JobWorkDC_Outward:
                case (int)MenuIds.SalesCreditNotes:
                case (int)MenuIds.SalesDebitNotes:
                    transTypeId = Convert.ToInt32(PendingType.Advance).ToString();
                    transTypeId = transTypeId + "," + Convert.ToInt32(PendingType.AdvanceCredit).ToString();
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(transTypeId))
            {
                // After the adjustment window's constructor returns, the bill value is
                // recalculated and branch and party may be locked. The window is disposed when the
                // using block ends.
                using (FBillsAdjustments _bill = new FBillsAdjustments(_configData._headerData, transTypeId.ToString(), _configData._editTransDetails))
                {
                    BFD _itemsBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _finCalHelper.CalculateBillValue(_itemsBfd, _configData);
                    ReadOnlyBARelatedColumns();
                }
            }
        }
        private void ReadOnlyBARelatedColumns()
        {
            // Once any amount is adjusted against bills (Adjusted above 0), branch and party
            // are disabled so the adjustment cannot drift away from its party.
            if (this._configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()) > 0)
            {
                this._fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                this._fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.PartyId.ToString());
            }
        }
        /// <summary>
        /// The window receives the header data and edit details, and it is disposed straight after
        /// construction because the using block is empty.
        /// </summary>
        private void StandingInstructionProcess()
        {
            using (AccStandingInstructionUC vUCWin = new AccStandingInstructionUC(_configData._headerData, _configData._editTransDetails))
            {
            }
        }
        /// <summary>
        /// Same pattern as standing instructions: the window is constructed with the header data
        /// and edit details and disposed at once.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC vUCWin = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {
            }
        }
        #endregion
        #endregion
        #region TransConfig
        /// <summary>
        /// Builds fresh columns from CYRARELScreenConfigData without the role overrides the
        /// constructor applies.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        /// <summary>
        /// Same call as the config button, so restoring returns the same column set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new CYRARELScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(), this);
        }
        #endregion
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Sub-windows get their columns from FinScreenConfigData for the menu id supplied by
            // the caller, not this screen's own id.
            return new FinScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(), this);
        }
        #region BodyValuesFr Browse
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId,
            string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId);
        }
        /// <summary>
        /// Only B1 rows are handled. The row is recalculated without tax-rate lookup but with
        /// property lookups, then DrCrSum is split back into Debit or Credit. Example: DrCrSum -75
        /// sets Credit to 75 and DrCrSum 0 sets neither. The account type is then set from the
        /// database.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId)
        {
            if (bfd.address.Equals(FTabs.B1.ToString()))
            {
                this._finCalHelper.FinCalculations(bfd, rowData, this._configData._headerData, taxRates: false, property: true);

                decimal drCrSum = rowData.GetDecimalTValue(FinColNames.DrCrSum.ToString());
                if (drCrSum > 0)
                {
                    rowData.AssignKeyValue(FinColNames.Debit.ToString(), drCrSum);
                }
                if (drCrSum < 0)
                {
                    rowData.AssignKeyValue(FinColNames.Credit.ToString(), Math.Abs(drCrSum));
                }
                _finCalHelper.SetAccTypeIdByDataBase(rowData);
            }
        }
        #endregion
        #region Bill Value
        /// <summary>
        /// Runs the B1-specific steps when the grid address is B1, while the TotalLots rule below
        /// applies to every grid. The base calculation always runs last.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (bfd.address != null)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    this._finCalHelper.CalculateBillValue(bfd, _configData);
                    _finCalHelper.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.PartyId.ToString()));
                    // The party details are refreshed before the bill-adjustment lock, which
                    // checks the header Adjusted amount.
                    ReadOnlyBARelatedColumns();
                    // When HasLR is above 0, the B2 body is cleared (the edit id is passed along)
                    // and made read-only. SaveProcess enables it again after a save.
                    if (_configData._headerData.GetLongTValue(FCols.HasLR.ToString()) > 0)
                    {
                        BFD _itemBfd = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
                        _dexph.ClearBodyDataSource(_itemBfd,_configData._editTransDetails._EditTransId);
                        _dexph.ReadonlyDevExpBodyByBFD(_itemBfd);
                    }
                }
            }
            // A PendingId equal to the NewRef pending type makes TotalLots read-only, and
            // TransClearProcess makes it editable again.
            if (_configData._headerData.GetIntTValue(FCols.PendingId.ToString()).Equals(Convert.ToInt32(PendingType.NewRef)))
            {
                ReadonlyColumn(CYRARELColNames.TotalLots.ToString());
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion
        #region ImportFeatures
        public override int ImportColumns()
        {
            new FusilImportProcess().ImportColumnsProcess(this.FMData, _configData);
            return 0;
        }
        /// <summary>
        /// The import runs, and closes win, before the base BrowseAndImport is called.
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
        /// Loads master data into all body grids from the import features stored in the view model,
        /// then prepares every B1 row. Each row gets a BAccountId, a full recalculation and a
        /// DrCrSum, and the updated rows are bound back to the B1 grid.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD _itemBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> f_Items;
            new FusilImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), this._viewModel._ifd);
            f_Items = new FIDevExpHelper().GetBodyDataSource(_itemBfd);
            for (int i = 0; i < f_Items.Count(); i++)
            {
                // The header party is read again on every iteration. When its Id is 0, the row
                // keeps its own BAccountId, which is assigned back to it.
                CommonMstData pid = this._configData._headerData.GetCMDTValue(FCols.PartyId.ToString());
                if (pid.Id == 0)
                {
                    pid = f_Items[i].GetCMDTValue(FinColNames.BAccountId.ToString());
                }
                f_Items[i].AssignKeyValue(FinColNames.BAccountId.ToString(), pid);
                _finCalHelper.FinCalculations(_itemBfd, f_Items[i], this._configData._headerData, taxRates: true, property: true);
                // DrCrSum comes from the Debit and Credit values after the recalculation. Credit
                // is applied second, so it wins when both are positive. Example: Debit 10 and
                // Credit 4 give DrCrSum -4. When both are 0, DrCrSum is left unchanged.
                decimal drval = f_Items[i].GetDecimalTValue(FinColNames.Debit.ToString());
                decimal crval = f_Items[i].GetDecimalTValue(FinColNames.Credit.ToString());
                if (drval > 0)
                {
                    f_Items[i].AssignKeyValue(FinColNames.DrCrSum.ToString(), drval);
                }
                if (crval > 0)
                {
                    f_Items[i].AssignKeyValue(FinColNames.DrCrSum.ToString(), (crval * -1));
                }
                _finCalHelper.SetAccTypeIdByDataBase(f_Items[i]);
            }
            _dexph.AssignItemSourceToDataGrid(_itemBfd, f_Items);
        }
        private void BrowseAndImportProcess(Window win)
        {
            FusilImportProcess _impProcess = new FusilImportProcess();
            // The import features are looked up by the screen's own MenuItemId, not by the base
            // menu id.
            ImportFeaturesData _importFeaturesData = new FusilImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (_importFeaturesData.headerList.Count() > 0)
            {
                // The import columns are built on FinScreenConfigData rather than the
                // CYRARELScreenConfigData the constructor uses.
                this._configData = _impProcess.TransactionImportColumnsPreparation(_importFeaturesData,
                    new FinScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                // A non-empty result redesigns the screen, and an empty result refreshes it
                // instead.
                string result = _impProcess.TransBrowseAndImportProcess(FMData, _configData, _importFeaturesData);
                if (!string.IsNullOrEmpty(result))
                {
                    ImportDesignProcess();
                    // _ifd is set after ImportDesignProcess because that call creates a new view
                    // model. Set earlier, the value would be lost, and the later calculation and
                    // save steps read it from the view model.
                    _viewModel._ifd = _importFeaturesData;
                    BFD _itemBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // After the redesign, the B1 grid is bound to the default view of its table.
                    _itemBfd.dgBody.ItemsSource = _itemBfd.dgBody.dt.DefaultView;
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Import Columns Not found.");
            }
            // The import window is closed on every path, including the error path.
            win.Close();
        }
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD _itemBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Body totals are carried to the header before the bill value is recalculated from B1.
            new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _finCalHelper.CalculateBillValue(_itemBfd, _configData);
            return 0;
        }
        /// <summary>
        /// Creates new validation helper, view model and designer instances, so earlier view model
        /// state is dropped. It then redesigns from the imported _configData and reapplies branch
        /// id and preferences the way the constructor does.
        /// </summary>
        private void ImportDesignProcess()
        {
            this._valHel = new FusilTransValidationHelper();
            this._viewModel = new FTransViewModel(FMData);
            this._dh = new FusilTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }
        public override int ImportSaveTransaction()
        {
            FusilImportProcess _importProcess = new FusilImportProcess();
            // The import save uses the same _ifd that BrowseAndImportProcess stored.
            _importProcess.ImportSaveProcess(this, _configData, this._viewModel._ifd);
            return 0;
        }
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList,
            FTransDynamicData rowData, BFD bfd)
        {
            // Exactly one column named Narration1 opens the narration window, and the row's
            // narration is written back only on OK.
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration1.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC narration = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration1.ToString()), FCols.Narration1.ToString());
                    if (narration.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration1.ToString(), narration._narrationData.Narration1);
                    }
                }
            }
            else
            {
                // Any other column set opens the general shortcuts window. Its OK handler is
                // attached before ShowDialog so it runs when OK is pressed, and the bill value is
                // recalculated only after OK.
                FIBodyShortcuts bdshrtct = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
                bdshrtct._cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(bdshrtct, _configData, bfd, this).ShortcutOkClickProcess);
                bdshrtct._cwin.ShowDialog();
                if (bdshrtct != null && bdshrtct._cwin.OKClicked)
                {
                    _finCalHelper.CalculateBillValue(bfd, _configData);
                }
            }
        }
        #endregion
        #region DraftTransaction
        /// <summary>
        /// An empty result from DraftSaveProcess means success. The out message is then shown and
        /// the screen refreshed. The return value is 1 regardless.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string msg = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out msg)))
            {
                _viewModel.GetDraftSaveMessage(msg, _configData);
                RefreshTransaction();
            }
            return 1;
        }
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string msg = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out msg)))
            {
                // Drafts print with voucherMethod as the print mode, whereas PrintTransaction
                // always passes 1.
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            // dvs is preset and then overwritten by the view model's out argument.
            dvs = "";
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        #endregion 
    }
}
