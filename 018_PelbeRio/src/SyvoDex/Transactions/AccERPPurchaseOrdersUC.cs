/*
 * Handles a purchase order screen on the shared purchase transaction base. The constructor builds
 * the functionality list once, and validation, saving, updating, cancelling, deleting and editing
 * pass it to their helpers. Save and print share SaveProcess: validation first, then the trans id
 * check and the stored common query, so a print follows only a successful save. An update needs an
 * existing edit trans id, a permitted edit, and a reason with comments, and deletes stock ledger
 * rows before the update statements in one script.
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
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;

namespace SyvoDex.Transactions
{
    public class AccERPPurchaseOrdersUC : AccERPPurchaseMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Entries from PODesign followed by any the config data already holds; built once and
        /// reused by every operation below.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion
        public AccERPPurchaseOrdersUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;

            PODesign tDesign = new PODesign(this);
            // Design entries come first and config entries are appended after them; a null config
            // list leaves just the design entries.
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
            // Called after the base load handling has run.
            transHelper.ProductOrAliasFocus(this._configData);
        }

        public override bool ValidTransaction()
        {
            // Short-circuit chain: base rules, financial accounts, inventory postings, pending
            // set-offs. A later check never runs once an earlier one fails.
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
        /// Returns 1 in every case; the form is cleared only after a successful save, so a failed
        /// one keeps the entered values.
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
                StringBuilder finalQuery = new StringBuilder();
                // AppendLine adds a line terminator after the common query before
                // TransactionSaveProcess runs it with the trans id, menu item and voucher method.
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
            // A failed validation returns false without a message from this method.
            if (this.ValidTransaction())
            {
                // Null or empty means success; any other text, including the failed trans id
                // check, shows the critical message.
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
        /// Returns true in every case. The print runs only after a successful save and a passed
        /// CheckTransIdBeforePrint on trans id, series and number, and clearing follows the print.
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

        #endregion

        #region Update
        /// <summary>
        /// Returns 0 in every case; a successful update refreshes the transaction instead of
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
            // Needs an edit trans id above zero and a passing validation chain; a new voucher with
            // id 0 gets false.
            if (this._configData._editTransDetails._EditTransId > 0 && this.ValidTransaction())
            {
                FusilTransEditProcess es = new FusilTransEditProcess();
                // The edit category recorded during EditTransaction decides with the trans id
                // whether the update may go on; anything but true ends with false.
                var IsTransIdWise = es.CheckTransactionBeforeUpdate(this._configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);

                if (IsTransIdWise == true)
                {
                    FTransUpdateHelper tu;
                    V2UpdateTransWindow uw = tu.UpdateTransactionReasonProcess();

                    // A reason above zero and non-empty comments are both required; otherwise
                    // false is returned before any query is built.
                    if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                    {
                        System.Text.StringBuilder UpdateQuery = new System.Text.StringBuilder();
                        // The stock ledger delete goes first in the script, so this trans id's
                        // rows are removed before FPrepareUpdateQuery's statements run.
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
            // Prints only after a successful update, then refreshes.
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
