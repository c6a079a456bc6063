/*
 * Drives a sales order entry screen built on AccERPSalesMasterTransaction, with its rule set
 * chosen by the base menu item id when one is given. A single functionality list, built in the
 * constructor, is handed to validation, query building and the shared cancel, delete and edit
 * processes. Save and update each validate first, then pass query text to GetDataBaseResultHelper
 * and treat an empty response as success. Successful saves clear the form and successful updates
 * refresh it; the print variants print before that reset. A menu row deletion cascades to body
 * rows sharing its REFRNO.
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
    public class AccERPSalesOrdersUC : AccERPSalesMasterTransaction
    {
        #region Declarations
        /// <summary>
        /// Screen rule list assigned once in the constructor and read by validation, query
        /// building, cancel, delete and edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region Constructor
        public AccERPSalesOrdersUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // A positive BaseMenuItemId overrides the screen's own id for choosing the design. For
            // example, MenuItemId 50 with BaseMenuItemId 12 gives 12, while BaseMenuItemId 0 keeps
            // 50.
            int transModuleMenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
                transModuleMenuItemId = fmData.BaseMenuItemId;
            // SODesign entries lead the list and any configured entries are appended after them; a
            // null configured list leaves the design entries alone.
            screenFunctionalityList = new SODesign(this, transModuleMenuItemId).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Tab-key navigation within the tab control is set to None, so Tab does not cycle
            // focus through its elements.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region Base Method Overrides
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            // The product or alias field receives focus after the base Loaded work has run.
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
        }
        #endregion

        #region Validation
        public override bool ValidTransaction()
        {
            // Four checks run in sequence and stop at the first false: base, financial accounts,
            // inventory postings and pending set-off postings. All four must pass for the
            // transaction to be valid.
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                return true;
            else
                return false;
        }
        #endregion

        #region Save Process
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save, but 1 is returned either way.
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
                // Only an empty, non-null string counts as saved. Null (the trans id check failed)
                // and error text both lead to the same information message.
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
            // The query is built ahead of the trans id check and is discarded if that check fails.
            string activeTransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new();
                sb.AppendLine(activeTransQuery);
                // One call sends the query with the trans id, the menu item id and the voucher
                // method. An empty reply is logged as success; other text is logged as the error
                // and returned to the caller.
                string response = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);

                if (string.IsNullOrEmpty(response)) Log.WriteLog("Transaction is saved successfully.");
                else Log.WriteLog("Transaction is saved unsuccessfully. Error: " + response);

                return response;
            }
            // Returning null marks that no save was attempted, which SaveProcess treats as a
            // failure.
            return null;
        }
        #endregion

        #region Save and Print Process
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs both a successful save and a passing trans id check, and only then is
            // the form cleared. The result is true regardless.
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
            // A refresh follows only a successful update; 0 is returned in all cases.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Ordered gate that stops at the first failure: there must be an edited id above zero,
            // validation must pass, and the edit process must accept the transaction for its edit
            // category.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper uHel = new();
                V2UpdateTransWindow uWin = uHel.UpdateTransactionReasonProcess();
                // Without a positive reason and some comment text the method returns false
                // silently, and nothing is written.
                if (uWin.Reason > 0 && string.IsNullOrEmpty(uWin.Comments) == false)
                {
                    StringBuilder sb = new();
                    // Deleting the stock ledger data for the edited id is placed before the
                    // prepared update query in the same batch, and the batch is sent in a single
                    // update call.
                    sb.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uWin));
                    string response = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // An empty response marks success and triggers the after-update message; any
                    // other text is logged and answered with a generic prompt.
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
                // The print runs only after a successful update and before the screen refresh.
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region Cancel Transaction
        public override int CancelTransaction(bool showWindow)
        {
            // The base cancel process uses the screen's functionality list; its outcome does not
            // affect the 0 returned.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Delete Transaction
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion likewise runs through the base process with the functionality list and
            // always returns 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Edit Transaction
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending id filling is skipped unless the base edit produced an edited transaction id
            // above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

        #region MenuItemClick
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // A null result from the base handler means no row was deleted, and then no related
            // rows are touched.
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
                    // Gathers the body rows sharing the deleted row's REFRNO. For example, a
                    // deleted row with REFRNO 2 causes all rows with REFRNO 2 to be removed, and
                    // other values are kept.
                    FTransDynamicData[] fTransD = bodyData.Where(x => x.GetIntTValue(FCols.REFRNO.ToString()).Equals(refRno)).ToArray();
                    if (fTransD is not null && fTransD.Count() > 0)
                    {
                        // The matches are already materialized with ToArray, so each Remove
                        // changes bodyData without affecting the array being looped over.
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
