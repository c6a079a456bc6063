/*
 * Runs the vehicle-transfer screen of the showroom purchase transactions: save, print, update,
 * cancel, delete and edit of a transfer between two bins. The constructor builds one list of
 * screen functionality, which is then passed to every validation, query-building and helper call.
 * Save and update both run ValidTransaction first, then send one batch of query text in which the
 * stock-ledger and current-stock queries sit next to the transaction query. Cancel and delete both
 * pass through the chassis check in DeleteTransactionValidationForVehicleTransfersChassisNo before
 * the shared helpers run.
 */
using CalveRel.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using PelbeRio.ShowRoom.SRDesigns;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using FI_SessionLib.Constants;
using System.Windows.Controls;
using PelbeRio.ShowRoom.SRMasterTransaction;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VehicleTransfersUC : ShowRoomPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design's default functionality, followed by any entries from the screen
        /// configuration. The same list goes to validation, save queries, update queries, cancel,
        /// delete and the edit fill.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        public AutoSR_VehicleTransfersUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;

            #region Default functinalities
            // The design object reads _configData, so it must already be filled by the time this
            // runs. Its list comes first, and configured entries are appended after it only when
            // the configuration supplies a list.
            screenFunctionalityList = new AutoSR_VTDesign(this, FMData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus through the tab
            // control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            #endregion
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        public override bool ValidTransaction()
        {
            // The && chain short-circuits. The base checks run first, then the bin check, then the
            // financial, inventory and pending-setoff checks, and the first false stops the rest
            // from running.
            if (base.ValidTransaction())
            {
                if (BinValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }
        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save succeeded. The form is cleared only after a
            // successful save.
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
            }
            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            // The common transaction query is built first. The current-stock query for the same
            // trans id is appended to it, so both reach TransactionSaveProcess in one batch.
            // Returns null when CheckTransId rejects the id.
            string queryRes = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queryResult = new StringBuilder();
                queryResult.AppendLine(queryRes);

                queryResult.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(queryResult.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string objString = SavingTransaction(voucherMethod);

                // Only an empty string counts as success. A null (the trans id check failed) or
                // any returned text shows the warning instead.
                if (objString != null && string.IsNullOrEmpty(objString))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                this._msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }
        private bool BinValidation()
        {
            // Compares the Ids of the from-bin and to-bin header values. For example, 5 and 5 are
            // equal, so the warning is shown and validation fails; 5 and 7 pass.
            if (_configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id != _configData._headerData.GetCMDTValue(AutoSR_TransCols.ToBinId.ToString()).Id)
            {
                return true;
            }
            this._msgh.MessageBox(MessageType.Warning, "FromBin and ToBin should not be equal.");
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing trans-id/voucher check. The method
            // returns true in every case.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            // Returns 0 whatever the outcome. The screen is refreshed only after a successful
            // update.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Each guard must pass in turn: an edit id above zero, validation, the
            // reference-transaction check, and a reason window with a positive reason and
            // non-empty comments. Any failure falls through to false without a message, except a
            // failed database result.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    bool refTransactionsCheck = new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery);
                    if (refTransactionsCheck)
                    {
                        V2UpdateTransWindow reasonWindow = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                        if (reasonWindow.Reason > 0 && !String.IsNullOrEmpty(reasonWindow.Comments))
                        {
                            // The batch order is: the two stock queries for the existing id, then
                            // the prepared update, then the current-stock query. All of them go to
                            // TransactionUpdateProcess as one text.
                            StringBuilder queryResult = new StringBuilder();

                            #region ToDeleteStockLedgerTable

                            queryResult.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                            queryResult.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                            #endregion
                            queryResult.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId,
                                screenFunctionalityList, FMData, reasonWindow));

                            #region Call Event For Current Balance in database
                            queryResult.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                            #endregion

                            string res = new GetDataBaseResultHelper().TransactionUpdateProcess(queryResult.ToString(),
                                _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                            // An empty result means the update succeeded.
                            if (string.IsNullOrEmpty(res))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            this._msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // Prints only after a successful update, then refreshes the screen.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            string[] refTransactions = null;
            FTransCancelHelper helper = new FTransCancelHelper();
            // The helper sets _viewModel._transId through the out parameter. Only a positive id
            // goes on to the chassis check; refTransactions stays null.
            V2CancelTransWindow cancelWindow = helper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (DeleteTransactionValidationForVehicleTransfersChassisNo(_viewModel._transId))
                {
                    // The stock query for this id goes into CancelMechanism together with the
                    // reason and details chosen in the cancel window.
                    return helper.CancelMechanism(this, refTransactions, _configData,
                       _viewModel._transId, cancelWindow.VoucherSeries, cancelWindow.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), screenFunctionalityList,
                       _asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId), cancelWindow.Reason, cancelWindow.Details, showWindow);
                }
                this._msgh.MessageBox(MessageType.Information, "Chassis No executed. You can not delete the transaction.");
            }
            return 0;

        }
        public override int DeleteTransaction(bool showWindow)
        {
            // Passes the field list on. Returns 0 whatever DeleteTransactionProcess returns.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] refTransactions = null;
            FTransDeleteHelper helper = new FTransDeleteHelper();
            // The id comes back through the out parameter, as in CancelTransaction. A non-positive
            // id skips everything and returns 0.
            V2DeleteTransWindow deleteWindow = helper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (DeleteTransactionValidationForVehicleTransfersChassisNo(_viewModel._transId))
                {
                    StringBuilder queryResult = new StringBuilder();
                    // The stock query for the deleted id is the only extra query handed to
                    // DeleteMechanism.
                    queryResult.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                    return helper.DeleteMechanism(this, refTransactions, _configData,
                     _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.BillNo.ToString()).ToString(), screenFunctionalityList,
                     queryResult.ToString(), deleteWindow, showWindow);
                }
                this._msgh.MessageBox(MessageType.Information, "Chassis No executed. You can not delete the transaction.");
            }
            return 0;
        }
        public bool DeleteTransactionValidationForVehicleTransfersChassisNo(long transId)
        {
            // First collects each chassis id in this transaction's stock-ledger rows, then reads
            // the linked to-bin id for the transaction. It selects 1 if any other transaction has
            // an output quantity above zero from that bin for one of those chassis ids, otherwise
            // 0.
            string query = string.Format(" select ChassisNoId as Barcode, SUM(InputQty) as InputQty, SUM(OutputQty) as OutputQty \r\n into #temp From dbo.FI_Trans_ASM_StockLedger where TransId = {0} and ChassisNoId > 0 group by ChassisNoId\r\n declare @toBinId bigint set @toBinId = (select LinkedId from dbo.FLinkedData where TransId = {1})\r\n if exists(select ChassisNoId from dbo.FI_Trans_ASM_StockLedger where OutputQty > 0 and BinId = @toBinId\r\n and ChassisNoId in (Select Barcode from dbo.#temp ) and TransId not in({2}))\r\n select 1 else select 0 \r\n drop table #temp", transId, transId, transId);
            string dataBaseResult = new GetDataBaseResultHelper().GetResultFromDB(query);
            // Only the exact text "1" blocks the cancel or delete. "0" or any other result lets it
            // proceed.
            if (dataBaseResult.Equals("1"))
            {
                return false;
            }
            return true;
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The pending ids are filled only when the base edit loaded a transaction, that is,
            // when the edit id is above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }

}
