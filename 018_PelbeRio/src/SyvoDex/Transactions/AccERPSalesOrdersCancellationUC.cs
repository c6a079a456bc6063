/*
 * Drives a sales order cancellation entry screen built on AccERPSalesMasterTransaction. The
 * constructor builds the screen functionality list once, and validation, query building, cancel,
 * delete and edit calls all receive that list. Saving and updating both run ValidTransaction
 * first, then send the built query text to GetDataBaseResultHelper, where an empty response means
 * success and any other text is logged as the error. Save paths clear the form afterwards and
 * update paths refresh it; the print variants print between the write and that reset. Deleting a
 * body row through the menu also drops the other body rows that carry the same REFRNO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public class AccERPSalesOrdersCancellationUC : AccERPSalesMasterTransaction
    {
        #region Declarations
        /// <summary>
        /// Functionality rules for this screen, assigned only in the constructor and then passed to
        /// the validators, the query builders, cancel, delete and pending-id filling.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor
        public AccERPSalesOrdersCancellationUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // Design entries from SOCDesign come first and any entries already held in _configData
            // are appended after them; a null configured list adds nothing.
            screenFunctionalityList = new SOCDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Tab-key navigation inside the tab control is set to None, so pressing Tab does not
            // move focus among its elements.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region Base Method Overrides
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            // Focus moves to the product or alias field only after the base load handler has
            // finished.
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }
        #endregion

        #region Validation
        public override bool ValidTransaction()
        {
            // The checks short-circuit in order: base, financial accounts, inventory postings,
            // pending set-off postings, then pending balance quantity for the
            // SalesOrderCancellation menu id. The first false skips the remaining checks and fails
            // the whole result.
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesOrderCancellation)))
                return true;
            else
                return false;
        }
        #endregion

        #region Save Process
        public override int SaveTransaction(int voucherMethod)
        {
            // The method returns 1 whether or not the save worked; only a successful save clears
            // the entered transaction.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string response = SavingTransaction(voucherMethod);
                // Success needs an exact empty string. Null means the trans id check in
                // SavingTransaction failed and nothing was sent, and non-empty text is a database
                // error; both cases show the same information message.
                if (response is not null && string.IsNullOrEmpty(response))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
            }
            return false;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query text is built before the trans id check, so it is produced even
            // when the check fails and nothing is sent.
            string activeTransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new();
                sb.AppendLine(activeTransQuery);
                // The query is sent together with the trans id, the menu item id and the voucher
                // method. The response is empty on success; otherwise it holds the error text that
                // is logged and returned.
                string response = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);

                if (string.IsNullOrEmpty(response)) Log.WriteLog("Transaction is saved successfully.");
                else Log.WriteLog("Transaction is saved unsuccessfully. Error: " + response);

                return response;
            }
            // Null lets SaveProcess tell "not sent" apart from the empty success response.
            return null;
        }
        #endregion

        #region Save and Print Process
        public override bool PrintTransaction(int voucherMethod)
        {
            // The trans id check runs only after a successful save. Printing and clearing happen
            // only when both pass, yet the method returns true in every case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                TransClearProcess();
            }
            return true;
        }
        #endregion

        #region Update Process
        public override int UpdateTransaction()
        {
            // The method returns 0 in every case; the screen is refreshed only after a successful
            // update.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // An update needs an edited transaction id above zero, a passing ValidTransaction and
            // the edit process check. These are evaluated in that order and stop at the first
            // failure.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper uHel = new();
                V2UpdateTransWindow uWin = uHel.UpdateTransactionReasonProcess();
                // The reason window must yield a reason above zero and non-empty comments;
                // otherwise the update ends false with no message shown.
                if (uWin.Reason > 0 && string.IsNullOrEmpty(uWin.Comments) == false)
                {
                    StringBuilder sb = new();
                    // The stock ledger deletion for the edited id comes first in the batch, ahead
                    // of the update statements, and both are sent in one TransactionUpdateProcess
                    // call.
                    sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uWin));
                    string response = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // As with saving, an empty response means success; otherwise the error is
                    // logged and the user sees a generic message.
                    if (string.IsNullOrEmpty(response))
                    {
                        Log.WriteLog("Transaction is updated successfully.");
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        Log.WriteLog("Transaction is updated unsuccessfully. Error: " + response);
                        _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }

                }
            }
            return false;
        }
        #endregion

        #region Update and Print Process
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // Printing runs after the update succeeds and before the refresh.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel Transaction
        public override int CancelTransaction(bool showWindow)
        {
            // The shared cancel process gets the screen functionality list; 0 is returned whatever
            // that process does.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Delete Transaction
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Edit Transaction
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled only when the base edit has left an
            // edited transaction id above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #region MenuItemClick
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // The base handler returns the deleted row, or null when no row was deleted; only a
            // real deletion triggers the related-row cleanup.
            FTransDynamicData deletedRow = base.MenuItemClick(sender);
            if (deletedRow is not null)
                RowDeleteProcess(deletedRow);
            return deletedRow;
        }
        #endregion

        #region RowDeleteProcess
        void RowDeleteProcess(FTransDynamicData deletedRow)
        {
            if (deletedRow is not null)
            {
                int refRno = deletedRow.GetIntTValue(FCols.REFRNO.ToString());
                BFD bodyBfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodyData = _dexph.GetBodyDataSource(bodyBfd);
                if (bodyData.Count() > 0)
                {
                    // This collects every body row whose REFRNO equals the deleted row's value.
                    // For example, deleting a row with REFRNO 4 removes all rows with REFRNO 4,
                    // while rows with REFRNO 5 stay.
                    FTransDynamicData[] fTransD = bodyData.Where(x => x.GetIntTValue(FCols.REFRNO.ToString()).Equals(refRno)).ToArray();
                    if (fTransD is not null && fTransD.Count() > 0)
                    {
                        // The matches are already copied into an array, so removing them from
                        // bodyData does not change the sequence being looped over.
                        for (int i = 0; i < fTransD.Count(); i++)
                        {
                            bodyData.Remove(fTransD[i]);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
