/*
 * Handles a material return voucher screen with two save and print paths, chosen by the header's
 * IsEWB flag. Without the flag, saving goes through SaveProcess: the validation chain, then the
 * trans id check and the common query. With the flag, the async waybill path validates, checks
 * e-invoice data, and waits for IsEWBGenerated before saving. After saving it sets the
 * authorisation status when postings apply. After clearing it resets the shared waybill
 * dictionary. ViewTransactionEWB loads an existing return by series and number, marks it for
 * waybills, recalculates it and starts waybill generation.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;


namespace SyvoDex.Transactions
{
    public class AccERPMaterialReturnsUC : AccERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Entries from MRTDesign followed by any the config data already holds; built once here
        /// and passed to validation, query building, update, cancel, delete and edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AccERPMaterialReturnsUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;

            // Design entries come first and config entries are appended after them; a null config
            // list leaves just the design entries.
            MRTDesign tDesign = new MRTDesign(this);
            this.screenFunctionalityList = tDesign.Functionality(this._configData);

            if (this._configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }


            // KeyboardNavigationMode.None stops Tab from moving focus among the tab control's
            // children; on load, ProductOrAliasFocus is called on the config data instead.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Functionalites

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);

            AccERPTransHelper transHelper;
            transHelper.ProductOrAliasFocus(this._configData);
        }

        public override bool ValidTransaction()
        {
            // Short-circuit chain: base rules, financial accounts, inventory postings, then
            // pending balance quantity against the material receipt menu item, then pending
            // set-offs. The first failure stops the rest.
            if (base.ValidTransaction()
                && this._valHel.FinancialAccountsValidation(this._configData, screenFunctionalityList)
                && this._valHel.InventoryPostingsValidation(this._configData, screenFunctionalityList)
                && this._valHel.PendingBalanceQtyValidation(this.FMData, this._configData, (int)CalroVio.Enums.MenuItemId.MaterialReceiptVoucher)
                && this._valHel.PendingSetoffPostingsValidation(this._configData, screenFunctionalityList))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The IsEWB header flag picks the path; either way 1 is returned.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsEWB.ToString()))
            {
                // This call isn't awaited, so SaveTransaction returns while the waybill check may
                // still be pending; clearing and the dictionary reset happen when that task
                // finishes.
                this.SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                // On the plain path the form is cleared only after a successful save.
                if (this.SaveProcess(voucherMethod))
                {
                    this.TransClearProcess();
                }
            }

            return 1;
        }

        /// <summary>
        /// Returns null or empty on success; other text, including when the trans id check fails,
        /// is treated as an error.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            #region ...Getting Common Queries Of Transaction...
            // Built before the trans id check, so it is built even when the check fails and
            // nothing is stored.
            var commonQuery = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this.screenFunctionalityList);
            #endregion

            #region ...Checking TransId...
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                // AppendLine adds a line terminator after the common query before it is passed to
                // TransactionSaveProcess with the trans id, menu item and voucher method.
                StringBuilder finalQuery = new StringBuilder();
                finalQuery.AppendLine(commonQuery);

                return new GetDataBaseResultHelper().TransactionSaveProcess(finalQuery.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
            }
            #endregion

            return "Transaction id check failed.";
        }

        #region Saving Mechanism

        // this method is used for save the transaction before print
        public bool SaveProcess(int voucherMethod)
        {
            // A failed validation returns false here without a message from this method.
            if (this.ValidTransaction())
            {
                // Null or empty means the save succeeded; any other text, including the failed
                // trans id check, shows the critical message.
                if (string.IsNullOrEmpty(this.SavingTransaction(voucherMethod)))
                {
                    //Get Success Msg // Reset    
                    this._viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);

                    return true;
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }

            return false;
        }

        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            // Convert.ToInt32 maps the bool to 1 or 0, so result above zero means the waybill save
            // went through. For example, a failed validation gives false, then 0, and nothing is
            // cleared.
            int result = Convert.ToInt32(await this.SaveMechanismForEWB(voucherMethod));

            if (result > 0)
            {
                this.TransClearProcess();
                // A fresh empty dictionary replaces the waybill values so the next voucher starts
                // without this return's waybill details.
                this._eWaybillDict = new Dictionary<string, dynamic>();
            }

            return result;
        }

        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            // The waybill save needs, in order: validation, the e-invoice check, and a true result
            // from IsEWBGenerated. Failing any of these returns false with no save.
            if (this.ValidTransaction())
            {
                // This instance is replaced by the out value from CheckEInvoiceValidation, which
                // is then passed to IsEWBGenerated.
                CompanyData compData = new CompanyData();

                if (this._einHelper.CheckEInvoiceValidation(this._configData._headerData, out compData))
                {
                    #region ...Getting Common Queries Of Transaction...
                    // This path stores the common query as built, with no AppendLine and no
                    // CheckTransId step, unlike SavingTransaction.
                    var commonQuery = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this.screenFunctionalityList);
                    #endregion

                    #region ...Checking EInvoice...
                    FusilDesignerHelper designerHelper;
                    // The body tab data is fetched here and passed to IsEWBGenerated with the
                    // header, trans id, voucher series and number, and the current waybill
                    // dictionary.
                    BFD bfd = designerHelper.GetBFD(FTabs.Body.ToString(), this._configData);

                    // Saving waits for IsEWBGenerated; a false result skips the save and shows no
                    // message from here.
                    if (await this._einHelper.IsEWBGenerated(this._configData._headerData, bfd, this._viewModel._transId,
                                            this._viewModel._voucherSeries, this._viewModel.voucherNo, this._eWaybillDict,
                                            compData, "PurRet", "OTH"))
                    {
                        var result = new GetDataBaseResultHelper().TransactionSaveProcess(commonQuery, _viewModel._transId, this.FMData.MenuItemId, voucherMethod);
                        // As on the plain path, an empty result means success and any other text
                        // shows the critical message.
                        if (string.IsNullOrEmpty(result))
                        {
                            // The authorisation status is set only when WithoutPostings is 0,
                            // using the header's StatusId for this trans id and menu item.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal statusId = _configData._headerData.GetDecimalTValue(FCols.StatusId.ToString());

                                TransAuthHelper tAH;
                                tAH.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, statusId);
                            }

                            //Get Success Msg // Reset    
                            this._viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);

                            return true;
                        }
                        else
                        {
                            this._msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                        }
                    }
                    #endregion
                }
            }

            return false;
        }

        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;

            // Same order as the plain print path but through the waybill save. The form is cleared
            // and the waybill dictionary reset only after a successful save, a passed trans id
            // check and the print.
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    FusilTransPrintProcess PrintProcess;
                    PrintProcess.PrintTransactionProcess(this.FMData, this._configData);
                    this.TransClearProcess();
                    this._eWaybillDict = new Dictionary<string, dynamic>();
                }
            }

            return result;
        }

        #endregion

        #region ViewingTransaction

        /// <summary>
        /// Looks up a saved return by menu item, voucher series and number and loads it for
        /// editing. It then prepares waybill values, and when the details step reports success it
        /// recalculates totals and starts waybill generation.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess ft = new FusilTransEditProcess())
            {
                long editID = 0;

                TransHelpers th;
                // The looked-up id is stored in the edit details before any check, so validation,
                // DoEdit and the waybill helpers below all work on it; an id of 0 skips
                // everything.
                editID = th.VoucherTransIdGetting(vs, vn, menuItemId);

                this._configData._editTransDetails._EditTransId = editID;

                if (this._configData._editTransDetails._EditTransId > 0)
                {
                    // The edit is loaded only if validation allows it, and the waybill steps below
                    // run only then.
                    if (this.ValidateEditTranaction(this._configData._editTransDetails._EditTransId))
                    {
                        this.FMData.MenuItemId = menuItemId;

                        // DoEdit runs for this trans id, series and number; ft.editPosibilities is
                        // kept as EditCatogery, which UpdateProcess later passes to
                        // CheckTransactionBeforeUpdate.
                        ft.DoEdit(this.FMData, this._configData, this, this._configData._editTransDetails._EditTransId, vs, vn);

                        _configData._editTransDetails.EditCatogery = ft.editPosibilities;

                    }
                    else
                        return false;

                    BFD hbfd = this._fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    // IsEWB is set on the header so later save and print calls on this screen take
                    // the waybill path.
                    this._configData._headerData.AssignKeyValue(FCols.IsEWB.ToString(), true);

                    // Default waybill values are built from the header with the MType column name,
                    // replacing the current dictionary. The details step then returns the
                    // dictionary to keep and reports through result whether to go on.
                    _eWaybillDict = this._einHelper.EWaybillDefaultValuesFilling(this._configData._headerData, FCols.MType.ToString());

                    bool result = false;
                    this._eWaybillDict = this._einHelper.EWaybillDetailsButtonProcess(this._eWaybillDict, this._configData._headerData, this._configData._editTransDetails._EditTransId, out result);

                    if (result == true)
                    {
                        var roundOffState = false;
                        bool billValueFilled = false;

                        // Recalculation runs in this order: all body rows, then bill value before
                        // round-off, then bill value and balance. Round-off state and
                        // bill-value-filled are both passed as false.
                        this._accERPCalHelper.AccERPCalculationsForAllRows(hbfd, this._configData._headerData, false, true, roundOffState, billValueFilled);
                        this._accERPCalHelper.CalculateBVBfrRoundoff(hbfd, this._configData);
                        this._accERPCalHelper.CalculateBillValueAndBalance(this._configData);

                        // Voucher series and number are added to the header, which GenEWBAsync
                        // receives through the config data. That call isn't awaited, so this
                        // method returns before generation finishes.
                        this._configData._headerData.AddMemberToDict(FCols.TVoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                        this._configData._headerData.AddMemberToDict(FCols.TVoucherNo.ToString(), FDataTypes.BigInt.ToString(), vn);

                        this._einHelper.GenEWBAsync(this._configData._editTransDetails._EditTransId.ToString(), vs, vn, "PurRet", "OTH", this._configData, this._eWaybillDict);
                    }
                }
            }

            return false;
        }

        #endregion

        public override bool PrintTransaction(int voucherMethod = 0)
        {
            // The waybill print is started without awaiting, so true is returned before that task
            // completes; the plain path below also returns true.
            if (this._configData._headerData.GetBooleanTValue(FCols.IsEWB.ToString()))
            {
                this.PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                // Plain path: save, then CheckTransIdBeforePrint on trans id, series and number,
                // then print and clear, each step only if the one before succeeded.
                if (this.SaveProcess(voucherMethod))
                {
                    if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
                    {
                        FusilTransPrintProcess PrintProcess;
                        PrintProcess.PrintTransactionProcess(this.FMData, this._configData);
                        this.TransClearProcess();
                    }
                }
            }

            return true;
        }

        #endregion

        #region Update

        /// <summary>
        /// Returns 0 in every case; a successful update refreshes the transaction rather than
        /// clearing it.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (this.UpdateProcess())
            {
                this.RefreshTransaction();
            }

            return 0;
        }

        private bool UpdateProcess()
        {
            // Only an existing transaction, with an edit trans id above zero, that passes the full
            // validation chain, including the pending balance quantity check, can be updated.
            if (this._configData._editTransDetails._EditTransId > 0 && this.ValidTransaction())
            {
                FusilTransEditProcess es = new FusilTransEditProcess();
                // Uses the edit category stored by EditTransaction or ViewTransactionEWB; anything
                // but true ends with false and no message here.
                var IsTransIdWise = es.CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);

                if (IsTransIdWise == true)
                {
                    FTransUpdateHelper tu;
                    V2UpdateTransWindow uw = tu.UpdateTransactionReasonProcess();

                    // A reason above zero and non-empty comments are both required; missing either
                    // returns false before any query is built.
                    if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                    {
                        System.Text.StringBuilder UpdateQuery = new System.Text.StringBuilder();
                        // The stock ledger delete is placed before the update statements in one
                        // script, so this trans id's stock rows are removed before
                        // FPrepareUpdateQuery's statements run.
                        UpdateQuery.AppendLine(this._accERPCalHelper.DeleteFStockLedgerData(this._configData._editTransDetails._EditTransId));
                        // Front End - HardCode - So, Newly Adding this Code ..
                        UpdateQuery.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, this.screenFunctionalityList, this.FMData, uw));

                        #region ...Calling Update Transaction Procedure...
                        string data = new GetDataBaseResultHelper().TransactionUpdateProcess(UpdateQuery.ToString(), this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                        // An empty result means success; other text shows the critical message and
                        // falls through to false.
                        if (string.IsNullOrEmpty(data))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        this._msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                        #endregion
                    }
                }
            }

            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes; this path doesn't check
            // IsEWB.
            if (this.UpdateProcess())
            {
                FusilTransPrintProcess PrintProcess;
                PrintProcess.PrintTransactionProcess(this.FMData, this._configData);
                this.RefreshTransaction();
            }

            return 0;
        }

        #endregion

        #region Cancel

        public override int CancelTransaction(bool showWindow)
        {
            // Hands the functionality list to the base cancel process; the 0 returned carries no
            // outcome.
            base.CancelTransactionProcess(this.screenFunctionalityList, showWindow);

            return 0;
        }

        #endregion

        #region Delete

        public override int DeleteTransaction(bool showWindow)
        {
            // Hands the functionality list to the base delete process; the 0 returned carries no
            // outcome.
            base.DeleteTransactionProcess(this.screenFunctionalityList, showWindow);

            return 0;
        }

        #endregion

        #region EditTransaction

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // When Editing is Completed Since Our Transaction is Supported only to EditTransId ... We don't want Any Column Enabled
            if (this._configData._editTransDetails._EditTransId > 0)
            {
                // Runs only for an existing trans id, after base edit handling, filling pending
                // ids for header and body from it.
                this._fdh.FillPendingIdForHeaderAndBody(this._configData, this.screenFunctionalityList, this._configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
