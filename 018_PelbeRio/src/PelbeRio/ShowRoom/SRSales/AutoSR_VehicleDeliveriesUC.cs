/*
 * Manages one showroom sales transaction screen, on top of ShowRoomMasterTransaction, and keeps
 * current stock in step with saves, updates and deletes. The constructor sets the stock-release
 * header flag and builds screenFunctionalityList from AutoSR_VDDesignUC plus any rows the config
 * holds. SaveMechanism appends a current-stock updation query after the save query. UpdateProcess
 * assembles a four-part batch around the update query, and the overridden DeleteTransactionProcess
 * passes a delete-time stock query to the delete helper. The helper results decide success: an
 * empty string for save and update, and the helper's return value for delete.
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
    public class AutoSR_VehicleDeliveriesUC : ShowRoomMasterTransaction
    {
        /// <summary>
        /// Built once by the constructor and passed to validation, query building, delete and edit
        /// filling, so it has to be set before those run.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// SetOSValue runs before the design class builds the list. The config's own rows are
        /// appended after the design rows, and tab navigation on the config's tab control is then
        /// turned off.
        /// </summary>
        public AutoSR_VehicleDeliveriesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            SetOSValue();
            screenFunctionalityList = new AutoSR_VDDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// Uses BaseMenuItemId when it is above zero, otherwise MenuItemId; for example, MenuItemId
        /// 30 with BaseMenuItemId 0 compares 30. ShowRoomStockRelease is true only when that id
        /// equals the own-stock tax invoice item.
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
        /// Base, financial accounts, inventory postings and pending set-off postings are checked in
        /// that order, stopping at the first failure. The method returns true only when all four
        /// pass.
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
        /// TransClearProcess runs only after a successful save, and GWindowId is returned in both
        /// cases.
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
        /// Builds the common transaction query and passes it to SaveMechanism, which adds the stock
        /// query and performs the save.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null when CheckTransId rejects the current _transId. Otherwise the save query
        /// and the current-stock updation query for the same id are joined line by line into one
        /// string. That string goes to a single TransactionSaveProcess call, whose result is
        /// returned and is empty on success.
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
        /// Returns false with no message here on failed validation. A non-null empty save result
        /// runs UpdateRRP and the after-save message. A null or non-empty result shows the warning.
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
        /// Prints and clears only after a successful save and an accepted CheckTransIdBeforePrint.
        /// It returns true on every path.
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
        /// Refreshes only after UpdateProcess succeeds, and returns 0 in every case.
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
        /// Needs an edit id above zero first, since &amp;&amp; skips validation otherwise. The
        /// reason window must return a Reason above zero and non-empty Comments. A non-empty
        /// database result shows the warning; earlier failures return false without a message from
        /// this method.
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
                        // The batch is built in a fixed order, all for the edit id: the
                        // delete-time current-stock query, the query removing its stock ledger
                        // rows, the prepared update, and then the current-stock updation query.
                        // The updation query follows the transaction query here, just as it does
                        // in SaveMechanism. All four lines go to TransactionUpdateProcess as one
                        // string.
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
        /// After a successful update the transaction is printed and then refreshed, not cleared. It
        /// returns 0 either way.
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
        /// Calls the override below with the class's own list. Its result is dropped and 0 is
        /// returned.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The delete helper writes the chosen id into _viewModel._transId through its out
        /// parameter, so the view model's id changes with every call. When that id is not above
        /// zero nothing is deleted and 0 is returned. Otherwise the delete-time current-stock query
        /// for that id is passed, together with the voucher series read twice from the header, to
        /// DeleteMechanism, and its result is returned. voucherOuts is passed as null.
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
        /// Passes the edit id straight to the base check and returns its answer.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }
        /// <summary>
        /// Runs the base edit, then fills pending ids for header and body only when an edit id
        /// above zero was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // for fill IDS 

                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);

            }
        }
        #endregion
        #endregion
    }
}
