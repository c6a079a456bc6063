/*
 * Runs one showroom sales transaction screen through save, print, update, delete and edit,
 * extending ShowRoomMasterTransaction with current-stock queries. The constructor sets the
 * stock-release header flag and builds screenFunctionalityList from AutoSR_VDRDesignUC, adding
 * rows already on the config. Saves append a current-stock updation query to the view model's
 * query. Updates wrap the prepared update query between stock and ledger queries for the same edit
 * id. Deletes hand a delete-time stock query to the delete helper. Save and update succeed only
 * when GetDataBaseResultHelper returns an empty string.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;


using CalroVio;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using PelbeRio.ShowRoom.SRMasterTransaction;
using System.Text;
using CalroVio.Enums;

namespace PelbeRio.ShowRoom.SRSales
{
    public class AutoSR_VehicleDeliveryReturnsUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Set once in the constructor and reused by validation, query building, delete and edit
        /// filling, so those calls depend on it existing.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// The header flag is written first. The design rows come next, with any rows from the
        /// config appended after them, and tab navigation on the config's tab control is switched
        /// off at the end.
        /// </summary>
        public AutoSR_VehicleDeliveryReturnsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            SetOSValue();
            screenFunctionalityList = new AutoSR_VDRDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// BaseMenuItemId replaces MenuItemId when it is above zero; for example, MenuItemId 60
        /// with BaseMenuItemId 9 compares 9. ShowRoomStockRelease is true only when the compared id
        /// is the own-stock tax invoice item.
        /// </summary>
        private void SetOSValue()
        {
            int itemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                itemId = FMData.BaseMenuItemId;
            }
            if (itemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.AutoSR_Sales_OwnStock_TaxInvoice)))
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.ShowRoomStockRelease.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.ShowRoomStockRelease.ToString(), false);
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #region virtual methods define here
        #region Save Transaction
        /// <summary>
        /// Runs the base, financial accounts, inventory postings and pending set-off postings
        /// checks in order. Any failure returns false without running the remaining checks.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                        {
                            return true;
                        }
                    }

                }

            }
            return false;
        }
        /// <summary>
        /// Clears the screen only when SaveProcess reports success. GWindowId is returned either
        /// way.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return GWindowId;
        }
        /// <summary>
        /// The view model builds the common query from the config, the menu data and the
        /// functionality list. SaveMechanism then adds the stock query and saves.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// A rejected _transId returns null, and nothing is sent. For an accepted id, the save
        /// query and that id's current-stock updation query are joined line by line and sent in one
        /// TransactionSaveProcess call. The call's result is returned and is empty on success.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder Query = new StringBuilder();
                Query.AppendLine(query);
                Query.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                string result = new GetDataBaseResultHelper().TransactionSaveProcess(Query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                string.IsNullOrEmpty(result);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Failed validation returns false with no message here. A non-null empty result runs
        /// UpdateRRP and the after-save message. A null or non-empty result shows the warning and
        /// returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);
                if (result !=null)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.UpdateRRP(_configData);
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);

                        return true;
                    }
                }
                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }
        #endregion

        #region Print Transaction
        /// <summary>
        /// Prints and then clears only after a successful save that CheckTransIdBeforePrint
        /// accepts. Every path returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {

                    LandevelTransPrintProcess PrintProcess = new LandevelTransPrintProcess();
                    PrintProcess.PrintTransactionProcess(FMData, _configData, GWindowId);
                    TransClearProcess();

                }
            }
            return true;
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();

        }
        #endregion

        #region Update Transaction
        /// <summary>
        /// Refreshes only on a successful update, and always returns 0.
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
        /// Short-circuiting means validation runs only when the edit id is above zero. A Reason
        /// above zero and non-empty Comments are both needed before the batch is sent. A non-empty
        /// database result shows the warning and returns false.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess editProcess = new LandevelTransEditProcess();
                if (editProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper edithelper = new FTransUpdateHelper();
                    V2UpdateTransWindow window = edithelper.UpdateTransactionReasonProcess();
                    if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                    {
                        // The batch for the edit id is assembled in this order: the delete-time
                        // current-stock query, removal of its stock ledger rows, the prepared
                        // update, and then the current-stock updation query. The order matches
                        // SaveMechanism, where the updation query also follows the transaction
                        // query. The whole batch goes to TransactionUpdateProcess as one string.
                        StringBuilder query = new StringBuilder();
                        query.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        query.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        query.AppendLine(editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window));
                        query.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        string result = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);

                            return true;
                        }
                        _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// On a successful update the transaction is printed and refreshed instead of cleared. The
        /// return value is 0 in every case.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess PrintProcess = new LandevelTransPrintProcess();
                PrintProcess.PrintTransactionProcess(FMData, _configData, GWindowId);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Delete Transaction
        /// <summary>
        /// Forwards to the override below with this class's list, ignores its result and returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// _viewModel._transId is overwritten through the delete helper's out parameter, so the
        /// view model's id changes on every call. An id not above zero means nothing is deleted and
        /// 0 is returned. Otherwise the delete-time current-stock query for that id goes to
        /// DeleteMechanism, together with the header's voucher series and a null voucherOuts, and
        /// its result is returned.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] voucherOuts = null;
            FTransDeleteHelper delHelper = new FTransDeleteHelper();
            V2DeleteTransWindow window = delHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(CalroVio.Enums.FCols.VoucherSeries.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return delHelper.DeleteMechanism(this, voucherOuts, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(CalroVio.Enums.FCols.VoucherSeries.ToString()).ToString(), screenFunctionalityList, query.ToString(), window, showWindow);

            }
            return 0;
        }
        #endregion

        #region Edit / Find Selected Transaction
        /// <summary>
        /// Returns the base class's answer for the given edit id unchanged.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }
        /// <summary>
        /// Calls the base edit first. Pending ids for header and body are filled only when that
        /// left an edit id above zero.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
               
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

            }
        }
        #endregion
        #endregion

    }
}
