/*
 * Runs a showroom vehicle transaction screen: it builds the screen's column configuration, lays
 * out the window, and reacts to header and grid edits by recalculating rows and bill totals. The
 * shared state is _configData, whose _headerData and body grids every handler reads and writes,
 * and _viewModel, which carries the trans id, voucher values and import features between save,
 * print, delete and import steps. Field edits, buttons and check boxes are sent by the column's
 * address ("H…" for header, "Body" for vehicle rows, "BB" for product rows) and by column name to
 * helper calls. Those calls usually end with CalculateBVBfrRoundoff followed by
 * CalculateBillValueAndBalance. Save and update each run the full validation chain, build a query
 * through a helper, and treat the returned message text as the result. Import must run in order:
 * BrowseAndImport stores the import features that ImportCalculateTransaction and
 * ImportSaveTransaction later read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using PelbeRio.ShowRoom.OtherWindows;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;

namespace PelbeRio.ShowRoom.SRMasterTransaction
{
    /// <summary>
    /// Overrides the hooks of LandevelBaseTrans. Most overrides end by calling the base version, so
    /// this class adds its own work before the base behaviour rather than replacing it.
    /// </summary>
    public class ShowRoomMasterTransaction : LandevelBaseTrans
    {
        //Variables and properties

        public LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Sets the header's branch id after Design, sets branch output preferences for new bills,
        /// and runs the screen loading step when the window loads.
        /// </summary>
        public LandevelTransProcess _oth;
        /// <summary>
        /// Created in the constructor with this screen. It builds the window content in Design and
        /// handles row-end validation, new row data, and the Delete and Modify menu actions.
        /// </summary>
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Consulted before an edit or delete is allowed. It also fills e-waybill defaults and
        /// party details when the account, e-invoice or e-waybill values change.
        /// </summary>
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// Replaced, not merged, each time AccountId loses focus, IsEWaybill is toggled or the
        /// e-waybill button returns. TransClearProcess passes it to the clear helper after a save
        /// or print.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// Holds _transId, voucher series and number, manual voucher values and the import features
        /// (_ifd). ImportDesignProcess builds a new one, so anything stored on it earlier is
        /// dropped at that point.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Gives access to grid data sources, collapses header columns, and provides the
        /// transaction type test that decides whether a GMD change refreshes the bill totals.
        /// </summary>
        internal FIDevExpHelper _dexph;
        /// <summary>
        /// Shows the plain messages raised here: failed save or update, empty quantity, and missing
        /// import columns.
        /// </summary>
        public MSGHelper _msgh;
        /// <summary>
        /// Calculates vehicle (Body) rows and the bill-level totals. After a change,
        /// CalculateBVBfrRoundoff and then CalculateBillValueAndBalance are called in that order
        /// throughout this class.
        /// </summary>
        public AutoSR_CalculationHelper _asmCalHelper;
        /// <summary>
        /// Checks chassis numbers in ValidTransaction and opens the chassis window from the body
        /// ChassisNo button.
        /// </summary>
        public AutoSR_CurrentStockHelper _asmcsh;
        /// <summary>
        /// Calculates product (BB) rows, singly or all at once. Its results feed the same bill
        /// totals that _asmCalHelper computes.
        /// </summary>
        private AutoSR_ProductCalculationHelper _SRPCalHelp;
        /// <summary>
        /// Used only to load the colours of a vehicle model into a Body row.
        /// </summary>
        private Auto_SR_Helper _sw;
        /// <summary>
        /// Supplies header party details and both party creation paths. The value returned by party
        /// creation replaces _configData as a whole.
        /// </summary>
        public LandevelTransHelper _fth;
        /// <summary>
        /// What the sales screens return from a save and hand the print as its variation: 1, as
        /// every other screen returns and prints.
        /// </summary>
        protected const int GWindowId = 1;

        //Constructors
        public ShowRoomMasterTransaction(LandevelMenuItemData fmData) : base(fmData)
        {
            // The order of the next steps matters. Config data is built first, then Design lays
            // out the window from the finished config, and only then are branch id and preferences
            // applied to the header it produced.
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // Each of the next three statements takes the current _configData and replaces it with
            // the result: empty features, then screen columns, then the logged-in user's role
            // settings applied over those columns.
            this._configData = new FTransFeaturesData(0);
            //Read ScreenConfigData   
            this._configData = new AutoSRScreenConfigData().GetTransactionColumns(fmData, this._configData, this);

            //Apply the user wise settings in to the config data
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, this._configData);
            //Get the screen data from the configdata and design body rows and columns
            Design();
            // Runs after Design, so the branch id and preferences are set on the header built from
            // the final config rather than on an earlier one.
            this._oth.SetBranchId(this._configData._headerData);
            this.SetBranchPreferences();
        }

        //This.BaseTransaction Events 
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The screen's own loading step runs before the base Loaded handler. It receives the
            // edit trans id (0 when no edit is in progress) and whether View was clicked.
            this._oth.ScreenLoadingProcess(this._configData,
                   this._configData._editTransDetails._EditTransId, viewClicked, FMData, this);

            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// Row-end validation is handed wholly to the designer, which sets errorMsg and decides the
        /// result.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return this._dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// The grid takes its new row data from the designer; nothing is added to the row here.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return this._dh.NewRowData(bfd);
        }
        //Setting Branch Preferences for Inputs and Output Based on Sale/PurchaseType and Customer/Supplier
        private void SetBranchPreferences()
        {
            // Works only for a new bill, meaning both the edit id and the view id are 0. It sets
            // output preferences from the header BranchId and reassigns the tax class from the
            // account's state. Edit and view modes keep their loaded values. Called from the
            // constructor, after each clear, and when header BranchId loses focus.
            if (this.FMData != null)
            {
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    _oth.SetBranchPreferencesForOutputs(_configData._headerData,
                        _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    _viewModel.AssignTaxclassAsperAccountState(this._configData._headerData);
                }

            }
        }

        //Overriding Virtual Designs
        public void Design()
        {
            // Replaces the window's whole Content with a fresh layout from the designer.
            // ImportDesignProcess calls it again, so controls from an earlier layout are
            // discarded.
            this.Content = this._dh.GetTransWindowWithInterface(this._configData, this.FMData, this);
        }

        /// <summary>
        /// A plain stored value. Save, update, sub-window and button logic read the menu item from
        /// FMData instead.
        /// </summary>
        public override int MenuItemId { get; set; }

        #region Overriding Virtual

        #region Menu Item Click
        /// <summary>
        /// Overriding Method for MenuItemClick Event
        /// </summary>
        /// <param name="sender">Object Sender For building Custom Menu Items</param>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // Only the Delete item returns data (the removed row); the other items give null.
            return MenuItemClicksProcess(sender);
        }

        //Menu Item Clicking Process
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            // Dispatch is by exact match on the menu item's header text. A null sender, a sender
            // that is not a CustomMenuItem, or any other header text does nothing and returns
            // null.
            if (sender != null)
            {
                CustomMenuItem ccm = sender as CustomMenuItem;
                if (ccm != null && ((HeaderedItemsControl)ccm).Header.Equals("Delete"))
                {
                    // The designer removes the row addressed by the menu item and hands back its
                    // old data, which is returned to the caller.
                    FTransDynamicData oldRowData = this._dh.RowDeleteProcess
                        (ccm, this._configData, this, false);
                    this._fdh.GetBFD(ccm.address, this._configData);
                    return oldRowData;
                }
                else if (ccm != null && ((HeaderedItemsControl)ccm).Header.Equals("Delete Invalid Rows"))
                {
                    // The grid is found from the menu item's address, and that grid is passed to
                    // the validation helper's invalid-row delete step.
                    var cols = this._fdh.GetBFD(ccm.address, this._configData);
                    this._valHel.BodyInvalidRowsDeleteProcess(cols, this._configData);
                }
                else if (ccm != null && ((HeaderedItemsControl)ccm).Header.Equals("Modify"))
                {
                    // Row modification is left to the designer, with this screen and the current
                    // config.
                    this._dh.RowModifyProcess(ccm, this._configData, this);
                }
            }
            return null;
        }
        #endregion

        #region Validations Process
        /// <summary>
        /// Overriding Method for Validate Transaction Event
        /// Method to restricting the transaction if validations not satisfied.
        /// </summary>
        public override bool ValidTransaction()
        {
            // The base check runs first, then a chain joined by &&, so the first false result
            // stops the rest. The order is branch, header, body, bills-adjustment values, amount
            // adjust, pending id, pending balance quantity, and chassis numbers.
            if (base.ValidTransaction())
            {
                if (this._valHel.ValidateBranch(this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) &&
                    this._valHel.HeaderValidation(_configData, this._configData._headerData) &&
                    this._valHel.BodyValidation(_configData) && this._valHel.BAValuesValidation(_configData) &&
                    this._valHel.AmountAdjustValidation(_configData) && this._valHel.CheckPendingIdExistsOrNot(this.FMData, _configData) &&
                    this._valHel.PendingBalanceQtyValidationNew(_configData)
                    && _asmcsh.ChassisNosValidation(_configData)
                    )
                {
                    return true;
                }
            }
            return false;
        }

        public bool ValidateMasterTransaction()
        {
            // Adds financial account, inventory posting and pending set-off checks on top of
            // ValidTransaction, each given the screen functionality list. Save and update both use
            // this fuller check.
            if (this.ValidTransaction() && this._valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                this._valHel.InventoryPostingsValidation(_configData,
                _configData.screenFunctionalityList) &&
                this._valHel.PendingSetoffPostingsValidation(_configData,
                _configData.screenFunctionalityList))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Save & Clear Process
        /// <summary>
        /// Overriding Method for Save Transaction Event
        /// To save the transaction data.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save. The method returns 1 whether or
            // not the save went through.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        private bool SaveProcess(int voucherMethod)
        {
            // Saving needs FMData.UserTransaction to be true and the full validation to pass;
            // otherwise this returns false without a message of its own. Only an empty string from
            // SavingTransaction counts as success: "" saves, while null or any error text shows
            // the generic message.
            if (FMData.UserTransaction && ValidateMasterTransaction())
            {
                string errMsg = SavingTransaction(voucherMethod);
                if (errMsg != null && string.IsNullOrEmpty(errMsg))
                {
                    // After a successful save the view model shows its post-save message for the
                    // voucher method used.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Message, "Please check the entered values.");
                }
            }
            return false;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            var ts = new System.Text.StringBuilder();
            // The common query is built from the config, the menu data and the screen
            // functionality list, then appended as one line.
            var query = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this._configData.screenFunctionalityList);
            ts.AppendLine(query);
            if (!string.IsNullOrEmpty(ts.ToString()))
            {
                // The save helper receives the query text, the view model's trans id, the menu
                // item id and the voucher method, and returns its message. SaveProcess reads an
                // empty message as success.
                var errMsg = new GetDataBaseResultHelper().TransactionSaveProcess(ts.ToString(),
                    this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
                return errMsg;
            }
            // Returns null only when the built text is empty; SaveProcess treats null as a
            // failure.
            return null;
        }

        /// <summary>
        /// Clears in this order: e-invoice and e-waybill values are cleared using _eWaybillDict and
        /// the AccountId column, then the view model resets the screen with _paramsDict, then
        /// branch preferences are applied again for the fresh bill. Being virtual, derived screens
        /// can replace the whole sequence.
        /// </summary>
        public virtual void TransClearProcess()
        {
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(this._configData, this._eWaybillDict, FCols.AccountId.ToString());
            this._viewModel.TransClearProcessAfterSave(this._configData, this._paramsDict);
            this.SetBranchPreferences();
        }


        #endregion

        #region Edit Trans Process
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The base check runs first. The e-invoice "edit" check then runs against the edit
            // trans id held in the config data.
            if (base.ValidateEditTranaction(editTransId) && this._einHelper.EInvoiceEditOrDeleteValidationProcess(this._configData._editTransDetails._EditTransId, "edit", this._configData))
            {
                return true;
            }
            return false;
        }
        public override void EditTransaction(bool showWindow)
        {
            // The base loads the bill first. The steps below run only when an edit id greater than
            // 0 is set.
            base.EditTransaction(showWindow);
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                // Bills-adjustment columns are made read-only, and pending ids for header and body
                // are refilled for user transactions.
                this._viewModel.ReadOnlyBARelatedColumns(this._configData);
                if (FMData.UserTransaction)
                {
                    this._fdh.FillPendingIdForHeaderAndBody(this._configData, this._configData.screenFunctionalityList, this._configData._editTransDetails._EditTransId);
                }
                if (this._configData._editTransDetails._EditTransId > 0)
                {
                    // The key check stops a read of AgainstTransId when this header has no such
                    // column. When its id is positive, SIInvNo shows the linked document's name;
                    // with id 0, SIInvNo keeps its loaded value.
                    if (this._configData._headerData._MyDict.ContainsKey(AutoSR_TransCols.AgainstTransId.ToString()))
                    {
                        CommonMstData compWareHouse = this._configData._headerData.GetCMDTValue(AutoSR_TransCols.AgainstTransId.ToString());
                        if (compWareHouse.Id > 0)
                            this._configData._headerData.AssignKeyValue(AutoSR_TransCols.SIInvNo.ToString(), compWareHouse.Name);
                    }
                }
            }
        }

        #endregion

        #region Update Trans
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update; 0 is returned either way.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        private bool UpdateProcess()
        {
            // All three conditions must hold: an edit id is set, the full validation passes, and
            // the edit process's pre-update check accepts this id and edit category. Because of
            // &&, the reason window opens only when all three pass.
            if (this._configData._editTransDetails._EditTransId > 0 && this.ValidateMasterTransaction() &&
                new LandevelTransEditProcess().CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, this._configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper updateHelper = new FTransUpdateHelper();
                V2UpdateTransWindow wind = updateHelper.UpdateTransactionReasonProcess();
                // The reason window must return a reason above 0 and non-empty comments. Otherwise
                // nothing is updated and no message is shown.
                if (wind.Reason > 0 && !string.IsNullOrEmpty(wind.Comments))
                {
                    // The update query is built from the config, the edit id, the functionality
                    // list, the menu data and the reason window. An empty query returns false
                    // without a message.
                    var query = new LandevelTransEditProcess().FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId,
                           this._configData.screenFunctionalityList, this.FMData, wind);
                    if (!string.IsNullOrEmpty(query))
                    {
                        var errMsg = new GetDataBaseResultHelper().TransactionUpdateProcess(query,
                            this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                        // Here both null and "" count as success, unlike SaveProcess, where only
                        // "" does.
                        if (string.IsNullOrEmpty(errMsg))
                        {
                            this._viewModel.GetMsgAfterUpdate(this._configData, FMData);
                            return true;
                        }
                        else
                        {
                            this._msgh.MessageBox(MessageType.Message, "Please check the entered values.");
                        }
                    }
                }

            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The print reads _configData, so it runs before RefreshTransaction. Print
                // variation 1 is passed, the same as a fresh print.
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        #endregion

        public override void PrintDesignTransaction()
        {
            // Opens print design for this screen in SLD00 mode with the current config.
            new LandevelTransPrintProcess().PrintDesignProcess(this, this.FMData, LandevelPrintMode.SLD00, this._configData);
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Uses SaveProcess rather than SaveTransaction, so the screen is not cleared before
            // printing. The view model must also confirm the saved trans id against its voucher
            // series and number. Printing then uses variation 1 and is followed by a clear.
            // Returns true even when nothing was saved.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, 1);
                this.TransClearProcess();
            }
            return true;
        }

        #region Reprint Process
        public override bool ReprintTransaction(bool showWindow)
        {
            // When a bill is open in view (view id above 0), it is printed directly with variation
            // 2 and the screen is refreshed. Otherwise the reprint process supplies an id, and
            // only an id above 0 leads to a print and a clear. Returns true in every case.
            if (this._configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, 2);
                base.RefreshTransaction();
            }
            else
            {
                long id = new TransReprintProcess().ReprintTransactionProcess(this.FMData, this._configData, this, showWindow);
                if (id > 0)
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData,
                        this._configData, 2);
                    this.TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Cancel Process
        public override int CancelTransaction(bool showWindow)
        {
            // No cancel work is done on this screen; it returns 1.
            return 1;
        }
        #endregion

        #region Delete Process
        public override int DeleteTransaction(bool showWindow)
        {
            // Returns 0 whatever DeleteTransactionProcess reports.
            this.DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList,
            bool showWindow)
        {
            // Stays null and is passed to DeleteMechanism as null.
            string[] pendingIdAndTypesList = null;
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            // The delete window receives the header's voucher prefix and writes the chosen trans
            // id into _viewModel._transId. That id is overwritten by this call even when nothing
            // ends up deleted.
            V2DeleteTransWindow wind = deleteHelper.DeleteTransactionProcess(this._configData._headerData.GetStringTValue(FCols.VoucherNoPrefix.ToString()).ToString(),
                this.FMData, out this._viewModel._transId, showWindow);
            // Deletion goes ahead only for an id above 0 that also passes the e-invoice "delete"
            // check. The result of DeleteMechanism is returned; otherwise the result is 0.
            if (this._viewModel._transId > 0 && (this._einHelper.EInvoiceEditOrDeleteValidationProcess(this._viewModel._transId, "delete", this._configData)))
            {
                return deleteHelper.DeleteMechanism(this, pendingIdAndTypesList,
                    this._configData, this._viewModel._transId, this.FMData,
                    this._configData._headerData.GetStringTValue(FCols.VoucherNoPrefix.ToString()).ToString(),
                    screenFunctionalityList, wind, showWindow);
            }
            return 0;
        }
        #endregion

        #region View Trans Process
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed at the end of the using block. The SIInvNo fill, which
            // follows the same rule as in EditTransaction, runs while the process is still open.
            // The base ViewTransaction runs after disposal.
            using (LandevelTransViewProcess vtp = new LandevelTransViewProcess(this))
            {
                vtp.ViewTransactionProcess(this.FMData, this._configData, this, showWindow);
                if (_configData._editTransDetails._ViewTransId > 0)
                {
                    if (this._configData._headerData._MyDict.ContainsKey(AutoSR_TransCols.AgainstTransId.ToString()))
                    {
                        CommonMstData compWareHouse = this._configData._headerData.GetCMDTValue(AutoSR_TransCols.AgainstTransId.ToString());
                        if (compWareHouse.Id > 0)
                            this._configData._headerData.AssignKeyValue(AutoSR_TransCols.SIInvNo.ToString(), compWareHouse.Name);
                    }
                }
            }
            base.ViewTransaction(showWindow);
        }


        #endregion

        #region Manual Voucher Process
        public override int ManualVoucherTransaction()
        {
            // Manual voucher series, number and value are written into the view model through out
            // parameters, for later save steps to read.
            this._fdh.ManualVoucherProcess(this,
                this.FMData,
                out this._viewModel.manualVoucherSeries,
                out this._viewModel.manualVoucherNo, out this._viewModel.manualVoucher);
            return 0;
        }



        #endregion

        #region Other Extra Buttons Clicks

        #region Transaction Config Window
        /// <summary>
        /// Overriding this method to configure transaction
        /// </summary>
        public override bool ConfigureTransaction()
        {
            // Opens the configuration process for this screen and config; always returns true.
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, this._configData, this);
            return true;
        }
        #endregion

        #region Validations

        #region Date Chnaged 
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {

            // Date changes are not handled here. Changes to the header Date are handled when it
            // loses focus, in LostKeyboardFocus.
            return 0;
        }

        #endregion

        #region Combobox Selection Changed
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            // Combo selection changes have no screen-specific work and go straight to the base.
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        #endregion

        #region Lost Keyboard fcous
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            // Header columns (address beginning "H") are handled by column name. A header address
            // can never equal "Body" or "BB", so at most one of the two grid blocks below also
            // runs. Every path, including the early returns for a null row, ends in the base
            // handler.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // The Body grid descriptor. The all-row vehicle calculations in the header cases
                // below use it.
                var cols = this._fdh.GetBFD(FTabs.Body.ToString(), _configData);

                this._fdh.GetBFD(FTabs.BB.ToString(), _configData);

                switch (columnData.ColumnName)
                {
                    case "Date":
                        // A date change recalculates every vehicle row, then the charges and
                        // deductions taxes, then the totals.
                        this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, true, true, false);
                        this._viewModel.CalculateTaxesInCDInTaxClassChange(this._configData);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);

                        break;

                    case "BranchId":
                        // Preferences are applied again (only for a new bill), and chassis numbers
                        // attached to the row are cleared.
                        this.SetBranchPreferences();
                        //clear ChassisNo Link results
                        ClearChassisNos(rowData);
                        break;

                    case "AccountId":
                        // The tax class is set from the new account first, so the row
                        // recalculations further down run with it. After that: the account in
                        // charges/deductions and payments, e-waybill defaults, party balance and
                        // party details, vehicle and product rows, and finally the totals.
                        this._viewModel.AssignTaxclassAsperAccountState(this._configData._headerData);
                        this._fdh.ChangeAccountIdInCDAndPay(this._configData);
                        // Gst Related Party Details fill process
                        this._eWaybillDict = this._einHelper.EWaybillDefaultValuesFilling(this._configData._headerData, FCols.AccountId.ToString());
                        PartyBalance();

                        _fth.GetHeaderPartyDetails(this._configData._headerData, this._configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                        this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, false, true, false);
                        this._SRPCalHelp.SPProductsCalculationsForAllRows(this._configData._headerData, false, true, false, _configData);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;

                    case "STToBranch":
                        // Fills the ToLocationId options for the chosen transfer branch.
                        this._fdh.GetLocationsByBranch(columnData.ColumnName, AutoSR_TransCols.ToLocationId.ToString(), this._configData._headerData);
                        break;

                    case "ToLocation":
                        // Fills the ToBinId options for the chosen location.
                        this._fdh.GetBinsByLocation(columnData.ColumnName, AutoSR_TransCols.ToBinId.ToString(), this._configData._headerData);
                        break;

                    case "PriceListId":
                        // A price list change recalculates vehicle and product rows with their
                        // first flag true (AccountId passes false), then the totals.
                        this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, true, true, false);
                        this._SRPCalHelp.SPProductsCalculationsForAllRows(this._configData._headerData, true, true, false, _configData);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "TaxClass":
                        // Row taxes are recalculated before the charges and deductions taxes, and
                        // both before the totals.
                        this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, false, true, false);
                        this._SRPCalHelp.SPProductsCalculationsForAllRows(this._configData._headerData, true, true, false, _configData);
                        this._viewModel.CalculateTaxesInCDInTaxClassChange(this._configData);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;

                    case "RoundoffType":
                        // Only the totals are recalculated; rows are left as they are.
                        this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;

                    case "BvBfrRoundoff":
                        // In edit, view or reprint mode, the edit-mode bill calculation runs over
                        // the Body grid. A new bill only recomputes bill value and balance. Unlike
                        // the other cases, CalculateBVBfrRoundoff is not called here.
                        if (
                            this._configData._editTransDetails._EditTransId > 0 || this._configData._editTransDetails._ViewTransId > 0
                            || this._configData._editTransDetails._ReprintTransId > 0)
                        {
                            this._asmCalHelper.BillValueAndBalanceCalculationInEditMode(cols, this._configData);
                        }
                        else
                        {
                            this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        }
                        break;

                    case "VehicleModelId":
                        // A header model change reloads the header colour combo. A colour change
                        // reloads the chassis combo, and a job card change fills header fields
                        // from the job card.
                        GetPDIVehicleColor(this._configData._headerData, this._configData);
                        break;
                    case "VehicleColorId":
                        GetPDIChassisNo(this._configData._headerData, this._configData);
                        break;
                    case "PDIJobcardNo":
                        GetJobcardNoDetials();
                        break;
                    case "FinancerAmount":
                        // The customer amount is computed from the NetAmount already on the header
                        // before bill value and balance are recomputed.
                        this.CustomerAmountCalculation(_configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    default:
                        break;
                }
            }

            // "Body" is the vehicle grid and "BB" the accessory or product grid. Each uses its own
            // calculation helper, but the bill totals are shared.
            if (columnData != null && columnData.Address.Equals("Body"))
            {
                var cols = this._fdh.GetBFD(columnData.Address, this._configData);

                // Without a row there is nothing to calculate, so control goes straight to the
                // base handler.
                if (rowData == null) return base.LostKeyboardFocus(sender, columnData, rowData);

                switch (columnData.ColumnName)
                {
                    case "VehicleModelId":
                        // The model's colours and its HSN code are set on the row before the row
                        // is recalculated, so the calculation sees them.
                        this._sw.GetColoursbyVehicleModel(rowData, this._configData);
                        _asmCalHelper.AssingVehicleHSNCodeToRow(rowData);
                        this._asmCalHelper.AutoCalculations(cols, rowData, this._configData._headerData, true, true, false);

                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;

                    case "VehicleColorId":
                        // Chassis numbers picked for the row are cleared when its colour changes;
                        // no recalculation follows.
                        ClearChassisNos(rowData);
                        break;

                    case "Qty":
                        // Quantity and rate changes use the same row recalculation, followed by
                        // the totals.
                        this._asmCalHelper.AutoCalculations(cols, rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "Rate":
                        this._asmCalHelper.AutoCalculations(cols, rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "DiscRate":
                        // A rate set to zero also zeroes the amount discount, so no old Disc value
                        // survives the recalculation. For example, with DiscRate 0 and Disc 250,
                        // Disc becomes 0.
                        if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()).Equals(decimal.Zero))
                            rowData.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);

                        this._asmCalHelper.AutoCalculations(cols, rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;

                    case "Disc":
                        // An amount discount entered directly is turned back into a rate from the
                        // row's gross, keeping rate and amount in step before the row is
                        // recalculated.
                        decimal _d = this._asmCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FCols.Gross.ToString()));
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), _d);

                        this._asmCalHelper.AutoCalculations(cols, rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "GMD":
                        {
                            // The row is updated through the GMD-specific calculation. The totals
                            // are refreshed only when the transaction type check on the edit
                            // details passes.
                            this._asmCalHelper.CalculateAfterGMDValues(rowData, this._configData._headerData, cols);
                            if (this._dexph.CheckTransactionType(this._configData._editTransDetails))
                            {
                                this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                                this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                            }

                        }
                        break;
                    default: break;
                }
            }
            else if (columnData != null && columnData.Address.Equals("BB"))
            {
                var cols = this._fdh.GetBFD(columnData.Address, this._configData);
                // Without a row there is nothing to calculate, so control goes straight to the
                // base handler.
                if (rowData == null) return base.LostKeyboardFocus(sender, columnData, rowData);
                switch (columnData.ColumnName)
                {
                    case "ProductId":
                        // A new product recalculates its row with all three flags true, then the
                        // totals.
                        this._SRPCalHelp.SProductsCalculations(rowData, this._configData._headerData, true, true, true);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);

                        break;
                    case "Qty":
                        this._SRPCalHelp.SProductsCalculations(rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "Rate":
                        this._SRPCalHelp.SProductsCalculations(rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "DiscRate":
                        // As for vehicle rows, a zero rate zeroes the amount discount before the
                        // product row is recalculated.
                        if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()).Equals(decimal.Zero))
                            rowData.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);

                        this._SRPCalHelp.SProductsCalculations(rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        break;
                    case "Disc":
                        // The product helper turns the amount discount back into a rate from the
                        // row's gross, and the row is then recalculated with that rate.
                        decimal _d1 = this._SRPCalHelp.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FCols.Gross.ToString()));
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), _d1);

                        this._SRPCalHelp.SProductsCalculations(rowData, this._configData._headerData, false, true, false);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        break;
                    case "GMD":
                        // As for vehicle rows, the totals after a GMD change depend on the
                        // transaction type check.
                        this._SRPCalHelp.CalculateAfterGMDValues(rowData, this._configData._headerData);
                        if (this._dexph.CheckTransactionType(this._configData._editTransDetails))
                        {
                            this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                            this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        }
                        break;
                    default:
                        break;
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Runs only when AccountId is above 0. It sums Debit minus Credit over the ledger rows for
        /// that account and stores the result text in the header's PartyBalance. For example,
        /// debits of 12000 and credits of 9500 give 2500.
        /// </summary>
        private void PartyBalance()
        {
            long accountId = this._configData._headerData.GetLongTValue(FCols.AccountId.ToString());
            if (accountId > 0)
            {
                string Query = "Select \r\n" +
                    "SUM(Debit) - SUM(Credit) as PartyBalance\r\n" +
                    "from dbo.FLedger\r\n" +
                    "where AccountId='" + accountId + "'";

                string res = new GetDataBaseResultHelper().GetResultFromDB(Query);
                if (accountId > 0)
                {
                    this._configData._headerData.AssignKeyValue(AutoSR_TransCols.PartyBalance.ToString(), res);
                }
            }
        }

        /// <summary>
        /// When chassis numbers are picked, the row's ChassisNo holds a nested FTransFeaturesData,
        /// as ImportCalculationProcess sets it. That nested body grid is emptied (with the edit id)
        /// and the ChassisNos text is set to empty. A null or non-config value leaves the row
        /// unchanged.
        /// </summary>
        private void ClearChassisNos(FTransDynamicData rowData)
        {
            if (rowData.GetTValue(ChassisNoCols.ChassisNo.ToString()) != null)
            {
                if (rowData.GetTValue(ChassisNoCols.ChassisNo.ToString()) is FTransFeaturesData)
                {
                    FTransFeaturesData ccConfigData = (FTransFeaturesData)rowData.GetTValue(ChassisNoCols.ChassisNo.ToString());
                    BFD cccfd = this._dexph.GetBFD(FTabs.Body.ToString(), ccConfigData);
                    this._dexph.ClearBodyDataSource(cccfd, this._configData._editTransDetails._EditTransId);
                    rowData.AssignKeyValue(AutoSR_TransCols.ChassisNos.ToString(), string.Empty);
                }
            }
        }
        #endregion

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData,
                  FTransDynamicData rowData)
        {
            // When the header PDIJobcardNo combo loads, its job card choices are filled. When the
            // Body IssueTypeId combo loads, the issue type list is filled. Both paths continue to
            // the base.
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "PDIJobcardNo")
            {
                this._asmCalHelper.FillPDIJobcardNocomboinLoaded(_configData._headerData, FMData, _configData);
            }
            if (columnData != null)
            {
                if (columnData.Address.Equals(FTabs.Body.ToString()) && columnData.ColumnName == "IssueTypeId")
                {
                    GetIssueTypeList(sender);
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        private void GetIssueTypeList(object sender)
        {
            // Reads the master rows whose MstId equals the IssueType enum value and adds them as
            // Id and Name items to the Body grid's IssueTypeId combo. When no rows come back,
            // nothing is added.
            var cols = this._dexph.GetBFD(FTabs.Body.ToString(), _configData);
            List<CommonMstData> _availList = new List<CommonMstData>();
            string Query = "Select MstId as Id, dbo.MstName(MstId) as Name from dbo.Mst where MstId=" + Convert.ToInt64(MstIdsEnum.IssueType).ToString() + "";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(Query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var item = new CommonMstData();
                    item.Name = dt.Rows[i]["Name"].ToString();
                    item.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                    _availList.Add(item);
                }
                this._dexph.AddComboItemToComboBoxList(cols, "IssueTypeId", _availList);
            }
        }
        #region Buttons Clicking Process
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Header buttons are matched by column name; an unknown name does nothing here.
                // Any address beginning "B", which covers both Body and BB, is checked only for
                // ChassisNo. The base handler always runs last.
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
                        case "PRFill":
                            PRAgainstInvoiceProcess(columnData);
                            break;
                        case "SIFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "ASEFill":
                            AgainstSaleEnquireProcess(columnData);
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "EWaybillDetails":
                            bool ewayBtnclicked = false;
                            // The current dictionary and the view trans id go to the e-waybill
                            // window, and the dictionary it returns replaces _eWaybillDict.
                            this._eWaybillDict = this._einHelper.EWaybillDetailsButtonProcess(this._eWaybillDict, this._configData._headerData, this._configData._editTransDetails._ViewTransId, out ewayBtnclicked);
                            break;
                        case "PartyCreation":
                            PCButtonProcess();
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    if (columnData.ColumnName == "ChassisNo")
                    {
                        ChassiNosalesWindowClickProcess(rowData);
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void PCButtonProcess()
        {
            // When the header has an ASENo column and AgainstTransId is positive, party creation
            // is fed from the enquiry's data. Otherwise the plain party creation process runs.
            // Either way its result replaces _configData.
            if (this._configData._headerData._MyDict.ContainsKey(AutoSR_TransCols.ASENo.ToString()))
            {
                if (this._configData._headerData.GetCMDTValue(FCols.AgainstTransId.ToString()).Id > 0)
                {
                    string voucherno = this._configData._headerData.GetStringTValue(AutoSR_TransCols.ASENo.ToString());
                    // The voucher number is wrapped in single quotes with inner quotes doubled
                    // before it goes to the stored procedure. For example, AB'12 becomes 'AB''12',
                    // and null becomes ''.
                    voucherno = "'" + (voucherno ?? string.Empty).Replace("'", "''") + "'";
                    DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.sp_Fill_AutoSR_ASEToSI.ToString(), voucherno);
                    this._configData = _fth.PartyCreationProcessForCRM(_configData, dt);
                    return;
                }
            }
            this._configData = _fth.PartyCreationProcess(this._configData);

        }
        private void ChassiNosalesWindowClickProcess(FTransDynamicData rowData)
        {
            // A quantity of at least 1 is needed; 0.5 or an empty quantity shows the error. The id
            // passed on as the branch is read from the header's BinId column, and when it is not
            // positive nothing opens and no message is shown.
            if (rowData.GetDecimalTValue(AutoSR_TransCols.Qty.ToString()) >= decimal.One)
            {
                long branchId = this._configData._headerData.GetCMDTValue(AutoSR_TransCols.BinId.ToString()).Id;
                if (branchId > 0)
                {
                    // BranchId is locked before the chassis window opens.
                    this.ReadonlyColumn(AutoSR_TransCols.BranchId.ToString());
                    this._asmcsh.GetChassisWindow(FMData, rowData, branchId);
                }
            }
            else
            {
                this._msgh.MessageBox(MessageType.Error, "Qty Should not be empty");
            }
        }

        private void CopyVNoFillProcess()
        {
            // The header's CopyVNo text is handed to the copy process together with this screen
            // and its config.
            new PelbeRio.ShowRoom.SRHelper.CopyVoucherNoFillProcess().CopyVNoFillProcess(this, this._configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()),
                this.FMData, this._configData);
        }
        private void PRAgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            // Fills the screen from the proforma number in PRInvNo. The follow-up steps run only
            // when that fill has set AgainstTransId to a positive id.
            new ASMAginstSIProcess().ASMProformaAgainstFillProcess(this, this._configData._headerData.GetStringTValue(AutoSR_TransCols.PRInvNo.ToString()),
                this.FMData, this._configData);

            if (_configData._headerData.GetCMDTValue(FCols.AgainstTransId.ToString()).Id > 0)
            {
                // Party details are fetched and the totals recalculated. Branch and account are
                // then locked, and the header vehicle model, colour and type columns are
                // collapsed.
                this._einHelper.PartyDetailsGettingProcess(this._configData._headerData, FCols.AccountId.ToString());
                this._dexph.GetBFD(FTabs.Body.ToString(), this._configData);
                this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                this.ReadonlyColumn(AutoSR_TransCols.BranchId.ToString());
                this.ReadonlyColumn(FCols.AccountId.ToString());
                this._dexph.SetColumnVisibilityCollapse(this._configData.HeaderColsList, AutoSR_TransCols.VehicleModelId.ToString());
                this._dexph.SetColumnVisibilityCollapse(this._configData.HeaderColsList, AutoSR_TransCols.VehicleColorId.ToString());
                this._dexph.SetColumnVisibilityCollapse(this._configData.HeaderColsList, AutoSR_TransCols.VehicleTypeId.ToString());
            }
        }

        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            // Same flow as the proforma fill, driven by the sales invoice number in SIInvNo.
            new ASMAginstSIProcess().ASMAgainstInvoiceFillProcess(this, this._configData._headerData.GetStringTValue(AutoSR_TransCols.SIInvNo.ToString()),
                this.FMData, this._configData);
            if (_configData._headerData.GetCMDTValue(FCols.AgainstTransId.ToString()).Id > 0)
            {
                this._einHelper.PartyDetailsGettingProcess(this._configData._headerData, FCols.AccountId.ToString());
                this._dexph.GetBFD(FTabs.Body.ToString(), this._configData);
                this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                this.ReadonlyColumn(AutoSR_TransCols.BranchId.ToString());
                this.ReadonlyColumn(FCols.AccountId.ToString());
                this._dexph.SetColumnVisibilityCollapse(this._configData.HeaderColsList, AutoSR_TransCols.VehicleModelId.ToString());
                this._dexph.SetColumnVisibilityCollapse(this._configData.HeaderColsList, AutoSR_TransCols.VehicleColorId.ToString());
                this._dexph.SetColumnVisibilityCollapse(this._configData.HeaderColsList, AutoSR_TransCols.VehicleTypeId.ToString());
            }
        }

        private void AgainstSaleEnquireProcess(TransColumnPropertiesData columnData)
        {
            // Fills from the sale enquiry number in ASENo. After a successful fill, only the
            // totals and a branch lock follow; the account stays editable and the vehicle columns
            // stay visible.
            new ASMAginstSIProcess().ASMAgainstSaleEnquireFillProcess(this, this._configData._headerData.GetStringTValue(AutoSR_TransCols.ASENo.ToString()),
                this.FMData, this._configData);
            if (_configData._headerData.GetCMDTValue(FCols.AgainstTransId.ToString()).Id > 0)
            {
                this._dexph.GetBFD(FTabs.Body.ToString(), this._configData);
                this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                this.ReadonlyColumn(AutoSR_TransCols.BranchId.ToString());
            }
        }
        #region ReadonlyColumn
        /// <summary>
        /// This method is to readonly the given header column
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            // Does nothing when the header has no value for colName or that value has no UI
            // element.
            FTransValuesData ctrl = this._configData._headerData.GetValue(colName);
            if (ctrl != null && ctrl.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(ctrl.Element);
            }
        }
        #endregion
        #endregion

        #region Check Box Processing
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header check boxes are handled here; others go straight to the base.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var cols = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                switch (columnData.ColumnName)
                {
                    case "Inclusive":
                        // Inclusive triggers recalculation only when the Body grid has rows. With
                        // an empty Body, product rows are not recalculated either.
                        var bRows = this._dexph.GetBodyDataSource(cols).ToList();
                        if (bRows != null && bRows.Count > 0)
                        {
                            this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, false, true, false);
                            this._SRPCalHelp.SPProductsCalculationsForAllRows(this._configData._headerData, true, true, false, _configData);
                            this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                            this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                        }
                        break;
                    case "IsEInvoice":
                        // When e-invoice is turned on, party details and the tax class description
                        // are fetched. When it is turned off, party details are reassigned through
                        // TransReqValsHelper instead.
                        if ((this._configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString())))
                        {
                            this._einHelper.PartyDetailsGettingProcess(this._configData._headerData, FCols.AccountId.ToString());
                            this._einHelper.TaxclassDescriptionProcess(this._configData._headerData);
                        }
                        else
                        {
                            new TransReqValsHelper().PartyDetailsAssigningForEinvoice(this._configData._headerData, FCols.AccountId.ToString());
                        }
                        break;
                    case "IsEWaybill":
                        // The e-invoice and e-waybill columns are added to the header dictionary
                        // before the defaults are filled into them. The result replaces
                        // _eWaybillDict.
                        new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(this._configData._headerData);
                        this._eWaybillDict = this._einHelper.EWaybillDefaultValuesFilling(this._configData._headerData, FCols.AccountId.ToString());
                        break;
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        #endregion

        #region Config Window Process
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Rebuilds the screen columns from empty features. Unlike the constructor, no
            // user-role configuration is applied; the restore button below does the same.
            return new AutoSRScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AutoSRScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        #endregion

        #region Subwindows Configdata Geting Process
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Uses BaseMenuItemId when it is positive, otherwise MenuItemId. pt is 2 for XN_ASM_SR
            // or XN_ASM_PI, 1 for XN_ASM_SI, and 0 for any other screen. The menuItemId parameter,
            // not FMData's, selects the tab columns.
            int pt = 0;
            int id;
            id = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                id = this.FMData.BaseMenuItemId;
            if (id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_SR)) || id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_PI)))
            {
                pt = 2;
            }
            else if (id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_SI)))
            {
                pt = 1;
            }
            return new AutoScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, pt);
        }
        #endregion

        #region Row Values Filling Process
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId,
            string transactionType, FTransFeaturesData btnConfigData)
        {
            // Row filling is delegated to the calculation routine below.
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId,
            string transactionType)
        {
            // Tab id 0 is the main grid. The Body grid holds vehicles, BB holds products, and the
            // charges and deductions tab recalculates its own taxes.
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                // The HSN code is assigned before the calculation. A non-empty transactionType
                // uses flags (false, false, true); an empty one uses (true, true, true).
                _asmCalHelper.AssingVehicleHSNCodeToRow(rowData);
                if (!string.IsNullOrEmpty(transactionType))
                {
                    this._asmCalHelper.AutoCalculations(bfd, rowData, this._configData._headerData, false, false, true);
                }
                else
                {
                    this._asmCalHelper.AutoCalculations(bfd, rowData, this._configData._headerData, true, true, true);
                }

                // For a new bill (edit, view and reprint ids all 0), chassis numbers are filled
                // using the row's LinkedRNo and the header AgainstTransId. In any other mode, the
                // row's LinkedTransId text, its LinkedPendId and the passed transId are used, and
                // the HSN code is assigned again after the fill.
                int linkedPendId = rowData.GetIntTValue(FCols.LinkedPendId.ToString());
                if (this._configData._editTransDetails._EditTransId == 0 && this._configData._editTransDetails
                    ._ViewTransId == 0 && this._configData._editTransDetails._ReprintTransId == 0)
                {
                    int linkedRNo = rowData.GetIntTValue("LinkedRNo");
                    this._asmCalHelper.FillChassisNosForPendings(string.Empty, linkedRNo, rowData, FMData,
                        this._configData._headerData.GetCMDTValue("AgainstTransId").Id);
                }
                else
                {
                    string data = rowData.GetStringTValue(FCols.LinkedTransId.ToString());
                    this._asmCalHelper.FillChassisNosForPendings(data, linkedPendId, rowData, FMData, transId);
                    _asmCalHelper.AssingVehicleHSNCodeToRow(rowData);
                }

            }
            else if (bfd.address.Equals(FTabs.BB.ToString()) && tabId == 0)
            {
                // Product rows on the main tab are recalculated with flags (false, false, true).
                this._SRPCalHelp.SProductsCalculations(rowData, this._configData._headerData, false, false, true);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductions))
            {
                // Charges and deductions rows recalculate their own taxes against the header. Any
                // other tab gets no work here.
                new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, false, this._configData._headerData);
            }
        }
        #endregion

        #region Buttons Click Process
        private void ChargesDeductionsProcess()
        {
            // The menu id comes from BaseMenuItemId when it is positive. XN_ASM_SR opens charges
            // and deductions with 2 and XN_ASM_SI with 1. Any other screen, XN_ASM_PI included,
            // opens nothing.
            int id;
            id = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                id = this.FMData.BaseMenuItemId;
            if (id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_SR)))
            {
                // The totals are recalculated inside the using block, before the control is
                // disposed.
                using (new FChargesDeductionsUC(this._configData._headerData, 2, this._configData._editTransDetails))
                {
                    this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                    this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                }
            }
            else if (id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_SI)))
            {
                using (new FChargesDeductionsUC(this._configData._headerData, 1, this._configData._editTransDetails))
                {
                    this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                    this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                }
            }
        }

        private void PaymentsProcess()
        {
            // Same menu id choice as above. XN_ASM_SR and XN_ASM_PI open payments with 2,
            // XN_ASM_SI with 1, and other screens open nothing.
            int id = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                id = this.FMData.BaseMenuItemId;
            if (id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_SR)) ||
                id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_PI)))
            {
                using (new FPayments(this._configData._headerData, 2, this._configData._editTransDetails))
                {
                    this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                    this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                }
            }
            else
            {
                if (id.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.XN_ASM_SI)))
                {
                    using (new FPayments(this._configData._headerData, 1, this._configData._editTransDetails))
                    {
                        this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                        this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                        this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
                    }
                }
            }
        }

        private void BAButtonProcess()
        {
            // Vehicle bookings and vehicle sales invoices adjust against proforma invoices. Sales
            // returns, and any other menu, adjust against sales invoices.
            int id = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                id = this.FMData.BaseMenuItemId;
            string pendingType = string.Empty;
            switch (id)
            {
                case (int)CalroVio.Enums.MenuItemId.Auto_VehicleBookings:
                case (int)CalroVio.Enums.MenuItemId.Auto_VehicleSalesInvoices:
                    pendingType = Convert.ToInt32(PendingType.AgianstProformaInvoice).ToString();
                    break;
                case (int)CalroVio.Enums.MenuItemId.Auto_VehicleSalesReturns:
                    pendingType = Convert.ToInt32(PendingType.AgianstSalesInvoice).ToString();
                    break;
                default:
                    pendingType = Convert.ToInt32(PendingType.AgianstSalesInvoice).ToString();
                    break;
            }
            if (!string.IsNullOrEmpty(pendingType))
            {
                using (new FBillsAdjustments(this._configData._headerData, pendingType, this._configData._editTransDetails))
                {
                    // Bill value and balance come from a new AutoCalculationHelper here, not from
                    // _asmCalHelper. The bills-adjustment columns are then made read-only.
                    new AutoCalculationHelper().CalculateBillValueAndBalance(this._configData, null);
                    this._viewModel.ReadOnlyBARelatedColumns(this._configData);
                }
            }
        }

        public void GetPDIVehicleColor(FTransDynamicData headerData, FTransFeaturesData configData)
        {
            object com;
            // Finds the header VehicleColorId control; only a ComboBox is filled.
            com = new LandevelDesignerHelper().GetControlByColumnName(configData.HeaderColsList.ToArray(), AutoSR_TransCols.VehicleColorId.ToString());

            if (com != null && com is ComboBox)
            {
                ComboBox cmb = (com as ComboBox);
                List<CommonMstData> AvailList = new List<CommonMstData>();
                if (cmb.ItemsSource != null)
                {
                    // An existing list is reused and emptied in place rather than replaced.
                    AvailList = (cmb.ItemsSource as List<CommonMstData>);
                }

                if (AvailList.Count > 0)
                {
                    AvailList.Clear();
                }

                long vehicleModelId = headerData.GetCMDTValue(AutoSR_TransCols.VehicleModelId.ToString()).Id;
                if (vehicleModelId > 0)
                {
                    // Selects the colours linked to the chosen model through the model-colour
                    // table, with Id and Name taken from the colour master.
                    var curosr = @"declare @vehicleModelId bigint set @vehicleModelId =" + vehicleModelId.ToString() + @"
begin
select c.ColorId as MstId, dbo.MstName(c.ColorId) as Name
from dbo.Mst m
join dbo.MstVehicleModelColor c on m.MstId = c.MstId
Where m.MstId IN(@vehicleModelId) 
end";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(curosr);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            var item = new CommonMstData();
                            item.Name = dt.Rows[i]["Name"].ToString();
                            item.Id = Convert.ToInt64(dt.Rows[i]["MstId"].ToString());
                            AvailList.Add(item);
                        }
                        // ItemsSource is set to null first because assigning the same list
                        // instance again would not make the combo reload its items.
                        cmb.ItemsSource = null;
                        cmb.ItemsSource = AvailList;
                    }
                }
                else
                {
                    // With no model chosen, the emptied list is assigned, which leaves the combo
                    // with no choices.
                    cmb.ItemsSource = AvailList;
                }
            }
        }
        public void GetPDIChassisNo(FTransDynamicData headerData, FTransFeaturesData configData)
        {
            object com;
            // Finds the header ChassisNo control; only a ComboBox is filled, in the same way as
            // the colour combo.
            com = new LandevelDesignerHelper().GetControlByColumnName(configData.HeaderColsList.ToArray(), AutoSR_TransCols.ChassisNo.ToString());

            if (com != null && com is ComboBox)
            {
                ComboBox cmb = (com as ComboBox);
                List<CommonMstData> AvailList = new List<CommonMstData>();
                if (cmb.ItemsSource != null)
                {
                    AvailList = (cmb.ItemsSource as List<CommonMstData>);
                }

                if (AvailList.Count > 0)
                {
                    AvailList.Clear();
                }

                long vehicleModelId = headerData.GetCMDTValue(AutoSR_TransCols.VehicleModelId.ToString()).Id;
                long vehicleColourId = headerData.GetCMDTValue(AutoSR_TransCols.VehicleColorId.ToString()).Id;
                // Both model and colour must be positive. Chassis numbers come from current stock
                // joined to the chassis master, filtered by that model and colour.
                if (vehicleModelId > 0 && vehicleColourId > 0)
                {
                    var curosr = @"declare @vehicleModelId bigint set @vehicleModelId =" + vehicleModelId.ToString() + @"
declare @vehicleColorId bigint set @vehicleColorId =" + vehicleColourId.ToString() + @"
begin
select c.ChassisNoId as MstId, c.ChassisNo as Name
from dbo.FI_Trans_ASM_CurrentStock m
join dbo.FI_Trans_ASM_ChassisNoMst c on m.ChassisNoId = c.ChassisNoId
Where c.VehicleModelId IN(@vehicleModelId) AND c.VehicleColorId IN(@vehicleColorId)
end";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(curosr);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            var item = new CommonMstData();
                            item.Name = dt.Rows[i]["Name"].ToString();
                            item.Id = Convert.ToInt64(dt.Rows[i]["MstId"].ToString());
                            AvailList.Add(item);
                        }
                        // Resetting to null before reassigning forces the combo to read the same
                        // list again.
                        cmb.ItemsSource = null;
                        cmb.ItemsSource = AvailList;
                    }
                }
                else
                {
                    cmb.ItemsSource = AvailList;
                }
            }
        }

        private void CustomerAmountCalculation(FTransFeaturesData configData)
        {
            // CustomerAmount is NetAmount minus FinancerAmount. For example, 500000 − 350000 gives
            // 150000. A financer amount larger than the net amount gives a negative customer
            // amount.
            decimal salesAmount = configData._headerData.GetDecimalTValue(FCols.NetAmount.ToString());
            decimal financeAmount = configData._headerData.GetDecimalTValue(AutoSR_TransCols.FinancerAmount.ToString());
            configData._headerData.AssignKeyValue(AutoSR_TransCols.CustomerAmount.ToString(), (salesAmount - financeAmount));
        }

        public void GetJobcardNoDetials()
        {
            // Runs only for a positive job card id. The stored procedure receives the whole header
            // data.
            if (_configData._headerData.GetCMDTValue(AutoSR_TransCols.PDIJobcardNo.ToString()).Id > 0)
            {
                if (_configData._headerData.GetCMDTValue(AutoSR_TransCols.PDIJobcardNo.ToString()).Id > 0)
                {
                    DataTable dt = new LandevelTransProcess().GetResultBySP(SPName._AA_FTrans_PDI_JobcardDetails.ToString(), this._configData._headerData);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Every column of the first returned row is copied into the header under
                        // the same name; any further rows are ignored. BillValueCalculation also
                        // calls this method, so the copy is repeated after each bill value
                        // calculation.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            string colName = dt.Columns[i].ColumnName;
                            _configData._headerData.AssignKeyValue(colName, dt.Rows[0][colName]);
                        }
                    }
                }
            }
        }
        #region Document Attachment
        private void DocumentAttachmentProcess()
        {
            // Everything the attachment control does happens between its construction and
            // disposal; nothing is run inside the block.
            using (new AccDocAttachmentUC(this._configData._headerData, this._configData._editTransDetails))
            {

            }
        }
        #endregion

        #endregion

        #region Keyboard Events

        #region Row Copy Short cut Key Process
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            // When the only column is XNarration and a row is present, the narration window opens,
            // and the row's narration is replaced only when OK is clicked. With XNarration alone
            // and no row, nothing happens.
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.XNarration.ToString())
            {
                if (rowData != null)
                {
                    var val = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.XNarration.ToString()),
                        FCols.XNarration.ToString());
                    if (val.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.XNarration.ToString(), val._narrationData.Narration1);
                    }
                }
            }
            else
            {
                // Other shortcuts open the body shortcut window, with an OK handler that applies
                // the shortcut to this config and grid. The window is shown modally.
                FIBodyShortcuts wind = new FIBodyShortcuts(colsList, rowData, this, bfd, this._configData._editTransDetails.EditCatogery);
                wind._cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(
                    new FIBodyShortcutHelper(wind, this._configData, bfd, this).ShortcutOkClickProcess);
                wind._cwin.ShowDialog();

            }
        }
        #endregion
        #endregion

        #region Import Configuration Process
        /// <summary>
        /// This method is to add csv file columns to importing process
        /// </summary>
        public override int ImportColumns()
        {
            // Adds the extra chassis detail columns to the Body grid's column list before the
            // import column process runs. They are strings, except Disk and AutoStart (Bool) and
            // MFGDate (DateTime).
            BFD cols = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.EngineNo.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.KeyNo.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryNo.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryNo2.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.BatteryMake.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ControllerNo.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ControllerNo.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.WheelType.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.ChargerNo.ToString(), DataType = FDataTypes.SWString.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.Disk.ToString(), DataType = FDataTypes.Bool.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.AutoStart.ToString(), DataType = FDataTypes.Bool.ToString() });
            cols.bodyColsList.Add(new TransColumnPropertiesData() { ColumnName = AutoSR_TransCols.MFGDate.ToString(), DataType = FDataTypes.DateTime.ToString() });
            new FI_TransDesigner.Import.LandevelImportProcess().ImportColumnsProcess(this.FMData, this._configData);
            return 0;
        }
        #endregion

        #region Browse And Import Process
        public override int BrowseAndImport(Window win)
        {
            // The import process, which also closes win, runs before the base import.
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
            // Master data is loaded into the body sources from _viewModel._ifd, so BrowseAndImport
            // must have stored it first.
            BFD cols = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            new LandevelImportProcess().GetBodyMstDataToSource(this._configData.BfdList.ToArray(), this._viewModel._ifd);
            var dg = this._dexph.GetBodyDataSource(cols);
            for (int i = 0; i < dg.Count(); i++)
            {
                string chassisNo = dg[i].GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                string engineNo = dg[i].GetStringTValue(AutoSR_TransCols.EngineNo.ToString());
                string keyNo = dg[i].GetStringTValue(AutoSR_TransCols.KeyNo.ToString());
                string batteryNo = dg[i].GetStringTValue(AutoSR_TransCols.BatteryNo.ToString());
                string batteryNo2 = dg[i].GetStringTValue(AutoSR_TransCols.BatteryNo2.ToString());
                string batteryMake = dg[i].GetStringTValue(AutoSR_TransCols.BatteryMake.ToString());
                string controllerNo = dg[i].GetStringTValue(AutoSR_TransCols.ControllerNo.ToString());
                string wheelType = dg[i].GetStringTValue(AutoSR_TransCols.WheelType.ToString());
                string chargerNo = dg[i].GetStringTValue(AutoSR_TransCols.ChargerNo.ToString());
                string disk = dg[i].GetStringTValue(AutoSR_TransCols.Disk.ToString());
                string autoStart = dg[i].GetStringTValue(AutoSR_TransCols.AutoStart.ToString());
                string mFGDate = dg[i].GetStringTValue(AutoSR_TransCols.MFGDate.ToString());
                // A row with a chassis number gets its own chassis sub-screen config, holding one
                // row built from default values plus the imported chassis details.
                if (!string.IsNullOrEmpty(chassisNo))
                {
                    // Only the _configData of the constructed chassis control is used.
                    var configData = new SR_VehicleChassisNoUC(dg[i], 0, false, this.FMData, false)._configData;
                    var ccols1 = this._dexph.GetBFD(FTabs.Body.ToString(),
                       configData);
                    FTransDynamicData rowdt = new FTransDynamicData(new FV2DesignerHelper().
                       GetDefaultDictionary(this._dexph.GetBodyDict(ccols1)));
                    rowdt.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), chassisNo);
                    rowdt.AssignKeyValue(AutoSR_TransCols.EngineNo.ToString(), engineNo);
                    rowdt.AssignKeyValue(AutoSR_TransCols.KeyNo.ToString(), keyNo);
                    rowdt.AssignKeyValue(AutoSR_TransCols.BatteryNo.ToString(), batteryNo);
                    rowdt.AssignKeyValue(AutoSR_TransCols.BatteryNo2.ToString(), batteryNo2);
                    rowdt.AssignKeyValue(AutoSR_TransCols.BatteryMake.ToString(), batteryMake);
                    rowdt.AssignKeyValue(AutoSR_TransCols.ControllerNo.ToString(), controllerNo);
                    rowdt.AssignKeyValue(AutoSR_TransCols.WheelType.ToString(), wheelType);
                    rowdt.AssignKeyValue(AutoSR_TransCols.ChargerNo.ToString(), chargerNo);
                    rowdt.AssignKeyValue(AutoSR_TransCols.Disk.ToString(), disk);
                    rowdt.AssignKeyValue(AutoSR_TransCols.AutoStart.ToString(), autoStart);
                    rowdt.AssignKeyValue(AutoSR_TransCols.MFGDate.ToString(), mFGDate);

                    this._dexph.AddItemsToSource(ccols1, rowdt);
                    // ChassisNo then holds the sub-config and ChassisNos the chassis number text.
                    // This is the shape ClearChassisNos expects.
                    dg[i].AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), configData);
                    dg[i].AssignKeyValue(AutoSR_TransCols.ChassisNos.ToString(), chassisNo);
                }
                if (dg[i].GetDecimalTValue(FCols.Qty.ToString()) == decimal.Zero)
                {
                    this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, true, true, false);
                }
                else
                {
                    this._asmCalHelper.AutoCalculationsForAllRows(cols, this._configData._headerData, true, true, false);
                }

            }
            // The updated rows are assigned back to the grid. The totals follow, ending with
            // CalculateBV rather than CalculateBillValueAndBalance.
            this._dexph.AssignItemSourceToDataGrid(cols, dg);
            this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
            this._asmCalHelper.CalculateBV(this._configData);
        }

        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess importHelper = new LandevelImportProcess();
            // Import features are read for this menu item. Without any header columns, only the
            // error is shown.
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(this.FMData.MenuItemId,
                this._configData);
            if (ifd.headerList.Count() > 0)
            {
                // Screen columns are regenerated onto the current config, then import columns are
                // prepared on that result, which replaces _configData.
                this._configData = importHelper.TransactionImportColumnsPreparation(ifd,
                    new AutoSRScreenConfigData().GetTransactionColumns(this.FMData, this._configData, this), this);

                // A non-empty result from the browse step means rows were imported. An empty
                // result refreshes the screen instead.
                if (!string.IsNullOrEmpty(importHelper.TransBrowseAndImportProcess(this.FMData, this._configData, ifd)))
                {
                    ImportDesignProcess();
                    // Stored after ImportDesignProcess because that call replaces _viewModel;
                    // storing it earlier would lose it.
                    this._viewModel._ifd = ifd;
                    BFD cols = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    // The Body grid is bound to the default view of its table, and the menu id and
                    // an edit id of 0 are added to the header dictionary.
                    cols.dgBody.ItemsSource = cols.dgBody.dt.DefaultView;
                    this._configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.SWString.ToString(), this.FMData.MenuItemId);
                    this._configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.SWString.ToString(), 0);
                }
                else
                {
                    this.RefreshTransaction();
                }
            }
            else
            {
                this._msgh.MessageBox(MessageType.Error, "Import Columns Not found.");
            }
            // The import window is closed in every case.
            win.Close();
        }

        private void ImportDesignProcess()
        {
            // A fresh validation helper and view model are made, the window is redesigned, and the
            // branch id is set. Unlike the constructor, branch preferences are not applied.
            this._valHel = new LandevelTransValidationHelper();
            this._viewModel = new FTransViewModel(this.FMData);
            Design();
            this._oth.SetBranchId(this._configData._headerData);
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(this.FMData);
        }

        public override int ImportSaveTransaction()
        {
            // Saves with the import features stored on the view model during BrowseAndImport.
            new LandevelImportProcess().ImportSaveProcess(this,
                 this._configData, this._viewModel._ifd);
            return 0;
        }
        #endregion

        #region Import Summary Values Calculation
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD cols = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            // Body totals are carried to the header first, then the value before round-off, then
            // the bill value.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(this._configData);
            this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
            this._asmCalHelper.CalculateBV(this._configData);
            return 0;
        }
        #endregion

        #region Inclusive Calculation Process
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty typeOfInterface runs the edit-mode calculation on the given grid and
            // refreshes party details. Otherwise the normal totals run. Job card details are
            // refilled in both cases before the base.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                this._asmCalHelper.BillValueAndBalanceCalculationInEditMode(bfd, this._configData);
                _fth.GetHeaderPartyDetails(this._configData._headerData, this._configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                this._asmCalHelper.CalculateBVBfrRoundoff(this._configData);
                this._asmCalHelper.CalculateBillValueAndBalance(this._configData, null);
            }
            GetJobcardNoDetials();
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion

        #region Draft Save And printProcess
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            // An empty result means the draft was saved. The draft voucher text dvs is then shown
            // in the message before a refresh. Returns 1 either way.
            var str = DraftSaveProcess(voucherMethod, out dvs);
            if (string.IsNullOrEmpty(str))
            {
                this._viewModel.GetDraftSaveMessage(dvs, this._configData);
                base.RefreshTransaction();
            }
            return 1;
        }

        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            var str = this.DraftSaveProcess(voucherMethod, out dvs);
            if (string.IsNullOrEmpty(str))
            {
                // Unlike PrintTransaction, the voucher method is passed as the print variation.
                // Returns true either way.
                new LandevelTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, voucherMethod);
                base.RefreshTransaction();
            }
            return true;
        }

        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            // No validation runs before a draft save, unlike SaveProcess. The view model sets dvs
            // and returns the message text.
            return this._viewModel.TransDraftSaveProcess(this._configData, this.FMData, voucherMethod, out dvs);
        }
        #endregion

        #endregion
        #endregion
        #endregion
    }
}
