/*
 * Handles a returns screen whose body rows are picked from an earlier voucher and checked against
 * the quantity still open on that voucher. A picker sub-window supplies the rows. Its OK handler
 * copies each chosen row into grid B1, unless B1 already has a row with the same LinkedTransId and
 * LinkedRNo, and then recomputes totals and reloads the customer and loyalty fields. Save, print
 * and update each run ValidTransaction first and then send one batch: the transaction query plus a
 * current-stock update. Update first backs out the old stock rows. The header flags EnableEInvoice
 * and EnableEWB send save and print through the e-invoice helper before the batch is written. The
 * field exuc carries the open picker from GetDataButtonProcess to its OK handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using CalveRel.Rules;
using CalveRel.Constants;

using FI_SessionLib.Constants;
using WelroLor.Transactions.CYRARELHelpers;
using FI_MessageLib.Helper;
using CalroVio.Enums;

//TransData
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Loyalti;
using BelveLin.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Overrides the base transaction's save, print, update, cancel, delete, edit and button hooks.
    /// The public ViewTransactionEInv and ViewTransactionEWB methods reload a saved voucher by
    /// series and number and pass it to the e-invoice helper.
    /// </summary>
    public class POSReturnsAgainstPOSUC : CYRARELSalesMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Built from the design class, then extended with the config's own list. It is passed to
        /// the validation, query-building, update, cancel, delete and edit-fill calls, so they all
        /// work from the same screen rules.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        private EInvoiceHelper _einHelper = new EInvoiceHelper();
        /// <summary>
        /// Set only by GetDataButtonProcess and read by excwin__ButtonOkClickEvent. The handler
        /// receives only sender and event args, so it reaches the picker's config data and
        /// _exTransId through this field.
        /// </summary>
        private RGFSRGetDataUC exuc;

        /// <summary>
        /// Sets FMData, builds the functionality list, turns off Tab navigation for the tab
        /// control, loads loyalty definitions when that option is on, and starts an empty
        /// duplicate-barcode id list.
        /// </summary>
        public POSReturnsAgainstPOSUC(FusilMenuItemData fmData)
            : base(fmData)
        {

            this.FMData = fmData; //Passing all menu item datails here...

            // Design entries come first and configured entries are appended after them, so the
            // design rules precede any configured ones in the list.
            screenFunctionalityList = new POSReturnsAgainstPOSDesign(this).Functionality(this._configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, pressing Tab does not move focus through the tab
            // control's contents.
            KeyboardNavigation.SetTabNavigation(this._configData.tabControl, KeyboardNavigationMode.None);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                // Loaded for the header's TransDate only when the login option is on. The result
                // is later passed to CalculateBillValueAndBalance each time a picked row is added.
                this._LoyalityCardsDefination = new AssignLoyalityDefination().LoyaltiPointsValueProcess(_configData._headerData.GetDateyyyyMMddTValue(FCols.TransDate.ToString()));
            }
            dupBarcodeTransIdList = new List<long>();
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// The checks run left to right and &amp;&amp; stops at the first failure. The loyalty
        /// check and the balance quantity check, each of which shows its own error box, therefore
        /// run only after the base, financial and inventory validations pass. The pending set-off
        /// check sits between them.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && ValidationForLoyaltiReturn() &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) && BalanceQtyValidation())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes unless loyalty is on, LRedeemVal is positive and LRedeemVal exceeds BV. Example:
        /// LRedeemVal 150 with BV 120 shows the error and returns false. LRedeemVal 120 with BV 120
        /// passes. LRedeemVal 0 skips the comparison and passes.
        /// </summary>
        private bool ValidationForLoyaltiReturn()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (_configData._headerData.GetDecimalTValue(FCols.LRedeemVal.ToString()) > decimal.Zero)
                {
                    if (_configData._headerData.GetDecimalTValue(FCols.LRedeemVal.ToString()) <= _configData._headerData.GetDecimalTValue(FCols.BV.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "BillValue Sholud be Greater Then Invoice Loyality Redeem Value.");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Walks grid B1 and returns false at the first row whose Qty exceeds its ExQty, naming
        /// that row by its 1-based position. Example: the second row with ExQty 3 and Qty 5 shows
        /// "Row 2 : ... Ret Qty:3.00". The result is true only when at least one row exists and
        /// every row passes. An empty grid returns false without a message, which makes
        /// ValidTransaction fail.
        /// </summary>
        private bool BalanceQtyValidation()
        {
            BFD slsBfd = _dexph.GetBFD(FTabs.B1.ToString(), this._configData);
            List<FTransDynamicData> dl = _dexph.GetBodyDataSource(slsBfd).ToList();
            bool message = false;
            for (int i = 0; i < dl.Count; i++)
            {
                // ExQty holds the quantity still open on the linked line.
                // FillBalQtyForReturnedInvoices sets it when a voucher is edited. For a new pick
                // it arrives only if the B1 row dictionary has an ExQty column to copy into.
                decimal qty = dl[i].GetDecimalTValue("ExQty");
                if (qty >= dl[i].GetDecimalTValue(FCols.Qty.ToString()))
                {
                    message = true;
                }
                else
                {
                    int index = i + 1;
                    MSGHelper _msgh = new MSGHelper();
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Row " + index + " : Qty should be Less than or equals to Ret Qty:" + qty.ToString("0.00"));
                    return false;
                }
            }
            return message;
        }
        /// <summary>
        /// Requires a positive Balance only when the header's EnableBalance flag is set. With the
        /// flag off, it passes.
        /// </summary>
        private bool ValidateTransactionRequiredFields(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EnableBalance.ToString()))
            {
                if (!ValidateBalanceValue(configData))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// True only when Balance is strictly above zero. A Balance of zero or below fails.
        /// </summary>
        private bool ValidateBalanceValue(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Balance.ToString()) > decimal.Zero)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region ***************Save/Print/Edit Methods********************
        /// <summary>
        /// Picks the save path from the header flags: EnableEInvoice first, and EnableEWB only when
        /// that is off. On the plain path the screen is cleared only after SaveProcess succeeds.
        /// The method returns 1 on every path, so its value does not report whether the save
        /// succeeded.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EnableEInvoice.ToString()))
            {
                // On the e-invoice path, the screen is cleared inside
                // SaveTransactionProcessForEInv when its save succeeds, not here.
                SaveTransactionProcessForEInv(voucherMethod);
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.EnableEWB.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    base.TransClearProcess();
                }
            }
            return 1;
        }

        /// <summary>
        /// Validates and saves. An empty status string shows the post-save message and returns
        /// true. A null status (the transaction id check in SavingTransaction failed) or a
        /// non-empty status shows the generic information box and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string statusMsg = SavingTransaction(voucherMethod);
                // The null test separates the two outcomes of SavingTransaction. Null means
                // TransactionSaveProcess was never called, and only an empty string counts as
                // success.
                if (statusMsg != null && string.IsNullOrEmpty(statusMsg))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
            }
            return false;
        }


        /// <summary>
        /// Builds the common query. Only when CheckTransId accepts the view model's _transId does
        /// it append the current-stock update for that same id and send both as one text to
        /// TransactionSaveProcess, returning that method's status string. When the id check fails
        /// it returns null without calling TransactionSaveProcess.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string saveQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder totQry = new StringBuilder();
                totQry.AppendLine(saveQuery);
                totQry.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                GetDataBaseResultHelper dbh = new GetDataBaseResultHelper();
                return dbh.TransactionSaveProcess(totQry.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        #endregion

        #region **************EInvoice***************

        /// <summary>
        /// Turns the bool from SaveMechanismForEInv into 1 or 0, and clears the screen only on 1.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            int ret = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (ret > 0)
            {
                TransClearProcess();
            }
            return ret;
        }

        /// <summary>
        /// Runs the e-invoice save. After ValidTransaction and the company data check pass, it
        /// awaits IsIRNGenerated with the body grid, voucher identity, _eWaybillDict and company
        /// data. The transaction query and stock update are written only if that call returns true.
        /// A false result at any of these three steps returns false without a message from this
        /// method.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData _companyData = new CompanyData();
                // The out argument replaces the CompanyData created on the line above. That
                // replaced instance is what IsIRNGenerated receives.
                bool IsCompanyDataValid = _einHelper.CheckEInvoiceValidation(_configData._headerData, out _companyData);
                if (IsCompanyDataValid == true)
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    BFD body = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    bool issaved = await _einHelper.IsIRNGenerated(_configData._headerData, body, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _companyData, "CRN");
                    if (issaved)
                    {
                        StringBuilder builder1 = new StringBuilder();
                        builder1.AppendLine(query);
                        // The stock update is built for the same _transId that IsIRNGenerated
                        // received, and it follows the common query in the same batch text.
                        builder1.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                        string statusMsg = new GetDataBaseResultHelper().TransactionSaveProcess(builder1.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(statusMsg))
                        {
                            // After a successful write, SetAuthorizationStatus records BV as the
                            // amount for this id. This is skipped when the menu item's
                            // WithoutPostings is non-zero.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal authValue = _configData._headerData.GetDecimalTValue(FCols.BV.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, authValue);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after the e-invoice save succeeds and CheckTransIdBeforePrint confirms the
        /// series, number and id. The screen is then cleared after printing.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool ret = false;

            if ((await SaveMechanismForEInv(voucherMethod) == true) && (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo) == true))
            {
                // Print mode 1 is passed on every print path in this class.
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return ret;
        }
        /// <summary>
        /// Resolves the series and number to a transaction id. When the id is positive and edit
        /// validation passes, it loads the voucher through DoEdit and forces EnableEInvoice on. It
        /// then refills party details from Flav_Client1 and the tax class descriptions, recomputes
        /// the totals, stores the series and number in the header and asks the helper to generate
        /// the IRN for that id. A zero id or failed validation changes nothing except _EditTransId.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess juv = new FusilTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                // Stored before the check, so a zero result still overwrites any earlier edit id
                // on the config.
                _configData._editTransDetails._EditTransId = transId;

                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))

                {
                    this.FMData.MenuItemId = menuItemId;
                    juv.DoEdit(this.FMData, this._configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = juv.editPosibilities;

                    // Set after DoEdit, so the flag is on for the calculation and IRN steps that
                    // follow, whatever the loaded voucher held.
                    _configData._headerData.AssignKeyValue(FCols.EnableEInvoice.ToString(), true);
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.Flav_Client1.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);

                    // Totals are recomputed in the same order used after a pick: each row, then BV
                    // before round-off, then bill value and balance.
                    this._cyrarelCalHelper.CYRARELCalculationsForAllRows(body, _configData._headerData, false, false, true, false, this.FMData);
                    this._cyrarelCalHelper.CalculateBVBfrRoundoff(body, _configData);
                    this._cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);

                    // Series and number are added as typed header members only after the totals
                    // are recomputed, just before the IRN call.
                    _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);

                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "CRN");
                }
            }
            return false;
        }


        #endregion
        #region ***************EWay*******************
        /// <summary>
        /// Same as the e-invoice wrapper. In addition, a successful save replaces _eWaybillDict
        /// with an empty dictionary, so the next voucher starts without the previous e-way bill
        /// values.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int ret = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (ret > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return ret;
        }
        /// <summary>
        /// Mirrors SaveMechanismForEInv but awaits IsEWBGenerated, passing "SalRet" as well as
        /// "CRN". Validation, the company check, the batch contents, the authorization step and the
        /// failure message are the same.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData _companyData = new CompanyData();
                bool IsCompanyDataValid = _einHelper.CheckEInvoiceValidation(_configData._headerData, out _companyData);
                if (IsCompanyDataValid == true)
                {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    BFD body = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                    // The helper receives the shared _eWaybillDict, which ViewTransactionEWB or an
                    // earlier save may have filled, and which is emptied only after a successful
                    // save or print.
                    bool issaved = await _einHelper.IsEWBGenerated(_configData._headerData, body, _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _companyData, "SalRet", "CRN");
                    if (issaved)
                    {
                        StringBuilder builder1 = new StringBuilder();
                        builder1.AppendLine(query);
                        builder1.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                        string statusMsg = new GetDataBaseResultHelper().TransactionSaveProcess(builder1.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(statusMsg))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal authValue = _configData._headerData.GetDecimalTValue(FCols.BV.ToString());
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, authValue);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints after a successful e-way bill save and a confirmed transaction id, then clears
        /// both the screen and the e-way bill dictionary.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool ret = false;

            if ((await SaveMechanismForEWB(voucherMethod) == true) && (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo) == true))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return ret;
        }
        /// <summary>
        /// Resolves the voucher to an id. For a positive id it returns false at once if edit
        /// validation fails. Otherwise it loads the voucher, forces EnableEWB on, fills default
        /// e-way bill values using the Flav_Client1 column, and lets the details step replace the
        /// dictionary. Only when that step reports a selection are totals recomputed, the series
        /// and number stored, and GenEWBAsync started for the id.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess juv = new FusilTransEditProcess())
            {
                long transId = 0;
                transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;

                // The totals and e-way bill steps run for an existing id only when the edit
                // validation passes and the voucher is loaded.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        this.FMData.MenuItemId = menuItemId;
                        juv.DoEdit(this.FMData, this._configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = juv.editPosibilities;
                    }
                    else
                        return false;
                    // Read after DoEdit, so the body holds the loaded voucher's rows.
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                    _configData._headerData.AssignKeyValue(FCols.EnableEWB.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.Flav_Client1.ToString());
                    bool hasSelected = false;
                    // The dictionary is replaced even when hasSelected comes back false. In that
                    // case nothing is recalculated or sent.
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out hasSelected);
                    if (hasSelected)
                    {
                        // The boolean arguments differ from those in ViewTransactionEInv: the
                        // second is on and the third is off here.
                        this._cyrarelCalHelper.CYRARELCalculationsForAllRows(body, _configData._headerData, false, true, false, false, this.FMData);
                        this._cyrarelCalHelper.CalculateBVBfrRoundoff(body, _configData);
                        this._cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);

                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);

                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalRet", "CRN", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        #endregion

        #region ***************Print/Update/Edit/Delete/Cancel Methods********************

        /// <summary>
        /// Uses the same flag order as SaveTransaction. On the plain path the voucher is saved,
        /// then printed only when CheckTransIdBeforePrint confirms it, and the screen is cleared
        /// only after printing. A saved voucher that fails the check stays on screen. The method
        /// returns true on all three paths.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.EnableEInvoice.ToString()))
            {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }
            else if (_configData._headerData.GetBooleanTValue(FCols.EnableEWB.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                        base.TransClearProcess();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes the screen only after UpdateProcess succeeds. The method returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Runs only for a loaded voucher (_EditTransId above zero), after ValidTransaction and the
        /// edit process's pre-update check pass. It also needs the reason window to return a
        /// positive Reason and non-empty Comments. Closing the window or leaving Comments blank
        /// returns false without a message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper UpdateReasonhelper = new FTransUpdateHelper();
                        V2UpdateTransWindow vuwin = UpdateReasonhelper.UpdateTransactionReasonProcess();

                        if (vuwin.Reason > 0 && !string.IsNullOrEmpty(vuwin.Comments))
                        {
                            // The four queries go out as one text in this order: back out the old
                            // quantities from current stock, remove the old stock ledger rows,
                            // rewrite the transaction with the chosen reason, and then run the
                            // stock update for the same id last, after the rewrite.
                            StringBuilder totQry = new StringBuilder();

                            ////*************delete the Ftables refenece and update current stock table ***********//
                            totQry.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));//update fcurrentstock table Qty by deleted 
                            totQry.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));//dele fcrtok tbl referances
                            totQry.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, this.FMData, vuwin));
                            totQry.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                            GetDataBaseResultHelper dbh = new GetDataBaseResultHelper();
                            // Update status goes through TransactionUpdateProcess without a
                            // voucher method. As with save, an empty status counts as success.
                            string statusMsg = dbh.TransactionUpdateProcess(totQry.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                            if (string.IsNullOrEmpty(statusMsg))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes the screen. Returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Passes the class's functionality list to the process and ignores its result, returning
        /// 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            this.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel window sets _viewModel._transId through its out parameter. Cancel goes ahead
        /// only for a positive id that the e-invoice helper accepts with "cancel". CancelMechanism
        /// then receives the stock reversal query for that id, the window's series, number, reason
        /// and details, and TransactionFinancialDetails as the related table. Otherwise it returns
        /// 0.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] relatedTables = new string[] { FTables.TransactionFinancialDetails.ToString() };

            FTransCancelHelper cancelHelper = new FTransCancelHelper();
            V2CancelTransWindow vcwin = cancelHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransDate.ToString()).ToString(), this.FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
            {
                // Holds the query from CYRARELUpdateFcurrentStockQueryInDelete for this id, the
                // same query UpdateProcess puts first in its batch.
                string deletedAllRowsFromStockLedgerQuery = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cancelHelper.CancelMechanism(this, relatedTables, _configData, _viewModel._transId, vcwin.VoucherSeries, vcwin.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.TransDate.ToString()).ToString(), screenFunctionalityList, deletedAllRowsFromStockLedgerQuery, vcwin.Reason, vcwin.Details, showWindow);
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            this.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Same shape as cancel, except that the e-invoice helper's edit-or-delete check receives
        /// "delete" and the config data, and the whole delete window object goes to
        /// DeleteMechanism.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] relatedTables = new string[] { FTables.TransactionFinancialDetails.ToString() };

            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow vcwin = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransDate.ToString()).ToString(), this.FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
                string deletedAllRowsFromStockLedgerQuery = new CYRARELCurrentStockHelper().CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return deleteHelper.DeleteMechanism(this, relatedTables, _configData, _viewModel._transId, this.FMData, _configData._headerData.GetStringTValue(FCols.TransDate.ToString()).ToString(), screenFunctionalityList, deletedAllRowsFromStockLedgerQuery, vcwin, showWindow);
            }
            return 0;
        }
        //Customerized Methods
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header buttons are recognised by an Address starting with "H", and only the one
            // named GetData gets custom handling here. Every button, handled or not, still goes to
            // the base ButtonProcess afterwards.
            if (columnData != null)
            {
                BFD body = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "GetData")//get data button
                    {
                        GetDataButtonProcess();

                    }
                }

            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        #region ***********POS Returns Against POS *************

        /// <summary>
        /// Opens the picker for the header's Flav_Client id and wires its OK button to
        /// excwin__ButtonOkClickEvent before the modal ShowDialog. Picks are therefore applied
        /// while the dialog is still open, and the handler closes it. A non-positive id shows the
        /// branch error instead.
        /// </summary>
        private void GetDataButtonProcess()
        {
            long branchId = _configData._headerData.GetCMDTValue(FCols.Flav_Client.ToString()).Id;
            if (branchId > 0)
            {
                using (RGFSRGetDataUC exuc = new RGFSRGetDataUC(branchId, FMData))
                {
                    this.exuc = exuc;
                    exuc.cwin._ButtonOkClickEvent += excwin__ButtonOkClickEvent;
                    exuc.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select Branch.");
            }
        }
        /// <summary>
        /// Reads picker grid B17 and keeps the rows whose Select flag is on. Only after all of them
        /// pass the balance check does it copy each one into B1. With no selected rows it shows an
        /// error and leaves the dialog open, and a failed balance check also leaves it open, so the
        /// user can correct the picks.
        /// </summary>
        private void excwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (this.exuc != null)
            {
                BFD body = _fdh.GetBFD(FTabs.B17.ToString(), exuc._configData);

                List<FTransDynamicData> rList = _dexph.GetBodyDataSource(body).ToList();
                if (rList != null && rList.Count > 0)
                {
                    List<FTransDynamicData> selectList = rList.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectList.Count > 0)
                    {
                        if (BalanceQtyValidationForSubWins(selectList))
                        {
                            BFD slsBfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                            List<FTransDynamicData> slsList = _dexph.GetBodyDataSource(slsBfd).ToList();
                            #region
                            for (int i = 0; i < selectList.Count; i++)
                            {
                                // Matches the B1 row's LinkedTransId master Id, as text, against
                                // the picked row's LinkedTransId string, together with the
                                // LinkedRNo integers. Example: a pick with LinkedTransId "812" and
                                // LinkedRNo 3 matches a B1 row whose LinkedTransId Id is 812 and
                                // LinkedRNo is 3, so it is skipped and the line is not added
                                // twice.
                                FTransDynamicData dr = slsList.Where(x => x.GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id.ToString().Equals(selectList[i].GetStringTValue(CYRARELColNames.LinkedTransId.ToString())) &&
                                x.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()).Equals(selectList[i].GetIntTValue(CYRARELColNames.LinkedRNo.ToString()))).FirstOrDefault();
                                if (dr == null)
                                {
                                    // Starts from the default dictionary of B1's columns, so the
                                    // new row has every body column even when the picker lacks
                                    // some.
                                    FTransDynamicData ft = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(slsBfd)));

                                    for (int j = 0; j < selectList[i]._MyDict.Count; j++)
                                    {
                                        string colName = selectList[i]._MyDict.ElementAt(j).Key;
                                        // Only columns that B1 already has are copied. RefColData
                                        // is the one extra column, added with its own type. Other
                                        // picker columns are dropped.
                                        if (ft._MyDict.ContainsKey(colName))
                                        {
                                            ft.AssignKeyValue(colName, selectList[i].GetTValue(colName));
                                        }
                                        else if (colName.Equals(FCols.RefColData.ToString()))
                                        {
                                            ft.AddMemberToDict(colName, FDataTypes.FdwColumnHeaders.ToString(), selectList[i].GetTValue(colName));
                                        }
                                        // The quantity is re-assigned on every pass through the
                                        // loop, under the grid's name (RowName: MainUnitQty on
                                        // FIQty). The picked quantity therefore wins even if a
                                        // copied column of the same name was assigned earlier.
                                        ft.AssignKeyValue(CYRARELCalculationHelper.RowName(ft, FCols.Qty), selectList[i].GetDecimalTValue(FCols.Qty.ToString()));
                                    }
                                    // The window's grid holds the product as Product (FENLATROProduct): the row
                                    // takes it under its grid's name (RowName: ProductName on FIProduct) and under
                                    // ProductId, which the stock rule reads.
                                    CYRARELCalculationHelper.AssignProduct(ft, new CommonMstData { Id = selectList[i].GetLongTValue(FCols.Product.ToString()) });
                                    // The new row is calculated before it joins the grid's source.
                                    // The grid totals are then recalculated after each added row.
                                    new CYRARELCalculationHelper().CYRARELCalculations(slsBfd, ft, _configData._headerData, false, true, true, false, this.FMData);

                                    _dexph.AddItemsToSource(slsBfd, ft);

                                    // Refills the header from the picker's _exTransId for every
                                    // added row, using the same id each time, before BV and bill
                                    // value are recomputed with the loyalty definitions.
                                    CustomerDataWithLoyaltiPointsFillingProcess(exuc._exTransId);
                                    _cyrarelCalHelper.CalculateBVBfrRoundoff(slsBfd, _configData);
                                    _cyrarelCalHelper.CalculateBV(_configData);
                                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                                }
                            }
                            #endregion
                            ((Window)exuc.cwin).Close();
                        }

                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select atleaset one product.");
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same rule as BalanceQtyValidation to the picked rows: Qty may not exceed
        /// ExQty. The first row that does is reported by its 1-based position among the selected
        /// rows, not in the grid, and an empty list returns false.
        /// </summary>
        private bool BalanceQtyValidationForSubWins(List<FTransDynamicData> list)
        {
            bool message = false;
            for (int i = 0; i < list.Count; i++)
            {
                decimal qty = list[i].GetDecimalTValue("ExQty");
                if (qty >= list[i].GetDecimalTValue(FCols.Qty.ToString()))
                {
                    message = true;
                }
                else
                {
                    int index = i + 1;
                    MSGHelper _msgh = new MSGHelper();
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Row " + index + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }
            return message;
        }
        /// <summary>
        /// Loads customer and loyalty data for the source transaction, but only when that header
        /// has a positive CustomerId, and writes each returned column into the header under its
        /// alias. When no row comes back, the header keeps its previous customer values. Available
        /// points are recalculated in both cases.
        /// </summary>
        private void CustomerDataWithLoyaltiPointsFillingProcess(long transId)
        {
            string query = " select ah.LoyalityAccId as LoyalityAccId,ISNULL(cm.CustomerId,0)as CustomerId,ISNULL(cm.Name,'') as CustName,ISNULL(cm.MobileNo,'') as CustMobileNo, " + System.Environment.NewLine +
                " ISNULL(cm.Email, '') as CustEmail,ISNULL(cm.Address1, '') as CustAddress1,ISNULL(cm.Address2, '') as CustAddress2,ISNULL(cm.Address3, '') as CustAddress3, " + System.Environment.NewLine +
                " ISNULL(cm.GSTN, '') as CustGSTN,ISNULL(cm.State, '') as CustState,ISNULL(cm.LCardNo, '') as LCardNo,ISNULL(cm.LCardType, 0) as LCardType, " + System.Environment.NewLine +
                " ISNULL(lyt.AddPoints, 0) as LessPoints,ISNULL(lyt.LessPoints, 0) as AddPoints,ISNULL(ah.RedeemValue, 0) as RedeemValue " +
                "from dbo.CYRARELSalesHeader ah " + System.Environment.NewLine +
                " left join FCustomerMst cm on ah.CustomerId = cm.CustomerId " + System.Environment.NewLine +
                " left join dbo.FLoyalityLedger lyt on ah.TransId = lyt.TransId and ah.CustomerId = lyt.CustomerId " + System.Environment.NewLine +
                " Where ah.TransId = " + transId.ToString() + " and ah.CustomerId > 0";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn dc = dt.Columns[i];
                    // Only the first row is used. The left join on the loyalty ledger can return
                    // several rows for one transaction, and the later ones are ignored.
                    _configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);
                }
            }
            CalculateAvalablePointsForSR();
        }  //Fill customer data...

        /// <summary>
        /// With loyalty on, sets LAWP to the total AddPoints minus the total LessPoints for the
        /// header's CustomerId, but only when an LCardNo is present. Example: ledger rows adding
        /// 100 and 40 and taking away 30 give 110. Without a card number, or when the query returns
        /// nothing or a value that does not parse, LAWP is set to 0.
        /// </summary>
        private void CalculateAvalablePointsForSR()
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal avLPoints = decimal.Zero;
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.LCardNo.ToString())))
                {
                    string query2 = " select ISNULL(SUM(AddPoints)-SUM(LessPoints),0) as AvailablePoints from dbo." + FTables.FLoyalityLedger.ToString() + System.Environment.NewLine +
                       " where CustomerId = " + _configData._headerData.GetLongTValue(FCols.CustomerId.ToString()).ToString() + System.Environment.NewLine +
                       " Group by CustomerId";

                    string resAv = new GetDataBaseResultHelper().GetResultFromDB(query2);
                    if (!string.IsNullOrEmpty(resAv))
                    {
                        decimal.TryParse(resAv, out avLPoints);
                    }
                }
                _configData._headerData.AddMemberToDict(FCols.LAWP.ToString(), FDataTypes.Decimal.ToString(), avLPoints);
            }

        }

        /// <summary>
        /// After the base loads the voucher, ExQty is filled for its rows first, then the pending
        /// ids for header and body. Both steps run only when an edit id is set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            FillBalQtyForReturnedInvoices();
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// For each set-off row of the edited voucher, the query reads three values: that row's own
        /// set-off quantity as Qty, the quantity on the linked original line as RaisedQty, and the
        /// total set off against that line by all vouchers as SetoffValue. It returns ExQty =
        /// RaisedQty - SetoffValue + Qty, which adds this voucher's own share back. Example:
        /// RaisedQty 10 and SetoffValue 7, of which this voucher holds 4, give ExQty 7, so the row
        /// may keep up to 7.
        /// </summary>
        private void FillBalQtyForReturnedInvoices()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                string query = @"select LinkedRNo,LinkedTransId,PendingSetoffValue as Qty,
(Select p.Qty from dbo.FProducts p  where  p.TransId = a.LinkedTransId and p.RNo = a.LinkedRNo) as RaisedQty,
(Select SUM(p.PendingSetoffValue) from dbo.FLinkedDataSetoff p  where  p.LinkedTransId = a.LinkedTransId and p.LinkedRNo = a.LinkedRNo)
 as SetoffValue 
 into #temp
From dbo.FLinkedDataSetoff a
Where TransId =" + _configData._editTransDetails._EditTransId.ToString() + @"
select *, RaisedQty - SetoffValue + Qty as ExQty from dbo.#temp 
drop table #temp";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD body = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> dr = _dexph.GetBodyDataSource(body).ToList();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Grid rows are matched by LinkedTransId Id and LinkedRNo, both compared
                        // as text. Set-off rows with no matching grid row are skipped, and ExQty
                        // is stored as the result's string form.
                        FTransDynamicData ft = dr.Where(x =>
                        x.GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id.ToString().Equals(dt.Rows[i]["LinkedTransId"].ToString()) && x.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()).ToString().Equals(dt.Rows[i]["LinkedRNo"].ToString())).FirstOrDefault();
                        if (ft != null)
                        {
                            ft.AssignKeyValue(CYRARELGetEnums.ExQty.ToString(), dt.Rows[i]["ExQty"].ToString());
                        }
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
