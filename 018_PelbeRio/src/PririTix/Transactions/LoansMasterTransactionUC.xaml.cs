/*
 * Runs one loan-related society transaction screen. The constructor builds the column
 * configuration, draws the window and fills branch defaults. Validation gates saving, updating and
 * printing, and each of those sends a query prepared by the view model or edit helpers to the
 * database helper. Editing and deleting first check whether the voucher appears in VoucherCancel
 * joined to a Voucher row with Status 0. Focus and button handlers fill member details and ledger
 * or outstanding balances into body rows, and further paths handle import and draft saving. Nearly
 * every method reads or replaces the shared _configData and _viewModel, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using BelveLin.Helpers;
using CalroVio;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;
namespace PririTix.Transactions
{
    /// <summary>
    /// Loans master transaction screen.
    /// </summary>
    public partial class LoansMasterTransactionUC : FI_TransDesigner.Helpers.LandevelBaseTrans
    {
        /// <summary>
        /// Validation helper that runs the header, body, branch and posting checks in the
        /// validation chains. ImportDesignProcess replaces it.
        /// </summary>
        public LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        public SocERPCalculationHelper _socCalHelper = new SocERPCalculationHelper();
        public LandevelTransProcess _oth = new LandevelTransProcess();
        /// <summary>
        /// Designer that builds the window content and handles row delete, modify, new-row and
        /// row-validation work. ImportDesignProcess rebuilds it.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// View model shared by save, print, delete and import. It holds _transId, voucher series
        /// and number, the manual voucher out-values and the import features data (_ifd).
        /// </summary>
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        public MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Query helper used for member lists, account types and linked transaction lookups from
        /// the body and button handlers.
        /// </summary>
        public SocERPQueryHelper _qh = new SocERPQueryHelper();
        public Soc_ContextMenuHelper _ctxtH = new Soc_ContextMenuHelper();
        #region Basic Transaction members
        /// <summary>
        /// Constructor for the Transaction class
        /// </summary>
        /// <param name="fmData">Menu item data of the screen</param>
        public LoansMasterTransactionUC(LandevelMenuItemData fmData) : base(fmData)
        {                             
            // FMData is set before anything else, because the view model, screen config and branch
            // preferences below all read it.
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _ctxtH = new Soc_ContextMenuHelper();
            // The view model is created from the menu data before any save or print path can use
            // it.
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // Starts from an empty features object created with 0. The next two calls fill it in.
            _configData = new FTransFeaturesData(0);

            // First loads the screen's column definitions into _configData, then applies the
            // role's configuration on top of that result. Swapping these two lines would drop the
            // role settings.
            this._configData = new SocERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // Design needs both _dh and the finished _configData, so it has to come after the
            // configuration lines.
            Design();
            // Puts the branch id on the header before SetBranchPreferences reads BranchId from the
            // header data.
            _oth.SetBranchId(_configData._headerData);
            this.SetBranchPreferences();
        }

        /// <summary>
        /// General checks after transaction loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Passes the edit id and the view flag so the loading process can tell a new entry
            // from an edit or view. The base handler runs afterwards.
            _oth.ScreenLoadingProcess(this._configData, this._configData._editTransDetails._EditTransId, this.viewClicked, this.FMData, this);            
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// Fills the header AccountId with branch defaults, but only for a new entry (edit and view
        /// ids both 0). Single deposit and multiple deposit take the card account, and single and
        /// multiple withdraw take the cash account. Single menus read the input preferences and
        /// multiple menus read the output preferences. For any other menu the input preferences are
        /// fetched but nothing is assigned here. Only the first returned row is used.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                // A BaseMenuItemId above 0 takes precedence. For example, MenuItemId 120 with
                // BaseMenuItemId 45 is treated as menu 45, so derived menus follow their base
                // menu's rules.
                int MenuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    MenuItemId = FMData.BaseMenuItemId;
                }
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    if (FMData != null)
                    {
                        if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SingleDeposit)) || MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SingleWithdraw)))
                        {
                            // Looks up the preferences for the branch selected in the header. The
                            // id comes from the BranchId master value on the header data.
                            DataTable dt = _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SingleDeposit)))
                                {
                                    // CheckHeaderValueAndAssign receives the target column, the
                                    // account id and its display name, all taken as strings from
                                    // the first preference row.
                                    _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["CashAccId"].ToString(), dt.Rows[0]["CashAccIdName"].ToString(), _configData._headerData);
                                }
                                else if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SingleWithdraw)))
                                {
                                    _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["CardAccId"].ToString(), dt.Rows[0]["CardAccIdName"].ToString(), _configData._headerData);
                                }
                            }
                        }
                        else if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.MultipleWithdraw)) || MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.MultipleDeposit)))
                        {
                            DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.MultipleWithdraw)))
                                {
                                    _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["CashAccId"].ToString(), dt.Rows[0]["CashAccIdName"].ToString(), _configData._headerData);
                                }
                                else if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.MultipleDeposit)))
                                {

                                    _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["CardAccId"].ToString(), dt.Rows[0]["CardAccIdName"].ToString(), _configData._headerData);
                                }
                            }
                        }
                        else
                        {
                            // The returned table is not read for other menus, so no header account
                            // is set by this branch.
                            _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Assigning design to the transaction window
        /// </summary>
        private void Design()
        {
            // Replaces the whole control content with the window built from the current
            // configuration. Calling Design again discards the previous controls.
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        /// <summary>
        /// Clicking the menu items
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        /// 
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Compares the menu item header text exactly with "Delete" and "Modify". Only Delete
        /// returns the removed row's data. Modify and every other item return null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender is CustomMenuItem menuItem)
            {
                if (menuItem.Header.Equals("Delete"))
                {

                    // The final false is passed on to the designer's delete routine together with
                    // the menu item and configuration.
                    FTransDynamicData rowData = _dh.RowDeleteProcess(menuItem, _configData, this, false);
                    // Looks up the body data for the menu item's address against the configuration
                    // after the row is removed.
                    _fdh.GetBFD(menuItem.address, _configData);

                    return rowData;
                }
                else if (menuItem.Header.Equals("Modify"))
                {
                    _dh.RowModifyProcess(menuItem, _configData, this);
                }
            }
            return null;
        }
        /// <summary>
        /// Intialising and declaring menu item id
        /// </summary>
        /// 
        public override int MenuItemId { get; set; }
        #endregion
        #region Validations
        /// <summary>
        /// Valid transaction
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // Checks run in a fixed order and stop at the first failure: base checks, branch,
            // header, body, pending id, BA values, amount adjustment. Only when all pass does this
            // return true.
            if (base.ValidTransaction())
            {
                // Validates the id of the BranchId master value currently on the header.
                if (_valHel.ValidateBranch(this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
                {
                    if (_valHel.HeaderValidation(_configData, _configData._headerData))
                    {
                        if (_valHel.BodyValidation(_configData))
                        {
                            if (_valHel.CheckPendingIdExistsOrNot(FMData, _configData))
                            {
                                if (_valHel.BAValuesValidation(_configData))
                                {
                                    if (_valHel.AmountAdjustValidation(_configData))
                                    {                                        
                                        return true;
                                    }                                   
                                }
                            }                            
                        }                        
                    }                    
                }
            }
            return false;
        }
        /// <summary>
        /// Transaction Specific Validation
        /// </summary>
        /// <returns></returns>
        public bool ValidateMasterTransaction()
        {
            // Adds the financial account, inventory posting and pending setoff checks, each driven
            // by the screen's functionality list. These run only after every ValidTransaction
            // check has passed. Save and update both call this.
            if (ValidTransaction())
            {                
                if (_valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
                        {
                            return true;
                        }
                    }
                }                
            }
            return false;
        }
        #endregion
        #region Save
        /// <summary>
        /// Saving transactions
        /// </summary>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save worked. The screen is cleared only when
            // SaveProcess reports success.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        private bool SaveProcess(int voucherMethod)
        {
            // Menus whose data is not marked UserTransaction never validate or save, so this
            // returns false straight away.
            if (FMData.UserTransaction)
            {
                if (ValidateMasterTransaction())
                {
                    string message = SavingTransaction(voucherMethod);
                    // Success requires an empty, non-null message. A null message
                    // (SavingTransaction had no query) or any error text leads to the error box.
                    if (message != null && String.IsNullOrEmpty(message))
                    {
                        // The after-save message is produced from the current configuration before
                        // the screen is cleared.
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, this.FMData, voucherMethod);                                             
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
        /// Transaction query execution
        /// </summary>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder sb = new StringBuilder();
            // The whole transaction is written as one query built by the view model from the
            // configuration and functionality list.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);            
            // AppendLine adds a line break after the query, so the text checked below always ends
            // with a newline.
            sb.AppendLine(query);
            if (!String.IsNullOrEmpty(sb.ToString()))
            {                
                // Sends the query with the current _transId, the menu's own MenuItemId (not the
                // base id) and the voucher method. The helper's returned string becomes the save
                // message.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(),_viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Clears the screen through the view model using the parameter dictionary. It then
        /// reapplies branch preferences so the next new entry gets its default account again.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, this._paramsDict);
            this.SetBranchPreferences();
        }
        #endregion
        #region Edit 
        /// <summary>
        /// Edit process. It will fill the existing data to the prepared transaction screen.
        /// </summary>
        /// <param name="showWindow"></param>
        /// 
        public override void EditTransaction(bool showWindow)
        {
            // The base edit loads the existing transaction first, so the steps below act on filled
            // data.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // For an edit, BA-related columns are made read-only. Pending ids are then
                // refilled for header and body, but only on user transactions.
                _viewModel.ReadOnlyBARelatedColumns(_configData);
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
            }
        }
        /// <summary>
        /// Looks for the voucher in VoucherCancel joined to a Voucher with Status 0. If a row comes
        /// back, it shows a message and switches the edit category to TransReadOnlyAuth. It returns
        /// true in every case, so it changes the edit mode but does not block the edit.
        /// </summary>
        private bool ValidationForAuthorizationEdit(long transId)
        {
            string query = " select a.TransId From VoucherCancel a " + Environment.NewLine +
                           " join dbo.Voucher b on a.TransId = b.TransId " + Environment.NewLine +
                           " where a.TransId = " + transId + Environment.NewLine +
                           " and b.Status = 0";
            // A non-empty result means the TransId was found. An empty result leaves the edit
            // category unchanged.
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!String.IsNullOrEmpty(result))
            {
                new MSGHelper().MessageBox(MessageType.Error, "Given voucher authorized. \n you can not access financial values.");
                _configData._editTransDetails.EditCatogery = EditCatogery.TransReadOnlyAuth.ToString();
            }
            return true;

        }
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The category set here is later passed to CheckTransactionBeforeUpdate in
            // UpdateProcess. Whether the edit may go ahead comes only from the base method.
            ValidationForAuthorizationEdit(editTransId);
            return base.ValidateEditTranaction(editTransId);
        }
        /// <summary>
        /// Transaction Specific Validation
        /// </summary>
        /// <returns></returns>
        /// 
        public override int UpdateTransaction()
        {
            // Returns 0 whether the update worked or not. The screen is refreshed only after a
            // successful update.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Update needs an edit id above 0, full master validation and a passing pre-update check.
        /// The reason window must then return a reason above 0 and non-empty comments, otherwise
        /// this returns false with no message. Unlike SaveProcess, a null update message also
        /// counts as success here.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidateMasterTransaction())
                {
                    // The edit category, which may be TransReadOnlyAuth after
                    // ValidateEditTranaction, is part of the pre-update check.
                    bool edit_flag = new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);
                    if (edit_flag)
                    {
                        FTransUpdateHelper equh = new FTransUpdateHelper();
                        V2UpdateTransWindow uui = equh.UpdateTransactionReasonProcess();
                        if (uui.Reason > 0 && !string.IsNullOrEmpty(uui.Comments))
                        {
                            // The update query includes the chosen reason and comments from the
                            // window. An empty query ends the update as a failure with no message.
                            string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, uui);
                            if (!string.IsNullOrEmpty(query))
                            {
                                string message = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                                if (string.IsNullOrEmpty(message))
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
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes. It returns 0 in both cases.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                print.PrintTransactionProcess(FMData, _configData);
                base.RefreshTransaction();
            }
            return 0;
        }
        #endregion
        #region Other Transactions
        public override void PrintDesignTransaction()
        {
            LandevelTransPrintProcess print = new LandevelTransPrintProcess();
            // Prints the design preview in Save mode using this control and the current
            // configuration.
            print.PrintDesignProcess(this, FMData, LandevelPrintMode.Save, _configData);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="voucherMethod">Saving</param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Saves first. Printing happens only when the view model confirms the saved trans id
            // together with its voucher series and number. The screen is cleared only after
            // printing. Returns true whatever the outcome.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                    print.PrintTransactionProcess(FMData, _configData);
                    TransClearProcess();
                }

            }
            return true;
        }
        public override bool ReprintTransaction(bool showWindow)
        {
            // In view mode the open voucher is reprinted directly and the screen refreshed.
            // Otherwise a reprint window supplies the trans id, and a value of 0 or less means
            // nothing is printed.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                print.PrintTransactionProcess(FMData, _configData, (int)PrintMode.Print);
                base.RefreshTransaction();
            }
            else
            {
                TransReprintProcess reprints = new TransReprintProcess();
                long transId = reprints.ReprintTransactionProcess(FMData, _configData, this, showWindow);
                if (transId > 0)
                {
                    LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                    print.PrintTransactionProcess(FMData, _configData, (int)CalroVio.Enums.PrintMode.Print);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Transaction Cancel/Void
        /// </summary>
        /// <param name="showWindow"></param>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            return 1;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // The society outstanding, shares ledger and last EMI date tables handed to the delete
            // mechanism along with the transaction.
            string[] tables = { SocTables.FI_Trans_Soc_LoanOutStandings.ToString(),
            SocTables.FI_Trans_Soc_DepositOutStandings.ToString(),
            SocTables.FI_Trans_Soc_MemberSharesLedger.ToString(),
            SocTables.FI_Trans_Soc_MemberOutStanding.ToString(),
            SocTables.FI_Trans_Soc_LastEMIDate.ToString()};
            FTransDeleteHelper deh = new FTransDeleteHelper();
            // Opens the delete window using the header voucher number. The chosen trans id is
            // written into _viewModel._transId through the out parameter, so 0 means nothing was
            // selected.
            V2DeleteTransWindow udui = deh.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // A voucher found in VoucherCancel with a Status 0 Voucher row stops deletion
                // after the message is shown.
                if (ValidationForAuthorizationEditAndDelete(_viewModel._transId))
                {
                    // The delete mechanism's result is returned as is. A missing selection or a
                    // blocked voucher gives 0.
                    return deh.DeleteMechanism(this, tables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, udui, showWindow);
                }
            }
            return 0;
        }
        /// <summary>
        /// Runs the same VoucherCancel and Voucher Status 0 query as
        /// ValidationForAuthorizationEdit, but returns false when a row is found, so the caller
        /// stops.
        /// </summary>
        public bool ValidationForAuthorizationEditAndDelete(long transId)
        {
            string query = " select a.TransId From VoucherCancel a " + Environment.NewLine +
                          " join dbo.Voucher b on a.TransId = b.TransId " + Environment.NewLine +
                          " where a.TransId = " + transId + Environment.NewLine +
                          " and b.Status = 0";

            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!String.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.Error, "You can't Edit/Delete this transaction \n because voucher authorized.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Transaction Audit Log
        /// </summary>
        /// <param name="showWindow"></param>
        /// 
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed as soon as the view routine finishes, and before the
            // base view handler runs.
            using (LandevelTransViewProcess viewProcess = new LandevelTransViewProcess(this))
            {
                viewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }

        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag are stored on the view model through out
            // parameters, for later save steps to read.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        #endregion
        #region Config
        public override bool ConfigureTransaction()
        {
            // Opens the configuration process for this screen and always returns true.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        #endregion
        #region Gid Row
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Row-end validation is handed to the designer, which fills errorMsg through the out
            // parameter.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // A new row from the designer, when not null, gets the header AccountId as its
            // BAccountId. This way new body rows default to the header account.
            FTransDynamicData rowData = _dh.NewRowData(bfd);
            if (rowData != null)
            {
                rowData.AssignKeyValue(SocERPCols.BAccountId.ToString(), this._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()));
            }
            return rowData;
        }
        #endregion
        #region Context Menu
        #region V2FilterLostKeyboardInit Helper
        /// <summary>
        /// To do the datepicker dependent process.
        /// </summary>
        /// <param name="sender">Datepicker</param>
        /// <param name="columnData">columnData.Address For Footer Row Calculation</param>
        /// <returns></returns>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            // Addresses starting with "H" belong to header controls and "B" to body controls, the
            // same split used by the other control handlers here.
            if (columnData.Address.StartsWith("H"))
            {

            }
            else if (columnData.Address.StartsWith("B"))
            {
            }
            return 0;
        }
        /// <summary>
        /// Lost Keyboard on Controls in Both Header and BodyList. Select Based on Column Name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A header BranchId change reapplies branch defaults, which only affects new entries.
            // A header AccountId change copies the account to every body row. Body column changes
            // fill member details and balances into the edited row. The base handler runs at the
            // end in every case.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == FCols.BranchId.ToString())
                    {
                        this.SetBranchPreferences();
                    }
                    else if (columnData.ColumnName == FCols.AccountId.ToString())
                    {
                        this.SetHAccountIdToBody();
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    // Looks up the body data for the column's address before the row's columns are
                    // processed.
                    _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        // The base menu id replaces the menu id when it is above 0, the same rule
                        // as SetBranchPreferences.
                        int MenuItemId = FMData.MenuItemId;
                        if (FMData.BaseMenuItemId > 0)
                        {
                            MenuItemId = FMData.BaseMenuItemId;
                        }
                        switch (columnData.ColumnName)
                        {
                            // For opening balances the member list is keyed on ContraAccountNoId,
                            // and otherwise on LoanNo. The contra ledger balance is then fetched
                            // for the selected account.
                            case "ContraAccountId":
                                if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.OpeningBalances)))
                                {
                                    _qh.GetRequiredMembersList(rowData, SocERPCols.ContraAccountId.ToString(), _configData, SocERPCols.ContraAccountNoId.ToString());
                                }
                                else
                                {
                                    _qh.GetRequiredMembersList(rowData, SocERPCols.ContraAccountId.ToString(), _configData, SocERPCols.LoanNo.ToString());
                                }
                                long contraAccId = rowData.GetLongTValue(SocERPCols.ContraAccountId.ToString());
                                GetContraAccBal(rowData, contraAccId);                                
                                break;
                            // The member list is refreshed only for opening balances. The
                            // BAccountId ledger balance is fetched for every menu.
                            case "BAccountId":
                                if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.OpeningBalances)))
                                {
                                    _qh.GetRequiredMembersList(rowData, SocERPCols.BAccountId.ToString(), _configData, SocERPCols.LoanNo.ToString());
                                }
                                long AccId = rowData.GetLongTValue(SocERPCols.BAccountId.ToString());
                                GetBAccountBal(rowData, AccId);                                
                                break;
                            // A positive debit clears any credit and sets DrCrSum and Amount to
                            // the debit. For example, Debit 500 with Credit 200 gives Credit 0,
                            // DrCrSum 500 and Amount 500. A debit of 0 or below changes nothing.
                            case "Debit":
                                decimal debit = rowData.GetDecimalTValue(SocERPCols.Debit.ToString());
                                if (rowData.GetDecimalTValue(SocERPCols.Credit.ToString()) > 0 && debit > 0)
                                {
                                    rowData.AssignKeyValue(SocERPCols.Credit.ToString(), 0m);
                                }
                                if (debit > 0)
                                {
                                    rowData.AssignKeyValue(SocERPCols.DrCrSum.ToString(), debit);
                                    rowData.AssignKeyValue(SocERPCols.Amount.ToString(), debit);
                                }                                
                                break;
                            // Mirrors the debit case, but DrCrSum takes the negative value. For
                            // example, Credit 300 with Debit 100 gives Debit 0, DrCrSum -300 and
                            // Amount 300.
                            case "Credit":
                                decimal credit = rowData.GetDecimalTValue(SocERPCols.Credit.ToString());
                                if (rowData.GetDecimalTValue(SocERPCols.Debit.ToString()) > 0 && credit > 0)
                                {
                                    rowData.AssignKeyValue(SocERPCols.Debit.ToString(), 0m);
                                }
                                if (credit > 0)
                                {
                                    rowData.AssignKeyValue(SocERPCols.DrCrSum.ToString(), -credit);
                                    rowData.AssignKeyValue(SocERPCols.Amount.ToString(), credit);
                                }
                                break;
                            // Copies member details from the selected loan. Its balance is then
                            // looked up, with BAccountId deciding the account type and the LoanNo
                            // id used as the loan number.
                            case "LoanNo":
                                AssignMemberDetailsByLoanNo(rowData);
                                long loanNo = rowData.GetCMDTValue(SocERPCols.BAccountId.ToString()).Id;
                                GetBalanceForMemberAccount(rowData, loanNo, SocERPCols.Balance.ToString(), SocERPCols.LoanNo.ToString());
                                break;
                            // Copies contra member details. The balance lookup uses
                            // ContraAccountId for the account type and the ContraAccountNoId id as
                            // the number, writing the result to ToAccNoBal.
                            case "ContraAccountNoId":
                                AssignToMemberDetailsByLoanNo(rowData);
                                long toAccNoId = rowData.GetCMDTValue(SocERPCols.ContraAccountId.ToString()).Id;
                                GetBalanceForMemberAccount(rowData, toAccNoId, SocERPCols.ToAccNoBal.ToString(), SocERPCols.ContraAccountNoId.ToString());
                                break;
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// The loan master's Code becomes MemberName and its Group id becomes MemberId.
        /// LoanSeriesNo gets the loan's Id and Name, whereas the import path in
        /// BodyRowValuesCalculationProcess uses the Code as the name.
        /// </summary>
        private void AssignMemberDetailsByLoanNo(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CommonMstData loanMd = rowData.GetCMDTValue(SocERPCols.LoanNo.ToString());
                rowData.AssignKeyValue(SocERPCols.MemberName.ToString(), loanMd.Code);
                rowData.AssignKeyValue(SocERPCols.MemberId.ToString(), loanMd.Group.Id);
                rowData.AssignKeyValue(SocERPCols.LoanSeriesNo.ToString(), new CommonMstData() { Id = loanMd.Id, Name = loanMd.Name });
                
            }
        }
        /// <summary>
        /// accId decides the account type, while the row's accountNoColName id is the outstanding
        /// number. Loan accounts read loan outstandings and deposit accounts read deposit
        /// outstandings. Any other type tries the loan balance first and falls back to deposits
        /// when that comes to 0. A number of 0 or below leaves the target column untouched.
        /// </summary>
        private void GetBalanceForMemberAccount(FTransDynamicData rowData, long accId,
                                                string assignColName, string accountNoColName)
        {
            int accType = _qh.GetAccoutType(accId);
            long loanId = rowData.GetCMDTValue(accountNoColName).Id;
            if (accType.Equals(Convert.ToInt32(AccountType.LoanAcc)))
            {
                GetMemberLoanAcctBalance(rowData, loanId, assignColName);
            }
            else if (accType.Equals(Convert.ToInt32(AccountType.DepositAcc)))
            {
                GetMemberDepositAcctBalance(rowData, loanId, assignColName);
            }
            else
            {
                if (loanId > 0)
                {
                    GetMemberLoanAcctBalance(rowData, loanId, assignColName);
                    // A missing loan outstanding is also written as 0, so a deposit number with no
                    // loan rows falls through to the deposit lookup.
                    if (rowData.GetDecimalTValue(assignColName) == 0)
                    {
                        GetMemberDepositAcctBalance(rowData, loanId, assignColName);

                    }
                }
            }
        }
        /// <summary>
        /// Loan balance is debits minus credits. For example, PDr 1000 and PCr 400 give 600.
        /// Grouping by the single LoanNo yields at most one row. No rows gives an empty result, and
        /// the column is then set to 0.
        /// </summary>
        private void GetMemberLoanAcctBalance(FTransDynamicData rowData, long loanNo, string assignColName)
        {
            if (rowData != null)
            {
                if (loanNo > 0)
                {
                    string query = " select " + Environment.NewLine +
                                   "SUM(PDr) -SUM (PCr) as Balance" + Environment.NewLine +
                                   "from dbo.FI_Trans_Soc_LoanOutStandings" + Environment.NewLine +
                                   "Where LoanNo in(" + loanNo + ")" + Environment.NewLine +
                                   "Group by LoanNo ";
                    string balance = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!String.IsNullOrEmpty(balance))
                    {
                        // The balance is stored as the string returned by the database helper, not
                        // converted to a number here.
                        rowData.AssignKeyValue(assignColName, balance);
                    }
                    else
                    {
                        rowData.AssignKeyValue(assignColName, 0m);
                    }
                }
            }
        }
        /// <summary>
        /// Deposit balance uses credits minus debits, so it is positive when more has been
        /// credited. For example, PCr 900 and PDr 250 give 650. No rows sets the column to 0.
        /// </summary>
        private void GetMemberDepositAcctBalance(FTransDynamicData rowData, long despositNo, string assignColName)
        {
            if (rowData != null)
            {
                if (despositNo > 0)
                {
                    string query = " select " + Environment.NewLine +
                                   "SUM(PCr) -SUM (PDr) as Balance" + Environment.NewLine +
                                   "from dbo.FI_Trans_Soc_DepositOutStandings" + Environment.NewLine +
                                   "Where DepositNo in (" + despositNo + ")" + Environment.NewLine +
                                   "Group by DepositNo ";
                    string balance = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if (!String.IsNullOrEmpty(balance))
                    {
                        rowData.AssignKeyValue(assignColName, balance);
                    }
                    else
                    {
                        rowData.AssignKeyValue(assignColName, 0m);
                    }
                }
            }
        }
        /// <summary>
        /// The contra account number's Code becomes ContraAccountNo and its Group id becomes
        /// ContraMemberId.
        /// </summary>
        private void AssignToMemberDetailsByLoanNo(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                CommonMstData loanMd = rowData.GetCMDTValue(SocERPCols.ContraAccountNoId.ToString());
                rowData.AssignKeyValue(SocERPCols.ContraAccountNo.ToString(), loanMd.Code);
                rowData.AssignKeyValue(SocERPCols.ContraMemberId.ToString(), loanMd.Group.Id);
            }
        }
        /// <summary>
        /// Runs only for an account id above 0 and only when the row has a ContraAccBal column. The
        /// FLedger query sums Debit minus Credit for that account, and ISNULL turns a missing sum
        /// into 0. For example, Debit 1500 and Credit 500 give 1000, stored as text.
        /// </summary>
        public void GetContraAccBal(FTransDynamicData rowData, long contraAccId)
        {
            if(contraAccId > 0)
            {
                if(rowData._MyDict.ContainsKey(SocERPCols.ContraAccBal.ToString()))
                {
                    string q = "select ISNULL(SUM(Debit)-SUM(Credit),0) as ContraAccBal from dbo.FLedger where AccountId='"+ contraAccId +"'";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                    if(dt != null && dt.Rows.Count > 0)
                    {
                        if (dt.Columns.Contains("ContraAccBal") && dt.Rows[0]["ContraAccBal"] != null)
                        {
                            rowData.AssignKeyValue(SocERPCols.ContraAccBal.ToString(), dt.Rows[0]["ContraAccBal"].ToString());
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Same ledger sum as GetContraAccBal, but written to BAccountBal and only when the row has
        /// that column.
        /// </summary>
        public void GetBAccountBal(FTransDynamicData rowData, long AccId)
        {
            if (AccId > 0)
            {
                if (rowData._MyDict.ContainsKey(SocERPCols.BAccountBal.ToString()))
                {
                    string q = "select ISNULL(SUM(Debit)-SUM(Credit),0) as BAccountBal from dbo.FLedger where AccountId='" + AccId + "'";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (dt.Columns.Contains("BAccountBal") && dt.Rows[0]["BAccountBal"] != null)
                        {
                            rowData.AssignKeyValue(SocERPCols.BAccountBal.ToString(), dt.Rows[0]["BAccountBal"].ToString());
                        }
                    }
                }
            }

        }
        /// <summary>
        /// The header LinkedTransaction button uses the LoanSeriesNo name as the voucher number and
        /// falls back to the header DocumentNo when that name is empty. The voucher number is then
        /// passed to the query helper. The base handler always runs afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == nameof(SocERPCols.LinkedTransaction))
                    {
                        string voucherNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Name;
                        if (string.IsNullOrEmpty(voucherNo))
                        {
                            voucherNo = _configData._headerData.GetStringTValue(FCols.DocumentNo.ToString());
                        }
                        _qh.LinkedTransactionData(voucherNo);
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void LinkedTransactionData()
        {
            using (var dws = new Soc_LinkedTransactionsWinUC(_configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Name))
            {
            }
        }
        /// <summary>
        /// Writes the header AccountId master value into BAccountId on every row of BodyTab1's data
        /// source. An empty source changes nothing.
        /// </summary>
        private void SetHAccountIdToBody()
        {
            BFD bfd = _fdh.GetBFD(FTabs.BodyTab1.ToString(), _configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; bodyDataSource.Count > i; i++)
            {
                bodyDataSource[i].AssignKeyValue(SocERPCols.BAccountId.ToString(), _configData._headerData.GetCMDTValue(FCols.AccountId.ToString()));
            }
        }
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                new LandevelDesignerHelper().GetBFD(FTabs.BodyTab1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    if (columnData.ColumnName == nameof(SocERPCols.MemberId))
                    {
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Preview key down on text boxes in header and body.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData">Identify Header/Body</param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        #endregion
        #endregion
        #region Import
        #region Import_FTransConfigInterface_Members
        /// <summary>
        /// Builds the column list from a new, empty features object rather than the current
        /// _configData, then returns it to the caller.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new SocERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        /// <summary>
        /// Same as the config button: restore returns the columns freshly loaded from a new
        /// features object.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new SocERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Column data for another tab is built for the given menuItemId with a new features
            // object and the flag 1.
            return new SocERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 1);
        }
        /// <summary>
        /// Row calculations run first because they may set BAccountId from the header, which the
        /// member balance lookup below reads. The contra balance is then written to ToAccNoBal.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType,FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
            long accId = rowData.GetCMDTValue(SocERPCols.BAccountId.ToString()).Id;
            GetBalanceForMemberAccount(rowData, accId, SocERPCols.Balance.ToString(), SocERPCols.LoanNo.ToString());
            long toAccNoId = rowData.GetCMDTValue(SocERPCols.ContraAccountId.ToString()).Id;
            GetBalanceForMemberAccount(rowData, toAccNoId, SocERPCols.ToAccNoBal.ToString(), SocERPCols.ContraAccountNoId.ToString());
        }
        /// <summary>
        /// Only rows of BodyTab1 are changed. For opening balances, the sign of DrCrSum picks the
        /// side. For example, 800 sets Debit 800 and Amount 800, while -750 sets Credit 750 and
        /// Amount 750. A value of 0 sets neither. Other menus take BAccountId from the header.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            if (bfd.address.Equals(FTabs.BodyTab1.ToString()))
            {
                int MenuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    MenuItemId = FMData.BaseMenuItemId;
                }
                if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.OpeningBalances)))
                {
                    decimal drcrSum = rowData.GetDecimalTValue(SocERPCols.DrCrSum.ToString());
                    if (drcrSum > decimal.Zero)
                    {
                        rowData.AssignKeyValue(SocERPCols.Debit.ToString(), drcrSum);
                        rowData.AssignKeyValue(SocERPCols.Amount.ToString(), drcrSum);
                    }
                    if (drcrSum < decimal.Zero)
                    {
                        rowData.AssignKeyValue(SocERPCols.Credit.ToString(), Math.Abs(drcrSum));
                        rowData.AssignKeyValue(SocERPCols.Amount.ToString(), Math.Abs(drcrSum));
                    }
                }
                else
                {
                    rowData.AssignKeyValue(SocERPCols.BAccountId.ToString(), this._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()));
                }
                // Loan fields are filled only when a loan with an id above 0 is selected. MemberId
                // is rewritten as the plain id of its current master value, and LoanSeriesNo takes
                // the loan's Code as its name.
                CommonMstData loanMd = rowData.GetCMDTValue(SocERPCols.LoanNo.ToString());
                if (loanMd.Id > 0)
                {
                    rowData.AssignKeyValue(SocERPCols.MemberName.ToString(), loanMd.Code);
                    CommonMstData members = rowData.GetCMDTValue(SocERPCols.MemberId.ToString());
                    rowData.AssignKeyValue(SocERPCols.MemberId.ToString(), members.Id);
                    rowData.AssignKeyValue(SocERPCols.LoanSeriesNo.ToString(), new CommonMstData() { Id = loanMd.Id, Name = loanMd.Code });
                }
                // The contra account number's Code is copied only when one with an id above 0 is
                // selected.
                CommonMstData v = rowData.GetCMDTValue(SocERPCols.ContraAccountNoId.ToString());
                if(v.Id>0)
                {
                    rowData.AssignKeyValue(SocERPCols.ContraAccountNo.ToString(), v.Code);
                }
            }
        }
        #endregion
        #region Import_FTransShortCutProcess_Members
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
        }
        #endregion
        #region Import_FTransImportHelper_Members
        public override int ImportColumns()
        {
            // Runs the import-column process for this menu and configuration, and returns 0.
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
        public override int BrowseAndImport(Window win)
        {
            // The browse-and-import work finishes, including closing the window, before the base
            // import handler runs.
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }

        public override int ImportCalculateTransaction()
        {
            ImportCalculationProcess();
            return 0;
        }
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.BodyTab1.ToString(), _configData);
            LandevelImportProcess ip = new LandevelImportProcess();
            // Pushes master data into every body list, using the import features stored on the
            // view model by BrowseAndImportProcess.
            ip.GetBodyMstDataToSource(this._configData.BfdList.ToArray(), _viewModel._ifd);
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.BodyTab1.ToString(), _configData);
            return 0;
        }
        /// <summary>
        /// Gets the import features for the menu. Without header columns it only shows a warning.
        /// Otherwise it prepares the columns from a freshly loaded column list. A non-empty result
        /// from the import counts as success and a new design is built. An empty result refreshes
        /// the screen instead. The passed window is closed in every case.
        /// </summary>
        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess ip;
            ImportFeaturesData ifd;

            ifd = new LandevelImportHelper().GetImportFeaturesData(this.FMData.MenuItemId, this._configData);
            if (ifd.headerList.Count() > 0)
            {
                ip = new LandevelImportProcess();
                _configData = ip.TransactionImportColumnsPreparation(ifd, new SocERPScreenConfigData().GetTransactionColumns(FMData, this._configData, this), this);
                if (!string.IsNullOrEmpty(ip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    // ImportDesignProcess creates a new view model, so _ifd has to be stored after
                    // it, or the import features would be lost.
                    ImportDesignProcess();
                    _viewModel._ifd = ifd;
                    BFD bfd = _fdh.GetBFD(FTabs.BodyTab1.ToString(), _configData);
                    // The body grid is bound to the default view of the grid's table after the new
                    // design is built.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Import Columns Not found.");
            }
            win.Close();
        }
        /// <summary>
        /// Replaces the validation helper, view model and designer, then redraws the window from
        /// the import-prepared configuration. Any earlier view model state, such as _transId, is
        /// dropped.
        /// </summary>
        private void ImportDesignProcess()
        {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }
        public override int ImportSaveTransaction()
        {
            LandevelImportProcess ip = new LandevelImportProcess();
            // Saves imported data using the import features the browse step stored on the view
            // model.
            ip.ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        #endregion
        #endregion
        #region Bill Calculation
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion
        #region Draft Save
        /// <summary>
        /// An empty result from the draft save means success. The draft message then uses the dvs
        /// out value and the screen refreshes. Returns 1 either way.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (String.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                this.RefreshTransaction();
            }
            return 1;
        }
        /// <summary>
        /// Prints only after a successful draft save, passing voucherMethod as the print argument,
        /// then refreshes. Always returns true.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (String.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                LandevelTransPrintProcess print = new LandevelTransPrintProcess();
                print.PrintTransactionProcess(FMData, _configData, voucherMethod);
                this.RefreshTransaction();
            }
            return true;
        }
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            // dvs is set before the call so it has a value even on paths where the view model
            // leaves it unchanged.
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, this.FMData, voucherMethod, out dvs);
        }
        #endregion
    }
}
