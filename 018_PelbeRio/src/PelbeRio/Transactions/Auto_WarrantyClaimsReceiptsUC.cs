/*
 * Runs the warranty claims receipt transaction screen on AutoMasterTransaction. It follows the
 * same save, print, update, cancel, delete and edit flow as the vehicle service receipt screen,
 * and adds row removal in the body grid. A header-level Received checkbox or WCDelete button calls
 * DeleteSelectedRows. That method drops each body row whose Received value is true and records it
 * in the deleted-rows list. Updating sends a stock-ledger delete for the edited transaction ahead
 * of the update query in one call, once the reason window has been filled.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelbeRio.Transactions
{
    public class Auto_WarrantyClaimsReceiptsUC : AutoMasterTransaction
    {
        #region Constructor

        /// <summary>
        /// Functionality entries built in the constructor and shared by validation, saving,
        /// updating, cancelling, deleting and editing.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_WarrantyClaimsReceiptsUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            // The design control's entries come first; any non-null list already in _configData is
            // appended after them.
            screenFunctionalityList = new Auto_WarrantyClaimsReceiptsDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With KeyboardNavigationMode.None, the Tab key does not move focus within the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion


        /// <summary>
        /// Whenever tranaction loaded. This event raises.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }


        /// <summary>
        /// CheckBox Event Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // With a null column the custom handling is skipped, but base.CheckBoxProcess still
            // runs and its result is returned.
            if (columnData!=null)
            {
                // An address starting with "H" is a header control. Any change to the header
                // Received checkbox runs DeleteSelectedRows on the body grid.
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    if (columnData.ColumnName == AutoTransCols.Received.ToString())
                    {
                        DeleteSelectedRows();
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                }
            }

            // The base handler runs after any row removal.
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    // The header WCDelete button removes the same rows as the Received checkbox:
                    // every body row whose Received value is true.
                    if (columnData.ColumnName == AutoTransCols.WCDelete.ToString())
                    {
                        DeleteSelectedRows();
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Removes from the body grid each row whose Received value is true. Each row is first
        /// added to the deleted-rows list together with the current edit transaction id.
        /// </summary>
        void DeleteSelectedRows()
        {
            BFD bod = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            var bodyDataSource = _dexph.GetBodyDataSource(bod);
            // A null or empty data source leaves the grid unchanged.
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                // Walking backwards keeps RemoveAt from shifting rows not yet visited. Take four
                // rows with rows 1 and 2 ticked: i = 3 stays, i = 2 and i = 1 are removed, and i =
                // 0 stays.
                for (int i = bodyDataSource.Count - 1; i >= 0; i--)
                {
                    if (bodyDataSource[i].GetBooleanTValue(AutoTransCols.Received.ToString()))
                    {
                        // The row is recorded before RemoveAt because, after removal,
                        // bodyDataSource[i] refers to a different row.
                        _dexph.AddRowToDeletedRowsList(bod, _configData._editTransDetails._EditTransId, bodyDataSource[i]);
                        bodyDataSource.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Transaction validations
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // Base rules, financial accounts, inventory postings and pending set-off postings are
            // checked in that order. The first failure stops the rest, and false is returned.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Saving and clear the transaction
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only on success, so after a failed save the user can correct the
            // entries.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            // The result is 1 whether or not saving succeeded.
            return 1;
        }

        /// <summary>
        /// Actual saving code
        /// </summary>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The view model builds the complete save query from the screen data and the
            // functionality list.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // When CheckTransId rejects the transaction id, null is returned without touching the
            // database. SaveProcess then fails without an error message.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(query);

                // An empty string back from TransactionSaveProcess marks success; other text is
                // shown as an error by SaveProcess.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sbQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            else
            {
                return null;
            }
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string returnValue = string.Empty;

                returnValue = SavingTransaction(voucherMethod);
                // Only a non-null, empty result counts as saved. Null returns false silently, and
                // non-empty text leads to the error box.
                if (returnValue != null && string.IsNullOrEmpty(returnValue))
                {
                    // RRP is updated only after the save has succeeded, and before the post-save
                    // message.
                    _viewModel.UpdateRRP(_configData);

                    _viewModel.GetMsgAfterSaveForDontPrompt(this._configData, this.FMData, voucherMethod);

                    return true;
                }
                else if (!string.IsNullOrEmpty(returnValue))
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }

            return false;
        }
        /// <summary>
        /// Print after saving code
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // A print needs a successful save and then a passing transaction-id, series and
            // voucher-number check; a failed save skips the check.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)PrintMethod.Print);

                // The reset comes after printing, so the print still reads the entered data from
                // _configData.
                TransClearProcess();
            }
            // Returns true even when the save or the print check fails.
            return true;
        }

        /// <summary>
        /// This Method is used for Printing the Tranasction.
        /// </summary>
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        #region Update Operation

        /// <summary>
        /// Update The Transaction
        /// </summary>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only when the update succeeded; the method returns 0
            // regardless.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // Only an opened transaction (edit id above zero) that passes ValidTransaction can be
            // updated.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();

                if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    // The user must give a reason above zero and non-empty comments. Otherwise
                    // nothing is sent and false is returned with no message.
                    V2UpdateTransWindow updateReasonWindow = fUpdateHelper.UpdateTransactionReasonProcess();

                    if (updateReasonWindow.Reason > 0 && !string.IsNullOrEmpty(updateReasonWindow.Comments))
                    {
                        // Both statements go into one builder, so they reach
                        // TransactionUpdateProcess in a single call with the stock-ledger delete
                        // first.
                        StringBuilder query = new StringBuilder();

                        // Unlike the save path here, updating first deletes the stock-ledger data
                        // of the edited transaction, then appends the update query.
                        query.AppendLine(_autoCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));

                        query.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonWindow));

                        // An empty result means the update succeeded; any text shows the error
                        // box, and false is returned.
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(this._configData, this.FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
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
                // Printing happens only after a successful update, and the screen is refreshed
                // after the print.
                FusilTransPrintProcess printProcess = new FusilTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)PrintMethod.Print);

                RefreshTransaction();
            }

            return 0;
        }

        #endregion

        #region Cancel & Delete Operation
        /// <summary>
        /// Cancel the transaction
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancellation is handed to the base class with this screen's functionality list; the
            // result is always 0.
            CancelTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }

        /// <summary>
        /// Delete the Transaction
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion is handed to the base class with the same list; the result is always 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }
        #endregion


        #region Edit Operation

        /// <summary>
        /// validate the Transaction before edit 
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        /// <summary>
        /// Edit the Transaction
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            // Pending ids for header and body are filled only when the edit transaction id is
            // above zero after the base edit.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
