/*
 * Runs a vehicle receipts voucher screen on top of ShowRoomPurchaseMasterTransaction. The
 * constructor builds one screen functionality list, and the validation, save, update, cancel and
 * delete paths pass it on. Save sends the voucher query and a current-stock update as one batch.
 * Update reverses stock, clears the stock ledger rows, applies the voucher update and then posts
 * stock again. _viewModel._transId is read by save and print and overwritten by the delete window.
 * _configData._editTransDetails._EditTransId drives update and edit. Validation adds an import
 * chassis check to the shared checks.
 */
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace PelbeRio.ShowRoom.SRPurchase
{
    internal class AutoSR_VReceiptsUC : ShowRoomPurchaseMasterTransaction
    {
        #region Public Variables

        /// <summary>
        /// Design class entries first, then any config entries; this one list is handed to every
        /// helper that needs screen functionality.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor
        public AutoSR_VReceiptsUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            this.FMData = fmData;
            // AutoSR_VReceiptsDesignUC supplies the starting list from _configData; config entries
            // are appended after it.
            screenFunctionalityList = new AutoSR_VReceiptsDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                // Skipped when the config list is null, which leaves the design list unchanged.
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops Tab from moving focus among the tab control's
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
        /// A plain pass-through to the base property.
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
        /// The checks stop at the first false result. The chassis check comes last and runs on a
        /// new Auto_SR_Helper created on each call, so it runs only if every earlier check passed.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && new PelbeRio.ShowRoom.SRHelper.Auto_SR_Helper().ImportChassisValidation(_configData)
                )
            {
                    return true;                
            }
            return false;
        }

        /// <summary>
        /// Always returns 1; success shows only in the screen being cleared.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // Built before the id check, so the query is produced even when the check then fails.
            string queryString = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder totalQuery = new StringBuilder();
                totalQuery.AppendLine(queryString);
                // Appended after the voucher query, so both go to the database in one save call
                // under the same id.
                totalQuery.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(totalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            // Returns null when the id check fails, not a message; SaveProcess still treats that
            // as a failed save.
            return null;
        }

        /// <summary>
        /// Public, and shared by SaveTransaction and PrintTransaction. It returns true only when
        /// validation passes and the save message is exactly empty.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // An empty message means success. Null or any other text shows a general prompt and
                // keeps the entries.
                string msgString = SavingTransaction(voucherMethod);
                if (msgString == string.Empty)
                {
                    // Reached only on an exact empty string; the caller clears the screen
                    // afterwards.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    // Reached for null as well as for any text, because the test above is an exact
                    // comparison with string.Empty.
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true whatever happens. A successful save followed by a failed id check leaves
        /// the saved entries on screen and prints nothing.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // The fixed argument 1 goes to the print process together with the menu item
                    // and config data.
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 0 in every case; the screen is refreshed only after a successful update.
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
        /// Stops before validation when the edit id is zero or less. A reason of zero or less, or
        /// empty comments, ends the method with false and no prompt from here.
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
                        // Order inside the batch: reverse current stock for the edited id, delete
                        // its stock ledger rows, apply the prepared update, then post current
                        // stock for the same id.
                        StringBuilder queryString = new StringBuilder();
                        queryString.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        queryString.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        queryString.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonResult));
                        queryString.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string msgString = new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(queryString.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        // Unlike SaveProcess, which tests for an exact empty string, a null
                        // message counts as success here.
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
        /// The print runs only after a successful update, and before the refresh.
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
        /// The cancel result is discarded, and this returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The list parameter shadows the field. The delete window sets _viewModel._transId through
        /// its out argument. A positive id sends a current-stock reversal query with the delete;
        /// otherwise the method returns 0 without deleting.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Passed on as null.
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
      
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Checked after the base edit; the pending-id fill runs only for a positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {                
                _fdh.FillPendingIdForHeaderAndBody(_configData,screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

    }
}
