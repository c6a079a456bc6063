/*
 * Runs the stock-transfer screen's save, print, edit, update, delete and cancel actions on top of
 * the FMCG purchase transaction base. The constructor builds one screen-functionality list that
 * every validation, query builder and delete call then shares. Save and update both pass
 * ValidTransaction first, then send their SQL as one batch and treat an empty result string as
 * success. Update and delete place current-stock queries in the batch around the transaction's own
 * row changes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalroVio.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using System.Data.SqlClient;

namespace BrasaVio.Transactions
{
    public class FMCGStockTransfersUC : FMCGPurchaseMasterTransaction
    {
        /// <summary>
        /// Set once in the constructor and passed to every helper that validates, builds queries or
        /// deletes, so they all see the same screen features.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FMCGStockTransfersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design-generated entries come first, and any entries already in the config data
            // are appended after them.
            screenFunctionalityList = new FMCGSTDesign(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key cycling inside the config tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Base Transaction Functions

        #region Base Functionality
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region New Transaction Functions
        /// <summary>
        /// The &amp;&amp; chain stops at the first failing check, so the later financial, inventory
        /// and setoff validations run only once the base checks and the bin check pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && BinValidation()
            && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
            && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
            && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares only the Id of the two header lookup values, so a From bin and To bin both with
        /// Id 7 are rejected with a message, whatever their other fields hold.
        /// </summary>
        private bool BinValidation()
        {
            if (_configData._headerData.GetCMDTValue(FCols.CMDTID02.ToString()).Id != _configData._headerData.GetCMDTValue(FMCGCols.ToBinId.ToString()).Id)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "FromBin and ToBin should not be equal.");
            return false;
        }

        /// <summary>
        /// Always returns 1, whether or not the save worked; the form is cleared only after a
        /// successful save.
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
        /// Returns null when the transaction id check fails; otherwise it returns the result of the
        /// save helper, whose empty string SaveProcess reads as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var transCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queries = new StringBuilder();
                queries.AppendLine(transCommonQuery);
                // The current-stock query is added after the common transaction query in the same
                // batch and uses the same transaction id.
                queries.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(queries.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queries = new StringBuilder();
                queries.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(queries.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string ts = string.Empty;
                ts = SavingTransaction(voucherMethod);
                // Only an exact empty string counts as success; both null (id check failed) and
                // any non-empty text lead to the warning below.
                if (ts != null && string.IsNullOrEmpty(ts))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// Printing happens only after a successful save and a voucher check on the same id, series
        /// and number. The method returns true whether or not anything printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }
        #endregion

        #region Edit Transaction Functions
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Needs an edit id above zero, a valid screen and a passed pre-update check, and then an
        /// update reason with Reason above zero and non-empty comments. If any of these fails it
        /// returns false without showing the warning.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper _ftems = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                var TransUpdateReason = _ftems.UpdateTransactionReasonProcess();
                if (TransUpdateReason.Reason > 0 && !string.IsNullOrEmpty(TransUpdateReason.Comments))
                {
                    StringBuilder queries = new StringBuilder();
                    // The batch runs in this order: stock query for the stored rows, stock-ledger
                    // delete, the transaction update, then the current-stock query for the same
                    // id. The update query therefore sits between the two stock steps.
                    queries.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    queries.AppendLine(_fmcgCalHelper.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    queries.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, TransUpdateReason));
                    queries.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    var result = new GetDataBaseResultHelper().TransactionUpdateProcess(queries.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same checks as UpdateTransaction, prints only if the update succeeded, and
        /// always returns 0.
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

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
        /// <summary>
        /// The list parameter hides the field of the same name, and DeleteTransaction passes the
        /// field in.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] tablemasterOthers = null;
            var _ftdhw = new FTransDeleteHelper();
            // The helper writes the resolved id into _viewModel._transId through out. A value of 0
            // or less ends the delete with a return of 0.
            var output = _ftdhw.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.S_ID.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder queries = new StringBuilder();
                queries.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                // The stock query built from that id goes into the delete mechanism together with
                // the helper's earlier output. tablemasterOthers is passed as null.
                return _ftdhw.DeleteMechanism(this, tablemasterOthers, _configData, _viewModel._transId, FMData,
                _configData._headerData.GetStringTValue(FCols.S_ID.ToString()).ToString(), screenFunctionalityList, queries.ToString(), output, showWindow);
            }
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // After the base edit loads, pending ids are filled into header and body only when an
            // edit id above zero is set.
            if (_configData._editTransDetails._EditTransId > 0)
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList
                    , _configData._editTransDetails._EditTransId);
        }
        #endregion



        #endregion
    }
}
