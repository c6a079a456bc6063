/*
 * Runs an FMCG deliveries screen, FMCGDeliveriesUC, on top of FMCGSalesMasterTransaction, covering
 * save, print, update, delete, cancel, edit and body row removal. The constructor builds a
 * functionality list from FMCGDLDesign plus configured rows and hands it to the validators, query
 * builders and the delete and cancel helpers. Save and update run ValidTransaction, then
 * RefBillNoValidation, then send one batched SQL text of transaction and current-stock statements.
 * Delete and cancel each get a transaction id from a helper window and pass a current stock
 * reversal query to the matching mechanism. Removing a body row also removes the other rows
 * sharing its RefRNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Transactions.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BrasaVio.Transactions
{
    public class FMCGDeliveriesUC : FMCGSalesMasterTransaction
    {
        /// <summary>
        /// Design rows from FMCGDLDesign followed by any rows configured in _configData; filled in
        /// the constructor.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        private FMCGCurrentStockHelper _fmcgcsh;

        public FMCGDeliveriesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            var designClass = new FMCGDLDesign(this);
            screenFunctionalityList = designClass.Functionality(_configData);
            // Configured rows are appended after the design rows; when none are configured, the
            // design list is used alone.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops Tab presses from moving focus inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Three checks in order, stopping at the first failure. Unlike the returns screen, no
        /// pending balance quantity check runs here.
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
        /// Returns 1 whether or not the save succeeded; on success the screen is cleared.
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
        /// Runs in this order: ValidTransaction, then RefBillNoValidation, then the save. A failed
        /// Ref Bill Number check shows its own message and skips the save, and a failed validation
        /// returns false with no message from here.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (RefBillNoValidation())
                {
                    string logMes = SavingTransaction(voucherMethod);
                    // Only an empty string passes; null from a rejected transaction id and any
                    // non-empty message both show the critical message.
                    if (logMes != null && string.IsNullOrEmpty(logMes))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null without calling the database when CheckTransId rejects the current id.
        /// Otherwise the transaction statements and the current stock statement for the same id are
        /// joined line by line into one text for TransactionSaveProcess, and its message is
        /// returned.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string logMessege = null;
            var fCommandList = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(fCommandList);
                query.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));
                logMessege = new GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return logMessege;
        }

        /// <summary>
        /// Prints only after a successful save whose id, series and number pass
        /// CheckTransIdBeforePrint, with the HSN tax summary filled into _configData first. Returns
        /// true even when the save failed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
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
        /// The edit id and ValidTransaction sit in one condition, so failing either returns false
        /// without the Ref Bill Number message. Only a failed RefBillNoValidation shows that
        /// message. The reason must then have Reason above zero and non-empty Comments, or nothing
        /// is sent.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if(RefBillNoValidation())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        var reasonClass = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                        if (reasonClass.Reason > 0 && !string.IsNullOrEmpty(reasonClass.Comments))
                        {
                            StringBuilder query = new StringBuilder();

                            // One batch in this order, all built for the edited id: current stock
                            // reversal, stock ledger row deletion, the update statements, then
                            // current stock updation.
                            query.AppendLine(_fmcgcsh.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                            query.AppendLine(_fmcgcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                            query.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonClass));
                            query.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));


                            string logMessege = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // A null message also counts as success here, unlike in SaveProcess.
                            if (string.IsNullOrEmpty(logMessege))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                            }

                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints after a successful update without filling the HSN tax summary first, then
        /// refreshes; returns 0 in every case.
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
        /// Passes this class's functionality list to its own DeleteTransactionProcess override and
        /// returns that override's result.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// The delete helper writes the chosen transaction id into _viewModel._transId through its
        /// out parameter. An id of zero or less returns 0 and deletes nothing here. Otherwise a
        /// current stock reversal query from a new FMCGCurrentStockHelper goes to DeleteMechanism
        /// with the window result, and DeleteMechanism's value is returned.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] qryException = null;
            var delWin = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var qry = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransDeleteHelper().DeleteMechanism(this, qryException, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), screenFunctionalityList, qry, delWin, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// Cancels through CancelTransactionProcess with this class's list and returns 0 whatever
        /// the outcome.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The cancel helper window supplies the transaction id through the out parameter, plus the
        /// voucher series, voucher number, reason and details that CancelMechanism receives. An id
        /// of zero or less returns 0. Otherwise the same current stock reversal query used by
        /// delete is passed along, and CancelMechanism's result is returned.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] qryException = null;
            var cancelWin = new FTransCancelHelper().CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var qry = new FMCGCurrentStockHelper().FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return new FTransCancelHelper().CancelMechanism(this, qryException, _configData, _viewModel._transId, cancelWin.VoucherSeries, cancelWin.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), screenFunctionalityList, qry, cancelWin.Reason, cancelWin.Details, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// Pending ids for header and body are filled only after the base load and only when an
        /// edit id above zero is set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);   //Base Method Call
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        /// <summary>
        /// The base handler returns the row it removed, or null when none was removed. Only a
        /// non-null row triggers the RefRNo cleanup, and that same row is returned to the caller.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            FTransDynamicData deletedRow = base.MenuItemClick(sender);
            if (deletedRow != null)
            {
                RowDeleteProcess(deletedRow);
            }
            return deletedRow;
        }

        /// <summary>
        /// Removes every body row whose RefRNo equals the removed row's RefRNo. For example, a
        /// removed row with RefRNo 7 and body rows holding 7, 2 and 7 leaves only the row with 2.
        /// </summary>
        private void RowDeleteProcess(FTransDynamicData deletedRow)
        {
            if (deletedRow != null)
            {
                int refRno = deletedRow.GetIntTValue(FCols.RefRNo.ToString());
                BFD bFD = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodyData = _dexph.GetBodyDataSource(bFD);
                // An empty body source ends the method with nothing removed.
                if (bodyData.Count() > 0)
                {
                    // ToArray takes a snapshot of the matches, so removing them below does not
                    // change the sequence being looped over.
                    var data = bodyData.Where(x => x.GetIntTValue(FCols.RefRNo.ToString()).Equals(refRno)).ToArray();
                    if (data != null && data.Count() > 0)
                    {
                        for (int i = 0; i < data.Count(); i++)
                        {
                            bodyData.Remove(data[i]);
                        }
                    }
                }
            }
        }
    }
}
