/*
 * Runs a purchase-returns voucher screen on top of ShowRoomPurchaseMasterTransaction. The
 * constructor builds the screen functionality list once. The validation, save, update and delete
 * paths hand that list to the shared helpers. Save and update each send one query batch, with the
 * voucher query placed beside current-stock statements for the same transaction id.
 * _viewModel._transId is shared state: the save and print paths read it, and the delete path
 * overwrites it through the delete window's out parameter. Update and edit work from
 * _configData._editTransDetails._EditTransId. When that id is zero or less, update does nothing
 * and edit skips its pending-id fill.
 */
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRHelper;
using System.Text;
using System.Collections.Generic;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Windows.Input;
using PelbeRio.ShowRoom.SRMasterTransaction;
using CalroVio.Enums;

namespace PelbeRio.ShowRoom.SRPurchase
{
    internal class AutoSR_VPurchaseReturnsUC : ShowRoomPurchaseMasterTransaction
    {
        #region Public Variables

        /// <summary>
        /// Built in the constructor from the design class's entries, followed by any entries
        /// already on _configData. This is the list passed to the validators, query builders and
        /// cancel and delete helpers.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor
        public AutoSR_VPurchaseReturnsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            // The design class gets this control and the menu item, and its Functionality result
            // becomes the starting list. Config entries are appended after it, so the design
            // entries come first.
            screenFunctionalityList = new AutoSR_VehiclePRDesignUC(this, fmData).Functionality(_configData);
            // A null config list adds nothing, and the design list is kept as it is.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None turns off Tab navigation inside the tab control, so Tab
            // does not move focus among its children.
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
        /// Passes straight through to the base property for both get and set.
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

        /// <summary>
        /// The checks run left to right and stop at the first false result, so later checks never
        /// run after an earlier one fails. All five must pass, and the balance quantity check comes
        /// last and takes only _configData.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && _asmcsh.BalanceQtyValidation(_configData))
            {   
                    return true;                
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save went through; the only visible sign of success is that
        /// TransClearProcess clears the screen.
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
        /// The voucher query and the current stock update are sent as one batch in a single save
        /// call. Returns that call's message, or a message text when the transaction id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            // The voucher query is built first; the id check and the stock query then both use
            // _viewModel._transId.
            string queryString = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder totalQuery = new StringBuilder();
                totalQuery.AppendLine(queryString);
                // The stock statement is appended after the voucher query in the same batch and is
                // keyed to the same transaction id.
                totalQuery.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));

                // The save call's message is returned unchanged; SaveProcess reads null or empty
                // as success.
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(totalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Shared by SaveTransaction and PrintTransaction. Validation runs first, then the save,
        /// and the method returns true only when both succeed.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // An empty message counts as a successful save. Any text shows a general
                // prompt and leaves the entries on screen.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Reached only after a successful save, before the caller clears the screen.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // Shown only when the save call returned text; a failed validation returns
                    // false without reaching this prompt.
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true in every case. If the save succeeds but the transaction id check fails,
        /// nothing prints and the saved entries stay on screen.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // Prints with the menu item, the config data and the fixed argument 1, then
                    // clears the screen.
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 0 whatever happens; RefreshTransaction runs only after a successful update.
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
        /// Shared by UpdateTransaction and UpdatePrintTransaction. An edit id of zero or less stops
        /// the method before validation runs. After the pre-update check, the reason must be a
        /// positive number with non-empty comments; otherwise the method returns false without a
        /// prompt.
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
                        // One batch in this order: take the edited voucher back out of current
                        // stock, clear its stock ledger rows, apply the voucher update, then post
                        // current stock again for the same id.
                        StringBuilder queryString = new StringBuilder();
                        queryString.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        queryString.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        queryString.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonResult));
                        queryString.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        // A null or empty message from the update call counts as success.
                        string msgString = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(queryString.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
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
        /// Prints only after a successful update, then refreshes; returns 0 either way.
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
        /// Returns false for every row without looking at rowData.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            return false;
        }
        /// <summary>
        /// Unlike the save, update and delete handlers in this class, this one passes on the cancel
        /// process result instead of a fixed value.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            return CancelTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// The delete result is dropped, and this always returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The parameter hides the field of the same name, so the list passed in is the one used.
        /// The delete window helper writes the chosen id into _viewModel._transId. Only a positive
        /// id goes on to DeleteMechanism, together with a current-stock reversal query for that id;
        /// zero or less returns 0.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Passed to DeleteMechanism as null.
            string[] withoutTranIds = null;
            var deleteWindow = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VoucherTypeAbbr.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder queryString = new StringBuilder();
                queryString.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return new FTransDeleteHelper().DeleteMechanism(this, withoutTranIds, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VoucherTypeAbbr.ToString()).ToString()
                    , screenFunctionalityList, queryString.ToString(), deleteWindow, showWindow);
            }
            return 0;
        }
        /// <summary>
        /// Only forwards to the base method.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<CalveRel.Constants.TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The edit id is read after the base edit has run; pending ids for header and body are
            // filled only when that id is positive.
            if (_configData._editTransDetails._EditTransId > 0)
            {                
                _fdh.FillPendingIdForHeaderAndBody(_configData,screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

    }
}
