/*
 * Runs a vehicle returns voucher screen on top of ShowRoomPurchaseMasterTransaction, with its list
 * of screen functionality coming from AutoSR_VReceiptsRDesignUC. Validation uses only the base and
 * the three shared posting checks. Save sends the voucher query and a current-stock update
 * together, and update runs a four-step stock and ledger batch for the edited id. Cancel and
 * delete each take a transaction id from their window helper into _viewModel._transId. For a
 * positive id they pass a current-stock reversal query, built by a new AutoSR_CurrentStockHelper,
 * to the matching cancel or delete mechanism.
 */
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_TransDesigner.OtherWindows;
using System.Windows.Input;
using System.Text;
using System.Windows;
using System.Collections.Generic;
using FI_SessionLib.Constants;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;

namespace PelbeRio.ShowRoom.SRPurchase
{
    internal class AutoSR_VReturnsUC : ShowRoomPurchaseMasterTransaction
    {
        #region Public Variables

        /// <summary>
        /// Filled once in the constructor, design entries first and then config entries, and shared
        /// by every override below.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor
        public AutoSR_VReturnsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            // Uses AutoSR_VReceiptsRDesignUC as the source of the starting list.
            screenFunctionalityList = new AutoSR_VReceiptsRDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                // A null config list is skipped and leaves only the design entries.
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, Tab does not move focus among the tab control's
            // children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
      
        #endregion

        #region BaseTransaction Event

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {

            base.BaseTransaction_Loaded(sender, e);

        }

        #endregion

        #region Override properties and Override Methods

        /// <summary>
        /// Reads and writes the base value unchanged.
        /// </summary>
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }

        public override bool ValidTransaction()
        {
            // Four checks with short-circuit evaluation; the first false result ends validation,
            // and there is no quantity or chassis check here.
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                )
            {
                return true;                
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether the save succeeded or not; only a successful save clears the screen.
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
        /// The voucher query and the current stock update are sent together in one save call for
        /// the same transaction id. Returns a message when the transaction id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The voucher query is built first; the id check and the stock statement both use
            // _viewModel._transId.
            string queryString = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder totalQuery = new StringBuilder();
                totalQuery.AppendLine(queryString);
                totalQuery.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                // The returned message goes straight back to SaveProcess, where null or empty
                // means success.
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(totalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Public, and used by both SaveTransaction and PrintTransaction. Validation has to pass
        /// before anything is saved.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // An empty message is read as success. Any text shows a general prompt and
                // keeps the entries.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Runs after a successful save and before the caller clears the screen.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // Only a save call that returned text reaches this prompt; a failed validation
                    // returns false without it.
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true in every case. A saved voucher whose id check fails stays on screen and is
        /// not printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // Prints with the fixed argument 1, then clears the screen.
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 0 regardless of outcome; RefreshTransaction follows only a successful update.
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
        /// Needs a positive edit id, a passing validation and the pre-update check. The reason must
        /// be a positive number with non-empty comments; if any of these fails, the method returns
        /// false without a prompt from here.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var reasonResult = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                    if (reasonResult.Reason > 0 && !string.IsNullOrEmpty(reasonResult.Comments))
                    {
                        // Batch order: current stock is reversed for the edited id, its stock
                        // ledger rows are deleted, the update query is applied, and current stock
                        // is posted again for that id.
                        StringBuilder queryString = new StringBuilder();
                        queryString.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        queryString.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        queryString.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonResult));
                        queryString.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string msgString = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(queryString.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // A null or empty message counts as a successful update.
                        if (string.IsNullOrEmpty(msgString))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints and refreshes only after UpdateProcess returns true, and returns 0 either way.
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
        /// <summary>
        /// Calls the override below and drops its result.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The parameter shadows the field. The cancel window helper writes the chosen id into
        /// _viewModel._transId. For a positive id, CancelMechanism receives a current-stock
        /// reversal query plus the voucher series, number, reason and details taken from the cancel
        /// window. Zero or less returns 0 without cancelling.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Passed to CancelMechanism as null.
            string[] withoutTranIds = null;
            var cancelWindow = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherTypeAbbr.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // Built by a new AutoSR_CurrentStockHelper rather than the inherited _asmcsh.
                string queryString = new AutoSR_CurrentStockHelper().ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId);                
                return new FTransCancelHelper().CancelMechanism(this, withoutTranIds, _configData, _viewModel._transId, cancelWindow.VoucherSeries, cancelWindow.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VoucherTypeAbbr.ToString()).ToString()
                    , screenFunctionalityList, queryString, cancelWindow.Reason, cancelWindow.Details, showWindow);

            }
            return 0;
        }

        /// <summary>
        /// Discards the delete result and returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete window sets _viewModel._transId. Only a positive id reaches DeleteMechanism,
        /// together with a current-stock reversal query for that id built by a new
        /// AutoSR_CurrentStockHelper.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] withoutTranIds = null;
            var deleteWindow = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherTypeAbbr.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string queryString = new AutoSR_CurrentStockHelper().ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransDeleteHelper().DeleteMechanism(this, withoutTranIds, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherTypeAbbr.ToString()).ToString()
                    , screenFunctionalityList, queryString, deleteWindow, showWindow);

            }
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Read after the base edit has run; header and body pending ids are filled only for a
            // positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {                
                _fdh.FillPendingIdForHeaderAndBody(_configData,screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

    }
}
