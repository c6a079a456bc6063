/*
 * Runs the purchase entry screen for purchase invoices and purchase returns, with their export
 * menu items, on top of LandevelBaseTrans. Location transfers get their own handling in the
 * e-waybill steps. The constructor builds the shared _configData, which holds the header values
 * and the body grids, and draws the window from it. UI events then feed that shared state: focus
 * loss, header buttons, check boxes, Enter and grid menu items each trigger their own
 * recalculation, usually rows first, then the header strip, then the value before roundoff, and
 * last the bill value and balance. Save, update, print, cancel, delete, draft and import are
 * handed to helper processes that read the same _configData and _viewModel. Where the screen type
 * matters, BaseMenuItemId wins over MenuItemId.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.AccSalesReturns;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using ZendaVan.LandevelDesigner;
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
using System.Xml.Linq;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Every handler below works on the shared _configData. Its _headerData holds the header and
    /// header-strip values, and the body rows are reached through GetBFD with FTabs.Body. Where the
    /// screen type decides a branch, the menu item is BaseMenuItemId when that is above 0, else
    /// MenuItemId. For example, a screen with MenuItemId 250 and BaseMenuItemId 40 is treated as
    /// 40.
    /// </summary>
    public class AccERPPurchaseMasterTransaction : LandevelBaseTrans
    {
        #region Variable Intialization

        public LandevelTransValidationHelper _valHel;
        public AccERPCalculationHelper _accERPCalHelper;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;

        /// <summary>
        /// Set to true in the constructor only when ZRAHelper.EFRISValidation passes.
        /// ImportDesignProcess does not check it again.
        /// </summary>
        public bool _isEFRIS;
        public EInvoiceHelper _einHelper;
        /// <summary>
        /// Holds the e-waybill values. It is replaced whenever AccountId or ToBranchId loses focus
        /// or IsEWaybill is toggled, and after the e-waybill details window closes. It is handed to
        /// the clear step after each save.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;

        public LandevelTransHelper _fth;

        #endregion Variable Intialization

        #region Startup

        /// <summary>
        /// Order matters here. The configuration is built in three passes: empty features, then the
        /// screen's columns, then the role configuration of the logged-in user. Design needs the
        /// finished _configData to draw the window. SetBranchId must run before
        /// SetBranchPreferences because the preferences are looked up by the header's BranchId.
        /// </summary>
        public AccERPPurchaseMasterTransaction(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);

            Design();

            if (new ZRAHelper().EFRISValidation())
            {
                _isEFRIS = true;
            }

            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }

        /// <summary>
        /// Window buttons are disabled before ScreenLoadingProcess loads the screen with the edit
        /// id and viewClicked. The base Loaded handler runs next. Focus moves to the product or
        /// alias box only after both have finished.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.DisableTransWindowButtons();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);

            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }

        /// <summary>
        /// Applies branch defaults to a new entry only. When an edit id or view id is set it does
        /// nothing, so an opened transaction keeps its stored values. It is called from the
        /// constructor, after each clear, after an import redesign, and when BranchId loses focus.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData is not null)
            {
                int MITId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    MITId = FMData.BaseMenuItemId;
                }

                if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
                {
                    // Returns and export returns read the output-side branch preferences and only
                    // copy PurchaseReturnAccId, with its name, into the header's PurchaseAccId.
                    // Every other menu item takes the input-side preferences for the branch.
                    if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_RETURN)) || MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_RETURN_EXPORT)))
                    {
                        DataTable dtBranchPref = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);

                        // The return account is copied only when the preference table exists, has
                        // a first row and has a PurchaseReturnAccId column. Otherwise no account
                        // is copied.
                        if (dtBranchPref is not null && dtBranchPref.Rows.Count > 0 && dtBranchPref.Columns.Contains("PurchaseReturnAccId") && dtBranchPref.Rows[0]["PurchaseReturnAccId"] is not null)
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.PurchaseAccId.ToString(), dtBranchPref.Rows[0]["PurchaseReturnAccId"].ToString(), dtBranchPref.Rows[0]["PurchaseReturnAccIdName"].ToString(), _configData._headerData);
                        }
                    }
                    else
                    {
                        _oth.SetBranchPreferencesForInputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }

                    // Runs for both branches, so the header tax class is re-derived from the
                    // account after the branch defaults are in place.
                    _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                }
            }
        }

        private void Design()
        {
            // Replaces the window's whole Content with the designed layout. ImportDesignProcess
            // calls this again to redraw from the imported configuration.
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        #endregion Startup

        #region Controls

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Dispatches grid context-menu items by their header text. Only Delete returns row data,
        /// namely what RowDeleteProcess gives back. Every other item, and a sender that is null or
        /// not a CustomMenuItem, returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender is not null)
            {
                CustomMenuItem ci = sender as CustomMenuItem;
                if (ci is not null)
                {
                    if (((HeaderedItemsControl)ci).Header.Equals("Delete"))
                    {
                        FTransDynamicData rowDel = _dh.RowDeleteProcess(ci, _configData, this, false);

                        #region BillValue Calc

                        // Totals are recomputed for the grid named by the menu item's address, so
                        // the bill value no longer counts the removed row.
                        BFD bfd = _fdh.GetBFD(ci.address, _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);

                        #endregion BillValue Calc

                        return rowDel;
                    }
                    else if (((HeaderedItemsControl)ci).Header.Equals("Delete Invalid Rows"))
                    {
                        // Invalid rows are removed first, then the value before roundoff and the
                        // bill totals are recomputed from the rows that remain.
                        BFD bfd = _fdh.GetBFD(ci.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);

                        #region BillValue Calc

                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);

                        #endregion BillValue Calc
                    }
                    else if (((HeaderedItemsControl)ci).Header.Equals("Modify"))
                    {
                        // Modify only opens the row for editing; no totals are recomputed here.
                        _dh.RowModifyProcess(ci, _configData, this);
                    }
                }
            }
            return null;


        }

        #endregion Controls

        #region IFControls

        public override int MenuItemId { get; set; }

        public override bool ValidTransaction()
        {
            // The base checks run first. Then the branch, header, body, pending-id,
            // bills-adjustment and amount-adjust checks run in that order, and the && chain stops
            // at the first false, so later checks are not reached.
            if (base.ValidTransaction())
            {
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id)
                && _valHel.HeaderValidation(_configData, _configData._headerData)
                && _valHel.BodyValidation(_configData)
                && _valHel.CheckPendingIdExistsOrNot(FMData, _configData)
                && _valHel.BAValuesValidation(_configData)
                && _valHel.AmountAdjustValidation(_configData)
                )
                {
                    return true;
                }
            }
            return false;
        }

        public bool ValidateMasterTransaction()
        {
            // Used by save and update. It adds the financial-account, inventory-posting and
            // pending-setoff checks against screenFunctionalityList to ValidTransaction. The
            // bills-adjustment and amount-adjust checks run once more at the end.
            if (ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList)
                            && _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                            _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList) &&
                            _valHel.BAValuesValidation(_configData) && _valHel.AmountAdjustValidation(_configData))
            {
                return true;
            }
            return false;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            // An edit is allowed only when the base check passes and the e-invoice check, run with
            // action "edit" on the loaded edit id, also passes.
            if (base.ValidateEditTranaction(editTransId) && _einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData))
            {
                return true;
            }
            return false;
        }

        #endregion IFControls

        #region Transaction

        /// <summary>
        /// Returns 1 whether or not the save went through. The form is cleared only when
        /// SaveProcess reports success, so a failed save leaves the entered values in place for
        /// correction.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        private bool SaveProcess(int voucherMethod)
        {
            // Nothing is saved unless FMData.UserTransaction is set and ValidateMasterTransaction
            // passes.
            if (FMData.UserTransaction)
            {
                if (ValidateMasterTransaction())
                {
                    string msg = SavingTransaction(voucherMethod);
                    // SavingTransaction signals success with an empty string. A null or any text
                    // counts as failure and shows the check-values message instead.
                    if (msg is not null && string.IsNullOrEmpty(msg))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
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

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Row-end validation is left entirely to the designer check; errorMsg is whatever that
            // check sets.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        public override string SavingTransaction(int voucherMethod)
        {

            // Builds the save text from the common transaction query and runs it as one save call.
            // The call gets the view model's transaction id, this screen's MenuItemId and the
            // voucher method. The helper's returned text is passed back unchanged for SaveProcess
            // to judge.
            StringBuilder sbQuery = new StringBuilder();
            string transCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            sbQuery.AppendLine(transCommonQuery);

            if (!string.IsNullOrEmpty(sbQuery.ToString()))
            {
                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        public virtual void TransClearProcess()
        {
            // The e-waybill clear is keyed by ToBranchId on location transfers and by AccountId
            // everywhere else, as in the AccountId, ToBranchId and IsEWaybill handlers.
            string storeCol = FCols.AccountId.ToString();
            if (FMData.MenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)))
            {
                storeCol = "ToBranchId";
            }
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, storeCol);

            // The view model clears the form before the branch defaults are laid on again.
            // SetBranchPreferences applies them only when both the edit id and the view id are 0.
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // After the base has loaded a saved transaction, that is with an edit id above 0, the
            // bills-adjustment columns are made read-only. For user transactions, the pending ids
            // of header and body are filled in from that transaction.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _viewModel.ReadOnlyBARelatedColumns(_configData);
                if (FMData.UserTransaction)
                {
                    _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
                }
            }
        }

        public override int UpdateTransaction()
        {
            // Always returns 0; the screen is refreshed only after a successful update.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // An update needs four things: a loaded edit id, the full master validation, a passing
            // pre-update check for the edit category, and a reason window answered with a Reason
            // above 0 and non-empty Comments. If any is missing, nothing is written and false is
            // returned.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidateMasterTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    V2UpdateTransWindow uw = new FTransUpdateHelper().UpdateTransactionReasonProcess();

                    if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                    {
                        StringBuilder sbTotQuery = new StringBuilder();
                        // The stock-ledger delete for the edited id is placed ahead of the update
                        // query in the same text, so TransactionUpdateProcess runs the delete
                        // first.
                        sbTotQuery.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                        sbTotQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, uw));

                        if (!string.IsNullOrEmpty(sbTotQuery.ToString()))
                        {
                            string reVal = new GetDataBaseResultHelper().TransactionUpdateProcess(sbTotQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // As with saving, an empty string from the update helper means
                            // success; anything else shows the check-values message.
                            if (string.IsNullOrEmpty(reVal))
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
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The HSN tax summary is built with false before printing in mode 1, while the
                // HSNSummary button passes true. The screen is refreshed afterwards rather than
                // cleared.
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override void PrintDesignTransaction()
        {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.Design, _configData);
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Prints only after a successful save and a positive CheckTransIdBeforePrint for the
            // new id, series and number. If the save works but that check fails, the form is not
            // cleared, because SaveProcess itself never clears. The method always returns true.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        public override bool ReprintTransaction(bool showWindow)
        {
            // A transaction opened in view mode, with a view id above 0, is printed in mode 2 at
            // once and the screen refreshed. Otherwise the reprint selection window must return a
            // value above 0 before printing, and the form is cleared afterwards.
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

        public override int CancelTransaction(bool showWindow)
        {
            // The cancel result is dropped and 0 is returned either way; DeleteTransaction below
            // does the same with the delete result.
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] pendingIds = null;
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            // The delete window is shown for the header BillNo and writes the chosen transaction
            // id into _viewModel._transId through its out parameter.
            V2DeleteTransWindow uw = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            // The delete goes ahead only when that id is above 0 and the e-invoice check with
            // action "delete" passes. Otherwise 0 is returned and nothing is removed.
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
                return deleteHelper.DeleteMechanism(this, pendingIds, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), screenFunctionalityList, uw, showWindow);
            }
            return 0;
        }

        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] pendingIds = null;
            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            // Mirrors the delete path with the cancel window. Its id again lands in
            // _viewModel._transId.
            V2CancelTransWindow uw = cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
            {
                // The voucher series, number, reason and details chosen in the cancel window are
                // passed on to CancelMechanism, with an empty string in the slot after the
                // functionality list.
                return cancelHelper.CancelMechanism(this, pendingIds, _configData, _viewModel._transId, uw.VoucherSeries, uw.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), screenFunctionalityList, string.Empty, uw.Reason, uw.Details, showWindow);
            }
            return 0;
        }

        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed by the using block before the base ViewTransaction
            // runs.
            using (LandevelTransViewProcess tv = new LandevelTransViewProcess(this))
            {
                tv.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }

        public override int ManualVoucherTransaction()
        {
            // The chosen manual series, number and voucher value are written straight into the
            // view model's fields through out parameters.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            // Always returns true, whatever the configuration window did.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData,this);
            return true;
        }
        #endregion Transaction

        #region InterfaceProcess

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }

        /// <summary>
        /// Runs the recalculation tied to the column that lost focus. Columns whose Address starts
        /// with H are header or header-strip boxes and are switched on ColumnName. Body grid
        /// columns, whose Address equals Body, are switched on the body column name. Any other
        /// address reaches only the base handler, which is called at the end in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData is not null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Date":
                        // A date change recalculates all body rows with the first flag true, then
                        // the charges and deductions taxes, then the value before roundoff and the
                        // bill totals.
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);

                        break;
                    case "BranchId":

                        // Branch defaults are reapplied. For an opened saved transaction
                        // SetBranchPreferences does nothing, so only new entries change.
                        SetBranchPreferences();
                        break; 
                    case "AccountId":
                        // The tax class is set from the new account before anything else, so the
                        // row, header-strip and bill recalculations further down run with it. The
                        // charges, deductions and payment account, the e-waybill defaults and the
                        // party details are refreshed for the new account in between.
                        BFD bfdPVA = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        _fdh.ChangeAccountIdInCDAndPay(_configData);

                        // Location transfers take the e-waybill party from ToBranchId; every other
                        // screen takes it from AccountId.
                        string storeToBranchCol = FCols.AccountId.ToString();
                        if (FMData.MenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)))
                        {
                            storeToBranchCol = "ToBranchId";
                        }
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, storeToBranchCol);

                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));

                        _accERPCalHelper.AccERPCalculationsForAllRows(bfdPVA, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);

                        _accERPCalHelper.CalculateBVBfrRoundoff(bfdPVA, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "ToBranchId":
                        // The ToLocationId list is reloaded for the chosen branch and the
                        // e-waybill defaults are rebuilt. No totals change in this case.
                        _fdh.GetLocationsByBranch(columnData.ColumnName, AccERPColNames.ToLocationId.ToString(), _configData._headerData);

                        string storeBranchCol = FCols.AccountId.ToString();
                        if (FMData.MenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)))
                        {
                            storeBranchCol = "ToBranchId";
                        }
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, storeBranchCol);
                        break;
                    case "ToLocationId":
                        // Loads the bins of the chosen location into ToBinId.
                        _fdh.GetBinsByLocation(columnData.ColumnName, AccERPColNames.ToBinId.ToString(), _configData._headerData);
                        break;
                    case "PriceListId":

                        // The price-list change is marked before the rows are recalculated. Rows
                        // and header strip then run with the first flag true, as in the Date case.
                        _fdh.ChangePriceListSelectionTrueOnPriceListChange(_configData);

                        BFD bfdPL = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfdPL, _configData._headerData, true, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfdPL, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "TaxClass":
                        // Rows and header strip are recalculated with the first flag false, unlike
                        // the Date and PriceListId cases. The charges and deductions taxes follow,
                        // then the bill totals.
                        BFD bfdTC = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfdTC, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfdTC, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "DiscStructure":
                        BFD bfdDS = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        // This is the only call in the class that passes true as the last flag of
                        // AccERPCalculationsForAllRows.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfdDS, _configData._headerData, true, true, false, true);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfdDS, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                    case "ProductId":
                        // Units are loaded for the product before the header strip is recalculated
                        // with all three flags true. Bill totals are not touched here; the Add
                        // paths recompute them when the strip becomes a row.
                        _accERPCalHelper.GetUnitsByProductId(_configData);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    case "HUnitId":
                        // A unit change recalculates only the header strip, with the first flag
                        // true.
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        break;
                    case "HQty":
                    case "R":
                    case "Rate":
                    case "WOPDiscRate":
                        // A zero discount rate also clears the strip's discount amount HWOPDisc,
                        // so no old amount stays behind. The strip is then recalculated.
                        if (rowData.GetDecimalTValue(FCols.WOPDiscRate.ToString()).Equals(Decimal.Zero))
                        {
                            rowData.AssignKeyValue(FCols.HWOPDisc.ToString(), Decimal.Zero);
                        }
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    // An amount typed in is turned back into a rate on the strip's rate (R, or Rate
                    // on the strips that have no R), so the rate and the amount stay the same.
                    case "HWOPDisc":
                        AccERPTransHelper dr = new AccERPTransHelper();
                        decimal hDiscRate = dr.DiscRateCalculation(rowData.GetDecimalTValue(FCols.HWOPDisc.ToString()), rowData.GetDecimalTValue(AccERPCalculationHelper.StripRateName(rowData)));
                        rowData.AssignKeyValue(FCols.WOPDiscRate.ToString(), hDiscRate);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "WOPAddlDiscRate":
                        // Same rule for the additional discount: a zero rate clears HWOPAddlDisc
                        // before the strip is recalculated.
                        if (rowData.GetDecimalTValue(FCols.WOPAddlDiscRate.ToString()).Equals(Decimal.Zero))
                        {
                            rowData.AssignKeyValue(FCols.HWOPAddlDisc.ToString(), Decimal.Zero);
                        }
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HWOPAddlDisc":
                        // Unlike HWOPDisc, the additional discount amount is turned into a rate on
                        // HNetRate, not on the strip's rate.
                        AccERPTransHelper dr1 = new AccERPTransHelper();
                        decimal HAddlDiscRate = dr1.DiscRateCalculation(rowData.GetDecimalTValue(FCols.HWOPAddlDisc.ToString()), rowData.GetDecimalTValue(FCols.HNetRate.ToString()));
                        rowData.AssignKeyValue(FCols.WOPAddlDiscRate.ToString(), HAddlDiscRate);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "ProductAlias":
                        // The alias is resolved first. The strip is recalculated only when that
                        // gives a ProductId with Id above 0, so no recalculation runs for an alias
                        // that finds no product.
                        _fdh.ProductAliasProcess(_configData);
                        if (_configData._headerData.GetCMDTValue(FCols.ProductId.ToString()) is not null && _configData._headerData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0)
                        {
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        }
                        break;
                    case "RoundoffType":
                        // Both roundoff fields rerun only bill value and balance. They skip the
                        // pass over the body for the value before roundoff that the other cases
                        // run first.
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;

                    case "BvBfrRoundoff":
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        break;
                }
            }
            else if (columnData is not null && columnData.Address.Equals(FTabs.Body.ToString()))
            {
                // bfd is the grid named by the column's Address. Nothing is calculated when
                // rowData is null.
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowData is not null)
                {

                    switch (columnData.ColumnName)
                    {
                        // A CMDT-typed ProductName column leaves this case without any calculation,
                        // so only other ProductName column types are processed here.
                        case "ProductName":

                            if (columnData.DataType.Equals(Enums.FDataTypes.CMDT.ToString()))
                            {
                                break;
                            }

                            // LineNo is set to 1 on each product pick. The row is then calculated
                            // with the first three flags true, followed by the bill totals.
                            rowData.AssignKeyValue(FCols.LineNo.ToString(), 1);

                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "UnitId":

                            // A unit change recalculates the row with the first two flags true.
                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "MainUnitQty":
                        case "RATE":
                            // Quantity and rate edits recalculate the row with the first flag
                            // false, then the bill totals.
                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "DISCRATE":
                            // The typed rate goes through CheckDiscRate first. If DISCRATE is zero
                            // afterwards, the DISC amount is cleared, so a removed rate leaves no
                            // amount on the row.
                            _accERPCalHelper.CheckDiscRate(rowData, FCols.DISCRATE.ToString());

                            if (rowData.GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(Decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.DISC.ToString(), Decimal.Zero);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "DISC":
                            AccERPTransHelper dr = new AccERPTransHelper();
                            // The amount is turned into DISCRATE on RATE and then checked. If the
                            // checked rate is zero, DISC is zeroed too, so a zero rate never sits
                            // beside a leftover amount.
                            decimal discRate = dr.DiscRateCalculation(rowData.GetDecimalTValue(FCols.DISC.ToString()), rowData.GetDecimalTValue(FCols.RATE.ToString()));
                            rowData.AssignKeyValue(FCols.DISCRATE.ToString(), discRate);
                            _accERPCalHelper.CheckDiscRate(rowData, FCols.DISCRATE.ToString()); 
                            
                            if (rowData.GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(Decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.DISC.ToString(), Decimal.Zero);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "ADDLDISCRATE":
                            // Same rule as DISCRATE, for the additional discount rate and its
                            // ADDLDISC amount.
                            _accERPCalHelper.CheckDiscRate(rowData, FCols.ADDLDISCRATE.ToString());

                            if (rowData.GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(Decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.ADDLDISC.ToString(), Decimal.Zero);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "ADDLDISC":
                            // The additional discount is taken on the rate left after the first
                            // discount. With RATE 100 and DISC 10, an ADDLDISC amount is converted
                            // against 90. addsDiscRate holds the DISC amount.
                            decimal discRateAD = rowData.GetDecimalTValue(FCols.RATE.ToString());
                            decimal addsDiscRate = rowData.GetDecimalTValue(FCols.DISC.ToString());
                            AccERPTransHelper dr1 = new AccERPTransHelper();
                            decimal discRateAD1 = dr1.DiscRateCalculation(rowData.GetDecimalTValue(FCols.ADDLDISC.ToString()), discRateAD - addsDiscRate);
                            rowData.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), discRateAD1);
                            _accERPCalHelper.CheckDiscRate(rowData, FCols.ADDLDISCRATE.ToString());

                            if (rowData.GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(Decimal.Zero))
                            {
                                rowData.AssignKeyValue(FCols.ADDLDISC.ToString(), Decimal.Zero);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "SystemQty":
                            // Only the quantity difference is recomputed; bill totals are not
                            // touched.
                            _accERPCalHelper.CalculateDifFIQty(rowData, _configData._headerData, bfd);
                            break;
                        case "GMD":
                            _accERPCalHelper.CalculateAfterGMDValues(rowData, _configData._headerData, bfd);
                            // Bill totals follow only when CheckTransactionType passes for the
                            // edit details.
                            if (_dexph.CheckTransactionType(_configData._editTransDetails))
                            {
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            }
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header buttons, those with an Address starting with H, are dispatched by ColumnName.
            // Body buttons and a null column reach only the base handler, which runs last with the
            // original rowData.
            if (columnData is not null)
            {
                // bfd is fetched for every header button but used only by Add.
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            AddButtonClickProcess();
                            // Totals and line-wise costs are recomputed only when the button
                            // arrived with rowData. The row returned by AddButtonClickProcess is
                            // not checked here.
                            if (rowData is not null)
                            {
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                                _accERPCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
                            }
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "ChassisNo":
                            ChassisNoProcess();
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscPersFill":
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "GetProducts":
                            GetProductsButtonProcess(sender, columnData);
                            break;
                        case "IC":
                            ImportCostsProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "PC":
                            // The party-creation process returns a configuration that replaces
                            // _configData for every later handler on this screen.
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        case "AgInvFill":
                            AgainstInvoiceProcess(columnData);
                            break;
                        case "EWaybillDetails":
                            bool CloseCheckT = false;
                            // The details window starts from the stored _eWaybillDict, the header
                            // values and the view id. The dictionary it returns replaces the
                            // stored one.
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out CloseCheckT);
                            break;
                        case "HSNSummary":
                            // Passes true here, while the print paths pass false.
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "ProductCreation":
                            new MastersCreationHelper().ProductCreation();
                            break;
                        case "PartyCreation":
                            // Party creation is opened with the CUSTOMER menu id and the current
                            // header data.
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(Enums.MenuItemId.CUSTOMER), _configData._headerData);
                            break;
                        case "GetPurchases":
                            GetPurchasesProcess();
                            break;

                    }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Copies the header's DiscPercentage into every body row's DISCRATE and recalculates each
        /// row, then the bill totals. Last, it sets DiscPercentage back to 0 so the header box is
        /// empty for the next fill. Nothing happens on an empty or missing body.
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource is not null && bodyDataSource.Count > 0)
            {
                bool bs = false;
                // A zero percentage asks first. Yes also zeroes each row's DISC amount. No still
                // writes 0 into every DISCRATE but keeps the amounts.
                if (_configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()).Equals(Decimal.Zero))
                {
                    if (_msgh.MessageBox(MessageType.Question, "Are you sure, want to update disc rate with Zero?", "Yes", "No"))
                    {
                        bs = true;
                    }
                }
                for (int i = 0; i < bodyDataSource.Count(); i++)
                {
                    bodyDataSource[i].AssignKeyValue(FCols.DISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                    if (bodyDataSource[i].GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(Decimal.Zero))
                    {
                        if (bs)
                        {
                            bodyDataSource[i].AssignKeyValue(FCols.DISC.ToString(), Decimal.Zero);
                        }
                    }
                    _accERPCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false, false);
                }
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                _configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), Decimal.Zero);
            }
        }
        /// <summary>
        /// Same as the disc fill, but for the additional discount, using AddlDiscPercentage.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (bodyDataSource is not null && bodyDataSource.Count > 0)
            {
                bool bs = false;
                // As in the disc fill, answering No still sets every ADDLDISCRATE to 0 and keeps
                // each ADDLDISC amount.
                if (_configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()).Equals(Decimal.Zero))
                {
                    if (_msgh.MessageBox(MessageType.Question, "Are you sure, want to update addl disc rate with Zero?", "Yes", "No"))
                    {
                        bs = true;
                    }
                }
                for (int i = 0; i < bodyDataSource.Count(); i++)
                {
                    bodyDataSource[i].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                    if (bodyDataSource[i].GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(Decimal.Zero))
                    {
                        if (bs)
                        {
                            bodyDataSource[i].AssignKeyValue(FCols.ADDLDISC.ToString(), Decimal.Zero);
                        }
                    }
                    _accERPCalHelper.AccERPCalculations(bfd, bodyDataSource[i], _configData._headerData, false, true, false, false);
                }
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                _configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), Decimal.Zero);
            }
        }

        private void DocumentAttachmentProcess()
        {
            // Nothing runs between construction and disposal, so any work the attachment control
            // does belongs to its constructor or its Dispose.
            using (AccDocAttachmentUC dau = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {

            }
        }

        private void AgainstInvoiceProcess(TransColumnPropertiesData columnData)
        {
            // The invoice number is the design's against-invoice box, AgainstInvNo
            // (AccERPAgainstInvNo).
            new AccAgainstInvoiceFillProcess().AgainstInvoiceFillProcessForPR(this, _configData._headerData.GetStringTValue(AccERPColNames.AgainstInvNo.ToString()), FMData, _configData);
            // If an invoice was linked (the fill's header pass puts it on the return as AgainstTransId,
            // AccERPAgainstTransId), branch and party are locked so the return stays tied to the
            // invoice it refers to.
            if (_configData._headerData.GetLongTValue(AccERPColNames.AgainstTransId.ToString()) > 0)
            {
                // Totals are recomputed so the bill reflects the rows the invoice fill brought in.
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                ReadonlyColumn(FCols.BranchId.ToString());
                ReadonlyColumn(FCols.AccountId.ToString());
            }
        }

        private void ReadonlyColumn(string colName)
        {
            // Looks the column up in the header values and makes its UI element read-only. A
            // column missing from the header, or one with no element, is skipped without error.
            FTransValuesData ftd = _configData._headerData.GetValue(colName);
            if (ftd is not null && ftd.Element is not null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(ftd.Element);
            }
        }

        private void ImportCostsProcess()
        {
            // Line-wise costs are recomputed on this screen's body after the import-costs
            // control's constructor returns and before the control is disposed.
            using (FImportCostsUC ic = new FImportCostsUC(_configData._headerData, _configData._editTransDetails))
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
            }
        }

        private void GetProductsButtonProcess(object sender, TransColumnPropertiesData columnData)
        {
            // The product picker takes its default group filters from the strip's product column
            // (ProductId) settings.
            List<TransColumnPropertiesData> columnList = _configData.HeaderColsList.Where(x => x.ColumnName.Equals("ProductId")).ToList();
            List<ReportSelectionCommonMstData> rscdList = new List<ReportSelectionCommonMstData>();
            if (columnList is not null && columnList.Count > 0)
            {
                // Only the first ProductId column's default groups are used. With no such column,
                // the picker gets an empty list.
                rscdList = columnList[0].DefaultGroupValuesList;
            }
            AccERPSIGetProductsUC apsi = new AccERPSIGetProductsUC(_configData._headerData, rscdList);
            if (apsi.cwin.OKClicked)
            {
                // The picked rows live in the picker's own _configData, so the body is read from
                // there rather than from this screen's configuration.
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), apsi._configData);
                GetProductsOKClickProcess(bfd, sender, columnData);
            }
        }

        private void GetProductsOKClickProcess(BFD pbfd, object sender, TransColumnPropertiesData columnData)
        {
            ObservableCollection<FTransDynamicData> bdSource = _dexph.GetBodyDataSource(pbfd);
            if (bdSource is not null && bdSource.Count > 0)
            {
                // Only picked rows with Qty greater than 0 are added. Each one gets a fresh
                // default row, so old values are not carried over.
                FTransDynamicData[] rowsData = bdSource.Where(x => x.GetDecimalTValue(FCols.Qty.ToString()) > Decimal.Zero).ToArray();
                if (rowsData is not null && rowsData.Count() > 0)
                {
                    // bfdT is this screen's body, where the new rows are added.
                    BFD bfdT = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    for (int m = 0; m < rowsData.Count(); m++)
                    {
                        FTransDynamicData newRowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdT)));

                        // The picked Product's Id goes into ProductName and its Qty into
                        // MainUnitQty. The row is then calculated with all four flags true and run
                        // through the base button handler before it joins the grid.
                        newRowData.AssignKeyValue(FCols.ProductName.ToString(), rowsData[m].GetCMDTValue(FCols.Product.ToString()).Id);
                        newRowData.AssignKeyValue(FCols.MainUnitQty.ToString(), rowsData[m].GetDecimalTValue(FCols.Qty.ToString()));

                        _accERPCalHelper.AccERPCalculations(bfdT, newRowData, _configData._headerData, true, true, true, true);
                        base.ButtonProcess(sender, columnData, newRowData);
                        _dexph.AddItemsToSource(bfdT, newRowData);
                    }
                    // Totals are computed once after the loop. This call passes an empty XElement
                    // list where most callers pass null.
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfdT, _configData, new List<XElement>());
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
        }

        private void ChassisNoProcess()
        {
        }

        private void BAButtonProcess()
        {
            int MITId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                MITId = FMData.BaseMenuItemId;
            }

            // Only PURCHASE_RETURN gets the purchase-return pending type. Every other menu item,
            // export returns included, uses the purchase-invoice type.
            string PType = string.Empty;
            if (MITId == (int)Enums.MenuItemId.PURCHASE_RETURN)
            {
                PType = Convert.ToInt32(Enums.PendingType.PurchaseReturn).ToString();
            }
            else
            {
                PType = Convert.ToInt32(Enums.PendingType.PurInv).ToString();
            }

            if (!string.IsNullOrEmpty(PType))
            {
                using (FBillsAdjustments ba = new FBillsAdjustments(_configData._headerData, PType, _configData._editTransDetails))
                {
                    // After the bills-adjustment control, bill value and balance are recomputed
                    // through a new AccERPCalculationHelper rather than _accERPCalHelper, without
                    // the pass for the value before roundoff. The BA columns are then made
                    // read-only.
                    new AccERPCalculationHelper().CalculateBillValueAndBalance(_configData, null);
                    _viewModel.ReadOnlyBARelatedColumns(_configData);
                }
            }
        }
        private void CopyVNoFillProcess()
        {
            // Fills the screen from the voucher number typed in CopyVNo. It is reached from the
            // button and from Enter in that box.
            new LandevelCopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(AccERPColNames.CopyVNo.ToString()), FMData, _configData);
        }

        #region ChargesDeductions

        private void ChargesDeductionsProcess()
        {
            int MITId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                MITId = FMData.BaseMenuItemId;
            }

            // The window opens in mode 1 for purchase invoices and their export menu item, and in
            // mode 2 for purchase returns. For any other menu item, export returns included,
            // nothing opens. Totals and line-wise costs are recomputed after the window.
            if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_INVOICE)) ||
                MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_INVOICE_EXPORT)))
            {
                using (FChargesDeductionsUC cdw = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _accERPCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
                }
            }
            else if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_RETURN)))
            {
                using (FChargesDeductionsUC cdw = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _accERPCalHelper.CalculateLineWiseCosts(_configData._headerData, bfd);
                }
            }
        }

        #endregion ChargesDeductions

        #region Payments Process

        private void PaymentsProcess()
        {
            int MITId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                MITId = FMData.BaseMenuItemId;
            }

            // Same mode choice as charges and deductions: 1 for invoices, 2 for returns, none
            // otherwise. The bill totals follow, but line-wise costs are not recomputed here.
            if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_INVOICE)) ||
                MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_INVOICE_EXPORT)))
            {
                using (FPayments cdw = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
            else if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_RETURN)))
            {
                using (FPayments cdw = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                    _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                }
            }
        }

        #endregion Payments Process

        private void BtnCustomerSearch()
        {
            // As with document attachment, nothing runs inside the using block; the search control
            // is only created and disposed.
            using (FCustomerSearch cs = new FCustomerSearch(_configData._headerData))
            {
            }
        }
        private void BtnCustomerCreation()
        {
            // tcpd is null when the header has no CustomerId column, and it is passed on as is.
            TransColumnPropertiesData tcpd = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.CustomerId.ToString())).FirstOrDefault();
            using (FCustomerCreation cs = new FCustomerCreation(_configData._headerData, tcpd, _configData))
            {
            }
        }

        private void GetPurchasesProcess()
        {
            // Purchases are fetched only when the ZRA smart-invoice validation passes; otherwise
            // the button does nothing.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                new ZRAGetPurchasesHelper().ZRAGetPurchaseProcess(_configData, _viewModel);
            }
        }


        #region PVColumn Controls

        private FTransDynamicData AddButtonClickProcess()
        {
            // Adds the header strip as a body row through AccPVAddProcess, starting from an empty
            // row list. TextBoxPreviewKeyDown checks the returned row before recomputing totals.
            return new AccPVAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData);
        }

        #endregion

        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData is not null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Inclusive":
                        // The header strip itself is recalculated first, by passing _headerData as
                        // the row. The body rows and bill totals follow only when the body has
                        // rows.
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _accERPCalHelper.AccERPCalculations(bfd, _configData._headerData, _configData._headerData, false, true, false, false);
                        List<FTransDynamicData> rowsList = _dexph.GetBodyDataSource(bfd).ToList();
                        if (rowsList is not null && rowsList.Count > 0)
                        {
                            _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                        }
                        break;
                    case "IsEWaybill":

                        string storeToBranchCol = FCols.AccountId.ToString();
                        if (FMData.MenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.LOCATION_TRANSFER)))
                        {
                            storeToBranchCol = "ToBranchId";
                        }

                        // The e-invoice and e-waybill columns are added to the header dictionary
                        // before the defaults are filled from it.
                        new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, storeToBranchCol);

                        break;
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Acts only on Enter and only when no edit category is set. Every other key, and Enter
            // in an edit category, goes straight to the base handler.
            if (e.Key == Key.Enter && columnData is not null && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
            {
                if (columnData.ColumnName.Equals(Enums.FCols.ProductId.ToString()) || columnData.ColumnName.Equals(Enums.FCols.Product.ToString()) || columnData.ColumnName.Equals(Enums.FCols.ProductAlias.ToString()))
                {
                    // A typed product code is first turned into a product by
                    // CodeProductAddingProcess.
                    if (columnData.ColumnName.Equals(Enums.FCols.Product.ToString()))
                    {
                        new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                    }

                    // Focus has not left the box when Enter is pressed, so LostKeyboardFocus is
                    // called here to resolve the product and recalculate the strip before it is
                    // added as a row.
                    LostKeyboardFocus(sender, columnData, rowData);
                    FTransDynamicData row = AddButtonClickProcess();

                    // Totals are recomputed only when a row was actually added. base.ButtonProcess
                    // still runs with the returned row, null or not.
                    if (row is not null)
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                        _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }

                    base.ButtonProcess(sender, columnData, row);
                }
                else if (columnData.ColumnName.Equals(AccERPColNames.CopyVNo.ToString()))
                {
                    CopyVNoFillProcess();
                }
                else if (columnData.ColumnName.Equals(AccERPColNames.AgainstInvNo.ToString()))
                {
                    AgainstInvoiceProcess(columnData);
                }
            }

            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        private void IsFinanceProcess(TransColumnPropertiesData columnData)
        {
            _fdh.SetLinkedColumnsVisibility(_configData._headerData, columnData);
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Both the config button and restore rebuild the columns from a fresh
            // FTransFeaturesData(0), so they return the same layout.
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            int smallMenu = 0;

            int MITId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                MITId = FMData.BaseMenuItemId;
            }

            // smallMenu is 1 for purchase invoices and their export menu item, 2 for purchase
            // returns and 0 otherwise. These are the same codes the charges, deductions and
            // payments windows get. The column set is looked up for the menuItemId argument.
            if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_INVOICE)) || MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_INVOICE_EXPORT)))
            {
                smallMenu = 1;
            }
            else if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_RETURN)))
            {
                smallMenu = 2;
            }

            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, smallMenu);
        }

        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            // Body rows on tab 0 are recalculated. When transactionType is given, the first two
            // flags are false; otherwise all but the last are true. Charges and deductions rows
            // get their taxes and HSN code instead, and other tabs are left alone.
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, false, true, false);
                }
                else
                {
                    _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true, false);
                }
            }
            else if (tabId == Convert.ToInt32(Enums.FOtherTabs.ChargesDeductions))
            {
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {

            // A shortcut on the single Narration1 column opens the narration window and writes the
            // text back only on OK. It then returns without touching totals.
            if (colsList is not null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.Narration1.ToString())
                {
                    if (rowData is not null)
                    {
                        NarrationShortCutBodyUC bd = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration1.ToString()), FCols.Narration1.ToString());
                        if (bd.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.Narration1.ToString(), bd._narrationData.Narration1);
                        }
                    }
                    return;
                }
            }

            FIBodyShortcuts body = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            // The OK handler is attached before ShowDialog, so it runs when OK is clicked, before
            // the dialog returns. Totals are recomputed only after an OK close.
            body._cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(new FIBodyShortcutHelper(body, _configData, bfd, this).ShortcutOkClickProcess);
            body._cwin.ShowDialog();

            if (body is not null && body._cwin.OKClicked)
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData,null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
            }
        }

        #endregion IFControls

        #region ImportInterface

        public override int ImportColumns()
        {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        public override int BrowseAndImport(Window win)
        {
            // The import runs before the base BrowseAndImport, whose result is returned.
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
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // Master data for the imported body is loaded into the grid source, using the import
            // features stored when the import ran.
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            ObservableCollection<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < bodyData.Count(); i++)
            {
                // Rows with AllowManual 0 are recalculated with the first flag true; rows with any
                // other AllowManual keep it false. The source is then reassigned to the grid
                // before the totals run.
                if (bodyData[i].GetDecimalTValue(FCols.AllowManual.ToString()) == 0)
                {
                    _accERPCalHelper.AccERPCalculations(bfd, bodyData[i], _configData._headerData, true, true, true, false);
                }
                else
                {
                    _accERPCalHelper.AccERPCalculations(bfd, bodyData[i], _configData._headerData, false, true, true, false);
                }
            }

            _dexph.AssignItemSourceToDataGrid(bfd, bodyData);
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, new List<XElement>());
            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
        }

        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            // Body totals are carried forward to the header before bill value and balance are
            // recomputed. The bodyDataSource argument is not read.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);

            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
            return 0;
        }

        #endregion ImportInterface

        #region ImportProcess

        private void BrowseAndImportProcess(Window win)
        {
            LandevelImportProcess fip = new LandevelImportProcess();
            ImportFeaturesData ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            // Import needs at least one header column in the import features; otherwise a message
            // reports the columns as not found.
            if (ifd.headerList.Count() > 0)
            {
                _configData = fip.TransactionImportColumnsPreparation(ifd, new AccERPScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                // The configuration is rebuilt from this screen's columns prepared for import. A
                // non-empty string from TransBrowseAndImportProcess counts as success, the reverse
                // of the save and update helpers.
                if (!string.IsNullOrEmpty(fip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    // Set after ImportDesignProcess, which replaces _viewModel, so the features
                    // are not lost with the old view model. ImportCalculationProcess and
                    // ImportSaveTransaction read them later.
                    _viewModel._ifd = ifd;

                    #region SetRow Settings
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The body grid is bound to its DataTable's default view. The header gets
                    // _MenuItemId and an _EditTransId of 0.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    _configData._headerData.AddMemberToDict("_MenuItemId", Enums.FDataTypes.Number.ToString(), FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", Enums.FDataTypes.Number.ToString(), 0);

                    #endregion
                }
                else
                {
                    RefreshTransaction();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Question, "Import Columns Not found.");
            }
            // The window passed in is closed on every path, success or not.
            win.Close();
        }

        private void ImportDesignProcess()
        {
            // Recreates the validation helper, view model and designer and redraws from the
            // imported _configData, as the constructor does. It neither rebuilds the configuration
            // nor rechecks EFRIS. Branch id and defaults are then set again, and the main window
            // is adjusted for import.
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();

            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportSaveTransaction()
        {
            // Saves through the import process with the features kept in _viewModel._ifd, so
            // BrowseAndImportProcess must have run first.
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }

        #endregion ImportProcess

        #region CommonFunctions

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty typeOfInterface takes the edit-mode bill calculation and reloads the
            // party details for the header AccountId. Otherwise the usual value before roundoff
            // and bill totals are computed.
            if (typeOfInterface is not null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
            }

            int MITId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                MITId = FMData.BaseMenuItemId;
            }

            // For PURCHASE_RETURN only, not its export menu item, a referenced invoice with Id
            // above 0 has its name copied into PartyInvoiceNo before the base runs.
            if (MITId.Equals(Convert.ToInt32(Enums.MenuItemId.PURCHASE_RETURN)))
            {
                CommonMstData refId = _configData._headerData.GetCMDTValue(FCols.RefInvoiceNoId.ToString());
                if (refId is not null && refId.Id > 0)
                {
                    _configData._headerData.AssignKeyValue(FCols.PartyInvoiceNo.ToString(), refId.Name);
                }
            }

            base.BillValueCalculation(bfd, typeOfInterface);
        }

        #endregion CommonFunctions

        #region DraftTransaction

        public override int DraftSaveTransaction(int voucherMethod)
        {
            string draftIds = string.Empty;
            // An empty string from DraftSaveProcess means the draft was saved. draftIds then go to
            // the message and the screen is refreshed. The method returns 1 either way.
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out draftIds)))
            {
                _viewModel.GetDraftSaveMessage(draftIds, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string draftIds = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out draftIds)))
            {
                // Passes voucherMethod where the normal print paths pass 1 or 2, and always
                // returns true.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            // dvs is set first so the out value is defined, then overwritten by the view model's
            // draft save, whose return string is passed back.
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }

        #endregion
    }
}
