/*
 * Runs the entry screen for vehicle purchase, its DCNote and SCNote variants, and vehicle
 * transfer. The whole form lives in _configData: header values in _headerData, body grids found by
 * BFD lookups. The constructor builds and designs the form. Framework callbacks then branch on a
 * column's address prefix ("H" header, "B" body) and its name, and most edits end in row
 * calculation, then pre-roundoff bill value, then bill value and balance. Save, update, print and
 * delete run validation helpers first, hand results to save, delete or print helpers, then clear
 * or refresh the form. Import adds vehicle detail columns and nests each row's chassis details in
 * a sub-grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows.Markup;

using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_TransDesigner;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Import;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.ShortcutsHelper;
using PelbeRio.Transactions;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.OtherWindows;

namespace PelbeRio.ShowRoom.SRMasterTransaction
{
    //====================================================================================================================
    // SHOWROOM PURCHASE MATERIAL TRANSACTION
    //====================================================================================================================
    public class ShowRoomPurchaseMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// Validation helper used by ValidTransaction and by the invalid-row delete;
        /// ImportDesignProcess replaces it with a new instance.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Process helper that sets the header branch, applies branch preferences to inputs and
        /// runs the screen loading step.
        /// </summary>
        public LandevelTransProcess _oth;
        /// <summary>
        /// Designer that builds the window content and handles grid row creation, row-end
        /// validation, row delete and row modify.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// E-invoice helper: its edit/delete check guards ValidateEditTranaction and
        /// DeleteTransactionProcess, and it also fills e-waybill defaults and party details.
        /// </summary>
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// E-waybill values, refilled whenever AccountId, ToBranchId or the IsEWaybill check box
        /// changes; the EWaybillDetails button passes it in and takes back the returned dictionary,
        /// and TransClearProcess hands it to the clear step.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// Holds the transaction id, voucher series and number, manual voucher data and import
        /// settings shared by the save, print, delete and import steps; ImportDesignProcess swaps
        /// in a new instance, which drops those values.
        /// </summary>
        internal FTransViewModel _viewModel;
        internal AutoSR_ChassisNo _SRChassisNo;
        /// <summary>
        /// Grid helper for body data sources, BFD lookup inside nested chassis configurations,
        /// column collapse and transaction-type checks.
        /// </summary>
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Shows the error and information message boxes raised by the save, update, chassis and
        /// import paths.
        /// </summary>
        public MSGHelper _msgh;
        /// <summary>
        /// Loads the colour list for a body row's vehicle model.
        /// </summary>
        Auto_SR_Helper _sw;
        /// <summary>
        /// Chassis helper: runs the chassis number check that ends ValidTransaction and opens the
        /// chassis entry window for a body row.
        /// </summary>
        public AutoSR_CurrentStockHelper _asmcsh;
        /// <summary>
        /// Calculation helper behind the row, total and bill value recalculations in the event
        /// handlers.
        /// </summary>
        public AutoSR_CalculationHelper _asmCalHelper;
        /// <summary>
        /// Transaction helper used for the party details lookup and for party creation.
        /// </summary>
        public LandevelTransHelper _fth;
        #region TransactionInitialMethods

        /// <summary>
        /// Builds the form in a fixed order. The columns for the menu item come first and the
        /// role-based user settings are applied on top of them. Only then does Design render the
        /// window from the finished _configData. SetBranchPreferences reads the header branch, so
        /// it follows SetBranchId.
        /// </summary>
        public ShowRoomPurchaseMasterTransaction(LandevelMenuItemData fmData): base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _SRChassisNo = new AutoSR_ChassisNo();
            _dh = new LandevelTransDesigner(this);
            // An empty feature set (0) is the seed; GetTransactionColumns returns the object used
            // from here on.
            _configData = new FTransFeaturesData(0);
            AutoSRScreenConfigData csd = new AutoSRScreenConfigData();
            _configData = csd.GetTransactionColumns(FMData, _configData, this);
            FApplyScreenConfigHelper ascvm = new FApplyScreenConfigHelper();
            // Role settings are layered onto the column configuration for the logged-in user's
            // config role id.
            _configData = ascvm.ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }

        /// <summary>
        /// Runs the screen loading step with the current edit id and viewClicked before the
        /// framework's own Loaded handling.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // SR MODULE
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            // SR MODULE
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Row-end check delegated to the designer; a false return carries its reason in errorMsg.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        // Call at the time of Grid Row Added, just the row added to itemsource
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // The designer supplies the default values of the new row for the grid identified by
            // bfd.
            return _dh.NewRowData(bfd);
        }

        #endregion TransactionInitialMethods

        #region Internal Methods

        /// <summary>
        /// Applies branch defaults only to a fresh entry; when an edit id or a view id is set, the
        /// stored values are left alone. It is called from the constructor, after a save clears the
        /// form, when the header BranchId loses focus and after an import redesign.
        /// </summary>
        private void SetBranchPreferences()
        {
            if(FMData != null)
            {
                long _branchId = 0;
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // The branch comes from the HeaderBranch column; its Id goes to the input
                    // preference step, and the tax class is then chosen from the account's state
                    // in the same header.
                    CommonMstData objElement = _configData._headerData.GetCMDTValue(FCols.HeaderBranch.ToString());
                    _branchId = objElement.Id;
                    _oth.SetBranchPreferencesForInputs(_configData._headerData, _branchId);
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                }
            }
        }

        /// <summary>
        /// Replaces the whole window content with an interface freshly designed from _configData,
        /// so a column change in _configData shows only after Design runs again.
        /// </summary>
        public void Design()
        {
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        #endregion Internal Methods

        #region MethodOverrides

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches grid context menu items by their header text. Only "Delete" returns data, the
        /// result of RowDeleteProcess. "Delete Invalid Rows", "Modify", any other header, a null
        /// sender and a sender that is not a CustomMenuItem all end with null.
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
                        FTransDynamicData deletRows = _dh.RowDeleteProcess(item, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(item.address, _configData);
                        return deletRows;
                    }
                    else if (item.Header.Equals("Delete Invalid Rows"))
                    {
                        // Invalid rows are removed from the grid named by the menu item's address,
                        // which need not be the main Body grid.
                        BFD bfd = _fdh.GetBFD(item.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (item.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(item, _configData, this);
                    }
                }
            }
            return null;
        }

        #endregion MethodOverrides

        #region ValidateProperties

        // to set the MenuItemId for master process
        public override int MenuItemId { get; set; }

        /*====== Below methods are called in Save Process i.e., in SaveProcess Method ======
        ====== Validation for checking Valid Transaction ======*/

        public override bool ValidTransaction()
        {
            // Base checks run first. The && chain then stops at the first failure, so each later
            // check sees only data that passed the earlier ones: branch, header, body, bills
            // adjustment, amount adjustment, pending id, pending balance quantity and, last,
            // chassis numbers.
            if (base.ValidTransaction())
            {
               
                // The branch id is read from HeaderBranch, the same column SetBranchPreferences
                // uses.
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.HeaderBranch.ToString()).Id) &&
                    _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData) && 
                    _valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData) && 
                    _valHel.CheckPendingIdExistsOrNot(FMData, _configData) && _valHel.PendingBalanceQtyValidationNew(_configData) && 
                    _asmcsh.ChassisNosValidation(_configData))
                {
                    return true;
                }
            }
            return false;
        }

        // Validation method for Saving Process
        public bool ValidateMasterTransaction()
        {
            /* Checks for below Validation:
            Validations   ->  1) ValidTransaction --> (Branch, Header, Body, BA, TransSum, PendingRecords, PendingBV)
                              2) FaTrans Ledger Validation --> (FTrans Ledger data, FTrans Ledger amount) --> FinancialAccounts
                              3) InvTrans Validation --> (InvTrans Ledger data)
                              4) Pending,SetOff,Posting Validation, etc
                            */
            if (ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
            {
                // Reached only when ValidTransaction passes and then the financial account,
                // inventory posting and pending/set-off posting checks all pass, each given the
                // screen functionality list; both save and update are gated on this.
                return true;
            }
            return false;
        }

        #endregion ValidateProperties

        #region SaveProperties and Modified SaveTransaction Method

        /*====== Below methods are called in Save Process i.e., in SaveProcess Method ======
        ====== 2 Steps to Save the transaction ======* 
                 i) Data preparation for Inserting data in respective DataBase Tables, through FTransCommonQuery Public Function
                 ii) Save the Transaction by SavingTransaction Method by using Database Query */

        // 1) called in SaveTransaction method
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save, so a failed validation or save
            // leaves the entry on screen for correction; 1 is returned in both cases.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /*====== Below methods are the child methods for the above one --
        ====== Called in Save Process 
        * COMMON SAVE METHOD ======*/

        private bool SaveProcess(int voucherMethod)
        {
            // Nothing is saved unless the menu item is flagged as a user transaction and the full
            // validation passes; if either fails, this method returns false without a message of
            // its own.
            if (FMData.UserTransaction && ValidateMasterTransaction())
            {
                string retVal = this.SavingTransaction(voucherMethod);
                // Only an empty string counts as success. Example: a save helper returning ""
                // shows the after-save message and returns true, while null or any non-empty text
                // shows the generic error and returns false.
                if (retVal != null && string.IsNullOrEmpty(retVal))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        // 2) FTrans Save Query -- called in SaveProcess Method
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query from the view model is the whole save script. It is sent with the
            // current transaction id, the menu item id and the voucher method, and SaveProcess
            // tests the helper's returned text for emptiness.
            System.Text.StringBuilder mastrQuery = new System.Text.StringBuilder();
            string commonQuery = _viewModel.GetFTransCommonQuery(_configData,FMData, _configData.screenFunctionalityList);
            mastrQuery.AppendLine(commonQuery);
            if (!string.IsNullOrEmpty(mastrQuery.ToString()))
            {
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(mastrQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Resets the form after a save or print. E-invoice and e-waybill data are cleared against
        /// the party column, the view model clears the entry, and branch defaults are reapplied so
        /// the next entry starts with them.
        /// </summary>
        public virtual void TransClearProcess()
        {
            string id = FCols.AccountId.ToString();
            // VehicleTransfer, as either the own or the base menu id, keys these details by
            // ToBranchId instead of AccountId; the same switch recurs in the AccountId,
            // ToBranchId, IsEInvoice and IsEWaybill handlers.
            if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)) || FMData.BaseMenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)))
            {
                id = "ToBranchId";
            }
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, id);
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }

        #endregion SaveProperties and Modified SaveTransaction Method

        #region EditProperties

        /*====== Below methods are called in Update Process i.e., in UpdateProcess Method ======
        ====== 2 Steps to Update the transaction ======
         i) ValidateEditTranaction method -- For checking is validation edit transaction
         ii) UpdateTransaction -- For Update Mode Process
         */

        public override bool ValidateEditTranaction(long editTransId)
        {
            // Edit is allowed only when the base check passes and the e-invoice check in "edit"
            // mode returns true; the e-invoice check is skipped when the base check fails.
            if(base.ValidateEditTranaction(editTransId) && 
                _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData) == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// After the base edit load, a stored transaction gets its bills adjustment columns made
        /// read only. Its pending ids are refilled for user transactions, and its against-invoice
        /// number is restored.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _viewModel.ReadOnlyBARelatedColumns(_configData);
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
                // The key test skips screens whose header has no AgainstTransId column. When the
                // column exists and points at a transaction (Id above 0), its Name is copied into
                // SIInvNo so the invoice number box shows the linked invoice.
                if (_configData._headerData._MyDict.ContainsKey(AutoSR_TransCols.AgainstTransId.ToString()))
                {
                    CommonMstData objElement = _configData._headerData.GetCMDTValue(AutoSR_TransCols.AgainstTransId.ToString());
                    if (objElement.Id > 0)
                    {
                        _configData._headerData.AssignKeyValue(AutoSR_TransCols.SIInvNo.ToString(), objElement.Name);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The form is refreshed only after a successful update; 0 is returned either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        private bool UpdateProcess()
        {
            FTransUpdateHelper v2 = new FTransUpdateHelper();
            // Update needs an edit id above 0, the full save validation and the edit process's
            // pre-update check, evaluated left to right so that the pre-update check runs last.
            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow editWin = v2.UpdateTransactionReasonProcess();
                // The reason window must return a reason above 0 and non-empty comments;
                // cancelling or leaving either blank ends the update with false and no message.
                if (editWin.Reason > 0 && !string.IsNullOrEmpty(editWin.Comments))
                {
                    string retVal = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, editWin);
                    if (!string.IsNullOrEmpty(retVal))
                    {
                        string query = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(retVal, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // The update helper signals success with null or an empty string, and any
                        // other text is shown as the generic error. Unlike SaveProcess, a null
                        // return here counts as success.
                        if (string.IsNullOrEmpty(query))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints with mode 1, the same mode save-and-print uses; printing and refresh happen only
        /// when the update went through.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess bp = new LandevelTransPrintProcess();
                bp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion EditProperties

        #region PrintProperties

        /// <summary>
        /// Opens the print layout designer in reprint design mode for this menu item and form.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            LandevelTransPrintProcess bp = new LandevelTransPrintProcess();
            bp.PrintDesignProcess(this, FMData, LandevelPrintMode.ReprintDesign, _configData);
        }

        /// <summary>
        /// Prints only when the save succeeded and the view model confirms the saved id, series and
        /// voucher number, and clears the form after printing; true is returned in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess bp = new LandevelTransPrintProcess();
                bp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// A transaction open in view mode is printed directly and the form refreshed. Otherwise
        /// the reprint process picks a transaction, and an id above 0 is printed and the form
        /// cleared. Both branches print with mode 2.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                LandevelTransPrintProcess bp = new LandevelTransPrintProcess();
                bp.PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                TransReprintProcess rp = new TransReprintProcess();
                long transId = rp.ReprintTransactionProcess(FMData, _configData, this, showWindow);
                if (transId > 0)
                {
                    LandevelTransPrintProcess bp = new LandevelTransPrintProcess();
                    bp.PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }
            return true;
        }

        #endregion PrintProperties

        #region CancelProperties

        public override int CancelTransaction(bool showWindow)
        {
            return 1;
        }

        #endregion CancelProperties

        #region DeleteProperties

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete window is keyed by the header voucher number and writes the chosen id
        /// straight into _viewModel._transId through the out argument, so that field changes even
        /// when the delete stops later. Deletion goes ahead only for an id above 0 that passes the
        /// e-invoice check in "delete" mode, and the helper's result is returned; otherwise 0.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] docVouchers = null;
            FTransDeleteHelper dp = new FTransDeleteHelper();
            V2DeleteTransWindow deleteWin = dp.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData) == true)
            {
                return dp.DeleteMechanism(this, docVouchers, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, deleteWin, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// Same shape as delete: the cancel window fills _viewModel._transId. For an id above 0,
        /// the window's voucher series, number, reason and details go to CancelMechanism along with
        /// an empty string argument.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] docVouchers = null;
            FTransCancelHelper cp = new FTransCancelHelper();
            V2CancelTransWindow deleteWin = cp.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return cp.CancelMechanism(this, docVouchers, _configData, _viewModel._transId, deleteWin.VoucherSeries, deleteWin.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, "", deleteWin.Reason, deleteWin.Details, showWindow);
            }
            return 0;
        }

        #endregion DeleteProperties

        #region ViewProperties

        /// <summary>
        /// The view process is disposed by the using block before base.ViewTransaction runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            // SR MODULE
            using (LandevelTransViewProcess vp = new LandevelTransViewProcess(this))
            {
                vp.ViewTransactionProcess(FMData, _configData, this, showWindow);
                // For a viewed transaction the linked invoice's name is copied into SIInvNo, as
                // EditTransaction does for edits.
                if (_configData._editTransDetails._ViewTransId > 0)
                {
                    if (_configData._headerData._MyDict.ContainsKey(AutoSR_TransCols.AgainstTransId.ToString()))
                    {
                        CommonMstData objElement = _configData._headerData.GetCMDTValue(AutoSR_TransCols.AgainstTransId.ToString());
                        if (objElement.Id > 0)
                        {
                            _configData._headerData.AssignKeyValue(AutoSR_TransCols.SIInvNo.ToString(), objElement.Name);
                        }
                    }
                }
            }
            base.ViewTransaction(showWindow);
        }

        #endregion ViewProperties

        #region ManualVoucherProperties

        /// <summary>
        /// The manual voucher series, number and flag are stored in the view model's fields through
        /// out arguments.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        #endregion ManualVoucherProperties

        #region ConfigureTransactionProperties

        /*====== Below methods are called at the time of Configuring the Transaction ======
        ====== 2 Steps to Configure the transaction ======* 
                 i) ConfigureTransaction Method — Configure Mode (with parents row grid)
                 ii) GettransConfigBtnClick Method — Load Transaction configuration with UserColumnsPreference entries */

        public override bool ConfigureTransaction()
        {
            // Hands configure mode to the configuration helper with the current form and reports
            // true.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        #endregion ConfigureTransactionProperties

        #region Date Picker Properties
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }

        #endregion Date Picker Properties

        #region ComboBox Properties


        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }

        #endregion ComboBox Properties

        #region LostKeyboardProperties
       
        /// <summary>
        /// Recalculation on leaving a field. Header columns (address starting "H") act on the whole
        /// Body grid. Body columns (starting "B") act on the row that lost focus, in the grid named
        /// by the address. The two tests are independent, and the base handler runs afterwards in
        /// every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // Header changes work against the main Body grid.
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    // A date change recalculates every row, then the charges/deductions taxes,
                    // then the pre-roundoff bill value and finally bill value and balance; this
                    // row-to-total order recurs in the handlers below.
                    case "Date":
                        {
                            
                            _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        }
                    case "BranchId":
                        {
                            // A new branch reapplies the branch defaults for a fresh entry and
                            // clears chassis data tied to rowData.
                            SetBranchPreferences();
                            ClearChassisNos(rowData);
                            break;
                        }
                    case "AccountId":
                        {
                            // Account change: the tax class follows the account's state, the
                            // account is pushed into charges/deductions and payments, e-waybill
                            // defaults are refilled and party details are loaded by account id.
                            // Rows are then recalculated with the first flag false, where Date and
                            // PriceListId pass true.
                            _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                            _fdh.ChangeAccountIdInCDAndPay(_configData);
                            string fromColumnName = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)) || FMData.BaseMenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)))
                            {
                                fromColumnName = "ToBranchId";
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, fromColumnName);

                            _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                            _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, false, true, false);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        }

                    case "ToBranchId":
                        {
                            // Loads the locations of the chosen branch into ToLocationId, then
                            // refreshes the e-waybill defaults, since ToBranchId is the party
                            // column for VehicleTransfer.
                            _fdh.GetLocationsByBranch(columnData.ColumnName, AutoSR_TransCols.ToLocationId.ToString(), _configData._headerData);
                            string fromColumnName = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)) || FMData.BaseMenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)))
                            {
                                fromColumnName = "ToBranchId";
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, fromColumnName);
                            break;
                        }
                    case "ToLocationId":
                        {
                            // Loads the bins of the chosen location into ToBinId.
                            _fdh.GetBinsByLocation(columnData.ColumnName, AutoSR_TransCols.ToBinId.ToString(), _configData._headerData);
                            break;
                        }
                    case "PriceListId":
                        {
                            _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        }
                    case "TaxClass":
                        {
                            // A tax class change reruns the row calculations and the
                            // charges/deductions taxes before the totals.
                            _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, false, true, false);
                            _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        }
                    case "RoundoffType":
                        {
                            // Roundoff settings leave the rows alone and recompute only the two
                            // totals.
                            bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        }
                    case "BvBfrRoundoff":
                        {
                            // The pre-roundoff value itself was edited, so only the final bill
                            // value and balance are recomputed.
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        }
                }
            }
            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                // The BFD comes from the column's own address, so a body column resolves its own
                // grid for the row calculations.
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
               
                // Body handlers need the edited row; without one, nothing is recalculated.
                if (rowData != null)
                {
                    switch (columnData.ColumnName)
                    {
                        case "VehicleModelId":
                            {
                                // A new model loads its colours and HSN code into the row, then
                                // the row is recalculated with the first flag true, followed by
                                // the totals.
                                _sw.GetColoursbyVehicleModel(rowData, _configData);
                                _asmCalHelper.AssingVehicleHSNCodeToRow(rowData);
                                _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, true, true, false);
                                _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                                _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                                break;
                            }
                        case "VehicleColorId":
                            // Changing the colour clears any chassis data already attached to the
                            // row, without recalculation.
                            ClearChassisNos(rowData);
                            break;
                        case "Qty":
                            {
                                _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                                _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                                break;
                            }
                        case "Rate":
                            {
                                _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                                _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                                break;
                            }
                        case "DiscRate":
                            {
                                // A zero rate also zeroes the discount amount before
                                // recalculation. Example: changing DiscRate from 5 to 0 sets Disc
                                // to 0, so the row does not keep the old amount.
                                if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()).Equals(0))
                                {
                                    rowData.AssignKeyValue(FCols.Disc.ToString(), 0m);
                                }
                                _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                                _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                                _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                                break;
                            }
                        case "Disc":
                            // An entered discount amount is turned back into a rate against the
                            // row's gross, so the rate and the amount stay in step.
                            decimal disc = _asmCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FCols.Gross.ToString()));
                            rowData.AssignKeyValue(FCols.DiscRate.ToString(), disc);
                            _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "AddlDiscRate":
                            // Same rule for the additional discount: a zero AddlDiscRate clears
                            // AddlDisc first.
                            if (rowData.GetDecimalTValue(FCols.AddlDiscRate.ToString()).Equals(0))
                            {
                                rowData.AssignKeyValue(FCols.AddlDisc.ToString(), 0m);
                            }
                            _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "AddlDisc":
                            // The additional discount rate is derived from AfterDiscAmount, not
                            // Gross, so it applies on top of the first discount. Example: with
                            // Gross 1000 and AfterDiscAmount 900, an AddlDisc of 45 is converted
                            // using 45 and 900.
                            decimal addlDiscRate = _asmCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.AddlDisc.ToString()), rowData.GetDecimalTValue(FCols.AfterDiscAmount.ToString()));
                            rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), addlDiscRate);
                            _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "GMD":
                            // After-GMD values are recomputed for the row, but the totals only
                            // when CheckTransactionType on the edit details returns true.
                            _asmCalHelper.CalculateAfterGMDValues(rowData, _configData._headerData, bfd);
                            if (_dexph.CheckTransactionType(_configData._editTransDetails))
                            {
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                            }
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// A row's ChassisNo can hold a nested chassis grid configuration, which
        /// ImportCalculationProcess stores there. Only in that case is the nested Body grid
        /// emptied, using the edit id, and the ChassisNos summary text blanked; a plain value or
        /// null is left untouched.
        /// </summary>
        private void ClearChassisNos(FTransDynamicData rowData)
        {
            if (rowData.GetTValue(ChassisNoCols.ChassisNo.ToString()) != null)
            {
                if (rowData.GetTValue(ChassisNoCols.ChassisNo.ToString()) is FTransFeaturesData)
                {
                    FTransFeaturesData chassisData = (FTransFeaturesData)rowData.GetTValue(ChassisNoCols.ChassisNo.ToString());
                    BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), chassisData);
                    _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                    rowData.AssignKeyValue(AutoSR_TransCols.ChassisNos.ToString(), string.Empty);
                }
            }
        }

        #endregion LostKeyboardProperties

        #region ButtonProperties
      
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Button clicks: header buttons open their windows or run fill steps by column name, and
        /// the body ChassisNo button opens chassis entry for the row. The base handler runs after
        /// every path.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "SIFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "EWaybillDetails":
                            {
                                bool isUpdateQueryTrue = false;
                                // The e-waybill dictionary is passed in and replaced by the
                                // returned one, with the view id given for saved transactions.
                                _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData,
                                    _configData._editTransDetails._ViewTransId, out isUpdateQueryTrue);
                                break;
                            }
                        // Party creation returns a replacement configuration, which becomes
                        // _configData.
                        case "PartyCreation": _configData = _fth.PartyCreationProcess(_configData); break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "ChassisNo":
                            {
                                ChassiNoWindowClickProcess(rowData);
                                break;
                            }
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        

        private void CopyVNoFillProcess()
        {
            // Copies the transaction named by the header CopyVNo text into the current form.
            new CopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);
        }

        /// <summary>
        /// The base menu id, when above 0, decides the window type: purchase and DCNote use
        /// ChargesDeductions, SCNote uses ChargesDeductionsDup, and any other id opens nothing. The
        /// totals are recomputed inside the using block, after the window's constructor returns and
        /// before it is disposed.
        /// </summary>
        private void ChargesDeductionsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseDCNote)) || menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchase)))
            {
                using (FChargesDeductionsUC _wincd = new FChargesDeductionsUC(_configData._headerData,
                    System.Convert.ToInt32(FChargesDeductions.ChargesDeductions), _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            else if (menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseSCNote)))
            {
                using (FChargesDeductionsUC _wincd = new FChargesDeductionsUC(_configData._headerData,
                   System.Convert.ToInt32(FChargesDeductions.ChargesDeductionsDup), _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
        }

        /// <summary>
        /// Same menu-id choice as ChargesDeductionsProcess: the matching FChargesDeductions value
        /// is passed to the payments window, and the totals are recomputed before disposal.
        /// </summary>
        private void PaymentsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseDCNote)) || menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchase)))
            {
                using (FPayments _wincd = new FPayments(_configData._headerData, System.Convert.ToInt32(FChargesDeductions.ChargesDeductions), _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            else if (menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseSCNote)))
            {
                using (FPayments _wincd = new FPayments(_configData._headerData, System.Convert.ToInt32(FChargesDeductions.ChargesDeductionsDup), _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
        }

        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            // Fills the form from the invoice number typed in SIInvNo.
            new ASMAginstSIProcess().ASMAgainstInvoiceFillProcess(this, _configData._headerData.GetStringTValue(AutoSR_TransCols.SIInvNo.ToString()), FMData, _configData);
            // When the fill linked an invoice (AgainstTransId above 0), the totals are recomputed,
            // branch and account are locked read only, and the vehicle model, colour and type
            // header columns are collapsed. Without a link, nothing else changes.
            if (_configData._headerData.GetCMDTValue(FCols.AgainstTransId.ToString()).Id > 0)
            {
                _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                ReadonlyColumn(AutoSR_TransCols.BranchId.ToString());
                ReadonlyColumn(FCols.AccountId.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, AutoSR_TransCols.VehicleModelId.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, AutoSR_TransCols.VehicleColorId.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, AutoSR_TransCols.VehicleTypeId.ToString());
            }
        }

        /// <summary>
        /// Locks one header column; a missing value, or a value without a UI element, is skipped.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            FTransValuesData _ftVal = _configData._headerData.GetValue(colName);
            if (_ftVal != null && _ftVal.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(_ftVal.Element);
            }
        }

        /// <summary>
        /// Builds the pending types offered in the bills adjustment window as a comma-joined pair
        /// of enum numbers. SCNote gets the two credit types and every other menu id the two debit
        /// types; the base menu id decides when it is above 0.
        /// </summary>
        private void BAButtonProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            string typeOfBillName = string.Empty;
            if (menuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseSCNote)))
            {
                typeOfBillName = System.Convert.ToInt32(PendingType.OnAccountCredit).ToString();
                typeOfBillName = typeOfBillName + "," + System.Convert.ToInt32(PendingType.AutoOnAccountCredit).ToString();
            }
            else
            {
                typeOfBillName = System.Convert.ToInt32(PendingType.OnAccountDebit).ToString();
                typeOfBillName = typeOfBillName + "," + System.Convert.ToInt32(PendingType.AutoOnAccountDebit).ToString();
            }
            if (!string.IsNullOrEmpty(typeOfBillName))
            {
                // After the window, bill value and balance are recomputed with a separate
                // AutoCalculationHelper instance, and the bills adjustment columns are made read
                // only again.
                using (FBillsAdjustments wat = new FBillsAdjustments(_configData._headerData, typeOfBillName, _configData._editTransDetails))
                {
                    AutoCalculationHelper acalHel = new AutoCalculationHelper();
                    acalHel.CalculateBillValueAndBalance(_configData, null);
                    _viewModel.ReadOnlyBARelatedColumns(_configData);
                }
            }
        }

        private void DocumentAttachmentProcess()
        {
            // Only the window's construction and disposal happen here; this method reads no values
            // back.
            using (AccDocAttachmentUC _wincd = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {
            }
        }

        private void ChassiNoWindowClickProcess(FTransDynamicData rowData)
        {
            // The chassis window needs a quantity of at least 1. Example: a Qty of 0 or 0.5 shows
            // the information message instead.
            if (rowData.GetDecimalTValue(AutoSR_TransCols.Qty.ToString()) >= 1)
            {
                // The branch id passed on is read from the header BranchId column.
                long branchId = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
                _asmcsh.GetChassisWindow(FMData, rowData, branchId);
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Qty Should not be empty");
            }
        }

        #endregion ButtonProperties

        #region CheckBoxProperties

        /// <summary>
        /// Handles header check boxes; other check boxes only reach the base handler, which runs
        /// afterwards in every case.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Inclusive":
                        // Inclusive first recalculates with the header data standing in as the
                        // row. Only if the Body grid has rows does it then recalculate every row
                        // and both totals, so an empty grid skips the totals.
                        _asmCalHelper.AutoCalculations(bfd, _configData._headerData, _configData._headerData, false, true, false);
                        List<FTransDynamicData> _ftColl = _dexph.GetBodyDataSource(bfd).ToList<FTransDynamicData>();
                        if (_ftColl != null && _ftColl.Count > 0)
                        {
                            _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, false, true, false);
                            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                            _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
                        }
                        break;
                    case "IsEInvoice":
                        {
                            string fromColumnName = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)) || FMData.BaseMenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)))
                            {
                                fromColumnName = "ToBranchId";
                            }
                            // Turning e-invoice on gathers party details and the tax class
                            // description. Turning it off assigns party details through
                            // TransReqValsHelper instead, keyed by the same party column.
                            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                            {
                                _einHelper.PartyDetailsGettingProcess(_configData._headerData, fromColumnName);
                                _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                            }
                            else
                            {
                                new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, fromColumnName);
                            }
                            break;
                        }
                    case "IsEWaybill":
                        {
                            // The e-invoice and e-waybill columns are added to the header
                            // dictionary before the defaults are filled.
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            string fromColumnName = FCols.AccountId.ToString();
                            if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)) || FMData.BaseMenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehicleTransfer)))
                            {
                                fromColumnName = "ToBranchId";
                            }
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, fromColumnName);
                            break;
                        }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        #endregion CheckBoxProperties

        #region ConfigurationProperties

        /// <summary>
        /// The config button and restore both rebuild the column set from an empty feature set,
        /// without the role settings the constructor applies.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            AutoSRScreenConfigData csd = new AutoSRScreenConfigData();
            return csd.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            AutoSRScreenConfigData csd = new AutoSRScreenConfigData();
            return csd.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // iisTerms follows the screen's own menu id: purchase and DCNote give
            // ChargesDeductions, SCNote gives ChargesDeductionsDup, and any other id leaves 0. The
            // incoming menuItemId is replaced by the base menu id only when that is above 0.
            int iisTerms = 0;
            if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseDCNote)) || FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchase)))
            {
                iisTerms = System.Convert.ToInt32(FChargesDeductions.ChargesDeductions);
            }
            else if (FMData.MenuItemId.Equals(System.Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclePurchaseSCNote)))
            {
                iisTerms = System.Convert.ToInt32(FChargesDeductions.ChargesDeductionsDup);
            }
            if(FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            AutoSRScreenConfigData csd = new AutoSRScreenConfigData();
            return csd.GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, iisTerms);
        }

        #endregion ConfigurationProperties

        #region BodyValuesFillingProperties
        
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        /// <summary>
        /// For the main Body grid (tabId 0), the row gets its HSN code and a calculation whose
        /// flags depend on transactionType (non-empty: false, false, true; empty: true, true,
        /// true). Its chassis numbers are rebuilt from PendingVehicleIds and AgainstPendingType,
        /// and the HSN code is assigned again after those steps. On the charges/deductions taxes
        /// tab, that row's taxes are recalculated; other tabs are left unchanged.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, 
            string transactionType)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                _asmCalHelper.AssingVehicleHSNCodeToRow(rowData);
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, false, true);
                }
                else
                {
                    _asmCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, true, true, true);
                }
                string vehiclePendingIds = rowData.GetStringTValue(FCols.PendingVehicleIds.ToString());
                int againstPendingType = rowData.GetIntTValue(FCols.AgainstPendingType.ToString());
                _asmCalHelper.FillChassisNosForPendings(vehiclePendingIds, againstPendingType, rowData, FMData, transId);
                _asmCalHelper.AssingVehicleHSNCodeToRow(rowData);
                // The early return stops a Body row from reaching the tab test below.
                return;
            }
            if (tabId == System.Convert.ToInt32(FOtherTabs.ChargesDeductionsTaxes))
            {
                new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData,false, _configData._headerData);
            }
        }
        #endregion BodyValuesFillingProperties

        #region RowShortcutProperties

        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            // A shortcut on the Narration column alone opens the narration editor, and the text is
            // written back only when OK was clicked. The method returns without the generic
            // shortcut window even when rowData is null.
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC narrationUC = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                    if (narrationUC.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration.ToString(), narrationUC._narrationData.Narration1);
                    }
                }
                return;
            }
            FIBodyShortcuts bodyShortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            // The OK handler is attached before ShowDialog, which blocks until the window closes,
            // so the handler is in place for the click.
            bodyShortcuts._cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(bodyShortcuts, _configData, bfd, this).ShortcutOkClickProcess);
            bodyShortcuts._cwin.ShowDialog();
        }

        #endregion RowShortcutProperties

        #region Import Properties

        /// <summary>
        /// Adds eleven vehicle detail columns to the Body column list before the import columns are
        /// built: eight text fields, Disk and AutoStart as Bool, and MFGDate as DateTime.
        /// BrowseAndImportProcess adds the same set, and ImportCalculationProcess reads them back
        /// from each row.
        /// </summary>
        public override int ImportColumns()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.EngineNo.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.KeyNo.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryNo.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryNo2.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryMake.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ControllerNo.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.WheelType.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ChargerNo.ToString(), DataType = FDataTypes.String.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.Disk.ToString(), DataType = FDataTypes.Bool.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.AutoStart.ToString(), DataType = FDataTypes.Bool.ToString() });
            bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.MFGDate.ToString(), DataType = FDataTypes.DateTime.ToString() });
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        public override int BrowseAndImport(Window win)
        {
            // The import itself runs first; the base handler follows with the same window.
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }

        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }

        /// <summary>
        /// Turns imported rows into screen rows. Master data for all grids is resolved from the
        /// saved import settings. Each Body row with chassis text then gets a nested chassis grid
        /// holding one row with that chassis and its eleven detail fields, while rows without
        /// chassis text keep their values. Finally the grid is rebound and the pre-roundoff bill
        /// value and the bill value are recomputed.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            LandevelImportProcess ip = new LandevelImportProcess();
            ip.GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            ObservableCollection<FTransDynamicData> dtBody = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < dtBody.Count(); i++)
            {
                string chassisNoS = dtBody[i].GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                string engineNo = dtBody[i].GetStringTValue(AutoSR_TransCols.EngineNo.ToString());
                string keyNo = dtBody[i].GetStringTValue(AutoSR_TransCols.KeyNo.ToString());
                string batteryNo = dtBody[i].GetStringTValue(AutoSR_TransCols.BatteryNo.ToString());
                string batteryNo2 = dtBody[i].GetStringTValue(AutoSR_TransCols.BatteryNo2.ToString());
                string batteryMake = dtBody[i].GetStringTValue(AutoSR_TransCols.BatteryMake.ToString());
                string controllerNo = dtBody[i].GetStringTValue(AutoSR_TransCols.ControllerNo.ToString());
                string wheelType = dtBody[i].GetStringTValue(AutoSR_TransCols.WheelType.ToString());
                string chargerNo = dtBody[i].GetStringTValue(AutoSR_TransCols.ChargerNo.ToString());
                string disk = dtBody[i].GetStringTValue(AutoSR_TransCols.Disk.ToString());
                string autoStart = dtBody[i].GetStringTValue(AutoSR_TransCols.AutoStart.ToString());
                string mfgDate = dtBody[i].GetStringTValue(AutoSR_TransCols.MFGDate.ToString());
                if (!string.IsNullOrEmpty(chassisNoS))
                {
                    // A chassis control is constructed for each such row only to obtain its
                    // configuration, which becomes that row's nested grid.
                    FTransFeaturesData cntfd = new SR_VehicleChassisNoUC(dtBody[i], 0, false, FMData, false)._configData;
                    BFD portDetBfd = _dexph.GetBFD(FTabs.Body.ToString(), cntfd);
                    // The new chassis row starts from the default values of every column in the
                    // nested Body grid; the imported fields then overwrite theirs.
                    FTransDynamicData objPortDetailsData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(portDetBfd)));
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), chassisNoS);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.EngineNo.ToString(), engineNo);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.KeyNo.ToString(), keyNo);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.BatteryNo.ToString(), batteryNo);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.BatteryNo2.ToString(), batteryNo2);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.BatteryMake.ToString(), batteryMake);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.ControllerNo.ToString(), controllerNo);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.WheelType.ToString(), wheelType);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.ChargerNo.ToString(), chargerNo);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.Disk.ToString(), disk);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.AutoStart.ToString(), autoStart);
                    objPortDetailsData.AssignKeyValue(AutoSR_TransCols.MFGDate.ToString(), mfgDate);
                    _dexph.AddItemsToSource(portDetBfd, objPortDetailsData);
                    // ChassisNo now holds the nested configuration instead of text, and ChassisNos
                    // keeps the text; ClearChassisNos relies on this shape.
                    dtBody[i].AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), cntfd);
                    dtBody[i].AssignKeyValue(AutoSR_TransCols.ChassisNos.ToString(), chassisNoS);
                }
                if (dtBody[i].GetDecimalTValue(FCols.Qty.ToString()) == 0)
                {
                    _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                }
                else
                {
                    _asmCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                }
            }
            _dexph.AssignItemSourceToDataGrid(bfd, dtBody);
            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
            // Import totals end with CalculateBV, not the bill value and balance step that the
            // editing handlers use.
            _asmCalHelper.CalculateBV(_configData);
        }      

        /// <summary>
        /// Runs the file import; when no import header columns are configured for the menu item, it
        /// only shows a message. The browse window is closed at the end on every path.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess ip = new LandevelImportProcess();
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.EngineNo.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.KeyNo.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryNo.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryNo2.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryMake.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ControllerNo.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.WheelType.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ChargerNo.ToString(), DataType = FDataTypes.String.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.Disk.ToString(), DataType = FDataTypes.Bool.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.AutoStart.ToString(), DataType = FDataTypes.Bool.ToString() });
                bfd.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.MFGDate.ToString(), DataType = FDataTypes.DateTime.ToString() });
                // The column set is rebuilt with the current configuration as its seed and then
                // prepared against the import layout; the result replaces _configData.
                _configData = ip.TransactionImportColumnsPreparation(ifd, new AutoSRScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                // A non-empty result from the import leads to redesign and binding to the imported
                // table; an empty result refreshes the form instead.
                if (!string.IsNullOrEmpty(ip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    // Set after ImportDesignProcess, because that call replaces _viewModel and a
                    // value assigned earlier would be lost; ImportCalculationProcess and
                    // ImportSaving read it later.
                    _viewModel._ifd = ifd;
                    BFD brfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    ((ItemsControl)brfd.dgBody).ItemsSource = brfd.dgBody.dt.DefaultView;

                    // The menu item id and an edit id of 0 are added to the header dictionary as
                    // string-typed members.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.String.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.String.ToString(), 0);
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Import Columns Not found.");
            }
            win.Close();
        }

        /// <summary>
        /// Rebuilds the screen around the imported configuration: a new validation helper and view
        /// model, a fresh Design, the branch and its defaults, and the import visibility of the
        /// transaction window. The role settings step from the constructor is not repeated.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportSaveTransaction()
        {
            ImportSaving(true);
            return 0;
        }
        public int ImportSaving(Boolean refreshTransaction)
        {
            // Imported chassis data must pass validation first; on failure nothing is saved and 0
            // is returned. refreshTransaction is passed through to the save helper.
            if (new Auto_SR_Helper().ImportChassisValidation(_configData) == true)
            {
                return new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd, refreshTransaction);
            }
            return 0;
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            LandevelFormulaAndFunctionProcess fh = new LandevelFormulaAndFunctionProcess();
            // Body totals are carried to the header before the two bill values are recomputed from
            // them.
            fh.CarryForwardBodyTotalsToHeader(_configData);
            _asmCalHelper.CalculateBVBfrRoundoff(_configData);
            _asmCalHelper.CalculateBV(_configData);
            return 0;
        }

        #endregion Import Properties
        
        #region BillValueProperties

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty interface type uses the edit-mode bill value calculation and reloads
            // party details, while null or empty runs the normal total chain; the base calculation
            // runs after either.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _asmCalHelper.BillValueAndBalanceCalculationInEditMode(bfd, _configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                _asmCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        #endregion BillValueProperties

        #region DraftSaveProperties
        
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            // An empty draft result means success: the draft message is built from dvs and the
            // form is refreshed. 1 is returned either way.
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
                LandevelTransPrintProcess bp = new LandevelTransPrintProcess();
                // Draft printing passes voucherMethod as the print mode, where the
                // saved-transaction paths pass 1 or 2.
                bp.PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        #endregion DraftSaveProperties

        #region DraftSaveProperties

        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;            
            return _viewModel.TransDraftSaveProcess(_configData,FMData, voucherMethod, out dvs);
        }

        #endregion DraftSaveProperties
    }
    //====================================================================================================================
}
