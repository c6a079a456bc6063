/*
 * Handles a material receipt voucher screen on top of the shared purchase transaction base. The
 * constructor builds the screen's functionality list once, and the validation, save, update,
 * cancel, delete and edit paths all pass that list to their helpers. Save and print share
 * SaveProcess, which runs the validation chain and then stores the common query, so a print
 * happens only after a successful save. An update needs an existing edit trans id, a permitted
 * edit, and a reason with comments. It then runs one script that deletes stock ledger rows before
 * the update statements. Both save and update report failure as a non-empty result string.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;


using BelveLin.Helpers;

namespace SyvoDex.Transactions
{
    public class AccERPMaterialReceiptsUC : AccERPPurchaseMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Entries from MRDesign followed by any the config data already holds; built once in the
        /// constructor and passed to the validators and query builders below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion
        public AccERPMaterialReceiptsUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;

            // The design's own entries come first and config entries are appended after them; a
            // null config list leaves just the design entries.
            MRDesign tDesign = new MRDesign(this);
            screenFunctionalityList = tDesign.Functionality(this._configData);

            if (this._configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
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
            // The checks short-circuit in order: base rules, financial accounts, inventory
            // postings, pending set-offs. A later check never runs once an earlier one fails, and
            // only all four passing gives true.
            if (base.ValidTransaction()
                && this._valHel.FinancialAccountsValidation(this._configData, screenFunctionalityList)
                && this._valHel.InventoryPostingsValidation(this._configData, screenFunctionalityList)
                && this._valHel.PendingSetoffPostingsValidation(this._configData, screenFunctionalityList))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 1 whatever happens; the form is cleared only after a successful save, so a
        /// failed save leaves the entered values on screen.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (this.SaveProcess(voucherMethod))
            {
                this.TransClearProcess();
            }

            return 1;
        }

        /// <summary>
        /// Returns null or empty when the save succeeds; any other string, including when the trans
        /// id check fails, is treated as a save error by SaveProcess.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            #region ...Getting Common Queries Of Transaction...
            // The common query is built before the trans id check, so it is built even when the
            // check fails and nothing is stored.
            var commonQuery = this._viewModel.GetFTransCommonQuery(this._configData, this.FMData, this.screenFunctionalityList);
            #endregion

            #region ...Checking TransId...
            // Nothing is saved unless the current trans id passes the check; a failed check
            // returns an error text, which SaveProcess reads as a failed save.
            if (this._fdh.CheckTransId(this._viewModel._transId))
            {
                // AppendLine adds a line terminator after the common query; that text is what
                // TransactionSaveProcess runs for this trans id, menu item and voucher method.
                StringBuilder finalQuery = new StringBuilder();
                finalQuery.AppendLine(commonQuery);

                return new GetDataBaseResultHelper().TransactionSaveProcess(finalQuery.ToString(), this._viewModel._transId, this.FMData.MenuItemId, voucherMethod);
            }
            #endregion

            return "Transaction id check failed.";
        }

        // this method is used for save the transaction before print
        private bool SaveProcess(int voucherMethod)
        {
            // When validation fails this returns false without calling SavingTransaction or
            // showing a message from here.
            if (this.ValidTransaction())
            {
                // A null or empty result is success; any other text, including the failed trans id
                // check, shows the same critical message and returns false.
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


        #endregion

        /// <summary>
        /// Saves first and returns true in every case. The print runs only if the save succeeds and
        /// CheckTransIdBeforePrint accepts the trans id, voucher series and voucher number, and the
        /// form is cleared only after printing.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod = 0)
        {
            if (this.SaveProcess(voucherMethod))
            {
                if (this._viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
                {
                    FusilTransPrintProcess PrintProcess;
                    PrintProcess.PrintTransactionProcess(this.FMData, this._configData);
                    this.TransClearProcess();
                }
            }

            return true;
        }

        #region Update
        /// <summary>
        /// Returns 0 in every case; a successful update refreshes the transaction rather than
        /// clearing it as a save does.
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
            // validation chain can be updated; a new voucher with id 0 gets false here.
            if (this._configData._editTransDetails._EditTransId > 0 && this.ValidTransaction())
            {
                FusilTransEditProcess es = new FusilTransEditProcess();
                // The edit category recorded during EditTransaction is passed with the trans id;
                // anything but true ends with false and no message from this method.
                var IsTransIdWise = es.CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);

                if (IsTransIdWise == true)
                {
                    FTransUpdateHelper tu;
                    V2UpdateTransWindow uw = tu.UpdateTransactionReasonProcess();

                    // Both a reason above zero and non-empty comments are needed; missing either
                    // returns false before any query is built.
                    if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                    {
                        System.Text.StringBuilder UpdateQuery = new System.Text.StringBuilder();
                        // The stock ledger delete is placed first in the same script, so rows for
                        // this trans id are removed before the statements from FPrepareUpdateQuery
                        // run.
                        UpdateQuery.AppendLine(this._accERPCalHelper.DeleteFStockLedgerData(this._configData._editTransDetails._EditTransId));
                        // Front End - HardCode - So, Newly Adding this Code ..
                        UpdateQuery.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(this._configData, this._configData._editTransDetails._EditTransId, this.screenFunctionalityList, this.FMData, uw));

                        #region ...Calling Update Transaction Procedure...
                        string data = new GetDataBaseResultHelper().TransactionUpdateProcess(UpdateQuery.ToString(), this._configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                        // As with saving, an empty result means success; other text shows the
                        // critical message and falls through to false.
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

        /// <summary>
        /// Prints only after a successful update and then refreshes; a failed update prints
        /// nothing.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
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
            // The functionality list is handed to the base cancel process; the 0 returned carries
            // no outcome.
            base.CancelTransactionProcess(this.screenFunctionalityList, showWindow);

            return 0;
        }

        #endregion

        #region Delete

        public override int DeleteTransaction(bool showWindow)
        {
            // The functionality list is handed to the base delete process; the 0 returned carries
            // no outcome.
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
                // Runs only for an existing trans id, after the base edit handling, filling
                // pending ids for header and body from that trans id.
                this._fdh.FillPendingIdForHeaderAndBody(this._configData, this.screenFunctionalityList, this._configData._editTransDetails._EditTransId);
            }
        }
        #endregion

    }
}
