/*
 * Drives a showroom PDI claim-received transaction screen built on ShowRoomMasterTransaction. The
 * constructor builds the screen's functionality list. The save, print, update and delete overrides
 * go through private helpers that validate, build a query from that list and pass it to
 * GetDataBaseResultHelper, where an empty result string means success. Print and update-print
 * reuse the same save or update path before printing. Ticking the Received column, or pressing the
 * WCDelete button, on a column whose address starts with H removes every body row whose Received
 * value is true. It also records those rows as deleted for the transaction being edited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Configuration;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRDesigns;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.ShowRoom.SRMasterTransaction;
using PelbeRio.Transactions;
using TellaDex.Helpers;

namespace PelbeRio.ShowRoom.PDI
{
    public class AutoSR_PDIClaimReceivedUC : ShowRoomMasterTransaction
    {
        #region Variables
        /// <summary>
        /// Functionality rules for this screen, filled once in the constructor and passed to every
        /// validation, query-building, delete and edit-fill call below, so they all work from the
        /// same list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion Variables
        #region Constructor
        public AutoSR_PDIClaimReceivedUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            // Assigned before the design object is created from this instance, so FMData is set
            // from here on.
            FMData = fmData;
            // Starts from the design's own functionality list and then appends any entries held in
            // the configuration, so configured entries follow the design's entries.
            screenFunctionalityList = (new AutoSR_PDICRDesignUC(this)).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);

            // Tab-key navigation is switched off inside the configured tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion Constructor
        #region Events

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);

        }
        #endregion Events

        #region CheckBox Process
        /// <summary>
        /// Mock Function for CheckBox Process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {

                // Only columns whose address starts with H act here; for those, a change on the
                // Received column triggers DeleteSelectedRows.
                if (columnData.Address.StartsWith("H"))
                {

                    BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                    if (columnData.ColumnName == AutoTransCols.Received.ToString())
                    {
                        // The deletion runs as part of the checkbox event itself, so rows
                        // disappear as soon as Received is toggled on that column.
                        DeleteSelectedRows();

                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                }

            }
            // Base checkbox processing runs after the screen-specific handling in every case,
            // including when columnData is null.
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        #endregion CheckBox Process

        #region Button Process
        /// <summary>
        /// Mock Function for ButtonProcess
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {

                if (columnData.Address.StartsWith("H"))
                {

                    BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // The WCDelete button removes the same rows as the Received checkbox: all body
                    // rows whose Received value is true.
                    if (columnData.ColumnName == "WCDelete")
                    {
                        DeleteSelectedRows();

                    }

                }
                else if (columnData.Address.StartsWith("B"))
                {

                }

            }
            // Base button processing always runs after the handling above.
            return base.ButtonProcess(sender, columnData, rowData);

        }
        #endregion Button Process

        #region DeleteRow
        /// <summary>
        /// Walks the body collection backwards so that RemoveAt never shifts an index not yet
        /// visited. For example, with four rows where rows 1 and 3 are ticked: i=3 is removed, i=2
        /// kept, i=1 removed and i=0 kept, leaving two rows. Each row is added to the deleted-rows
        /// list under the edit transaction id before it leaves the collection.
        /// </summary>
        private void DeleteSelectedRows()
        {

            BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> sourceCollection = _dexph.GetBodyDataSource(_bfd);
            // A null or empty source means there is nothing to delete.
            if (sourceCollection != null && sourceCollection.Count > 0)
            {
                for (int i = sourceCollection.Count - 1; i >= 0; i--)
                {
                    if (sourceCollection[i].GetBooleanTValue(AutoTransCols.Received.ToString()))
                    {
                        _dexph.AddRowToDeletedRowsList(_bfd, _configData._editTransDetails._EditTransId, sourceCollection[i]);
                        sourceCollection.RemoveAt(i);
                    }
                }
            }
        }

        #endregion DeleteRow
        #region Implementation

        /// <summary>
        /// Implementation of ITransactionClick's Valid Transaction Mock up Function
        /// </summary>
        public override bool ValidTransaction()
        {
            // Short-circuits left to right: base validation, then financial accounts, inventory
            // postings and pending set-off postings, each checked against the screen list. The
            // first failing check stops the rest.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Implementation of ITransactionClick's Save Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override int SaveTransaction(int voucherMethod)
        {
            // The form is cleared only after a successful save; the method returns 1 either way.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;

        }

        /// <summary>
        /// Implementation of ITransactionClick's Saving Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built from the current config, menu item and functionality list, so it
            // reflects what the screen holds at save time.
            string rquery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(rquery, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            
            // When CheckTransId fails, null is returned without touching the database; SaveProcess
            // handles null differently from an error text.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalQuery = new StringBuilder();
                finalQuery.AppendLine(query);
                // Returns the helper's result string, where an empty string means the save went
                // through.
                return new GetDataBaseResultHelper().TransactionSaveProcess(finalQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())

            {
                string saveResult = string.Empty;
                saveResult = SavingTransaction(voucherMethod);
                // There are three outcomes. An empty string means saved, so the RRP update and
                // post-save message run and true is returned. A non-empty string shows the failure
                // message. Null, from a failed trans id check, returns false with no message.
                if (saveResult != null && string.IsNullOrEmpty(saveResult))
                {

                    _viewModel.UpdateRRP(_configData);
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;

                }
                else if (!string.IsNullOrEmpty(saveResult))
                {
                    _msgh.MessageBox(MessageType.Failure, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Implementation of ITransactionClick's Print Transaction Mock up Function
        /// </summary>
        /// <param name="voucherMethod"></param>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Prints only when the save succeeded and CheckTransIdBeforePrint accepts the trans
            // id, voucher series and number; the form is cleared after printing. True is returned
            // whether or not anything was saved or printed.
            if (SaveProcess(voucherMethod) &&
                _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                tpp.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();

            }
            return true;
        }


        /// <summary>
        /// Implementation of ITransactionClick's PrintDesign Transaction Mock up Function
        /// </summary>
        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }


        /// <summary>
        /// Implementation of ITransactionClick's Update Transaction Mock up Function
        /// </summary>
        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper _tUpdateHelper = new FTransUpdateHelper();
            // Update needs an edit id above zero, passing validation and a passing edit-process
            // check. These are evaluated left to right, so a zero id skips validation entirely.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                // Shows the reason prompt. Both a reason above zero and non-empty comments are
                // required; otherwise nothing is written and false is returned.
                V2UpdateTransWindow CashBankVch = _tUpdateHelper.UpdateTransactionReasonProcess();
                if (CashBankVch.Reason > 0 && (!string.IsNullOrEmpty(CashBankVch.Comments)))
                {
                    string Query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, CashBankVch);
                    // An empty result from the update helper means success; any other text shows
                    // the generic failure message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(Query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Failure, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Implementation of ITransactionClick's UpdatePrint Transaction Mock up Function
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            // Prints the updated transaction only after a successful update, then refreshes the
            // screen.
            if (UpdateProcess())
            {
                FusilTransPrintProcess tpp = new FusilTransPrintProcess();
                tpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Implementation of ITransactionClick's Delete Transaction Mock up Function
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            // Deletion is delegated to the base process with this screen's functionality list.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }


        #endregion Implementation

        #region Edit

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            // The base edit load runs first; for a real edit id, the pending ids for header and
            // body are then filled using the screen list.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion Edit
    }
}
