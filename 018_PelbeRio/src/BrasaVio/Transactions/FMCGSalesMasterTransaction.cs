/*
 * Drives an FMCG sales or sales-return entry screen. It builds the screen from column
 * configuration and reacts to header and body edits by recalculating rows and bill totals. It also
 * validates before save, update, print, cancel and delete. Most work goes to helper objects held
 * in fields, and they all share the one _configData instance, which carries the header values, the
 * body grid and the edit details. Most edit handlers end with CalculateBVBfrRoundoff and then
 * CalculateBillValueAndBalance, in that order. The effective menu id, which is BaseMenuItemId when
 * positive and MenuItemId otherwise, chooses between sales and return behaviour in several places.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Transactions.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BrasaVio.Transactions
{
    public class FMCGSalesMasterTransaction : FusilBaseTrans
    {
        /// <summary>
        /// Validator for the branch, header, body, posting and invalid-row checks. ValidTransaction
        /// and ValidateMasterTransaction chain its checks with &amp;&amp;, so the first failing
        /// check stops the ones after it.
        /// </summary>
        public FusilTransValidationHelper _valHel;
        /// <summary>
        /// Calculation helper used by nearly every edit handler. It recalculates one row or all
        /// rows, and it recomputes the bill totals kept in _configData.
        /// </summary>
        public FMCGCalculationHelper _fmcgCalHelper;
        /// <summary>
        /// Designer built around this instance. Design uses it to produce the window content, and
        /// the row-edit handlers use it to validate a finished row and to create new row data.
        /// </summary>
        readonly FusilTransDesigner _dh;
        /// <summary>
        /// View model used for save, update and clear messages. Its _transId goes into the save
        /// call, and the cancel and delete windows overwrite it through out parameters.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// FMCG helper for party details and balance, batch lists, and converting between case and
        /// piece rates. It also runs the reference bill number check used in ValidTransaction.
        /// </summary>
        FMCGTransHelper _fmcgh;
        /// <summary>
        /// Shows the information and error message boxes raised by this class.
        /// </summary>
        public MSGHelper _msgh;
        /// <summary>
        /// Process helper for screen loading and branch defaults. The constructor uses it to write
        /// the branch id into the header before SetBranchPreferences reads that id back.
        /// </summary>
        readonly FusilTransProcess _oth;
        /// <summary>
        /// E-waybill values for the current entry. They are replaced when the account changes, when
        /// the IsEWaybill box is toggled and when the e-waybill details button is used.
        /// TransClearProcess hands them to the clear helper.
        /// </summary>
        public Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// Shared transaction helper for charges and deductions taxes, the HSN tax summary used
        /// before printing, HSN codes on charge rows, and party creation.
        /// </summary>
        public FusilTransHelper _fth;
        /// <summary>
        /// E-invoice helper. Its edit, delete and cancel checks must pass before those operations
        /// go ahead, and it also fills e-waybill defaults and party details.
        /// </summary>
        EInvoiceHelper _einHelper;
        /// <summary>
        /// Grid helper that reads the body grid's data source, and whose transaction type test
        /// decides whether GMD changes refresh the bill totals.
        /// </summary>
        public FIDevExpHelper _dexph;

        /// <summary>
        /// The order of steps matters. The view model and designer are created first. The column
        /// configuration is then built and adjusted by the signed-in user's role settings, and only
        /// after that does Design build the window from it. The branch id must be in the header
        /// before SetBranchPreferences runs, because that method reads the branch id to look up
        /// default accounts.
        /// </summary>
        public FMCGSalesMasterTransaction(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            this._valHel = new FusilTransValidationHelper();
            this._viewModel = new FTransViewModel(FMData);
            this._dh = new FusilTransDesigner(this);
            // A blank configuration is created first because GetTransactionColumns takes the
            // current configuration as input and returns the filled one.
            this._configData = new FTransFeaturesData(0);
            FMCGScreenConfigData gc = new FMCGScreenConfigData();
            this._configData = gc.GetTransactionColumns(fmData, this._configData, this);
            FApplyScreenConfigHelper sc = new FApplyScreenConfigHelper();
            // Role settings are applied after the screen's default columns, keyed by the menu item
            // id and the session's role id.
            this._configData = sc.ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, this._configData);
            // Design reads _configData, so it runs only once the configuration is complete.
            this.Design();
            this._oth.SetBranchId(this._configData._headerData);
            this.SetBranchPreferences();
        }
        /// <summary>
        /// Runs the loading process first, with the edit id and the view flag, then the base class
        /// load. Focus then moves to the first control on the header tab.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            this._oth.ScreenLoadingProcess(this._configData, this._configData._editTransDetails._EditTransId, this.viewClicked, this.FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Headers.ToString());
        }
        /// <summary>
        /// A row passes only if the designer's checks pass and then the case and piece rate check
        /// passes. If the designer rejects the row, its message is kept. If the rate check fails,
        /// that check's message replaces it. The rate check scans every body row, not only the row
        /// being committed.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            bool isValid = this._dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
            if (isValid)
            {
                string msg = string.Empty;
                if (!CaseAndPieceQtyValidation(out msg))
                {
                    errorMsg = msg;
                    isValid = false;
                }
                else
                {
                    isValid = true;
                }
            }
            return isValid;
        }
        /// <summary>
        /// Returns the designer's new row data for the body given in bfd.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return this._dh.NewRowData(bfd);
        }
        /// <summary>
        /// Fills the default accounts from the branch, but only for a new entry, meaning both the
        /// edit id and the view id are zero. Sales-return menus read the branch's input
        /// preferences; every other menu reads its output preferences. Example: with BaseMenuItemId
        /// 0 and MenuItemId set to FMAPOSSalesReturn_MIG, the input branch is taken.
        /// </summary>
        void SetBranchPreferences()
        {
            if (this.FMData != null)
            {
                int menuItemId = this.FMData.MenuItemId;
                // A positive BaseMenuItemId overrides MenuItemId, so screens built on a base menu
                // behave like that base menu.
                if (this.FMData.BaseMenuItemId > 0)
                    menuItemId = this.FMData.BaseMenuItemId;
                if (this._configData._editTransDetails._EditTransId == 0L && this._configData._editTransDetails._ViewTransId == 0L)
                {
                    if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FMASalesReturn_MIG)) || menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSSalesReturn_MIG)))
                    {
                        // The branch id comes from the header, so the constructor must set it
                        // before this call.
                        DataTable dt = _oth.SetBranchPreferencesForInputs(this._configData._headerData, this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The sales-return account is set only when the result has that
                            // column, so a result without it still sets AccountId on the next
                            // line.
                            if (dt.Columns.Contains("SalesReturnAccId") && dt.Rows[0]["SalesReturnAccId"] != null)
                                _oth.CheckHeaderValueAndAssign(FCols.POSSalesRetaccountId.ToString(), dt.Rows[0]["SalesReturnAccId"].ToString(), dt.Rows[0]["SalesReturnAccIdName"].ToString(), this._configData._headerData);
                            _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), this._configData._headerData);
                        }
                    }
                    else
                    {
                        // Non-return menus set only the main account from the branch's output
                        // preferences.
                        DataTable dt = _oth.SetBranchPreferencesForOutputs(this._configData._headerData, this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                        if (dt != null && dt.Rows.Count > 0)
                            _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), this._configData._headerData);
                    }
                    // Runs after the accounts are assigned, so the tax class follows the account
                    // just chosen. It also runs when no preference row came back.
                    this._viewModel.AssignTaxclassAsperAccountState(this._configData._headerData);
                }
            }
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return this.MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Handles the grid's context menu by its header text. Delete removes one row and returns
        /// it. Delete Invalid Rows removes the rows that fail validation and returns null. Null is
        /// also returned for any other header and for a sender that is not a CustomMenuItem.
        /// </summary>
        FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mItem = sender as CustomMenuItem;
                if (mItem != null)
                {
                    if (mItem.Header.Equals("Delete"))
                    {
                        FTransDynamicData drow = this._dh.RowDeleteProcess(mItem, this._configData, this, false);
                        // The body data is fetched after the delete, from the menu item's address,
                        // so the totals below are worked out from the rows that remain.
                        BFD bFD = this._fdh.GetBFD(mItem.address, this._configData);
                        this._fmcgCalHelper.CalculateBVBfrRoundoff(bFD, this._configData);
                        this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                        return drow;
                    }
                    else if (mItem.Header.Equals("Delete Invalid Rows"))
                    {
                        // The invalid-row delete works on the body at the menu item's address, and
                        // the bill totals are then recomputed in the usual order.
                        BFD bodyData = this._fdh.GetBFD(mItem.address, this._configData);
                        this._valHel.BodyInvalidRowsDeleteProcess(bodyData, this._configData);
                        this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
                        this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Sets the window content from _configData, so it must run only after the configuration
        /// has been fully built.
        /// </summary>
        void Design()
        {
            base.Content = this._dh.GetTransWindowWithInterface(this._configData, this.FMData, this);
        }

        /// <summary>
        /// A non-empty interface type takes the edit-mode path: it recalculates bill value and
        /// balance and reloads the party's balance and then its details. A null or empty type
        /// recomputes the pre-roundoff value and then the bill value and balance. The base
        /// implementation runs afterwards in both cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                this._fmcgCalHelper.BillValueAndBalanceCalculationInEditMode(this._configData);
                this._fmcgh.GetPartyBalance(this._configData);
                this._fmcgh.GetPartyDetails(this._configData);
            }
            else
            {
                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            this.BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        /// <summary>
        /// Recalculates a row filled in from elsewhere, according to its tab. Body rows go through
        /// AccERPCalculations and get a batch balance quantity, a product alias and
        /// GetLastPAndSRates. Rows filled with the CustomPendingsFilling type also get a batch
        /// list. Charges and deductions rows get their taxes and an HSN code. Rows of any other tab
        /// are not changed.
        /// </summary>
        void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            if (tabId == (int)FOtherTabs.Body)
            {
                // The two calls differ only in the fifth argument, which is true only when no
                // transaction type is given.
                if (!string.IsNullOrEmpty(transactionType))
                    this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, true, false, false);
                else
                    this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, true, true, false);
                // The batch's Code is copied into the batch balance quantity column. A row without
                // a batch keeps its current value.
                CommonMstData bcmdt = rowData.GetCMDTValue(FMCGCols.BatchId.ToString());
                if (bcmdt != null)
                    rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), bcmdt.Code);
                if (transactionType.Equals("CustomPendingsFilling"))
                {
                    // Only this step uses a new FMCGTransHelper instead of the shared _fmcgh
                    // field.
                    new FMCGTransHelper().GetBatchesListbyProductForPendingOrders(rowData, this._configData, (int)AliasType.ProdUnit);
                }
                _fdh.ProductAliasProcessByProductForBody(rowData);
                _fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductions))
            {
                // For charges and deductions rows, the header data is passed so the taxes follow
                // the header's current values.
                this._fth.CalculateChargesDeductionsTaxes(rowData, false, this._configData._headerData);
                this._fth.AssingHSNCodeCDToRow(rowData);
            }
        }
        /// <summary>
        /// Checks run in a fixed order: base checks, branch, header, body, pending id, bills
        /// adjustment values, amount adjustment and reference bill number. &amp;&amp; stops at the
        /// first failure. Only when all of these pass does the case and piece rate check run, and
        /// its failure is shown here as an information message. Returns true only when every check
        /// passes.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
                if (this._valHel.ValidateBranch(this._configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id) && this._valHel.HeaderValidation(this._configData, this._configData._headerData) && this._valHel.BodyValidation(this._configData) && this._valHel.CheckPendingIdExistsOrNot(this.FMData, this._configData) && this._valHel.BAValuesValidation(this._configData) && _valHel.AmountAdjustValidation(this._configData) && _fmcgh.RefBillNoValidation(this._configData, this.FMData.MenuItemId))
                {
                    string msg = string.Empty;
                    if (this.CaseAndPieceQtyValidation(out msg))
                    {
                        return true;
                    }
                    else
                    {
                        this._msgh.MessageBox(MessageType.Information, msg);
                    }
                }
            return false;
        }
        /// <summary>
        /// Adds the financial account, inventory and pending set-off posting checks, each driven by
        /// the screen's functionality list, on top of ValidTransaction. Save and update both use
        /// this stricter check.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction() && this._valHel.FinancialAccountsValidation(this._configData, this._configData.screenFunctionalityList) && _valHel.InventoryPostingsValidation(this._configData, this._configData.screenFunctionalityList) && this._valHel.PendingSetoffPostingsValidation(this._configData, this._configData.screenFunctionalityList) && _valHel.AmountAdjustValidation(this._configData)) 
                return true;
            return false;
        }

        /// <summary>
        /// Every body row with a positive case quantity needs a positive case rate, and every row
        /// with a positive piece quantity needs a positive piece rate; case is checked before
        /// piece. The first failing row returns false with the matching message. Rows with no
        /// quantity pass. An empty or missing body, or one with only null rows, returns false with
        /// an empty message, because isValid becomes true only inside the loop.
        /// </summary>
        public bool CaseAndPieceQtyValidation(out string msg)
        {
            msg = string.Empty;
            bool isValid = false;
            BFD bfd = this._dexph.GetBFD(FTabs.Body.ToString(), this._configData);
            // A second FIDevExpHelper reads the rows from the bfd that _dexph found. ?. turns a
            // null data source into a null list instead of an exception.
            List<FTransDynamicData> _bodyRowsData = new FIDevExpHelper().GetBodyDataSource(bfd)?.ToList();
            if (_bodyRowsData != null && _bodyRowsData.Count > 0)
            {
                for (int i = 0; i < _bodyRowsData.Count; i++)
                {
                    FTransDynamicData rowData = _bodyRowsData[i];
                    if (rowData != null)
                    {
                        decimal caseQty = rowData.GetDecimalTValue(FMCGCols.CaseQty.ToString());
                        decimal pieceQty = rowData.GetDecimalTValue(FMCGCols.PieceQty.ToString());
                        decimal csRate = rowData.GetDecimalTValue(FMCGCols.CaseRate.ToString());
                        decimal pieceRate = rowData.GetDecimalTValue(FMCGCols.PieceRate.ToString());
                        // Example: a row with case quantity 2 and case rate 0 stops the scan here
                        // with the case-rate message. Later rows are not checked.
                        if (caseQty > 0)
                        {
                            if (csRate > 0)
                                isValid = true;
                            else
                            {
                                msg = "Please enter Case Rate.";
                                return false;
                            }
                        }
                        else
                            isValid = true;
                        // A zero or negative quantity counts as no quantity and needs no rate. For
                        // example, piece quantity 0 with piece rate 0 passes.
                        if (pieceQty > 0)
                        {
                            if (pieceRate > 0)
                                isValid = true;
                            else
                            {
                                msg = "Please enter Piece Rate.";
                                return false;
                            }
                        }
                        else
                            isValid = true;

                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// The screen is cleared only after a successful save. The return value is 1 either way.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                TransClearProcess();
            return 1;
        }
        /// <summary>
        /// Saving is allowed only for user transactions that pass ValidateMasterTransaction.
        /// SavingTransaction reports success with a null or empty string. Any other string shows a
        /// generic error and leaves the entry on screen.
        /// </summary>
        bool SaveProcess(int voucherMethod)
        {
            if (this.FMData.UserTransaction && this.ValidateMasterTransaction())
            {
                if (string.IsNullOrEmpty(this.SavingTransaction(voucherMethod)))
                {
                    // The after-save message runs before TransClearProcess, so it still sees the
                    // values of the saved entry.
                    this._viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);
                    return true;
                }
                else
                    this._msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// Builds the save query from the configuration and the screen functionality list, then
        /// runs it with the view model's transaction id, the menu item and the voucher method.
        /// SaveProcess reads the helper's string result as success or failure.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string ConfigQuery = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this._configData.screenFunctionalityList);
            sb.AppendLine(ConfigQuery);
            return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), this._viewModel._transId, FMData.MenuItemId, voucherMethod);
        }
        /// <summary>
        /// Updates only an existing transaction (edit id above zero) that passes
        /// ValidateMasterTransaction and the pre-update check. The reason window must then return a
        /// reason above zero and non-empty comments. Otherwise nothing is written and false is
        /// returned with no message from this method.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && this.ValidateMasterTransaction())
            {
                if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, this._configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper tUH = new FTransUpdateHelper();
                    V2UpdateTransWindow vUTW = tUH.UpdateTransactionReasonProcess();
                    // Both a reason and a comment are required. A reason chosen with empty
                    // comments stops the update as surely as no reason at all.
                    if (vUTW.Reason > 0 && !string.IsNullOrEmpty(vUTW.Comments))
                    {
                        FusilTransEditProcess okh = new FusilTransEditProcess();
                        string query = okh.FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, this._configData.screenFunctionalityList, this.FMData, vUTW);
                        // As with saving, a null or empty result counts as success and shows the
                        // after-update message.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, this._configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            this._viewModel.GetMsgAfterUpdate(this._configData, this.FMData);
                            return true;
                        }
                        else
                            this._msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Resets the screen after a save or print, in this order. E-invoice and e-waybill values
        /// are cleared first. The view model then clears the rest and branch defaults are filled in
        /// again for the next entry. Last, the body's batch dropdown items are emptied.
        /// </summary>
        public virtual void TransClearProcess()
        {
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(this._configData, this._eWaybillDict, FCols.AccountId.ToString());
            this._viewModel.TransClearProcessAfterSave(this._configData, this._paramsDict);
            // SetBranchPreferences only acts when both the edit id and the view id are zero. That
            // is why it comes after the view model has cleared the entry.
            this.SetBranchPreferences();
            BFD bFD = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), this._configData);
            new FIDevExpHelper().ClearComboItemToComboBoxList(bFD, FMCGCols.BatchId.ToString());
        }
        /// <summary>
        /// After the base class loads the transaction, pending ids are filled only for user
        /// transactions, and read-only fields are set for any existing transaction. Nothing extra
        /// happens when the edit id is zero.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                if (this.FMData.UserTransaction)
                {
                    this._fdh.FillPendingIdForHeaderAndBody(this._configData, this._configData.screenFunctionalityList, this._configData._editTransDetails._EditTransId);
                }
                this._fdh.EditProcessRequireReadonly(this._configData);
            }
        }
        /// <summary>
        /// Editing is allowed only when both the base check and the e-invoice check for the edit
        /// action pass. The e-invoice check reads the edit id from _configData.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            if (base.ValidateEditTranaction(editTransId) && this._einHelper.EInvoiceEditOrDeleteValidationProcess(this._configData._editTransDetails._EditTransId, "edit", this._configData))
                return true;
            return false;
        }
        /// <summary>
        /// The screen is refreshed only after a successful update. The method returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
                base.RefreshTransaction();
            return 0;
        }
        /// <summary>
        /// After a successful update, the HSN tax summary is built into _configData before
        /// printing, the same order used in the save-print and reprint paths. The screen is
        /// refreshed afterwards.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                this._fth.GetTaxSummaryDetailsByHSN(this._configData);
                FusilTransPrintProcess pProcess = new FusilTransPrintProcess();
                pProcess.PrintTransactionProcess(this.FMData, this._configData);
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Opens the print designer in Print mode for this screen. No save or validation runs
        /// first.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            FusilTransPrintProcess pProcess = new FusilTransPrintProcess();
            pProcess.PrintDesignProcess(this, this.FMData, FusilPrintMode.Print, this._configData);
        }
        /// <summary>
        /// Prints only after a successful save and after the view model confirms the saved id with
        /// its voucher series and number. If the save succeeds but that check fails, the entry is
        /// saved but not printed or cleared here. The method always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
                if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    this._fth.GetTaxSummaryDetailsByHSN(this._configData);

                    FusilTransPrintProcess pProcess = new FusilTransPrintProcess();
                    pProcess.PrintTransactionProcess(this.FMData, this._configData);
                    TransClearProcess();
                }
            return true;
        }
        public override bool ReprintTransaction(bool showWindow)
        {
            // In view mode (view id above zero), the viewed transaction is printed as a reprint
            // copy and the screen is refreshed rather than cleared.
            if (this._configData._editTransDetails._ViewTransId > 0)
            {
                this._fth.GetTaxSummaryDetailsByHSN(this._configData);
                FusilTransPrintProcess pProcess = new FusilTransPrintProcess();
                pProcess.PrintTransactionProcess(this.FMData, this._configData, (int)FusilPrintType.ReprintCopy);
                base.RefreshTransaction();
            }
            else
            {
                // Otherwise the reprint process picks a transaction. A positive result prints it
                // as a reprint copy and then clears the screen. The method always returns true.
                if (new TransReprintProcess().ReprintTransactionProcess(this.FMData, this._configData, this, showWindow) > 0)
                {
                    this._fth.GetTaxSummaryDetailsByHSN(this._configData);
                    FusilTransPrintProcess pProcess = new FusilTransPrintProcess();
                    pProcess.PrintTransactionProcess(this.FMData, this._configData, (int)FusilPrintType.ReprintCopy);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the cancel flow and ignores its result. The method always returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            this.CancelTransactionProcess(this._configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window writes the chosen transaction id straight into the view model's
        /// _transId. Cancellation goes ahead only for an id above zero that passes the e-invoice
        /// cancel check. CancelMechanism then receives the window's voucher series, number, reason
        /// and details together with the stock update query.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] compAccountIds = null;
            FTransCancelHelper fCancelH = new FTransCancelHelper();
            V2CancelTransWindow vCTW = fCancelH.CancelTransactionProcess(this._configData._headerData.GetStringTValue(FCols.IsUserTrans.ToString()).ToString(), this.FMData, out this._viewModel._transId, showWindow);
            if (this._viewModel._transId > 0 && this._einHelper.EInvoiceCancelValidationProcess(this._viewModel._transId, "cancel"))
            {
                // The stock update query is built from the chosen id before CancelMechanism runs,
                // and is passed in with the rest.
                string queryForCurrentStock = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(this._viewModel._transId);
                return fCancelH.CancelMechanism(this, compAccountIds, this._configData, this._viewModel._transId, vCTW.VoucherSeries, vCTW.VoucherNo, this.FMData, this._configData._headerData.GetStringTValue(FCols.IsUserTrans.ToString()).ToString(), screenFunctionalityList, queryForCurrentStock, vCTW.Reason, vCTW.Details, showWindow);
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            this.DeleteTransactionProcess(this._configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Follows the same pattern as the cancel flow. The delete window sets _transId, the
        /// e-invoice check runs with the delete action and the current configuration, and
        /// DeleteMechanism receives the stock query along with the whole delete window. Returns 0
        /// when no id was chosen or the check fails.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] compAccountIds = null;
            FTransDeleteHelper fValHel = new FTransDeleteHelper();
            V2DeleteTransWindow vDTW = fValHel.DeleteTransactionProcess(this._configData._headerData.GetStringTValue(FCols.IsUserTrans.ToString()).ToString(), this.FMData, out this._viewModel._transId, showWindow);
            if (this._viewModel._transId > 0 && this._einHelper.EInvoiceEditOrDeleteValidationProcess(this._viewModel._transId, "delete",this._configData))
            {
                string queryForCurrentStock = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(this._viewModel._transId);
                return fValHel.DeleteMechanism(this, compAccountIds, this._configData, this._viewModel._transId, this.FMData, this._configData._headerData.GetStringTValue(FCols.IsUserTrans.ToString()).ToString(), screenFunctionalityList, queryForCurrentStock, vDTW, showWindow);
            }
            return 0;
        }
        /// <summary>
        /// The view process is disposed when its using block ends, before the base class view runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (FusilTransViewProcess vPro = new FusilTransViewProcess(this))
            {
                vPro.ViewTransactionProcess(this.FMData, this._configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }
        /// <summary>
        /// The manual voucher series, number and flag come back through out parameters into the
        /// view model's fields. The method always returns 0.
        /// </summary>
        public override int ManualVoucherTransaction()
        {
            _fdh.ManualVoucherProcess(this, FMData, out this._viewModel.manualVoucherSeries, out this._viewModel.manualVoucherNo, out this._viewModel.manualVoucher);
            return 0;
        }
        /// <summary>
        /// Opens the configuration dialog for this screen and always returns true.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, this._configData, this);
            return true;
        }
        /// <summary>
        /// Rebuilds the default columns from a blank configuration without the role settings the
        /// constructor applies. The restore handler below does exactly the same.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FMCGScreenConfigData gc = new FMCGScreenConfigData();
            return gc.GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FMCGScreenConfigData gc = new FMCGScreenConfigData();
            return gc.GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this);
        }
        /// <summary>
        /// forTransRef is 2 for POS sales and quick POS sales, 1 for POS sales return and 0
        /// otherwise, based on the effective menu id. The charges and payments windows below
        /// receive the same 2 and 1. The column lookup itself uses the menuItemId argument, which
        /// can differ from this screen's own id. Example: BaseMenuItemId 0 with MenuItemId
        /// QuickPOSSales_MIP gives 2.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            int forTransRef = 0;
            int menuItemId1 = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                menuItemId1 = this.FMData.BaseMenuItemId;
            if (menuItemId1.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSales_MIG)) || menuItemId1.Equals(Convert.ToInt32(Enums.MenuItemId.QuickPOSSales_MIP)))
                forTransRef = 2;
            else if (menuItemId1.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSSalesReturn_MIG)))
                forTransRef = 1;
            FMCGScreenConfigData gc = new FMCGScreenConfigData();
            return gc.GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, forTransRef);
        }
        /// <summary>
        /// Only the header's ProductGroupId combo gets extra handling. Every combo then goes to the
        /// base handler.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "ProductGroupId")
            {
                ComboBox cmb = sender as ComboBox;
                // Product groups are loaded only while ItemsSource is still null, so later loads
                // of the same combo keep the list it already has.
                if (cmb != null && cmb.ItemsSource == null)
                {
                    cmb.ItemsSource = this._fmcgh.GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.ProductGroup));
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Dispatches header buttons (address starting with H) by column name. Body buttons and
        /// unknown names do nothing here, and the base handler runs afterwards in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bd1 = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), this._configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "CS":
                            this.BtnCustomerSearch();
                            break;
                        case "CustomerCreation":
                            this.BtnCustomerCreation();
                            break;
                        case "ChargesDeductions":
                            this.ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            this.BAButtonProcess();
                            break;
                        case "DA":
                            this.DocumentAttachmentProcess();
                            break;
                        case "Pay":
                            this.PaymentsProcess();
                            break;
                        case "CopyVNoFill":
                            this.CopyVNoFillProcess();
                            break;
                        case "DiscPersFill":
                            //Discount Percentage from header to Body
                            this.DiscPercentageFillButtonProcess();
                            break;
                        case "DiscAmountFill":
                            //Discount Amount from header to Body
                            this.DiscAmountFillButtonProcess();
                            break;
                        case "AddlDiscPersFill":
                            //Addl Discount Percentage from header to Body
                            this.AddlDiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscAmountFill":
                            //Addl Discount Amount from header to Body
                            this.AddlDiscAmountFillButtonProcess();
                            break;
                        case "SplDiscPersFill":
                            //Spl Discount Percentage from header to Body
                            this.SpecialDiscPercentageFillButtonProcess();
                            break;
                        case "SplDiscAmountFill":
                            //Spl Discount Amount from header to Body
                            this.SpecialDiscAmountFillButtonProcess();
                            break;
                        case "PartyCreation":
                            // Party creation returns a configuration object that replaces
                            // _configData, so every handler after this one works on the returned
                            // object.
                            this._configData = this._fth.PartyCreationProcess(this._configData);
                            break;

                        case "HSNSummary":
                            this._fth.GetTaxSummaryDetailsByHSN(this._configData, true);
                            break;
                        // The current e-waybill dictionary and the view id go to the details
                        // window, and the dictionary it returns replaces the field.
                        case "EWaybillDetails":
                            bool isValid = false;
                            this._eWaybillDict = this._einHelper.EWaybillDetailsButtonProcess(this._eWaybillDict, this._configData._headerData, this._configData._editTransDetails._ViewTransId, out isValid);
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Copies the header special discount amount into the rows' scheme discount, works out each
        /// row's scheme rate from it and recalculates the row. It then refreshes the body summary
        /// and bill totals and sets the header amount to zero. An empty body changes nothing, and
        /// the header amount is kept.
        /// </summary>
        void SpecialDiscAmountFillButtonProcess()
        {
            BFD bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            ObservableCollection<FTransDynamicData> cdBodyDataSource = this._dexph.GetBodyDataSource(bodyData);
            if (cdBodyDataSource != null && cdBodyDataSource.Count > 0)
            {
                // With a single row, the base for the rate is the gross less both line
                // discount and additional discount, while the multi-row branch takes off only the
                // line discount.
                decimal totAmt = cdBodyDataSource[0].GetDecimalTValue(FCols.Disc.ToString()) + cdBodyDataSource[0].GetDecimalTValue(FCols.AddlDisc.ToString());
                decimal DAmt, DRate;
                if (cdBodyDataSource.Count == 1)
                {
                    DAmt = cdBodyDataSource[0].GetDecimalTValue(FMCGCols.Gross.ToString()) - totAmt;
                    cdBodyDataSource[0].AssignKeyValue(FMCGCols.SchDisc.ToString(), this._configData._headerData.GetDecimalTValue(FMCGCols.SplDiscAmount.ToString()));
                    FMCGTransHelper cal = new FMCGTransHelper();
                    DRate = cal.DiscRateCalculation(cdBodyDataSource[0].GetDecimalTValue(FMCGCols.SchDisc.ToString()), DAmt);
                    cdBodyDataSource[0].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), DRate);
                    this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[0], this._configData._headerData, false, true, false);
                }
                else
                {
                    // With several rows, each row's share is its gross less line discount, divided
                    // by the same total over all rows. Example: 30 spread over rows netting 200
                    // and 100 gives 20 and 10.
                    decimal totalAmtBeforeDisc = cdBodyDataSource.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString())) - cdBodyDataSource.Sum(x => x.GetDecimalTValue(FCols.Disc.ToString()));
                    // When the rows net to zero, no row changes. The summary refresh, the totals
                    // and the reset of the header amount below still run.
                    if (totalAmtBeforeDisc != 0)
                    {
                        for (int i = 0; i < cdBodyDataSource.Count(); i++)
                        {
                            DAmt = cdBodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()) - cdBodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            cdBodyDataSource[i].AssignKeyValue(FMCGCols.SchDisc.ToString(), DAmt / totalAmtBeforeDisc * this._configData._headerData.GetDecimalTValue(FMCGCols.SplDiscAmount.ToString()));
                            FMCGTransHelper cal = new FMCGTransHelper();
                            DRate = cal.DiscRateCalculation(cdBodyDataSource[i].GetDecimalTValue(FMCGCols.SchDisc.ToString()), DAmt);
                            cdBodyDataSource[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), DRate);
                            this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[i], this._configData._headerData, false, true, false);
                        }
                    }
                }
                FIDevExpHelper fDCH = new FIDevExpHelper();
                fDCH.UpdateBodySummaryData(bodyData);
                this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                // The header amount is reset only after every row and total has used it.
                this._configData._headerData.AssignKeyValue(FMCGCols.SplDiscAmount.ToString(), (decimal)0.0);
            }
        }
        /// <summary>
        /// Same flow as the special discount fill, but for the additional discount. The header
        /// amount becomes each row's AddlDisc, its rate is taken against gross less line discount,
        /// and the header amount is reset to zero once the totals are refreshed.
        /// </summary>
        void AddlDiscAmountFillButtonProcess()
        {
            BFD bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            ObservableCollection<FTransDynamicData> cdBodyDataSource = this._dexph.GetBodyDataSource(bodyData);
            if (cdBodyDataSource != null && cdBodyDataSource.Count > 0)
            {
                decimal DAmt, DRate;
                if (cdBodyDataSource.Count == 1)
                {
                    // A single row takes the whole header amount. Example: gross 500, line
                    // discount 100 and a header amount of 40 give AddlDisc 40, with its rate
                    // worked out against 400.
                    DAmt = cdBodyDataSource[0].GetDecimalTValue(FMCGCols.Gross.ToString()) - cdBodyDataSource[0].GetDecimalTValue(FCols.Disc.ToString());
                    cdBodyDataSource[0].AssignKeyValue(FCols.AddlDisc.ToString(), this._configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                    FMCGTransHelper cal = new FMCGTransHelper();
                    DRate = cal.DiscRateCalculation(cdBodyDataSource[0].GetDecimalTValue(FCols.AddlDisc.ToString()), DAmt);
                    cdBodyDataSource[0].AssignKeyValue(FCols.AddlDiscRate.ToString(), DRate);
                    this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[0], this._configData._headerData, false, true, false);
                }
                else
                {
                    // The additional-discount amount is spread by each row's share of gross
                    // less line discount. Example: a header amount of 50 over rows netting 400 and
                    // 100 gives 40 and 10.
                    decimal totalAmtBeforeDisc = cdBodyDataSource.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString())) - cdBodyDataSource.Sum(x => x.GetDecimalTValue(FCols.Disc.ToString()));
                    if (totalAmtBeforeDisc != 0)
                    {
                        for (int i = 0; i < cdBodyDataSource.Count(); i++)
                        {
                            DAmt = cdBodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()) - cdBodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            cdBodyDataSource[i].AssignKeyValue(FCols.AddlDisc.ToString(), DAmt / totalAmtBeforeDisc * this._configData._headerData.GetDecimalTValue(FCols.AddlDiscAmount.ToString()));
                            FMCGTransHelper cal = new FMCGTransHelper();
                            DRate = cal.DiscRateCalculation(cdBodyDataSource[i].GetDecimalTValue(FCols.AddlDisc.ToString()), DAmt);
                            cdBodyDataSource[i].AssignKeyValue(FCols.AddlDiscRate.ToString(), DRate);
                            this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[i], this._configData._headerData, false, true, false);
                        }
                    }
                }
                FIDevExpHelper fDCH = new FIDevExpHelper();
                fDCH.UpdateBodySummaryData(bodyData);
                this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                this._configData._headerData.AssignKeyValue(FCols.AddlDiscAmount.ToString(), (decimal)0.0);
            }
        }
        /// <summary>
        /// Spreads the header discount amount into the rows' line discount. Each row's rate is
        /// worked out against its gross alone. The body summary and bill totals are then refreshed
        /// and the header amount is set to zero. An empty body leaves everything as it is, header
        /// amount included.
        /// </summary>
        void DiscAmountFillButtonProcess()
        {
            BFD bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            ObservableCollection<FTransDynamicData> cdBodyDataSource = this._dexph.GetBodyDataSource(bodyData);
            if (cdBodyDataSource != null && cdBodyDataSource.Count > 0)
            {
                decimal DRate;
                if (cdBodyDataSource.Count == 1)
                {
                    // A single row takes the whole header amount. Example: a header amount of 25
                    // on a row with gross 250 gives Disc 25, with the rate taken against 250.
                    cdBodyDataSource[0].AssignKeyValue(FCols.Disc.ToString(), this._configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                    FMCGTransHelper cal = new FMCGTransHelper();
                    DRate = cal.DiscRateCalculation(cdBodyDataSource[0].GetDecimalTValue(FCols.Disc.ToString()), cdBodyDataSource[0].GetDecimalTValue(FMCGCols.Gross.ToString()));
                    cdBodyDataSource[0].AssignKeyValue(FCols.DiscRate.ToString(), DRate);
                    this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[0], this._configData._headerData, false, true, false);
                }
                else
                {
                    // The plain discount amount is spread by each row's gross before any
                    // discount. Example: a header amount of 60 over totals of 200 and 400 gives 20
                    // and 40.
                    decimal totalAmtBeforeDisc = cdBodyDataSource.Sum(x => x.GetDecimalTValue(FMCGCols.Gross.ToString()));
                    // Rows whose gross sums to zero are skipped, so the division never meets
                    // a zero divisor.
                    if (totalAmtBeforeDisc != 0)
                    {
                        for (int i = 0; i < cdBodyDataSource.Count(); i++)
                        {
                            // Each share is worked out from the row's own gross before any
                            // later discount, so the order of the rows does not change the result.
                            cdBodyDataSource[i].AssignKeyValue(FCols.Disc.ToString(), cdBodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()) / totalAmtBeforeDisc * this._configData._headerData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                            FMCGTransHelper cal = new FMCGTransHelper();
                            DRate = cal.DiscRateCalculation(cdBodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString()), cdBodyDataSource[i].GetDecimalTValue(FMCGCols.Gross.ToString()));
                            cdBodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), DRate);
                            this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[i], this._configData._headerData, false, true, false);
                        }
                    }
                }
                FIDevExpHelper fDCH = new FIDevExpHelper();
                fDCH.UpdateBodySummaryData(bodyData);
                this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                this._configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), (decimal)0.0);
            }
        }
        /// <summary>
        /// Copies the header discount percentage into every row's discount rate and recalculates
        /// each row, then the totals, then sets the header percentage to zero. Each row gets the
        /// same rate, so there is no share to work out. Example: a header value of 5 gives every
        /// row a rate of 5.
        /// </summary>
        void DiscPercentageFillButtonProcess()
        {
            BFD bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            ObservableCollection<FTransDynamicData> cdBodyDataSource = this._dexph.GetBodyDataSource(bodyData);
            for (int i = 0; i < cdBodyDataSource.Count(); i++)
            {
                cdBodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), this._configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[i], this._configData._headerData, false, true, false);
            }
            // With an empty body the loop does nothing, but the totals are still recomputed and
            // the header percentage is still reset.
            this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
            this._configData._headerData.AssignKeyValue(FCols.DiscPercentage.ToString(), (decimal)0.0);
        }
        /// <summary>
        /// Same as the discount percentage fill, but the header's additional discount percentage
        /// goes into every row's additional discount rate and is then reset to zero.
        /// </summary>
        void AddlDiscPercentageFillButtonProcess()
        {
            BFD bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            ObservableCollection<FTransDynamicData> cdBodyDataSource = this._dexph.GetBodyDataSource(bodyData);
            for (int i = 0; i < cdBodyDataSource.Count(); i++)
            {
                cdBodyDataSource[i].AssignKeyValue(FCols.AddlDiscRate.ToString(), this._configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[i], this._configData._headerData, false, true, false);
            }
            this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
            this._configData._headerData.AssignKeyValue(FCols.AddlDiscPercentage.ToString(), (decimal)0.0);
        }
        /// <summary>
        /// Same pattern for the special discount percentage, which is written into every row's
        /// scheme discount rate and then reset to zero in the header.
        /// </summary>
        void SpecialDiscPercentageFillButtonProcess()
        {
            BFD bodyData = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            ObservableCollection<FTransDynamicData> cdBodyDataSource = this._dexph.GetBodyDataSource(bodyData);
            for (int i = 0; i < cdBodyDataSource.Count(); i++)
            {
                cdBodyDataSource[i].AssignKeyValue(FMCGCols.SchDiscRate.ToString(), this._configData._headerData.GetDecimalTValue(FMCGCols.SplDiscPercentage.ToString()));
                this._fmcgCalHelper.AccERPCalculations(bodyData, cdBodyDataSource[i], this._configData._headerData, false, true, false);
            }
            this._fmcgCalHelper.CalculateBVBfrRoundoff(bodyData, this._configData);
            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
            this._configData._headerData.AssignKeyValue(FMCGCols.SplDiscPercentage.ToString(), (decimal)0.0);
        }
        /// <summary>
        /// Opens bills adjustment with a pending type chosen from the effective menu id. POS sales
        /// gets sales pending. POS sales return and every other menu get customer pending, so the
        /// type is never empty. The bill value and balance are recalculated inside the using block,
        /// with a new calculation helper instead of the shared field.
        /// </summary>
        private void BAButtonProcess()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                menuItemId = this.FMData.BaseMenuItemId;
            string menuItemIdType = string.Empty;
            switch (menuItemId)
            {
                case (int)Enums.MenuItemId.FMAPOSales_MIG:
                    menuItemIdType = Convert.ToInt32(PendingType.SalesPending).ToString();
                    break;
                case (int)Enums.MenuItemId.FMAPOSSalesReturn_MIG:
                    menuItemIdType = Convert.ToInt32(PendingType.CustomerPending).ToString();
                    break;
                default:
                    menuItemIdType = Convert.ToInt32(PendingType.CustomerPending).ToString();
                    break;
            }
            if (!string.IsNullOrEmpty(menuItemIdType))
            {
                using (FBillsAdjustments fB = new FBillsAdjustments(this._configData._headerData, menuItemIdType, this._configData._editTransDetails))
                {
                    FMCGCalculationHelper cal = new FMCGCalculationHelper();
                    cal.CalculateBillValueAndBalance(this._configData);
                }
            }
        }
        /// <summary>
        /// The attachment control receives the header data and edit details. This method only
        /// creates it and then disposes it when the using block ends.
        /// </summary>
        void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC fDA = new AccDocAttachmentUC(this._configData._headerData, this._configData._editTransDetails))
            { }
        }
        /// <summary>
        /// Same pattern for customer search, which receives the header data.
        /// </summary>
        void BtnCustomerSearch()
        {
            using (FCustomerSearch fCS = new FCustomerSearch(this._configData._headerData))
            { }
        }
        /// <summary>
        /// Passes the properties of the AccountName header column to customer creation, or null
        /// when the header has no such column.
        /// </summary>
        void BtnCustomerCreation()
        {
            TransColumnPropertiesData cd = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.AccountName.ToString())).FirstOrDefault();
            using (FCustomerCreation fCC = new FCustomerCreation(this._configData._headerData, cd, this._configData))
            { }
        }
        /// <summary>
        /// Opens charges and deductions with 2 for POS sales and quick POS sales, or with 1 for POS
        /// sales return. It then recomputes the pre-roundoff value and the bill value and balance.
        /// Other menus open nothing and recompute nothing.
        /// </summary>
        void ChargesDeductionsProcess()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                menuItemId = this.FMData.BaseMenuItemId;
            if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSales_MIG)) || menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.QuickPOSSales_MIP)))
            {
                using (FChargesDeductionsUC fCD = new FChargesDeductionsUC(this._configData._headerData, 2, this._configData._editTransDetails))
                {
                    var bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                    this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSSalesReturn_MIG)))
            {
                using (FChargesDeductionsUC fCD = new FChargesDeductionsUC(this._configData._headerData, 1, this._configData._editTransDetails))
                {
                    var bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                    this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                }
            }
        }
        /// <summary>
        /// Same pattern for payments. The window gets 2 for POS sales and quick POS sales, or 1 for
        /// POS sales return, and the totals are recomputed inside the using block.
        /// </summary>
        void PaymentsProcess()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0)
                menuItemId = this.FMData.BaseMenuItemId;
            if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSales_MIG)) || menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.QuickPOSSales_MIP)))
            {
                using (FPayments fP = new FPayments(this._configData._headerData, 2, this._configData._editTransDetails))
                {
                    var bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                    this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.FMAPOSSalesReturn_MIG)))
            {
                using (FPayments fP = new FPayments(this._configData._headerData, 1, this._configData._editTransDetails))
                {
                    var bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                    this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                }
            }
        }
        /// <summary>
        /// Copies from another voucher, using the header value stored under the name of FCols' zero
        /// member. It then reloads party details before the party balance, the reverse of the order
        /// in BillValueCalculation, and refreshes the totals and the cash and card values.
        /// </summary>
        void CopyVNoFillProcess()
        {
            new FMCGCopyVoucherNoFillProcess().CopyVNoFillProcess(this, this._configData._headerData.GetStringTValue(default(FCols).ToString()), this.FMData, this._configData);
            var bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            this._fmcgh.GetPartyDetails(this._configData);
            this._fmcgh.GetPartyBalance(this._configData);
            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
            this._fmcgCalHelper.AssignCashCardValues(this._configData);
        }
        /// <summary>
        /// Handles a field losing focus. Header fields (address starting with H) recalculate all
        /// rows or only the totals, depending on what changed. Body fields (address starting with
        /// B) recalculate the row being left and then the totals. Other fields, and body fields
        /// without row data, reach only the base handler, which runs in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData != null && columnData.Address.StartsWith("H"))
                {
                    var bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    switch (columnData.ColumnName)
                    {
                        // A date change recalculates every row, then the taxes on charges and
                        // deductions, then the totals. A tax class change follows the same order
                        // below.
                        case "Date":
                            this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, false, true);
                            this._viewModel.CalculateTaxesInCDInTaxClassChange(this._configData);
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            break;
                        // A new branch refills the branch's default accounts, but only on a new
                        // entry, because SetBranchPreferences checks the edit and view ids.
                        case "BranchId":
                            this.SetBranchPreferences();
                            break;
                        // A new account starts the longest chain: tax class from the account's
                        // state, the account in charges and payments, new e-waybill defaults,
                        // party details and balance, every row, and then the totals and cash and
                        // card values. The tax class is set before the rows are recalculated.
                        case "AccountId":
                            this._viewModel.AssignTaxclassAsperAccountState(this._configData._headerData);
                            this._fdh.ChangeAccountIdInCDAndPay(this._configData);
                            this._eWaybillDict = this._einHelper.EWaybillDefaultValuesFilling(this._configData._headerData, FCols.AccountId.ToString());
                            this._fmcgh.GetPartyDetails(this._configData);
                            this._fmcgh.GetPartyBalance(this._configData);
                            this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, false, false);
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            this._fmcgCalHelper.CalculateBV(this._configData);
                            this._fmcgCalHelper.AssignCashCardValues(this._configData);
                            break;
                        // A price list change recalculates every row with the same flags as a date
                        // change, then refreshes the totals, CalculateBV and the cash and card
                        // values.
                        case "PriceListId":
                            this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, false, true);
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            this._fmcgCalHelper.CalculateBV(this._configData);
                            this._fmcgCalHelper.AssignCashCardValues(this._configData);
                            break;
                        case "TaxClass":
                            this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, false, false);
                            this._viewModel.CalculateTaxesInCDInTaxClassChange(this._configData);
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            break;
                        case "DiscStructure":
                            this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, false, true);
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            break;
                        // Cash and card amounts only change the refund. Rows and bill value are
                        // left as they are.
                        case "CashAmt":
                        case "CardAmt":
                            this._fmcgCalHelper.CalculateRefund(this._configData._headerData);
                            break;
                        case "RoundoffType":
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            break;
                        // In edit, view or reprint mode the edit-mode calculation is used, and a
                        // new entry recomputes bill value and balance directly. Neither path calls
                        // CalculateBVBfrRoundoff, so the value just entered is not recomputed
                        // here.
                        case "BvBfrRoundoff":
                            if (this._configData._editTransDetails._EditTransId > 0 || this._configData._editTransDetails._ViewTransId > 0 || this._configData._editTransDetails._ReprintTransId > 0)
                            {
                                this._fmcgCalHelper.BillValueAndBalanceCalculationInEditMode(this._configData);
                            }
                            else
                            {
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                            }
                            break;
                        // A product group change is handed to the FMCG helper together with this
                        // screen.
                        case "ProductGroupId":
                            this._fmcgh.ProductGroupChangeProcess(this._configData, this);
                            break;
                    }
                }
                else if (columnData != null && columnData.Address.StartsWith("B"))
                {
                    // The body data is taken from the column's own address, so the row calculation
                    // works on the grid that owns this field.
                    var bfd = this._fdh.GetBFD(columnData.Address, this._configData);
                    if (rowData != null)
                    {
                        switch (columnData.ColumnName)
                        {
                            // The batch list and row calculation run only when the alias resolves
                            // to a product id above zero. This path does not refresh the bill
                            // totals.
                            case "ProductAlias":
                                this._fdh.ProductAliasProcessForBody(rowData);
                                CommonMstData pcmdt = rowData.GetCMDTValue(FCols.ProductAlias.ToString());
                                if (pcmdt != null && pcmdt.Id > 0)
                                {
                                    this._fmcgh.GetBatchesListbyProduct(rowData, this._configData, (int)AliasType.ProdUnit);
                                    this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, true, true, true);
                                }
                                break;
                            // A batch change loads that batch's sales details before the row and
                            // totals are recalculated, and then fetches GetLastPAndSRates for the
                            // row.
                            case "BatchId":
                                this._fmcgh.GetBatchDetailsForSales(rowData);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, true);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                this._fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
                                break;
                            // A product change first fills the alias and batch list, then
                            // recalculates the row with all three flags true, refreshes the totals
                            // and fetches GetLastPAndSRates.
                            case "FIProductId":
                                this._fdh.ProductAliasProcessByProductForBody(rowData);
                                this._fmcgh.GetBatchesListbyProduct(rowData, this._configData, (int)AliasType.ProdUnit);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, true, true, true);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                this._fmcgCalHelper.GetLastPAndSRates(FMData, rowData);
                                break;
                            // A zero rate also clears the discount amount. Any per-piece discount
                            // is cleared, so only the rate remains. Example: DiscPerPiece 2 with a
                            // new rate of 5 leaves DiscPerPiece at 0.
                            case "DiscRate":
                                decimal disc = rowData.GetDecimalTValue(FCols.DiscRate.ToString());
                                if (disc.Equals(0))
                                    rowData.AssignKeyValue(FCols.Disc.ToString(), (decimal)0.0);
                                if (rowData.GetDecimalTValue(FMCGCols.DiscPerPiece.ToString()) > 0)
                                    rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), (decimal)0.0);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            case "Disc":
                                // The rate is worked out again from the amount against the gross,
                                // so the two stay in step.
                                decimal discRate = this._fmcgCalHelper.DiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FMCGCols.Gross.ToString()));
                                rowData.AssignKeyValue(FCols.DiscRate.ToString(), discRate);
                                // A typed amount also clears the per-piece discount, just as a
                                // typed rate does.
                                rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), (decimal)0.0);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // The reverse rule: a per-piece discount clears any positive rate.
                            // This path refreshes CalculateBV and the cash and card values instead
                            // of the bill value and balance.
                            case "DiscPerPiece":
                                if (rowData.GetDecimalTValue(FCols.DiscRate.ToString()) > 0)
                                    rowData.AssignKeyValue(FCols.DiscRate.ToString(), (decimal)0.0);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBV(this._configData);
                                this._fmcgCalHelper.AssignCashCardValues(this._configData);
                                break;
                            // Quantity changes recalculate the row and the totals. The case and
                            // piece rate rule is checked later, when the row edit ends and on
                            // save.
                            case "CaseQty":
                            case "PieceQty":
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // A case rate fills in the piece rate before the row is recalculated.
                            // PieceRate below works the other way round.
                            case "CaseRate":
                                this._fmcgh.AssiningPieceRateFromCaseRate(rowData);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            case "PieceRate":
                                this._fmcgh.AssiningCaseRateFromPieceRate(rowData);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // Free quantities update only the row's base-unit quantity and its
                            // case and piece total. Neither the row amounts nor the bill totals
                            // are recalculated.
                            case "CaseFreeQty":
                            case "PieceFreeQty":
                                this._fmcgCalHelper.QtyInBuForFreeQtyProcess(rowData);
                                this._fmcgCalHelper.CaseAndPieceTotalQty(rowData);
                                break;
                            // Same rule as DiscRate: a zero additional rate also clears the
                            // additional discount amount.
                            case "AddlDiscRate":
                                decimal disc_1 = rowData.GetDecimalTValue(FCols.AddlDiscRate.ToString());
                                if (disc_1.Equals(0))
                                    rowData.AssignKeyValue(FCols.AddlDisc.ToString(), (decimal)0.0);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // DiscBaseValue is called here with false as its last argument, and
                            // the SchDisc case below passes true.
                            case "AddlDisc":
                                FMCGTransHelper cal = new FMCGTransHelper();
                                // The additional and scheme discount rates are based on what the
                                // calculation takes them on (DiscBaseValue), while the discount
                                // rate is based on Gross.
                                decimal discRate2 = cal.DiscRateCalculation(rowData.GetDecimalTValue(FCols.AddlDisc.ToString()), this._fmcgCalHelper.DiscBaseValue(rowData, this._configData._headerData, false));
                                rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), discRate2);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // Same rule for the scheme discount: a zero rate also clears the
                            // scheme discount amount.
                            case "SchDiscRate":
                                decimal disc2 = rowData.GetDecimalTValue(FMCGCols.SchDiscRate.ToString());
                                if (disc2.Equals(0))
                                    rowData.AssignKeyValue(FMCGCols.SchDisc.ToString(), (decimal)0.0);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // The scheme discount rate is worked out from the amount against
                            // DiscBaseValue with true as its last argument.
                            case "SchDisc":
                                FMCGTransHelper cal1 = new FMCGTransHelper();
                                decimal discRate3 = cal1.DiscRateCalculation(rowData.GetDecimalTValue(FMCGCols.SchDisc.ToString()), this._fmcgCalHelper.DiscBaseValue(rowData, this._configData._headerData, true));
                                rowData.AssignKeyValue(FMCGCols.SchDiscRate.ToString(), discRate3);
                                this._fmcgCalHelper.AccERPCalculations(bfd, rowData, this._configData._headerData, false, true, false);
                                this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                break;
                            // After the GMD values are worked out, the totals are refreshed only
                            // when the grid helper's transaction type check passes.
                            case "GMD":
                                this._fmcgCalHelper.CalculateAfterGMDValues(rowData, this._configData._headerData, bfd);
                                if (this._dexph.CheckTransactionType(this._configData._editTransDetails))
                                {
                                    this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                                    this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                                }
                                break;
                        }

                    }

                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Handles header check boxes by column name and always finishes with the base handler.
        /// Body check boxes go straight to the base.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD bfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                switch (columnData.ColumnName)
                {
                    // Toggling Inclusive recalculates the rows only when the body has rows. An
                    // empty body changes nothing.
                    case "Inclusive":
                        List<FTransDynamicData> _bodyDataSource = this._dexph.GetBodyDataSource(bfd)?.ToList();
                        if (_bodyDataSource != null && _bodyDataSource.Count > 0)
                        {
                            this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, true, false);
                            this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                            this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                        }
                        break;
                    // Ticking AmountReturn sets the return amount to zero. The bill value and
                    // balance are recomputed whether the box is ticked or not.
                    case "AmountReturn":
                        if (this._configData._headerData.GetBooleanTValue(FMCGCols.AmountReturn.ToString()))
                            this._configData._headerData.AssignKeyValue(FCols.AmtReturnAmt.ToString(), (decimal)0.0);
                        this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                        break;
                    // When ticked, the party details and the tax class description are fetched for
                    // the e-invoice. When unticked, a separate helper assigns the party details
                    // from the account instead.
                    case "IsEInvoice":
                        if (this._configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                        {
                            this._einHelper.PartyDetailsGettingProcess(this._configData._headerData, FCols.AccountId.ToString());
                            this._einHelper.TaxclassDescriptionProcess(this._configData._headerData);
                        }
                        else
                        {
                            new TransReqValsHelper().PartyDetailsAssigningForEinvoice(this._configData._headerData, FCols.AccountId.ToString());
                        }
                        break;
                    // On ticking and unticking alike, the e-invoice and e-waybill columns are
                    // added to the header first, and then a new e-waybill dictionary is filled
                    // with defaults.
                    case "IsEWaybill":
                        new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(this._configData._headerData);
                        this._eWaybillDict = this._einHelper.EWaybillDefaultValuesFilling(this._configData._headerData, FCols.AccountId.ToString());
                        break;
                    // Recalculates every row with all three flags set to true, then the totals.
                    case "CalcAllDiscByGross":
                        this._fmcgCalHelper.FMCGCalculationsForAllRows(bfd, this._configData._headerData, true, true, true);
                        this._fmcgCalHelper.CalculateBVBfrRoundoff(bfd, this._configData);
                        this._fmcgCalHelper.CalculateBillValueAndBalance(this._configData);
                        break;
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Rejects a reference bill number already used by another header row for the same account.
        /// The check runs only when RefBillNoVal is on, RefBillNo is not empty and the header has
        /// an AccountId entry. In every other case the method returns true. The database answers 1
        /// for a duplicate and 0 otherwise.
        /// </summary>
        public bool RefBillNoValidation()
        {
            bool isValid = false;
            if (this._configData._headerData.GetBooleanTValue(FMCGCols.RefBillNoVal.ToString()))
            {
                if (!string.IsNullOrEmpty(this._configData._headerData.GetStringTValue(FCols.RefBillNo.ToString())))
                {
                    //when accountId is not null
                    if (this._configData._headerData._MyDict.ContainsKey(FCols.AccountId.ToString()))
                    {
                        string checkQuery;
                        string res_checkQuery;
                        // When editing, the transaction's own row is left out of the search.
                        // Example: account 15, RefBillNo A1, editing transaction 300. Any other
                        // row for account 15 with A1 and a TransId other than 300 returns 1, so
                        // the result is false.
                        if (this._configData._editTransDetails._EditTransId > 0)
                        {
                            // Single quotes in RefBillNo are doubled so that they stay inside the
                            // SQL string literal.
                            checkQuery = "if Exists( select * from dbo.FHeader h " +
                                    "where h.AccountId = " + this._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id +
                                    " and h.TransId != " + this._configData._editTransDetails._EditTransId +
                                    " and h.RefBillNo = '" + this._configData._headerData.GetStringTValue(FCols.RefBillNo.ToString()).Replace("'", "''") + "') " +
                                    "select 1 else select 0";
                            res_checkQuery = new GetDataBaseResultHelper().GetResultFromDB(checkQuery);
                            if (!string.IsNullOrEmpty(res_checkQuery))
                            {
                                // Only an exact 0 counts as valid. Any other non-empty answer,
                                // such as 1, marks the number as a duplicate.
                                if (res_checkQuery == "0")
                                    isValid = true;
                                else
                                    isValid = false;
                            }
                        }
                        else
                        {
                            // A new entry has no row of its own to leave out, so any row with the
                            // same account and reference number counts as a duplicate.
                            checkQuery = "if Exists( select * from dbo.FHeader h " +
                                    "where h.AccountId = " + this._configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id +
                                    " and h.RefBillNo = '" + this._configData._headerData.GetStringTValue(FCols.RefBillNo.ToString()).Replace("'", "''") + "') " +
                                    "select 1 else select 0";
                            res_checkQuery = new GetDataBaseResultHelper().GetResultFromDB(checkQuery);
                            if (!string.IsNullOrEmpty(res_checkQuery))
                            {
                                if (res_checkQuery == "0")
                                    isValid = true;
                                else
                                    isValid = false;
                            }
                            else
                                isValid = true;
                        }
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                else
                    isValid = true;
            }
            else
            {
                isValid = true;
            }
            return isValid;
        }
    }
}
