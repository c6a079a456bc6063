/*
 * Runs a vehicle-workshop invoice screen on top of LandevelBaseTrans. The constructor builds the
 * column configuration and the window, and the base class then calls the overrides for loading,
 * saving, updating, printing, cancelling, deleting, importing and drafts. Cell focus loss, button
 * clicks, checkbox toggles and combo loading are routed by the column's Address and ColumnName.
 * They recalculate through the helper fields or look up vehicle, jobcard and service-schedule data
 * in the database and write it into the header. Every handler shares one mutable _configData,
 * whose _headerData holds the header values. Regular save and update write to the database only
 * after ValidateMasterTransaction passes, while draft saves go straight to the view model.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using FI_MessageLib.Default;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using PelbeRio.Masters;

using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.ShortcutsHelper;

using BelveLin.Helpers;
using PelbeRio.Transactions.AutoOtherTabs;
using PelbeRio.Transactions.Views;
using ZenviRex.Enums;
using FI_TransDesigner.Import;
using TellaDex.Helpers;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// Screen class for the vehicle-workshop invoice. It has two editable grids: "Body" for
    /// parts and "Body2" for labour products. Header cells start with "H", and a change to
    /// almost any money-related field reruns the totals chain: row calculations, then header
    /// calculations, then CalculateBVBfrRoundoff, then CalculateBillValueAndBalance.
    /// </summary>
    public class AutoMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// Runs the validation chain used by ValidTransaction and ValidateMasterTransaction, and
        /// removes invalid body rows for the "Delete Invalid Rows" menu item.
        /// </summary>
        public LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Sets the header branch, applies branch preferences for new transactions and runs the
        /// screen loading process when the screen is loaded.
        /// </summary>
        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        /// <summary>
        /// Shares transaction state across handlers: _transId, voucher series and number, manual
        /// voucher values and import data are kept here. Cancel and delete write the found voucher
        /// id into _transId through out parameters.
        /// </summary>
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;
        /// <summary>
        /// Does the parts-grid (Body) row calculations and the header strip calculations, plus the
        /// two bill value steps that most handlers end with.
        /// </summary>
        public AutoCalculationHelper _autoCalHelper;
        AutoProcessHelper _ah;
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// Holds the e-waybill values. It is replaced when the account cell loses focus, when
        /// IsEWaybill is toggled and when the EWaybillDetails button runs, and that button also
        /// receives the current dictionary back as input.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// Does the row calculations for the labour grid (Body2), alongside _autoCalHelper for the
        /// parts grid.
        /// </summary>
        LabourProductsCalHelper _lpCalHelp;
        LandevelTransHelper _fth;
        /// <summary>
        /// Kept as a field so VehicleMstSave, which runs from a button inside the dialog, can close
        /// the same window after a successful save.
        /// </summary>
        CustomWindow vMstcwin;
        /// <summary>
        /// Holds the open jobcard selection dialog so Cwin__ButtonOkClickEvent can read its
        /// selected rows and close its window.
        /// </summary>
        Auto_JobcardNoGetDataUC exuc;

        /// <summary>
        /// Builds everything the screen needs before it is shown. Each later step reads what an
        /// earlier one produced, so the order of the statements below matters.
        /// </summary>
        public AutoMasterTransaction(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            // _configData is built in three passes, each taking the previous result: an empty
            // feature set, then the transaction columns for this menu item, then the configuration
            // for the logged-in user's role on top of them.
            _configData = new FTransFeaturesData(0);
            _configData = new AutoScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // Design builds the window content from _configData, so it has to follow the last
            // configuration pass.
            Design();
            // The header branch is set before SetBranchPreferences, which reads the BranchId
            // header value to choose the preferences.
            _oth.SetBranchId(_configData._headerData);

            SetBranchPreferences();
        }
        /// <summary>
        /// The edit id and viewClicked are handed to the loading process so an existing transaction
        /// can be opened on load. Base handling runs after it.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// Both row validation and new-row creation at row edit ending are delegated to the
        /// designer built in the constructor.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Applies branch defaults only to a new transaction, that is when both the edit id and the
        /// view id are 0, so opening an existing voucher does not overwrite its values. It is
        /// called from the constructor, after each clear that follows a save, and when the branch
        /// cell loses focus.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                int menuItemId = FMData.MenuItemId;
                // A derived screen is classified by its base menu item when one is set. For
                // example, a screen whose BaseMenuItemId is AutoSales gets output preferences even
                // though its own MenuItemId differs.
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }
                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // AutoSales and PortalSales use output preferences, and every other menu item
                    // uses input preferences.
                    if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.AutoSales)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PortalSales)))
                    {
                        _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }
                    else
                    {
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }
                    // The tax class is set from the account's state after the branch preferences,
                    // so it is reapplied each time the branch defaults are.
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                }
            }
        }

        public void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches a context menu click by the item's header text. Only "Delete" returns a row,
        /// the one produced by RowDeleteProcess; every other header, including unknown ones,
        /// returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem menuItem = sender as CustomMenuItem;
                if (menuItem != null)
                {
                    if (menuItem.Header.Equals("Delete"))
                    {//Apply the Body Row Delete Process
                        FTransDynamicData fd = _dh.RowDeleteProcess(menuItem, _configData, this);
                        BFD bfd = _fdh.GetBFD(menuItem.address, _configData);
                        return fd;
                    }
                    // The menu item's address selects the grid whose invalid rows are removed.
                    if (menuItem.Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(menuItem.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (menuItem.Header.Equals("Modify"))
                    {
                        _dh.RowModifyProcess(menuItem, _configData, this);
                    }
                }
            }
            return null;
        }


        public override int MenuItemId { get; set; }

        /// <summary>
        /// The checks are nested, so they run in order and stop at the first failure: base checks,
        /// the header branch, header values, body rows, bills-adjustment values and finally amount
        /// adjustment. The method returns true only when all of them pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id))
                {
                    if (_valHel.HeaderValidation(_configData, _configData._headerData))
                    {
                        if (_valHel.BodyValidation(_configData))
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
            return false;
        }

        /// <summary>
        /// Adds financial account, inventory posting and pending set-off checks to
        /// ValidTransaction. Because &amp;&amp; short-circuits, these posting checks run only after
        /// the basic validation has passed. Save and update both go through this method.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList)
                 &&  _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList)
                 && _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The screen is cleared only when the save succeeds, so a failed save leaves the entries
        /// in place to be corrected. The return value is 1 either way.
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
        /// Returns false without saving when UserTransaction is false, and also when
        /// ValidateMasterTransaction fails.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (FMData.UserTransaction)
            {
                if (ValidateMasterTransaction())
                {
                    string voucherSeries = SavingTransaction(voucherMethod);
                    // Only an empty string counts as success. A null result or any returned text
                    // shows the warning and returns false, which leaves the screen as it is for
                    // the caller.
                    if (voucherSeries != null && string.IsNullOrEmpty(voucherSeries))
                    {

                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the insert query from the common transaction query and passes it to the database
        /// helper together with the current _transId, the menu item and the voucher method.
        /// SaveProcess treats an empty result as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder query = new StringBuilder();

            string insertquery = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            query.AppendLine(insertquery);

            if (!string.IsNullOrEmpty(query.ToString()))
            {
                return new GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Resets the screen through the view model, then reapplies branch preferences for the next
        /// entry. SetBranchPreferences itself skips them unless both the edit id and the view id
        /// are 0. The method is virtual, so a derived screen can replace it.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            //BRANCH_PREFERENCE
            SetBranchPreferences();
            //BRANCH_PREFERENCE
        }
        /// <summary>
        /// After the base loads the voucher, an edited transaction (edit id above 0) has its
        /// bills-adjustment columns made read-only. For user transactions, the pending ids of the
        /// header and body are then filled from the edited transaction.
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
            }
        }
        /// <summary>
        /// Refreshes the screen only after a successful update, and always returns 0.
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
        /// An update needs an edit id above 0, a passing ValidateMasterTransaction and a passing
        /// CheckTransactionBeforeUpdate for the edit category, and then it asks for a reason. Any
        /// failed step returns false; only a non-empty database result shows the warning here.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction())
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    //to open reason window
                    FTransUpdateHelper _fth = new FTransUpdateHelper();
                    // The local _fth is an FTransUpdateHelper and hides the field of the same name
                    // inside this method. The reason window it returns supplies the reason and the
                    // comments.
                    V2UpdateTransWindow _win = _fth.UpdateTransactionReasonProcess();
                    //if reason is selected this value will be greater then 0
                    if (_win.Reason > 0 && !string.IsNullOrEmpty(_win.Comments))
                    {
                        // Reached only when there is both a reason above 0 and non-empty comments.
                        // The reason window itself is passed into the update query.
                        string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, _win);
                        if (!string.IsNullOrEmpty(query))
                        {
                            string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // Unlike save, success here is a null or empty result, as tested by
                            // string.IsNullOrEmpty.
                            if (string.IsNullOrEmpty(result))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only when the update succeeds, then refreshes. Returns 0 in both cases.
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
        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.View, _configData);
        }
        /// <summary>
        /// Print means save first. The voucher is printed only if the save succeeded and the view
        /// model confirms the saved id, series and number, and the screen is cleared only after
        /// printing. Returns true whatever happened.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// In view mode (view id above 0) the shown voucher is reprinted and the screen refreshed.
        /// Otherwise the reprint process chooses the voucher, and a result above 0 prints it and
        /// clears the screen. Returns true in every case.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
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

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel helper finds the voucher and writes its id into _viewModel._transId. Only an
        /// id above 0 goes on to the e-invoice cancel check, and CancelMechanism runs, with the
        /// reason and details from the cancel window, only if that check passes. Otherwise 0 is
        /// returned. pendingIds is passed as null.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] pendingIds = null;
            FTransCancelHelper fth = new FTransCancelHelper();
            V2CancelTransWindow win = fth.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceCancelValidationProcess(_viewModel._transId,"cancel"))
                {
                    return fth.CancelMechanism(this, pendingIds, _configData, _viewModel._transId, win.VoucherSeries, win.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, "", win.Reason, win.Details, showWindow);
                }

            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Follows the same flow as cancel. The delete helper writes the voucher id into
        /// _viewModel._transId, and an id above 0 must pass the e-invoice edit-or-delete check,
        /// which here also receives _configData. DeleteMechanism then runs with the delete window;
        /// otherwise 0 is returned.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] pendingIds = null;
            FTransDeleteHelper fth = new FTransDeleteHelper();
            V2DeleteTransWindow win = fth.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if(_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    return fth.DeleteMechanism(this, pendingIds, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherNo.ToString()).ToString(), screenFunctionalityList, win, showWindow);
                }
                
            }
            return 0;
        }
        /// <summary>
        /// The using block disposes the view process before base view handling runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess fvp = new LandevelTransViewProcess(this))
            {
                fvp.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        /// <summary>
        /// The manual voucher series, number and flag are written straight into the view model's
        /// fields through out parameters.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries,
                                      out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Date changes need no handling here. The header Date is handled when it loses focus, in
        /// LostKeyboardFocus.
        /// </summary>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Recalculation entry point for the moment a cell loses focus. Header cells are matched by
        /// column name, and the Body and Body2 grids are matched by their own column names. Base
        /// handling always runs at the end.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Both grid descriptors are fetched up front because several header cases recalculate
            // the parts grid and the labour grid together.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD bodyBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                BFD body2Bfd = _fdh.GetBFD(FTabs.Body2.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    // Changing the date refreshes the appointment count for that date, reloads the
                    // jobcard list and recalculates taxes in charges and deductions.
                    case "Date":
                        GetTodaysServiceAppointments();
                        object date_jobid = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), AutoTransCols.JobcardId.ToString());
                        _ah.FillJobcardNocombo(_configData._headerData, date_jobid, FMData);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        break;
                    // The jobcard list depends on the branch, so it is reloaded. Branch
                    // preferences are then reapplied, which only has an effect on a new
                    // transaction.
                    case "BranchId":
                        object branch_jobcardId = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), AutoTransCols.JobcardId.ToString());
                        _ah.FillJobcardNocombo(_configData._headerData, branch_jobcardId, FMData);
                        SetBranchPreferences();
                        break;
                    // The tax class is assigned from the account's state before any recalculation,
                    // so the rows, header and bill value below are computed with it. After party
                    // details and e-waybill defaults come the parts rows, labour rows, header
                    // strip, value before round-off, and bill value and balance.
                    case "AccountId":
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        _fdh.ChangeAccountIdInCDAndPay(_configData);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                        _autoCalHelper.AutoCalculationsForAllRows(bodyBfd, _configData._headerData, false, true, false);
                        _lpCalHelp.LabourProductsCalculationsForAllRows(body2Bfd, _configData._headerData, false, true, false);
                        _autoCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                        _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    // Vehicle details are loaded first, then the service schedule combo is filled
                    // for the vehicle's model. Selecting a vehicle locks JobcardId, and selecting
                    // a jobcard locks VehicleId, so once either is chosen the other can no longer
                    // be edited.
                    case "VehicleId":
                        GetVehicelDetials();
                        object vehicleId_serviceSid = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), AutoTransCols.ServiceScheduleId.ToString());
                        GetServicesbyvehicle(_configData._headerData, vehicleId_serviceSid);
                        ReadonlyColumn(AutoTransCols.JobcardId.ToString());
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                        break;
                    // Jobcard details are loaded before vehicle details, so GetVehicelDetials sees
                    // any VehicleId that the jobcard lookup placed in the header.
                    case "JobcardId":
                        ReadonlyColumn(AutoTransCols.VehicleId.ToString());
                        GetJobcardNoDetials();
                        GetVehicelDetials();
                        break;
                    // These fields edit the header strip only, so only the header calculation runs
                    // and the bill value is not recalculated here.
                    case "HQty":
                    case "Rate":
                    case "DiscRate":
                        _autoCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    // The entered strip discount is turned back into a percentage of the strip's
                    // gross. For example, a discount of 50 on a gross of 1000 gives a rate of 5.
                    // If CheckDiscRate leaves the rate at 0, the amount is cleared as well, so the
                    // two stay consistent.
                    case "Disc":
                        decimal hdiscrate = _ah.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FCols.HGross.ToString()));
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), hdiscrate);
                        _autoCalHelper.CheckDiscRate(rowData, FCols.DiscRate.ToString());
                        if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()).Equals(0))
                        {
                            rowData.AssignKeyValue(FCols.Disc.ToString(), (decimal)0);
                        }
                        _autoCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    // Runs the same chain as AccountId, except that each calculation gets true as
                    // its first argument instead of false.
                    case "PriceListId":
                        _autoCalHelper.AutoCalculationsForAllRows(bodyBfd, _configData._headerData, true, true, false);
                        _lpCalHelp.LabourProductsCalculationsForAllRows(body2Bfd, _configData._headerData, true, true, false);
                        _autoCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                        _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    // Taxes in charges and deductions are recalculated after the rows and the
                    // header but before the bill value, so the bill value includes the
                    // recalculated taxes.
                    case "TaxClass":
                        _autoCalHelper.AutoCalculationsForAllRows(bodyBfd, _configData._headerData, false, true, false);
                        _lpCalHelp.LabourProductsCalculationsForAllRows(body2Bfd, _configData._headerData, false, true, false);
                        _autoCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                        _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    // Only the header calculation runs, with all three flags set to true.
                    case "ProductGroupId":
                        _autoCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    // The next service date is recomputed from the current date plus the entered
                    // number of days.
                    case "DaysForNextService":
                        nextservicecallculation(rowData);
                        break;
                    // The schedule's follow-up values are loaded first, so the date calculation
                    // uses the new DaysForNextService. The four fields that come from the schedule
                    // are then locked.
                    case "ServiceScheduleId":
                        GetServiceScheduleDetails(_configData._headerData);
                        nextservicecallculation(rowData);
                        ReadonlyColumn(AutoTransCols.DaysForNextService.ToString());
                        ReadonlyColumn(AutoTransCols.NextServiceKms.ToString());
                        ReadonlyColumn(AutoTransCols.NextServiceDate.ToString());
                        ReadonlyColumn(AutoTransCols.ServiceTypeId.ToString());
                        break;
                }
            }
            else if (columnData != null && columnData.Address.Equals("Body"))
            {
                // Parts grid: every handled column recalculates the edited row, then the value
                // before round-off, then the bill value and balance. Other rows are not
                // recalculated.
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowData != null)
                {

                    switch (columnData.ColumnName)
                    {
                        // Quantity, rate and issue type feed the row totals directly, so nothing
                        // has to be adjusted before the row is recalculated.
                        case "IssueTypeId":
                        case "Qty":
                        case "ProductRate":
                            _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "PDiscRate":
                            _autoCalHelper.CheckDiscRate(rowData, FCols.PDiscRate.ToString());//if disc rate is accedding the 100 then disc rate is assigned to zero. and the disc will calculated
                            // A rate of 0 after the check also clears PDAmount, so the rate and
                            // the amount agree before the row is recalculated.
                            if (rowData.GetDecimalTValue(FCols.PDiscRate.ToString()).Equals(0))
                            {
                                rowData.AssignKeyValue(FCols.PDAmount.ToString(), (decimal)0);
                            }
                            _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        // The entered amount is turned back into PDiscRate as a percentage of
                        // Gross. For example, an amount of 20 on a Gross of 400 gives a rate of 5.
                        case "PDAmount":
                            _autoCalHelper.CheckDiscRate(rowData, FCols.PDiscRate.ToString());//if disc rate is accedding the 100 then disc rate is assigned to zero. and the disc will calculated
                            decimal discrate = _ah.DiscRateCalculation(rowData.GetDecimalTValue(FCols.PDAmount.ToString()), rowData.GetDecimalTValue(FCols.Gross.ToString()));
                            rowData.AssignKeyValue(FCols.PDiscRate.ToString(), discrate); ;
                            _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        // A zero rate clears AddlDiscount before the row is recalculated, so the
                        // rate and the amount stay consistent.
                        case "AddlDiscRate":
                            if (rowData.GetDecimalTValue(FCols.AddlDiscRate.ToString()).Equals(0))
                            {
                                rowData.AssignKeyValue(FCols.AddlDiscount.ToString(), (decimal)0);
                            }
                            _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;

                        case "AddlDiscount":
                            // The additional discount rate is measured against the value after the
                            // first discount (Gross less PDAmount), not against Gross.
                            decimal addldiscrate = _ah.DiscRateCalculation(rowData.GetDecimalTValue(FCols.AddlDiscount.ToString()), rowData.GetDecimalTValue(FCols.Gross.ToString()) - rowData.GetDecimalTValue(FCols.PDAmount.ToString()));
                            // Example: Gross 1000, PDAmount 100 and AddlDiscount 45 give a base of
                            // 900 and an AddlDiscRate of 5.
                            rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), addldiscrate); ;
                            _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, true, false);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                    }

                }
            }
            else if (columnData != null && columnData.Address.Equals("Body2"))
            {
                // Labour grid: the row is recalculated through _lpCalHelp, and then the bill value
                // steps run as they do for the parts grid.
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowData != null)
                {
                    switch (columnData.ColumnName)
                    {
                        // Choosing a labour product or issue type recalculates the row with all
                        // three flags true. An edited LAmount passes true only as the second flag.
                        case "LProductId":
                        case "LIssueTypeId":
                            _lpCalHelp.LabourProductsCalculations(rowData, _configData._headerData, true, true, true);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "LAmount":
                            _lpCalHelp.LabourProductsCalculations(rowData, _configData._headerData, false, true, false);
                            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                    }
                }
            }
            // Base handling runs for every call, including columns that no case above matched.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Fills the given ComboBox with the service schedules linked to the vehicle's model.
        /// Nothing happens unless both VehicleId and ModelId are above 0 and the sender is a
        /// ComboBox.
        /// </summary>
        private void GetServicesbyvehicle(FTransDynamicData headerData, object sender)
        {
            if (headerData != null)
            {
                long vehicleid = headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Id;
                long modelId = headerData.GetLongTValue(AutoTransCols.ModelId.ToString());

                if (vehicleid > 0 && modelId > 0)
                {
                    if (sender != null && sender is ComboBox)
                    {
                        ComboBox cb = sender as ComboBox;
                        List<CommonMstData> serviceScheduleList = new List<CommonMstData>();
                        #region Query
                        // group by ServiceScheduleId makes each schedule appear once even when
                        // several vehicles share the model. Each item uses the schedule id as both
                        // MstId and Id and keeps the model id in Tag.
                        string query = "Declare @ModelId bigint set @ModelId =" + modelId.ToString() +
                            "\r\nBegin\r\nSelect b.ServiceScheduleId as MstId,dbo.MstName(b.ServiceScheduleId) as Name\r\nfrom "+
                            " dbo.MstVehicleInfo a\r\njoin dbo.MstVehicleModelServiceSchedule b on a.ModelId = b.MstId"+
                            "\r\nwhere a.ModelId IN (@ModelId) \r\ngroup by b.ServiceScheduleId\r\nEnd";

                        #endregion query
                        DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int k = 0; k < dt.Rows.Count; k++)
                            {
                                CommonMstData data = new CommonMstData();

                                data.MstId = Convert.ToInt64(dt.Rows[k]["MstId"]);
                                data.Name = dt.Rows[k]["Name"].ToString();
                                data.Id = data.MstId;
                                data.Tag = modelId.ToString();
                                serviceScheduleList.Add(data);
                            }
                            // ItemsSource is replaced only when rows come back. With no rows, the
                            // combo keeps its previous list.
                            cb.ItemsSource = serviceScheduleList; //fill comboitems source to the control
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Reads the selected schedule from the header, looks up the schedule that follows it, and
        /// copies that next schedule's day count, kilometre count and service type into the header.
        /// </summary>
        private void GetServiceScheduleDetails(FTransDynamicData headerData)
        {
            long serviceScheduleId = _configData._headerData.GetCMDTValue(AutoTransCols.ServiceScheduleId.ToString()).Id;
            if (serviceScheduleId > 0)
            {
                // c is the selected schedule's row and d is the row of its Nextservicescheduleid,
                // so NoOfDays, NoOfKms and ServiceTypeId come from the next schedule, not from the
                // selected one.
                string query = "declare @servicescheduleid bigint Set @servicescheduleid =" + serviceScheduleId.ToString() +
                            "select a.MstId as Id, dbo.MstName(c.Nextservicescheduleid) as Name,d.NoOfDays as DaysForNextService,d.NoOfKms as NextServiceKms,"+
                            "d.ServiceTypeId as ServiceTypeId from dbo.Mst a join dbo.Auto_MstVehicleServiceSchedule c on a.MstId = c.MstId "+
                            "join dbo.Auto_MstVehicleServiceSchedule d on d.MstId = c.Nextservicescheduleid Where a.MstId = '" + serviceScheduleId.ToString() + "'";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                // Only the first row is used. When nothing is found, the three header values keep
                // what they had.
                if(dt != null && dt.Rows.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(AutoTransCols.DaysForNextService.ToString(), dt.Rows[0]["DaysForNextService"]);
                    _configData._headerData.AssignKeyValue(AutoTransCols.NextServiceKms.ToString(), dt.Rows[0]["NextServiceKms"]);
                    _configData._headerData.AssignKeyValue(AutoTransCols.ServiceTypeId.ToString(), dt.Rows[0]["ServiceTypeId"]);
                }
            }
        }

        /// <summary>
        /// Sets NextServiceDate to the current date and time plus DaysForNextService. For example,
        /// 90 days entered today gives a date 90 days from now, and 0 gives the current moment.
        /// </summary>
        private void nextservicecallculation(FTransDynamicData rowData)
        {
            // The current time is stored first and read back, so the addition starts from the
            // value as the header holds it.
            _configData._headerData.AssignKeyValue(AutoTransCols.NextServiceDate.ToString(), DateTime.Now);
            DateTime date = _configData._headerData.GetDateTimeTValue(AutoTransCols.NextServiceDate.ToString());
            int days = _configData._headerData.GetIntTValue(AutoTransCols.DaysForNextService.ToString());
            _configData._headerData.AssignKeyValue(AutoTransCols.NextServiceDate.ToString(),date.AddDays(days));
        }
        /// <summary>
        /// Fills two combos when they load: the header JobcardId list and the LProductId list of
        /// the Body2 grid. Base handling runs for every column.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "JobcardId")
            {
                _ah.FillJobcardNocomboinLoaded(_configData._headerData, sender, FMData);
            }
            if (columnData != null)
            {
                if (columnData.Address.Equals(FTabs.Body2.ToString()) && columnData.ColumnName == "LProductId")
                {
                    GetLabourProductsList(sender);
                }
            }
           
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Loads products whose base unit is non-inventory and adds them as LProductId items of the
        /// labour grid. When the query returns no rows, nothing is added.
        /// </summary>
        private void GetLabourProductsList(object sender)
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body2.ToString(), _configData);
            List<CommonMstData> labourProducts = new List<CommonMstData>();
            #region Query
            // Only products with IsNonInventory = 1 are listed, which keeps products with an
            // inventory base unit out of the labour choices.
            string query = "select p.MstId as Id, dbo.MstName(p.MstId) as Name,\r\nbu.IsNonInventory as IsNonInventory from dbo.Mst p " +
                "\r\njoin dbo.MstBaseUnit bu on bu.MstId =p.MstId\r\nwhere bu.IsNonInventory = 1";
            #endregion query
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    CommonMstData data = new CommonMstData();
                    data.Name = dt.Rows[k]["Name"].ToString();
                    data.Id = Convert.ToInt64(dt.Rows[k]["Id"]);
                    labourProducts.Add(data);
                }
                _dexph.AddComboItemToComboBoxList(bfd, "LProductId", labourProducts);
            }
        }
        /// <summary>
        /// Loads vehicle details into the header, then customer details and balance for the
        /// account. AccountId is read after GetVehicleDetails, so an account that the vehicle
        /// lookup sets is used. With no account, the customer data is skipped.
        /// </summary>
        public void GetVehicelDetials()
        {
            if (_configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Id > 0)
            {
                long vehId = _configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Id;
                _ah.GetVehicleDetails(vehId, _configData._headerData);
                long accid = _configData._headerData.GetCMDTValue(AutoTransCols.AccountId.ToString()).Id;
                if (accid > 0)
                {
                    _ah.GetCustomerDetailsForSelectedVehicle(accid, _configData._headerData);
                    _ah.GetCustomerBalance(_configData, accid);
                }
            }
        }
        public void GetJobcardNoDetials()
        {
            if (_configData._headerData.GetCMDTValue(AutoTransCols.JobcardId.ToString()).Id > 0)
            {
                long jobId = _configData._headerData.GetCMDTValue(AutoTransCols.JobcardId.ToString()).Id;
                if (jobId > 0)
                {
                    _ah.GetJobcardDetails(jobId, _configData._headerData);
                }
            }
        }
        /// <summary>
        /// Locks a header cell only when its value has a bound UI element; otherwise nothing
        /// happens.
        /// </summary>
        private void ReadonlyColumn(string colName)
        {
            FTransValuesData values = _configData._headerData.GetValue(colName);
            if (values != null && values.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(values.Element);
            }
        }
        /// <summary>
        /// Shows the vehicle master inside a modal window of 850 by 500. If the menu data for the
        /// vehicles master cannot be found, no window is shown.
        /// </summary>
        private void VehicleMstDisplay()
        {
            try
            {
                VehicleCreationSubWindow vm = new VehicleCreationSubWindow();
                LandevelMenuItemData vehmstfmn = new MenuListHelper().GetLandevelMenuItemData(Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclesMaster));
                if (vehmstfmn != null)
                {
                    PelbeRio.Masters.Auto_VehiclesMstUC vehiclesMstUC = new PelbeRio.Masters.Auto_VehiclesMstUC(vehmstfmn, true);
                    vm.mstGrid.Children.Add(vehiclesMstUC);

                    // Stored in vMstcwin so VehicleMstSave can close this window after a save.
                    vMstcwin = new CustomWindow(vm, "", "Cancel", "Vehicle Creation", false);
                    vMstcwin.Height = 500;
                    vMstcwin.Width = 850;
                    // The lambdas capture this window's master control, so Create and Save act on
                    // the instance shown here.
                    vm.btnCreate.Click += (sender, e) => VehicleMstCreation(sender, e, vehiclesMstUC);
                    vm.btnSave.Click += (sender, e) => VehicleMstSave(sender, e, vehiclesMstUC);
                    vMstcwin.ShowDialog();
                    var vehOk = vMstcwin.OKClicked;
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void VehicleMstCreation(object sender, RoutedEventArgs e, Auto_VehiclesMstUC vehiclesMstUC)
        {
            vehiclesMstUC.CreateMaster();
        }
        /// <summary>
        /// Saving is allowed only for a new vehicle (edit id 0); for an existing one the message is
        /// shown instead. The vehicle name is read before saving because the new id is found
        /// afterwards by that name.
        /// </summary>
        private void VehicleMstSave(object sender, RoutedEventArgs e, Auto_VehiclesMstUC vehiclesMstUC)
        {
            if (vehiclesMstUC.baseMstUC._configData._editMstDetails._EditMstId == 0)
            {
                //take the name od vehicle 
                string vmName = vehiclesMstUC.baseMstUC._configData._headerData.GetStringTValue(FMstCols.Name.ToString());
                if (vehiclesMstUC.SaveMaster() == 1)
                {
                    //get the mstId of created vehicle and add it to header vehicleId column
                    CommonMstData data = new GetMstListHelper().GetMstIdByName(vmName, Convert.ToInt32(CalroVio.Enums.MenuItemId.VehiclesMaster));
                    // The new vehicle is placed into the header, and its details and customer data
                    // are loaded through GetVehicelDetials before the window closes.
                    _configData._headerData.AssignKeyValue(AutoTransCols.VehicleId.ToString(), data);
                    GetVehicelDetials();
                    vMstcwin.Close();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "Cannot update this master.");
            }
        }
        /// <summary>
        /// Counts service appointments whose AppointmentDate equals the header Date, not the system
        /// date, and writes the count into TodayPendingApp. It runs only when that column is
        /// present in the header dictionary.
        /// </summary>
        public void GetTodaysServiceAppointments()
        {
            if (_configData._headerData._MyDict.ContainsKey(AutoTransCols.TodayPendingApp.ToString()))
            {
                // The date comes as yyyyMMdd text, and quotes are doubled before it is placed
                // inside the query's quoted literal.
                string querydate = _configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
                string query = "select \r\nCount(* )\r\nfrom dbo.FHeader h\r\njoin dbo.FI_Trans_Auto_ServiceAppointmentHeader s "+
                    "on h.TransId =s.TransId\r\nwhere s.AppointmentDate ='" + (querydate ?? string.Empty).Replace("'", "''") + "'";
                string appTotalCount = new GetDataBaseResultHelper().GetResultFromDB(query);
                // An empty result leaves the previous count in place.
                if (!string.IsNullOrEmpty(appTotalCount))
                {
                    _configData._headerData.AssignKeyValue(AutoTransCols.TodayPendingApp.ToString(), appTotalCount);
                }
            }
        }
        /// <summary>
        /// Handles header buttons by column name. Body buttons fall straight through to base
        /// handling, which runs for every call.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // The bill value steps follow Add only when a row was passed in.
                        case "Add":
                            AddButtonClickProcess();
                            if (rowData != null)
                            {
                                _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                                _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            }
                            break;
                        case "VehicleCreation":
                            VehicleMstDisplay();
                            break;
                        case "VehicleDetails":
                            long vehId = _configData._headerData.GetCMDTValue(AutoTransCols.VehicleId.ToString()).Id;
                            _ah.GetVehicleDetails(vehId, _configData._headerData, true);
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "CustomerDetails":
                            long accId = _configData._headerData.GetCMDTValue(AutoTransCols.AccountId.ToString()).Id;
                            _ah.GetCustomerDetailsForSelectedVehicle(accId, _configData._headerData, true);
                            break;
                        // The party creation process returns a whole new _configData, which every
                        // later handler then uses.
                        case "PartyCreation":
                            _configData = new LandevelTransHelper().PartyCreationProcess(_configData);
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "GetJobcardData":
                            long jobid = _configData._headerData.GetCMDTValue(AutoTransCols.JobcardId.ToString()).Id;
                            if (jobid > 0)
                            {
                                _ah.GetJobcardDetails(jobid, _configData._headerData, true);
                            }
                            break;
                        case "JIFill":
                            JIReturnFillProcess(columnData);
                            break;
                        case "EWaybillDetails":
                            bool enableEway = false;
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out enableEway);
                            break;
                        case "JobcardNoSearch":
                            GetJobcardDataBtnProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Fills the invoice from the voucher number in CopyVNo and reruns the bill value steps. A
        /// non-empty CopyVNo also changes how BodyRowValuesCalculationProcess calculates parts
        /// rows.
        /// </summary>
        private void CopyVNoFillProcess()
        {
            new ServiceCopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);

            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
        }
        /// <summary>
        /// Opens the jobcard selection dialog for the header branch and vehicle, and does nothing
        /// when there is no branch (id 0). A vehicle id of 0 is passed as it is.
        /// </summary>
        private void GetJobcardDataBtnProcess()
        {
            long branchId = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            if(branchId > 0)
            {
                long vehicleId = _configData._headerData.GetCMDTValue(FCols.VehicleId.ToString()).Id;
                // The dialog is held in exuc while it is open so the OK handler can read it. The
                // using block disposes it once ShowDialog returns.
                using (exuc = new Auto_JobcardNoGetDataUC(branchId, vehicleId))
                {
                    exuc.cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                    exuc.cwin.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The pending type depends on the base menu item when one is set: FIPurchaseReturns uses
        /// CustomerReceivable and every other item uses CustomerPayable. After the adjustments
        /// object is created, the bill value and balance are recalculated and the bills-adjustment
        /// columns are made read-only.
        /// </summary>
        private void BAButtonProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            int transType = 0;
            if (menuItemId == (int)CalroVio.Enums.MenuItemId.FIPurchaseReturns)
            {
                transType = Convert.ToInt32(PendingType.CustomerReceivable);
            }
            else
            {
                transType = Convert.ToInt32(PendingType.CustomerPayable);
            }
            if (transType > 0)
            {
                using (FBillsAdjustments adjustments = new FBillsAdjustments(_configData._headerData, transType.ToString(), _configData._editTransDetails))
                {
                    // A new AutoCalculationHelper is used here rather than _autoCalHelper, and
                    // only CalculateBillValueAndBalance runs.
                    new AutoCalculationHelper().CalculateBillValueAndBalance(_configData, null);
                    _viewModel.ReadOnlyBARelatedColumns(_configData);
                }
            }
        }

        /// <summary>
        /// Takes the one row ticked in the jobcard dialog and fills this invoice from it. Exactly
        /// one selected row is required; zero or several rows show a message and leave the dialog
        /// open.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if(exuc != null)
            {
                BFD getDataBfd = _fdh.GetBFD(FTabs.Body.ToString(), exuc._configData);
                List<FTransDynamicData> data = _dexph.GetBodyDataSource(getDataBfd).ToList();
                if (data != null && data.Count > 0)
                {
                    // Only rows whose Select flag is true count as selected.
                    List<FTransDynamicData> selecteRows = data.Where(x => x.GetBooleanTValue(AutoGetEnums.Select.ToString())).ToList();
                    if (selecteRows.Count == 1)
                    {
                        string transId = selecteRows[0].GetStringTValue(AutoGetEnums.TransId.ToString());
                        if (!string.IsNullOrEmpty(transId))
                        {
                            // The selected transaction id is quoted, with any embedded quotes
                            // doubled, and passed as the stored procedure's argument.
                            DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.FGetJobcardAndllForSelectedGetData.ToString(), "'" + transId.Replace("'", "''") + "'");
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                BFD bodyBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                                // The parts grid is emptied before the jobcard data is brought in.
                                _dexph.ClearBodyDataSource(bodyBfd, _configData._editTransDetails._EditTransId);
                                for (int i = 0; i < dt.Columns.Count; i++)//bind the jobcard no
                                {
                                    // Each column of the first result row is copied into the
                                    // header under its own column name. JobcardId is set to a
                                    // CommonMstData built from JobcardTransId and the JobcardId
                                    // text. Each pass sits in its own try, so one failing column
                                    // does not stop the others.
                                    try
                                    {
                                        CommonMstData meterData = new CommonMstData();
                                        long num = 0;
                                        // A JobcardTransId that does not parse leaves the id at 0.
                                        long.TryParse(dt.Rows[0]["JobcardTransId"].ToString(), out num);
                                        meterData.Id = num;
                                        meterData.Name = dt.Rows[0]["JobcardId"].ToString();

                                        string colName = dt.Columns[i].ColumnName;
                                        _configData._headerData.AssignKeyValue(colName, dt.Rows[0][colName]);
                                        _configData._headerData.AssignKeyValue(AutoTransCols.JobcardId.ToString(), meterData);
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                                // For jobcard invoices, the jobcard's service complaints replace
                                // the Body grid rows. Convert.ToInt64 throws on a non-numeric
                                // transId, and the catch then skips loading the complaints.
                                if(FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.JobcardInvoice)))
                                {
                                    try
                                    {
                                        string query = " select  RNo as RNo, TransId as TransId ,ComplaintId as ComplaintId ,\r\n" +
                                                           "LineInfo as LineInfo \r\n" +
                                                           "from dbo.FI_Trans_Auto_ServiceComplaints where TransId = " + Convert.ToInt64(transId);
                                        DataTable dtSC = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                                        if(dtSC != null && dtSC.Rows.Count > 0)
                                        {
                                            //fill data to body compleints page
                                            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                                            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                                            for (int i = 0; i < dtSC.Rows.Count; i++)
                                            {
                                                // Each row starts from the grid's default values,
                                                // and only the columns that the complaint query
                                                // returns are overwritten.
                                                FTransDynamicData bodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                                for (int j = 0; j < dtSC.Columns.Count; j++)
                                                {
                                                    string colName = dtSC.Columns[j].ColumnName.ToString();
                                                    bodyRow.AssignKeyValue(colName, dtSC.Rows[i][colName]);
                                                }
                                                _dexph.AddItemsToSource(bfd, bodyRow);
                                            }
                                            // Focus moves to the first complaint row.
                                            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                                        }
                                    }
                                    catch(Exception ex)
                                    {

                                    }
                                }
                                // Customer details and balance are loaded for the account that the
                                // jobcard brought, if any.
                                long custid = _configData._headerData.GetCMDTValue(AutoTransCols.AccountId.ToString()).Id;
                                if (custid > 0)
                                {
                                    _ah.GetCustomerDetailsForSelectedVehicle(custid, _configData._headerData);
                                    _ah.GetCustomerBalance(_configData, custid);
                                }
                            }
                            // Branch and account are locked once a jobcard has been pulled, even
                            // when the stored procedure returned no rows.
                            ReadonlyColumn(FCols.BranchId.ToString(), _configData);
                            ReadonlyColumn( FCols.AccountId.ToString(), _configData);
                            exuc.cwin.Close();
                        }
                    }
                    else if (selecteRows.Count == 0)
                    {
                        _msgh.MessageBox(MessageType.Normal, "Please select atleaset one product.");
                    }
                    else if (selecteRows.Count > 1)
                    {
                        _msgh.MessageBox(MessageType.Normal, "Please select Select Only One Voucher.");
                    }
                }
            }
        }
        /// <summary>
        /// Works like ReadonlyColumn(string) but reads from the given configuration instead of
        /// _configData.
        /// </summary>
        private void ReadonlyColumn(string colName, FTransFeaturesData configdata)
        {
            FTransValuesData values = configdata._headerData.GetValue(colName);
            if (values != null && values.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(values.Element);
            }
        }
        /// <summary>
        /// Fills the invoice from the jobcard invoice number in JIInvNo, then reruns the bill value
        /// steps so the totals match the filled rows.
        /// </summary>
        private void JIReturnFillProcess(TransColumnPropertiesData columnData)
        {
            new JobcardInvoiceReturnFillProcess().JBInvoiceFillProcess(this, _configData._headerData.GetStringTValue(AutoTransCols.JIInvNo.ToString()), FMData, _configData);

            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
            _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
        }
        /// <summary>
        /// ref_Id is 2 for ReceiptResponsePortal, checked against the base menu item when one is
        /// set, and 1 otherwise. After the payments object is created, the bill value and balance
        /// are recalculated.
        /// </summary>
        private void PaymentsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            int ref_Id = 1;
            if (menuItemId == Convert.ToInt32(CalroVio.Enums.MenuItemId.ReceiptResponsePortal))
            {
                ref_Id = 2;
            }
            using (FPayments payments = new FPayments(_configData._headerData, ref_Id, _configData._editTransDetails))
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
          
                _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
        }
        /// <summary>
        /// The add process receives the header, an empty row list and the configuration.
        /// </summary>
        private FTransDynamicData AddButtonClickProcess()
        {
            return new AutoSEAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData);
        }
        /// <summary>
        /// Reacts to header checkboxes, and base handling runs afterwards for every call.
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
                        // Switching Inclusive recalculates both grids and the bill value, but only
                        // when the parts grid has at least one row. With an empty parts grid,
                        // nothing is recalculated here.
                        case "Inclusive":
                            List<FTransDynamicData> data = _dexph.GetBodyDataSource(bfd).ToList();
                            if (data != null && data.Count > 0)
                            {
                                _autoCalHelper.AutoCalculationsForAllRows(bfd, _configData._headerData, false, true, false);
                                _lpCalHelp.LabourProductsCalculationsForAllRows(_fdh.GetBFD(FTabs.Body2.ToString(), _configData), _configData._headerData, false, true, false);
                                _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                                _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
                            }
                            break;
                        // When IsEInvoice is on, party details and the tax class description are
                        // fetched through the e-invoice helper. When it is off, TransReqValsHelper
                        // assigns the party details instead.
                        case "IsEInvoice":
                            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()) == true)
                            {
                                _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());

                                _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                            }
                            else
                            {
                                new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, FCols.AccountId.ToString());
                            }
                            break;
                        //ewaybill
                        case "IsEWaybill":
                            // The e-invoice and e-waybill columns are added to the header
                            // dictionary first, and the e-waybill defaults are filled after that.
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                            break;
                            //ewaybill
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Both the config button and restore rebuild the transaction columns from an empty feature
        /// set, so restore gives back the same columns the config button starts from.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new AutoScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AutoScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new AutoScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 1);
        }
        public override void BodyValuesFilling(BFD bfd,
                                               FTransDynamicData rowData,
                                               long transId,
                                               int tabId,
                                               string transactionType,
                                               FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        /// <summary>
        /// Recalculates one row as it is filled in: parts and labour rows on tab 0, and rows on the
        /// ChargesDeductionsTaxes tab through the charges calculation. Other combinations are left
        /// unchanged.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd,
                                                     FTransDynamicData rowData,
                                                     long transId,
                                                     int tabId,
                                                     string transactionType)
        {
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                // A parts row that comes with a transaction type, a jobcard or a copied voucher is
                // calculated with false, false, true. Only a row with none of these gets true for
                // all three. For example, JobcardId 0, an empty CopyVNo and an empty
                // transactionType take the last branch.
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, false, true);
                }
                else if (_configData._headerData.GetCMDTValue(FCols.JobcardId.ToString()).Id > 0 ||
                         !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.CopyVNo.ToString())))
                {
                    _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, false, false, true);
                }
                else
                {
                    _autoCalHelper.AutoCalculations(bfd, rowData, _configData._headerData, true, true, true);
                }
            }
            else if (bfd.address.Equals(FTabs.Body2.ToString()) && tabId == 0)
            {
                // Labour rows always use false, false, true here.
                _lpCalHelp.LabourProductsCalculations(rowData, _configData._headerData, false, false, true);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductionsTaxes))
            {
                new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }
        /// <summary>
        /// A single Narration column with a row is edited in the narration window, and OK copies
        /// Narration1 back into the row. Everything else, including Narration with no row, opens
        /// the general body shortcut window, whose OK click is handled by FIBodyShortcutHelper.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList,
                                               FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.Narration.ToString())
                {
                    if (rowData != null)
                    {
                        NarrationShortCutBodyUC _nuc = new FI_TransDesigner.CustomControls.NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                        if (_nuc.win.OKClicked == true)
                        {
                            rowData.AssignKeyValue(FCols.Narration.ToString(), _nuc._narrationData.Narration1);
                        }
                        return;
                    }
                }
            }

            FIBodyShortcuts fIBodyShortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            fIBodyShortcuts._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(fIBodyShortcuts, _configData, bfd, this).ShortcutOkClickProcess;
            fIBodyShortcuts._cwin.ShowDialog();
            if (fIBodyShortcuts != null)
            {
                var okClicked = fIBodyShortcuts._cwin.OKClicked;
            }
        }
        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }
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
        /// Loads master data for all grids from the import data held in the view model, then
        /// reassigns the parts grid's source so the grid shows the imported rows.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            {
                new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
                ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
                _dexph.AssignItemSourceToDataGrid(bfd, bodyDataSource);
            }
        }
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            return 0;
        }
        private void BrowseAndImportProcess(Window win)
        {

        }
        public override int ImportSaveTransaction()
        {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        /// <summary>
        /// Before any bill value calculation, vehicle and jobcard details are refreshed in the
        /// header. A non-empty typeOfInterface uses the edit-mode calculation and reloads party
        /// details; otherwise the normal two steps run. Base handling follows.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            GetVehicelDetials();

            long jobcard = _configData._headerData.GetCMDTValue(AutoTransCols.JobcardId.ToString()).Id;
            if (jobcard > 0)
            {
                _ah.GetJobcardDetails(jobcard, _configData._headerData, false);
            }
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _autoCalHelper.BillValueAndBalanceCalculationInEditMode(bfd, _configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _autoCalHelper.CalculateBVBfrRoundoff(_configData, null);
                _autoCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        /// <summary>
        /// A draft save does not go through ValidateMasterTransaction. An empty result means
        /// success, after which the message is built with the deleteVoucherSeries value the draft
        /// process reports and the screen refreshes. Returns 1 regardless.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string deleteVoucherSeries = string.Empty;
            string resultMsg = DraftSaveProcess(voucherMethod, out deleteVoucherSeries);
            if (string.IsNullOrEmpty(resultMsg))
            {
                _viewModel.GetDraftSaveMessage(deleteVoucherSeries, _configData);
                RefreshTransaction();
            }
            return 1;
        }
        /// <summary>
        /// Prints the draft with voucherMethod as the print argument, where the other print paths
        /// pass 1 or 2. Returns true regardless.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string deleteVoucherSeries = string.Empty;
            string resultMsg = DraftSaveProcess(voucherMethod, out deleteVoucherSeries);
            if (string.IsNullOrEmpty(resultMsg))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        //DRAFT
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            // Both dvs and the returned message come from the view model's draft save. An empty
            // message means success for both callers.
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        //DRAFT
    }
}
