/*
 * Runs one finance voucher entry screen (payment, receipt, cash payment and receipt, debit and
 * credit notes, plus their import and invoice variants) on top of FusilBaseTrans, overriding the
 * hooks the base screen calls for menu commands, field edits, check boxes, buttons, import and
 * drafts. The constructor loads the column layout, applies the user's role settings, builds the
 * window content and then fills branch-based header defaults; that order matters because each step
 * reads what the previous one set. All handlers share `_configData`, whose header data and body
 * grids are found by address strings: "H…" for the header and "B…" for a body grid, with B1 as the
 * main body. Field and row edits recompute the affected rows and then the bill value through
 * `_finCalHelper`. Save, update, print, cancel and delete first run chained validation, then pass
 * query text or the chosen transaction id to database helpers, where an empty result string means
 * success.
 */
using CalroVio.Enums;
using TellaDex;
using M = FI_TransDesigner.Helpers.LandevelDesignerHelper;
using F = FI_TransDesigner.Helpers.LandevelFormulaAndFunctionProcess;
using MenuIds = CalroVio.Enums.MenuItemId;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner;
using FI_TransDesigner.Import;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.ShortcutsHelper;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.ObjectModel;

namespace GalveFen.Transactions
{
    /// <summary>
    /// This FinanceMasterTransaction Contains All Finance Transactions Properties Which Are (PV,RV,PC,RC,CN,DN)
    /// </summary>
    public class FinanceMasterTransaction : FusilBaseTrans
    {
        /// <summary>
        /// Validation helper whose checks are chained with &amp;&amp; in ValidTransaction and
        /// ValidateMasterTransaction; ImportDesignProcess replaces it with a fresh instance.
        /// </summary>
        public FusilTransValidationHelper _valHel;

        /// <summary>
        /// Calculation helper called after almost every header or body change to recompute row
        /// values, taxes, row balances and the bill value.
        /// </summary>
        public FinCalculationHelper _finCalHelper;

        /// <summary>
        /// Process helper that runs screen loading, sets the header branch and reads branch
        /// preference tables for SetBranchPreferences.
        /// </summary>
        public FusilTransProcess _oth;

        /// <summary>
        /// Created in the constructor with this screen passed in, and recreated in
        /// ImportDesignProcess before Design runs again, because Design builds the window content
        /// through it.
        /// </summary>
        public FusilTransDesigner _dh;

        /// <summary>
        /// View model holding the current transaction id, voucher series and number, manual voucher
        /// values and the import features data; cancel, delete and manual voucher write into its
        /// fields through out parameters.
        /// </summary>
        public FTransViewModel _viewModel;

        /// <summary>
        /// Shows the page and error messages raised by validation, save, update and import
        /// failures.
        /// </summary>
        public MSGHelper _msgh;

        /// <summary>
        /// Used to read the row collection behind a body grid, to assign a new item source after
        /// import, and to look up a grid by address in BillValueCalculation.
        /// </summary>
        public FIDevExpHelper _dexph;

        /// <summary>
        /// E-invoice helper: blocks edit, cancel or delete through its validation calls and fills
        /// or edits the e-waybill values kept in `_eWaybillDict`.
        /// </summary>
        public EInvoiceHelper _einHelper;

        /// <summary>
        /// E-waybill values for the current party; refilled when the header account changes or
        /// IsEWaybill is toggled, replaced by the EWaybillDetails button, and handed to the clear
        /// routine in TransClearProcess.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;

        public LandevelTransPrintProcess _ph;

        public LandevelTransEditProcess _etph = new LandevelTransEditProcess();

        public FTransUpdateHelper _transUtpH;

        /// <summary>
        /// Constructor FinanceMasterTransaction.
        /// </summary>
        /// <param name="fmData"></param>
        public FinanceMasterTransaction(FusilMenuItemData fmData) : base(fmData)
        {
            // The steps below read FMData for menu ids and column layout, so it is set before any
            // of them runs.
            FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            // The view model and designer must exist before Design, which builds the window
            // through the designer using this configuration.
            _viewModel = new FTransViewModel(fmData);
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // Loads the column layout for this menu item into a fresh features object; the object
            // created on the line above is replaced here.
            _configData = new FinScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
            // Applies the logged-in user's role configuration over the loaded layout, so Design
            // sees the role-adjusted columns.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData,
                LoginUserSession._userConfigRoleId, _configData);
            // Builds and assigns the window Content; it has to follow the configuration lines
            // because it reads `_configData`.
            Design();
            // Sets the header BranchId first, because SetBranchPreferences reads that BranchId to
            // look up branch preference rows.
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
        }
        /// <summary>
        /// This BaseTransaction_Loaded Method Is Used For Finance Transaction View Type And Edit Type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Passes the edit transaction id and the view flag so screen loading can fill an
            // existing transaction before the base Loaded logic runs.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId,
            viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Maind Design Method..
        /// </summary>
        void Design()
        {
            // To Design Window...
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        /// <summary>
        /// On Menu Item Clicked, the Fusil.Desktop Calls This Method And The Required Methods Was Called Here..
        /// </summary>
        /// <param name="sender">
        /// Sender will be MenuItem Control...
        /// </param>
        /// <returns></returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Dispatches on the clicked menu item's header text. Only "Delete" returns row data; every
        /// other path, including a null sender or a sender that is not a CustomMenuItem, returns
        /// null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mi = sender as CustomMenuItem;
                if (mi != null)
                {
                    // The row is removed first and the bill value is recomputed afterwards on the
                    // grid named by the menu item's address, so the totals exclude the deleted
                    // row.
                    if (mi.Header.Equals("Delete"))
                    {
                        FTransDynamicData ftd = _dh.RowDeleteProcess(mi, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(mi.address, _configData);
                        _finCalHelper.CalculateBillValue(bfd, _configData);
                        return ftd;
                    }
                    else if (mi.Header.Equals("Delete Invalid Rows"))
                    {
                        // Removes the rows the validation helper finds invalid in the grid at the
                        // menu item's address; no bill value recalculation follows on this path.
                        BFD bfd = _fdh.GetBFD(mi.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                    }
                    else if (mi.Header.Equals("Insert"))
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
        #region .. Validation Region..

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        /// <summary>
        /// The base check runs first. After it, branch, header, body, pending id, bills adjustment,
        /// amount adjust and instrument number checks run in that order, and the first failing
        /// check stops the rest because of short-circuit &amp;&amp;.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                // Validates the id of the BranchId master value held in the header.
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(
                    FCols.BranchId.ToString()).Id)
                    && _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData) &&
                    _valHel.CheckPendingIdExistsOrNot(FMData,_configData) && _valHel.BAValuesValidation(_configData) && 
                    _valHel.AmountAdjustValidation(_configData) && _valHel.InstrumentNoValidation(_configData))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Adds account, inventory posting and pending setoff posting checks after
        /// ValidTransaction. Save, print and update all go through this method, so a failure here
        /// blocks each of them.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList) &&
                  _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList) && 
                  _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks SAC codes in B1 rows. For example, "998313" passes, while "123" shows a message
        /// with its 1-based row number and returns false. Empty SAC values pass. The first row
        /// whose dictionary has no SAC key ends the scan with true, so rows after it are not
        /// checked. With no SAC-named column, or with no rows, the result is true.
        /// </summary>
        bool ValidateHSNSAC()
        {
            bool isValid = true;
            BFD bfd = new M().GetBFD(FTabs.B1.ToString(), _configData);
            if (bfd.bodyColsList != null)
            {
                // The check runs only when the B1 grid has a column whose name contains
                // "SAC".
                if (bfd.bodyColsList.Where(x => x.ColumnName.Contains(FCols.SAC.ToString())).ToList().Count > 0)
                {
                    // Copies the grid's rows into a list so they can be indexed by position.
                    List<FTransDynamicData> dynList = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (dynList != null && dynList.Count > 0)
                    {
                        for (int i = 0; i < dynList.Count; i++)
                        {
                            if (dynList[i]._MyDict.ContainsKey(FCols.SAC.ToString()))
                            {
                                if (!string.IsNullOrEmpty(dynList[i].GetStringTValue(FCols.SAC.ToString())))
                                {
                                    if (dynList[i].GetStringTValue(FCols.SAC.ToString()).StartsWith("99"))
                                    {
                                        isValid = true;
                                    }
                                    else
                                    {
                                        // Converts the zero-based index to the row number shown to
                                        // the user, so index 0 is reported as row 1.
                                        int AcccntNo = i + 1;
                                        _msgh.MessageBox(MessageType.Page, "Assigned SAC Not Valid.Please Assign Valid SAC.\n SAC Must Start With " +
                                          "'99' Only.\n In Body, Row No '" + AcccntNo + "'");
                                        return false;
                                    }
                                }
                                else { isValid = true; }
                            }
                            else { return true; }
                        }
                    }
                    return isValid;
                }
            }
            return true;
        }
        #endregion .. Validation Region..

        #region .. Save Region..
        /// <summary>
        /// Clears the screen only when SaveProcess succeeds; the return value is 1 whether or not
        /// the save went through.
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
        /// Saves only for user transactions that pass ValidateMasterTransaction. An empty or null
        /// string from SavingTransaction counts as success and triggers the after-save message; any
        /// other text shows a generic error. Returns false in every failing case.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (FMData.UserTransaction && ValidateMasterTransaction())
            {
                    if (String.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Page, "Please check the entered values.");
                    }

            }
            return false;
        }

        /// <summary>
        /// Builds the save query through the view model and passes it, with the view model's
        /// transaction id, the menu item id and the voucher method, to the database helper. Its
        /// string result is returned unchanged, and callers treat empty as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {

            StringBuilder sb = new StringBuilder();
            string quearyQ = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            sb.AppendLine(quearyQ);

            return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(),
                _viewModel._transId, FMData.MenuItemId,voucherMethod);
        }
        #endregion .. Save Region..     

        #region .. EDIT REGION..
      
        /// <summary>
        /// Editing is allowed only when the base check passes and the e-invoice helper accepts
        /// "edit" for the current edit transaction id.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId))
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit",_configData))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion .. EDIT REGION..

        #region .. Clear Region..

        /// <summary>
        /// Runs after a successful save or print. It clears e-waybill and e-invoice values keyed on
        /// PartyId, resets the form through the view model, re-applies branch defaults, and
        /// re-enables BranchId and PartyId, which ReadOnlyBARelatedColumns may have disabled.
        /// </summary>
        public virtual void TransClearProcess()
        {
             TransReqValsHelper rh = new TransReqValsHelper();
            rh.ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict,FCols.PartyId.ToString());
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();

            EnableBARelatedColumns();
           
        }
        #endregion .. Clear Region..

        #region .. Edit Region..
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when a real transaction (id greater than 0) was loaded
            // for editing and the menu item is a user transaction.
            if (_configData._editTransDetails._EditTransId > 0 && FMData.UserTransaction)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList,
                    _configData._editTransDetails._EditTransId);
            }
        }

        #endregion .. Edit Region..

        #region .. Update Region..

        /// <summary>
        /// Refreshes the screen only after a successful update; the return value is 0 either way.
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
        /// Updates only a loaded transaction (edit id greater than 0) that passes full validation
        /// and the pre-update check. The reason window must then return a reason id above 0 and
        /// non-empty comments; otherwise nothing is written and false is returned without a
        /// message.
        /// </summary>
        bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidateMasterTransaction()
                && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                    _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper th = new FTransUpdateHelper();
                V2UpdateTransWindow uw = th.UpdateTransactionReasonProcess();
                if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                {

                    // Builds the update query from the current screen data, the edit id and the
                    // chosen reason and comments.
                    string quearyQ = new FusilTransEditProcess().FPrepareUpdateQuery(_configData,
                        _configData._editTransDetails._EditTransId, _configData.screenFunctionalityList, FMData, uw);

                    // An empty result from the update helper means success; any other text shows
                    // the generic error and returns false.
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess
                        (quearyQ, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Page, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        #endregion .. Update Region..

        #region.. UpdatePrint Region..

        /// <summary>
        /// Prints in BragToCrystal mode only after UpdateProcess succeeds, then refreshes; the
        /// return value is 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess _print = new FusilTransPrintProcess();
                _print.PrintTransactionProcess(FMData,
                    _configData, (int)FusilPrintMode.BragToCrystal);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion.. UpdatePrint Region..

        #region ..Print and Design Print Region..
        /// <summary>
        /// Opens print design for this screen in BragToCrystal mode using the current
        /// configuration.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            FusilTransPrintProcess _print = new FusilTransPrintProcess();
            _print.PrintDesignProcess(this,
                FMData, FusilPrintMode.BragToCrystal, _configData);
        }

        /// <summary>
        /// Saves first, then prints only if the save succeeded and the view model confirms the
        /// saved transaction id, series and number. SaveProcess does not clear the form, so
        /// clearing happens here after printing. If the save succeeds but the id check fails, the
        /// form stays filled. Always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, 
                _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess _print = new FusilTransPrintProcess();
                _print.PrintTransactionProcess(FMData,
                    _configData, (int)FusilPrintMode.BragToCrystal);
                TransClearProcess();
            }
            return true;
        }
        #endregion ..Print and Design Print Region..

        #region.. Reprint Region..

        /// <summary>
        /// With a viewed transaction (view id greater than 0), reprints it and refreshes. Otherwise
        /// the reprint window selects one, and a positive result prints it and clears the form.
        /// Both paths print in BragFastReport mode. Always returns true.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId>0)
            {
                FusilTransPrintProcess _print = new FusilTransPrintProcess();
                _print.PrintTransactionProcess(FMData,
                    _configData, (int)FusilPrintMode.BragFastReport);
                RefreshTransaction();
            }
            else
            {
                TransReprintProcess rt = new TransReprintProcess();
                if (rt.ReprintTransactionProcess(FMData, _configData, this,showWindow) > 0)
                {
                    FusilTransPrintProcess _print = new FusilTransPrintProcess();
                    _print.PrintTransactionProcess(FMData,
                        _configData, (int)FusilPrintMode.BragFastReport);
                    TransClearProcess();
                }
            }
            return true;
        }

        #endregion.. Reprint Region..

        #region .. Cancel Region..
        /// <summary>
        /// Runs the cancel flow with the screen's functionality list; the flow's result is ignored
        /// and 0 is returned.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window receives the header CompanyId and writes the chosen transaction id
        /// into the view model. Cancellation runs only for an id above 0 that the e-invoice
        /// "cancel" check accepts, using the window's series, number, reason and details. The
        /// result is CancelMechanism's value, or 0 otherwise.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList,bool showWindow)
        {
            string[] cancelReasons = null;
            FTransCancelHelper tc = new FTransCancelHelper();
            V2CancelTransWindow _cw = tc.CancelTransactionProcess(_configData._headerData.GetStringTValue
                (FCols.CompanyId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel")) 
            {
                return tc.CancelMechanism(this, cancelReasons, _configData, _viewModel._transId,
                     _cw.VoucherSeries, _cw.VoucherNo, FMData, _configData._headerData.GetStringTValue
                    (FCols.CompanyId.ToString()).ToString(), screenFunctionalityList, string.Empty, _cw.Reason, _cw.Details,showWindow);

            }
            return 0;
        }
        #endregion .. Cancel Region..

        #region .. Delete Region..

        /// <summary>
        /// Runs the delete flow with the screen's functionality list; the flow's result is ignored
        /// and 0 is returned.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList,showWindow);
            return 0;
        }
        /// <summary>
        /// Same shape as the cancel flow: the delete window chooses the transaction id, and
        /// deletion runs only for an id above 0 that the e-invoice "delete" check accepts. The
        /// whole window object is passed to DeleteMechanism.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList,bool showWindow)
        {
            string[] cancelReasons = null;
            FTransDeleteHelper tc = new FTransDeleteHelper();
            V2DeleteTransWindow _cw = tc.DeleteTransactionProcess(_configData._headerData.GetStringTValue
                (FCols.CompanyId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete",_configData))
            {
                return tc.DeleteMechanism(this, cancelReasons, _configData, _viewModel._transId
                    , FMData, _configData._headerData.GetStringTValue
                  (FCols.CompanyId.ToString()).ToString(), screenFunctionalityList, _cw,showWindow);
            }
            return 0;
        }
        #endregion .. Delete Region..

        #region .. View Region..

        /// <summary>
        /// The view process is disposed at the end of the using block, before the base view logic
        /// runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess tv = new FusilTransViewProcess(this))
            {
                tv.ViewTransactionProcess(FMData, _configData, this,showWindow);
            }
            base.ViewTransaction(showWindow);
        }

        /// <summary>
        /// The manual voucher series, number and flag chosen through the helper are written
        /// straight into view model fields.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, 
                out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        #endregion .. View Region..

        #region .. InLine Configure Process ..

        /// <summary>
        /// Opens in-line configuration for this menu item and configuration; always returns true.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        #endregion .. InLine Configure Process ..

        #region.. Grid Row Modification Region..

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// Each new body row receives the header PartyId as its BAccountId, so rows added after the
        /// party is chosen carry it without re-running SetHAccountIdToBody.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData dynamicData = _dh.NewRowData(bfd);
            if (dynamicData != null)
            {
                dynamicData.AssignKeyValue(FinColNames.BAccountId.ToString(), 
                    _configData._headerData.GetCMDTValue(FCols.PartyId.ToString()));
            }
            return dynamicData;
        }

        #endregion.. Grid Row Modification Region..

        #region .. LoadedDefaultValues Class..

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

        /// <summary>
        /// Set header defaults from branch preferences.
        /// </summary>
        void SetBranchPreferences()
        {
            // A positive BaseMenuItemId replaces MenuItemId, so a menu item with a base id gets
            // the base menu's defaults.
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;
            // Header defaults are filled only for a new entry, that is when both the edit and view
            // ids are 0.
            if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0 && FMData != null)
            {
                // Payment-side menus read branch input preferences. Only CashPayment copies the
                // first row's CashAccId and CashAccIdName into PartyId.
                if (menuItemId.Equals(Convert.ToInt32(MenuIds.PaymentVoucher)) || menuItemId.Equals(Convert.ToInt32(MenuIds.ImportPaymentVoucher))
                   || menuItemId.Equals(Convert.ToInt32(MenuIds.ImportDebitNote))
                     
                    || menuItemId.Equals(Convert.ToInt32(MenuIds.CashPayment))
                    || menuItemId.Equals(Convert.ToInt32(MenuIds.DebitNote))
                    || menuItemId.Equals(Convert.ToInt32(MenuIds.DebitNoteInvoice))
                    || menuItemId.Equals(Convert.ToInt32(MenuIds.ImportCashPayment)))
                {
                    DataTable dt = _oth.SetBranchPreferencesForInputs(_configData._headerData,
                        _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id); 
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (menuItemId.Equals(Convert.ToInt32(MenuIds.CashPayment)))
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.PartyId.ToString(), dt.Rows[0]["CashAccId"].ToString(),
                                dt.Rows[0]["CashAccIdName"].ToString(), _configData._headerData);
                        }
                    }
                }
                else if (menuItemId.Equals(Convert.ToInt32(MenuIds.ReceiptVoucher)) || menuItemId.Equals(Convert.ToInt32(MenuIds.ImportReceiptVoucher))
                     || menuItemId.Equals(Convert.ToInt32(MenuIds.ImportCreditNote))
                   || menuItemId.Equals(Convert.ToInt32(MenuIds.Cashreceipt))
                    || menuItemId.Equals(Convert.ToInt32(MenuIds.CreditNote))
                    || menuItemId.Equals(Convert.ToInt32(MenuIds.CreditNoteInvoice)))
                {
                    // Receipt-side menus read branch output preferences. Only Cashreceipt copies
                    // the first row's cash account into PartyId.
                    DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData,
                        _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (menuItemId.Equals(Convert.ToInt32(MenuIds.Cashreceipt)))
                        {
                            _oth.CheckHeaderValueAndAssign(FCols.PartyId.ToString(), dt.Rows[0]["CashAccId"].ToString(),
                                dt.Rows[0]["CashAccIdName"].ToString(), _configData._headerData);
                        }
                    }
                }
                // Sets the header tax class from the account's state; this runs for every new
                // entry, whichever menu it belongs to.
                _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
            }
            // This block sits outside the new-entry check, so it also runs for edit and view. For
            // the six listed menus, RoundoffTypeId is set to RO when it is missing or its master
            // Id is 0; an existing non-zero choice is kept.
            if (menuItemId.Equals(Convert.ToInt32(MenuIds.ReceiptVoucher)) ||
                menuItemId.Equals(Convert.ToInt32(MenuIds.PaymentVoucher)) ||
                menuItemId.Equals(Convert.ToInt32(MenuIds.CashPayment)) ||
                menuItemId.Equals(Convert.ToInt32(MenuIds.Cashreceipt)) ||
                menuItemId.Equals(Convert.ToInt32(MenuIds.DebitNoteInvoice)) ||
                menuItemId.Equals(Convert.ToInt32(MenuIds.CreditNoteInvoice)))
            {
                FTransValuesData rct = _configData._headerData.GetValue(FCols.RoundoffTypeId.ToString());
                if (rct != null && rct.CommonMst != null)
                {
                    if (rct.CommonMst.Id == 0)
                    {
                        _configData._headerData.AssignKeyValue(FCols.RoundoffTypeId.ToString(),
                            Convert.ToInt64(MstIdsEnum.RO));
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(FCols.RoundoffTypeId.ToString(), Convert.ToInt64(MstIdsEnum.RO));
                }
            }
        }
        #endregion .. LoadedDefaultValues Class..

        #region .. Lost Keyboard On Column Of Header And Body ..

        /// <summary>
        /// Header columns ("H" addresses) trigger header recalculations, and body columns ("B"
        /// addresses) work on the edited row. The base handler runs afterwards in every case,
        /// including a null column.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // Reads PartyId before the switch, so the AccountId case passes the party id as it
                // stood before that case's steps run.
                long bAccountId = _configData._headerData.GetLongTValue(FCols.PartyId.ToString());
                switch (columnData.ColumnName)
                {
                    // A date change recomputes all B1 rows and the cash-discount taxes but does
                    // not recompute the bill value, unlike the TaxClassId case.
                    case "Date":
                        BFD bfdBody = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _finCalHelper.FinCalculationsForAllRows(bfdBody, _configData._headerData, true);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        break;
                    case "BranchId":
                        SetBranchPreferences();
                        break;
                    case "TaxClassId":
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _finCalHelper.FinCalculationsForAllRows(bfd, _configData._headerData, true);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _finCalHelper.CalculateBillValue(bfd, _configData);
                        break;
                    // Recomputes the bill value, then stores its negative in the header Amount: a
                    // BillValue of 1250.50 gives Amount -1250.50.
                    case "RoundoffType":
                        BFD bfdR = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _finCalHelper.CalculateBillValue(bfdR, _configData);
                        _configData._headerData.AssignKeyValue(FinColNames.Amount.ToString(),
                            -_configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()));
                        break;
                    // Order: tax class from account state, header party copied to every body row,
                    // e-waybill defaults, party details, then all rows, taxes and bill value
                    // recomputed with the new party already on each row.
                    case "AccountId":
                        BFD bfdHd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        SetHAccountIdToBody();

                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData,
                            FCols.PartyId.ToString());
                        _finCalHelper.GetHeaderPartyDetails(_configData._headerData, bAccountId);

                        _finCalHelper.FinCalculationsForAllRows(bfdHd, _configData._headerData, true);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _finCalHelper.CalculateBillValue(bfdHd, _configData);
                        break;
                    case "BvBfrRoundoff":
                        BFD bfdRT = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _finCalHelper.CalculateBillValue(bfdRT, _configData);
                        break;
                }

            }
            else if (columnData != null && columnData.Address.StartsWith("B"))
            {
                // The grid comes from the edited column's own address. Nothing in the switch runs
                // when rowData is null.
                BFD bd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowData != null)
                {
                    // Reads the contra account id before recalculation, and GetContraAccBal
                    // receives this value.
                    long cid = rowData.GetLongTValue(FinColNames.ContraAccountId.ToString());
                    switch (columnData.ColumnName)
                    {
                        case "Amount":
                            _finCalHelper.FinCalculations(bd, rowData, _configData._headerData, true, false);
                            _finCalHelper.CalculateBillValue(bd, _configData);
                            break;
                        // Any account-type column reloads the sub-ledger choices first. It then
                        // recomputes the row, clears the row's bills adjustment values, recomputes
                        // the bill value, and refreshes the contra balance and account type.
                        case "BccountId":
                        case "AccountId":
                        case "Party":
                        case "ContraAccountId":
                            GetRequiredSubLedgersList(bd, rowData);

                            _finCalHelper.FinCalculations(bd, rowData, _configData._headerData, true, true);
                            _finCalHelper.ClearBodyBAValuesInContraChange(rowData, _configData._editTransDetails._EditTransId);
                            _finCalHelper.CalculateBillValue(bd, _configData);
                            _finCalHelper.GetContraAccBal(rowData, cid);
                            _finCalHelper.SetAccTypeIdByDataBase(rowData);
                            break;
                        // Debit and Credit are mutually exclusive on a row. Entering debit 500 on
                        // a row with credit 200 sets credit to 0 and DrCrSum to 500. A debit of 0
                        // leaves Credit and DrCrSum unchanged.
                        case "Debit":
                            decimal debit = rowData.GetDecimalTValue(FinColNames.Debit.ToString());
                            if (rowData.GetDecimalTValue(FinColNames.Credit.ToString()) > 0 && debit > 0)
                            {
                                rowData.AssignKeyValue(FinColNames.Credit.ToString(), 0m);
                            }
                            if (debit > 0)
                            {
                                rowData.AssignKeyValue(FinColNames.DrCrSum.ToString(), debit);
                            }
                            // Recomputes the row's currency-converted columns using the header
                            // exchange rate.
                            new M().CalculateInCCColsByData(bd, _configData._headerData.GetDecimalTValue(
                                FCols.ExchangeRate.ToString()), rowData);
                            _finCalHelper.CalculateBillValue(bd, _configData);
                            break;
                        // Mirrors the debit case with a negative sum: credit 300 clears any
                        // positive debit and sets DrCrSum to -300.
                        case "Credit":
                            decimal credit = rowData.GetDecimalTValue(FinColNames.Credit.ToString());
                            if (rowData.GetDecimalTValue(FinColNames.Debit.ToString()) > 0 && credit > 0)
                            {
                                rowData.AssignKeyValue(FinColNames.Debit.ToString(), 0m);
                            }
                            if (credit > 0)
                            {
                                rowData.AssignKeyValue(FinColNames.DrCrSum.ToString(), -credit);
                            }
                            new M().CalculateInCCColsByData(bd, _configData._headerData.GetDecimalTValue
                                (FCols.ExchangeRate.ToString()), rowData);
                            _finCalHelper.CalculateBillValue(bd, _configData);
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Refills the SubLedgerId combo for a row, but only when that column exists and is
        /// visible. A contra account id of 0 sets an empty list. When the query returns no rows,
        /// the combo keeps its previous items.
        /// </summary>
        public void GetRequiredSubLedgersList(BFD bfd, FTransDynamicData rowData)
        {
            TransColumnPropertiesData _subLedgerData = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FinColNames.SubLedgerId.ToString())).FirstOrDefault();
            if (_subLedgerData != null && !_subLedgerData.IsHidden && rowData != null)
            {
                long accId = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
                if (accId > 0)
                {
                    // Selects master records listed as applicable sub-ledgers of this account that
                    // have Inactive 0 and GroupId 0.
                    string qry = "select * from Mst \r\n" +
                               "where MstId In(select SubLedgerId from dbo.ApplicableSubLedgers Where MstId = '" + accId + "')\r\n" +
                               "and Inactive = 0 and GroupId =0";
                    List<CommonMstData> _subLedgerList = new List<CommonMstData>();
                    DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(qry);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData _subLedger = new CommonMstData();
                            _subLedger.Name = dt.Rows[i]["Name"].ToString();
                            _subLedger.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                            _subLedger.Code = dt.Rows[i]["Code"].ToString();
                            _subLedger.Description = dt.Rows[i]["Description"].ToString();
                            // Tags each choice with the account id it was loaded for.
                            _subLedger.Tag = accId.ToString();
                            _subLedgerList.Add(_subLedger);
                        }
                        new FIDevExpHelper().AddComboItemToComboBoxList(bfd, FinColNames.SubLedgerId.ToString(), _subLedgerList);
                    }
                }
                else
                {
                    new FIDevExpHelper().AddComboItemToComboBoxList(bfd,
                        FinColNames.SubLedgerId.ToString(), new List<CommonMstData>());
                }
            }
        }

        /// <summary>
        /// Copies the header PartyId into BAccountId on every B1 row; an empty grid leaves nothing
        /// to update.
        /// </summary>
        private void SetHAccountIdToBody()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> dynList = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; dynList.Count > i; i++)
            {
                dynList[i].AssignKeyValue(FinColNames.BAccountId.ToString(),
                    _configData._headerData.GetCMDTValue(FCols.PartyId.ToString()));
            }
        }
        #endregion .. Lost Keyboard On Column Of Header And Body ..

        #region .. CheckBox Process Region ..
        /// <summary>
        /// Only header check boxes are handled here; the base handler runs afterwards for every
        /// column.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD bfdHpd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "RCM":
                        _finCalHelper.CalculateBillValue(bfdHpd, _configData);
                        break;
                    // Recomputes with the header data passed as the row, then recomputes every B1
                    // row and the bill value only when the grid has rows.
                    case "Inclusive":
                        _finCalHelper.FinCalculations(bfdHpd, _configData._headerData, _configData._headerData, true, false);
                        List<FTransDynamicData> headerDyn = _dexph.GetBodyDataSource(bfdHpd).ToList();
                        if (headerDyn != null && 
                            headerDyn.Count > 0)
                        {
                            _finCalHelper.FinCalculationsForAllRows(bfdHpd, _configData._headerData, true);
                            _finCalHelper.CalculateBillValue(bfdHpd, _configData);
                        }
                        break;
                    // Checking the box fetches party details and the tax class description for the
                    // e-invoice. Unchecking it assigns party details through TransReqValsHelper.
                    case "IsEInvoice":
                        if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                        {
                            _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.PartyId.ToString());
                            _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        }
                        else
                        {
                            new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData,
                                FCols.PartyId.ToString());
                        }
                        break;
                    // The e-invoice and e-waybill columns are added to the header dictionary
                    // before the defaults are filled into them.
                    case "IsEWaybill":
                        TransReqValsHelper rh = new TransReqValsHelper();
                        rh.AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.PartyId.ToString());
                        break;
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        #endregion .. CheckBox Process Region ..

        #region .. Button Process Region ..
        /// <summary>
        /// Header buttons are dispatched by column name. The only body button is BBA, and it runs
        /// only when a row is given. The base handler runs afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if(columnData != null)
            {
                BFD bfd = new M().GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "PartyCreation":
                            // Party creation returns a configuration object that replaces
                            // `_configData` entirely.
                            _configData = new FusilTransHelper().PartyCreationProcess(_configData);
                            break;
                        case "StandingInstructions":
                            StandingInstructionProcess();
                            break;
                        case "EWaybillDetails":
                            bool isEWayRetained = false;
                            // The details button returns the e-waybill dictionary, which replaces
                            // the stored one.
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData,
                                _configData._editTransDetails._ViewTransId,out isEWayRetained);
                            break;
                    }
                }
                else if (columnData.Address.StartsWith("B") && rowData != null)
                {
                    if (columnData.ColumnName == "BBA")
                    {
                        BBAButtonProcess(rowData);
                    } 
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }


        /// <summary>
        /// Builds a comma-separated pair of pending type ids from the effective menu: CashPayment
        /// gives Payable and AdvancePayable, and Cashreceipt gives Receivable and
        /// AdvanceReceivable. Contra and journal vouchers leave the string empty, and an empty
        /// string skips the adjustment entirely.
        /// </summary>
        private void BBAButtonProcess(FTransDynamicData rowData)
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;
            string pendingTypeId = string.Empty;
            switch (menuItemId)
            {
                case (int)MenuIds.CashPayment:
                case (int)MenuIds.DebitNoteInvoice:
                    pendingTypeId = Convert.ToInt32(PendingType.Payable).ToString();
                    pendingTypeId += "," + Convert.ToInt32(PendingType.AdvancePayable).ToString();
                    break;
                case (int)MenuIds.Cashreceipt:
                case (int)MenuIds.CreditNoteInvoice:
                case (int)MenuIds.ImportJournalVoucher:
                    pendingTypeId = Convert.ToInt32(PendingType.Receivable).ToString();
                    pendingTypeId += "," + Convert.ToInt32(PendingType.AdvanceReceivable).ToString();
                    break;
                case (int)MenuIds.ContraVoucher:
                    break;
                case (int)MenuIds.JournalVoucher:
                    break;
            }
            if (!string.IsNullOrEmpty(pendingTypeId))
            {
                // The account passed is the row's contra account, except for ImportJournalVoucher,
                // which uses the row's BAccountId.
                long accountId = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
                if(menuItemId.Equals((int)MenuIds.ImportJournalVoucher))
                {
                    accountId = rowData.GetCMDTValue(FinColNames.BAccountId.ToString()).Id;
                }

                long voucherTypeId = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;


                // Bill value and row balance are recomputed inside the using block, after the
                // adjustments object is constructed and before it is disposed.
                using (FBillsAdjustments _bba = new FBillsAdjustments(rowData, voucherTypeId.ToString(),
                    accountId.ToString(), pendingTypeId.ToString(),_configData._editTransDetails))
                {
                    BFD bfDBody = new M().GetBFD(FTabs.B1.ToString(), _configData);
                    new FinCalculationHelper().CalculateBillValue(bfDBody, _configData);
                    _finCalHelper.CalculateBodyBalance(rowData);
                }
            }
        }

        /// <summary>
        /// Header-level bills adjustment. Payment and debit note menus, including their import
        /// forms, use payable types; receipt and credit note menus use receivable types. Other
        /// menus do nothing. Afterwards the bill value is recomputed and the branch and party may
        /// be locked.
        /// </summary>
        private void BAButtonProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
                menuItemId = FMData.BaseMenuItemId;
            string pendingTypeId = string.Empty;
            switch (menuItemId)
            {
                case (int)MenuIds.PaymentVoucher:
                case (int)MenuIds.DebitNote:
                case (int)MenuIds.ImportPaymentVoucher:
                case (int)MenuIds.ImportDebitNote:
                    pendingTypeId = Convert.ToInt32(PendingType.Payable).ToString();
                    pendingTypeId += "," + Convert.ToInt32(PendingType.AdvancePayable).ToString();
                    break;
                case (int)MenuIds.ReceiptVoucher:
                case (int)MenuIds.CreditNote:
                case (int)MenuIds.ImportReceiptVoucher:
                case (int)MenuIds.ImportCreditNote:
                    pendingTypeId = Convert.ToInt32(PendingType.Receivable).ToString();
                    pendingTypeId += "," + Convert.ToInt32(PendingType.AdvanceReceivable).ToString();
                    break;
            }
            if (!string.IsNullOrEmpty(pendingTypeId))
            {
                using (FBillsAdjustments _bba = new FBillsAdjustments(_configData._headerData, pendingTypeId.ToString(), _configData._editTransDetails))
                {
                    BFD bfDBody = new M().GetBFD(FTabs.B1.ToString(), _configData);
                    new FinCalculationHelper().CalculateBillValue(bfDBody, _configData);
                    ReadOnlyBARelatedColumns();
                }
            }
        }

        /// <summary>
        /// This ReadOnlyBARelatedColumns Method Is Used When Billwise Adjustment Done.after Done Read Only The BranchId And PartyId ColumnData.
        /// </summary>
        void ReadOnlyBARelatedColumns()
        {
            // BranchId and PartyId are disabled only when the Adjusted amount is above 0; an
            // amount of 0 or less leaves them as they are. EnableBARelatedColumns, called from
            // TransClearProcess, enables them again.
            if(_configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()) > 0)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.PartyId.ToString());
            }
        }
        /// <summary>
        /// This EnableBARelatedColumns Method Is Used To Enable BillWise Related Columns.
        /// </summary>
        void EnableBARelatedColumns()
        {
            // Enables both columns whatever their current state.
            _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
            _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.PartyId.ToString());
        }

        /// <summary>
        /// This StandingInstructionProcess Is Used To Call StandingInstruction Window.
        /// </summary>
        void StandingInstructionProcess()
        {
            // All the work is done by constructing the control; the using block only disposes it
            // afterwards.
            using (AccStandingInstructionUC sinst = new AccStandingInstructionUC(_configData._headerData, _configData._editTransDetails))
            {

            }
        }

        /// <summary>
        /// This DocumentAttachmentProcess Is Used To Call Document Attachments.
        /// </summary>
        void DocumentAttachmentProcess()
        {
            // As with standing instructions, the attachment control works during construction and
            // is disposed when the block ends.
            using (AccDocAttachmentUC docatt = new AccDocAttachmentUC(_configData._headerData, _configData._editTransDetails))
            {

            }
        }
        #endregion .. Button Process Region ..

        #region .. Configuration Region ..

        /// <summary>
        /// Reloads the column layout into a fresh features object rather than reusing the current
        /// configuration.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FinScreenConfigData().GetTransactionColumns(FMData,
                new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// Restore builds the layout exactly as the configure button does, again from a fresh
        /// features object.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new FinScreenConfigData().GetTransactionColumns(FMData,
                new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// Loads the other tabs' columns for the requested menu item id.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new FinScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this);
        }

        #endregion .. Configuration Region ..

        #region.. Body Values Filling And Bill Value Calculation Region If Diff Of Debit And Credit...  

        /// <summary>
        /// Passes only the grid, row, transaction id and tab id on to the row calculation.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId,
            int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId);
        }

        void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId)
        {
            // While the Alter tab opens for B1, rows are left uncalculated.
            if (bfd.address.Equals(FTabs.B1.ToString()) && tabId.Equals(Convert.ToInt32(FOtherTabs.Alter)))
            {
                //No Needed To Calculation Process While Only Alter Window Opening
            }
            else
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    // Recomputes the row and then splits DrCrSum into a display column: 400 sets
                    // Debit to 400, and -250 sets Credit to 250. A sum of 0 sets neither, so
                    // existing Debit and Credit stay as they are.
                    _finCalHelper.FinCalculations(bfd, rowData, _configData._headerData, false, true);
                    decimal drCr = rowData.GetDecimalTValue(FinColNames.DrCrSum.ToString());
                    if (drCr > 0)
                    {
                        rowData.AssignKeyValue(FinColNames.Debit.ToString(), drCr);
                    }
                    if (drCr < 0)
                    {
                        rowData.AssignKeyValue(FinColNames.Credit.ToString(), Math.Abs(drCr));
                    }
                    _finCalHelper.SetAccTypeIdByDataBase(rowData);
                }
            }
        }
        /// <summary>
        /// Recomputes the bill value, reloads party details for the header PartyId, recomputes each
        /// B1 row's balance, locks the branch and party columns when Adjusted is positive, and then
        /// runs the base calculation.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            _finCalHelper.CalculateBillValue(bfd, _configData);
            _finCalHelper.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.PartyId.ToString()));
            // The balance loop always works on B1, whatever grid was passed in as bfd.
            BFD bfdBody = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> bodyDynamic = _dexph.GetBodyDataSource(bfdBody).ToList();
            if (bodyDynamic != null && bodyDynamic.Count > 0)
            {
                for (int i = 0; i < bodyDynamic.Count; i++)
                {
                    _finCalHelper.CalculateBodyBalance(bodyDynamic[i]);
                }
            }
            ReadOnlyBARelatedColumns();
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #endregion .. Body Values Filling And Bill Value Calculation Region If Diff Of Debit And Credit...  

        #region.. Import Region..

        public override int ImportColumns()
        {
            new FusilImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        /// <summary>
        /// Runs the import flow and then returns the base handler's result.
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
        /// Walks the B1 grid rows after import. Each row gets the header PartyId as BAccountId, or
        /// keeps its own when the header party Id is 0. The row is then recomputed and its DrCrSum
        /// is set from Debit or Credit. Finally the rows are reassigned to the grid.
        /// </summary>
        private void ImportCalculationProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> dynamicData = new FusilImportProcess().
                GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            {
                // The rows actually processed are those bound to the B1 grid.
                dynamicData = _dexph.GetBodyDataSource(bfd);
                for (int i = 0; i < dynamicData.Count(); i++)
                {
                    // Re-read for every row, so a header party of Id 0 lets each row keep its own
                    // BAccountId.
                    CommonMstData cmd = _configData._headerData.GetCMDTValue(FCols.PartyId.ToString());
                    if (cmd.Id == 0)
                    {
                        cmd = dynamicData[i].GetCMDTValue(FinColNames.BAccountId.ToString());
                    }
                    dynamicData[i].AssignKeyValue(FinColNames.BAccountId.ToString(), cmd);
                    _finCalHelper.FinCalculations(bfd, dynamicData[i], _configData._headerData, true, true);
                    decimal _debit = dynamicData[i].GetDecimalTValue(FinColNames.Debit.ToString());
                    decimal _credit = dynamicData[i].GetDecimalTValue(FinColNames.Credit.ToString());
                    if (_debit > 0)
                    {
                        dynamicData[i].AssignKeyValue(FinColNames.DrCrSum.ToString(), _debit);
                    }
                    if (_credit > 0)
                    {
                        // Credit is applied after debit, so a row with both positive ends with
                        // DrCrSum equal to the negative credit: debit 100 and credit 40 give -40.
                        dynamicData[i].AssignKeyValue(FinColNames.DrCrSum.ToString(), -_credit);
                    }
                    _finCalHelper.SetAccTypeIdByDataBase(dynamicData[i]);
                }
                _dexph.AssignItemSourceToDataGrid(bfd, dynamicData);
            }
        }

        /// <summary>
        /// Import needs at least one header import column; otherwise an error message is shown.
        /// Columns are prepared from a freshly loaded layout. A non-empty import result redesigns
        /// the screen and binds the data; an empty result refreshes instead. The passed window is
        /// closed on every path.
        /// </summary>
        void BrowseAndImportProcess(Window win)
        {
            FusilImportProcess ip = new FusilImportProcess();
            ImportFeaturesData ifd = new FusilImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if (ifd.headerList.Count() > 0)
            {
                _configData = ip.TransactionImportColumnsPreparation(ifd,
                   new FinScreenConfigData().GetTransactionColumns(FMData, _configData, this), this);
                if (!String.IsNullOrEmpty(ip.TransBrowseAndImportProcess(FMData, _configData, ifd)))
                {
                    ImportDesignProcess();
                    // Stored so that later import calculation and saving can use the same import
                    // features.
                    _viewModel._ifd = ifd;
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    // Binds B1 to the default view of the grid's DataTable, which holds the
                    // imported rows.
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    // recentAdded For Import Temp In CommonInterfaces.
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.TInt32.ToString(), FMData.MenuItemId);
                    // Marks the header as a new entry with an edit transaction id of 0, alongside
                    // the menu item id added above.
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.TInt32.ToString(), 0);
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
            win.Close();
        }

        /// <summary>
        /// Body totals are carried to the header first, and the bill value is computed after that
        /// from B1.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            new F().CarryForwardBodyTotalsToHeader(_configData);
            _finCalHelper.CalculateBillValue(bfd, _configData);
            return 0;
        }

        /// <summary>
        /// Repeats the constructor's setup after import but keeps the imported `_configData`,
        /// because it does not reload or reapply the configuration.
        /// </summary>
        void ImportDesignProcess()
        {
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportSaveTransaction()
        {
            // Saves the imported data using the import features stored during
            // BrowseAndImportProcess.
            new FusilImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        #endregion.. Import Region..

        #region .. Body Narration Short Cut Process Region ..

        /// <summary>
        /// A lone Narration1 column opens the narration window, writes the result back only on OK,
        /// and returns without showing the general shortcuts dialog. Any other column set opens the
        /// body shortcuts dialog, and the bill value is recomputed when it closes with OK.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList,
            FTransDynamicData rowData, BFD bfd)
        {
            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.Narration1.ToString())
                {
                    if (rowData != null)
                    {
                        string narrationLines = rowData.GetStringTValue(FCols.Narration1.ToString());
                        NarrationShortCutBodyUC _nbodyUc = new NarrationShortCutBodyUC(narrationLines,
                          FCols.Narration1.ToString());
                        if (_nbodyUc.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.Narration1.ToString(), _nbodyUc._narrationData.Narration1);
                        }
                    }
                    return;
                }
            }
            FIBodyShortcuts shortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd,
                _configData._editTransDetails.EditCatogery);
            // The OK handler is attached before ShowDialog, so it is in place while the modal
            // dialog is open.
            shortcuts._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(shortcuts, _configData, bfd, this).ShortcutOkClickProcess;
            shortcuts._cwin.ShowDialog();
            if (shortcuts != null && shortcuts._cwin.OKClicked)
            {
                _finCalHelper.CalculateBillValue(bfd, _configData);
            }
        }

        #endregion .. Body Narration Short Cut Process Region ..

        #region .. Draft Save and Print Process Region..

        /// <summary>
        /// An empty draft result counts as success and shows a message built from the draft voucher
        /// string, then refreshes. The return value is 1 either way.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (String.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        /// <summary>
        /// After a successful draft save, prints with voucherMethod passed as the print mode
        /// argument and refreshes; always returns true.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            if (String.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs)))
            {
                FusilTransPrintProcess _print = new FusilTransPrintProcess();
                _print.PrintTransactionProcess(FMData,
                    _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            // The view model overwrites dvs through its out parameter and returns the status
            // string, where empty means success.
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }

        #endregion .. Draft Save and Print Process Region..
    }
}
