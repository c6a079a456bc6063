/*
 * Handles the stock received from branch voucher through its save, print, update, delete, cancel
 * and edit steps. The constructor builds one screen functionality list, and every validation,
 * save, update, delete and cancel step is passed that list. Save and print both go through
 * SaveProcess, which validates first and then sends the common transaction query, with a current
 * stock update added, as one batch. Update sends one batch that first removes the edited voucher's
 * stock effects and ledger rows, then runs the update query and applies stock again. Delete builds
 * a stock reversal query and hands it to the delete helper.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using PelbeRio.ShowRoom;
using PelbeRio.ShowRoom.SRMasterTransaction;
using FI_TransDesigner.TransData;
using System.Text;
using FI_TransDesigner.OtherWindows;
using PelbeRio.ShowRoom.SRDesigns;
using System.Collections.Generic;
using FI_TransDesigner.Helpers;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// This is the user control for stock received from branch (VRB)
    /// </summary>
    public class AutoSR_VStockReceivedFromBranchUC : ShowRoomPurchaseMasterTransaction
    {
        /// <summary>
        /// Functionality rows from AutoSR_VRBDesignUC, followed by any rows configured in
        /// _configData; built once in the constructor and only read afterwards.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        #region Constructor
        /// <summary>
        /// Constructor to intialize the values like form data, screen functionality, tab key scroll
        /// </summary>
        /// <param name="fmData"></param>
        public AutoSR_VStockReceivedFromBranchUC(LandevelMenuItemData fmData)
        : base(fmData)
        {
            FMData = fmData;
            // The design rows come first and configured rows are appended after them, so the list
            // order is design then configuration.
            screenFunctionalityList = new AutoSR_VRBDesignUC(this).Functionality(_configData);
            // When no extra rows are configured the list holds only the design rows.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus between elements
            // inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion Constructor

        #region Base Transaction Design        

        #region Base Transaction Data        

        #region Base Loaded
        /// <summary>
        /// This is to handle the loaded event of the transaction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion Base Loaded

        #region Base Saving Transaction At Last
        /// <summary>
        /// This is to validate before saving
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // The && chain stops at the first failing check, in this order: base, branch,
            // financial accounts, inventory postings, pending setoff, pending balance quantity.
            // The last check is given the VStockReceivedFromBranch menu item id.
            if (base.ValidTransaction() && BranchValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingBalanceQtyValidation(FMData, _configData, (int)CalroVio.Enums.MenuItemId.VStockReceivedFromBranch))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This is to check both the branch and transfered branch should not be same
        /// </summary>
        /// <returns></returns>
        private bool BranchValidation()
        {
            // Both values are read from header data and compared only by Id; for example branch 5
            // with linked id 5 shows the error and returns false, while 5 and 7 pass.
            var cBranch = _configData._headerData.GetCMDTValue(FCols.BranchId.ToString());
            var toBranch = _configData._headerData.GetCMDTValue(AutoSR_TransCols.LinkedId.ToString());
            if (cBranch.Id != toBranch.Id)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Branch and BranchTransfered should not be equal.");
            }
            return false;
        }
        /// <summary>
        /// This is to save main transaction
        /// </summary>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save worked; the form is cleared only on success, so
            // entered values stay on screen after a failure.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// This is the save task of the transaction
        /// </summary>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id check; when CheckTransId fails, null is
            // returned and SaveProcess treats it as a failed save.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder subQuery = new StringBuilder();
                subQuery.AppendLine(query);
                // The stock update is appended after the common query for the same _transId, so
                // both go in the single TransactionSaveProcess call.
                subQuery.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(subQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// This is to save the entered transaction
        /// </summary>
        /// <returns></returns>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string savingFlag = SavingTransaction(voucherMethod);
                // Only an empty string counts as success; null (failed id check) and any non-empty
                // text both lead to the error message.
                if (savingFlag != null && string.IsNullOrEmpty(savingFlag))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion

        #region Base Printing Transaction
        /// <summary>
        /// This is to print the transaction
        /// </summary>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing saves first, prints only after a successful save and a passing
            // CheckTransIdBeforePrint, and clears the form after printing; it returns true in
            // every case.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess ftPrintProcess = new LandevelTransPrintProcess();
                    ftPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        #endregion

        #region Base Updating Transaction
        /// <summary>
        /// This is to update the main transaction
        /// </summary>
        /// <returns></returns>
        public override int UpdateTransaction()
        {
            // Returns 0 whether or not the update worked; the refresh runs only on success.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// This is the update process of transaction
        /// </summary>
        /// <returns></returns>
        private bool UpdateProcess()
        {
            FTransUpdateHelper ftUpdateHelper = new FTransUpdateHelper();
            // Checked left to right: a positive edit id, then full validation, then
            // CheckTransactionBeforeUpdate; the reason window opens only when all three pass.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow result = ftUpdateHelper.UpdateTransactionReasonProcess();
                // Both a reason above 0 and non-empty comments are required; otherwise nothing is
                // written and false is returned without a message.
                if (result.Reason > 0 && !string.IsNullOrEmpty(result.Comments))
                {
                    StringBuilder commonquery = new StringBuilder();
                    // Batch order: current stock effects and stock ledger rows for the edited id
                    // are removed first, then the update query runs, and the stock update for the
                    // same id runs last.
                    commonquery.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    commonquery.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    commonquery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, result));
                    commonquery.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    var savingFlag = new GetDataBaseResultHelper().TransactionUpdateProcess(commonquery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // As in SaveProcess, an empty result means success; any other text shows the
                    // error.
                    if (string.IsNullOrEmpty(savingFlag))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This is to print the updated transaction
        /// </summary>
        /// <returns></returns>
        public override int UpdatePrintTransaction()
        {
            // Same path as UpdateTransaction, except that the voucher is printed before the
            // refresh.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess ftPrintProcess = new LandevelTransPrintProcess();
                ftPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Delete/Cancel Transaction
        /// <summary>
        /// This is to base cancel transaction via process
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel uses the combined functionality list built in the constructor.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// This is to delete transaction via process
        /// </summary>
        /// <returns></returns>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// Delete transaction process
        /// </summary>
        /// <param name="screenFunctionalityList"></param>
        /// <returns></returns>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] defTask = null;
            FTransDeleteHelper ftDeleteHelper = new FTransDeleteHelper();
            // The helper receives the header FromId as text and writes the chosen id into
            // _viewModel._transId through the out parameter.
            V2DeleteTransWindow result = ftDeleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.FromId.ToString())
                    .ToString(), FMData, out _viewModel._transId, showWindow);
            // An id of 0 or less means nothing was chosen; 0 is returned and no query is built.
            if (_viewModel._transId > 0)
            {
                StringBuilder addedquery = new StringBuilder();
                // The stock reversal query goes to DeleteMechanism as extra SQL; defTask stays
                // null.
                addedquery.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return ftDeleteHelper.DeleteMechanism(this, defTask, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.FromId.ToString()).ToString(), screenFunctionalityList, addedquery.ToString(), result, showWindow);
            }
            return 0;
        }
        #endregion Delete/Cancel Transaction

        #region Edit Transaction
        /// <summary>
        /// This is to edit the transaction
        /// </summary>
        /// <returns></returns>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The base edit runs first; pending ids for header and body are filled only when an
            // edit id above 0 is set.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion Edit Transaction

        #endregion Base Transaction Data

        #endregion Base Transaction Design
    }

}
