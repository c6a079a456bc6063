/*
 * Runs the stock transfer screen, whose header names a FromBin and a ToBin, on the shared purchase
 * transaction base. The constructor builds the functionality list from STDesign and appends the
 * configuration's list; validation, saving, updating, cancelling, deleting and editing pass it on.
 * Saving validates, builds the common query and, when _isEFRIS is set, requires the EFRIS helper
 * to process the transfer before SaveMechanism commits it. Updates delete stock ledger rows and
 * send the rebuilt transaction in the same string. A null result marks a skipped save, while an
 * empty string marks success.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
namespace SyvoDex.Transactions
{
    public class AccERPStockTransfersUC : AccERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Design entries come first, followed by the configuration's entries. The list is built
        /// once and reused by validation, query building and the cancel, delete and pending-id
        /// helpers.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AccERPStockTransfersUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            STDesign sTDesign = new STDesign(this);
            screenFunctionalityList = sTDesign.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With KeyboardNavigationMode.None, the Tab key does not move focus within the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // A short-circuit chain in which the bin check replaces the branch check used on the
            // branch transfer screens.
            if (base.ValidTransaction() && BinValidation() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        private bool BinValidation()
        {
            // Compares only the Id of the FromBinId and ToBinId header values. For example, if
            // both have Id 5, the message is shown and false is returned.
            if (_configData._headerData.GetCMDTValue(FCols.FromBinId.ToString()).Id !=
                    _configData._headerData.GetCMDTValue(AccERPColNames.ToBinId.ToString()).Id)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "FromBin and ToBin should not be equal.");
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 regardless of the outcome; the form is cleared only after a successful
            // save.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the EFRIS step, so it is built even when that step later
            // blocks the save.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_isEFRIS)
            {
                using EFRIS_SavingHelper uraSavingHelper = new();
                // When the EFRIS helper returns false, null is returned and nothing is written.
                if (uraSavingHelper.URASavingProcessForStockTransfers(_viewModel._transId, _configData))
                    return SaveMechanism(query, voucherMethod);
                return null;
            }
            // If _isEFRIS is false, proceed with the regular process
            return SaveMechanism(query, voucherMethod);
        }

        private string SaveMechanism(string query, int voucherMethod)
        {
            // Check if TransactionId is valid
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                // Execute the query and get the result
                System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
                sqlQuery.AppendLine(query);
                using GetDataBaseResultHelper dbRes = new GetDataBaseResultHelper();

                // The helper's string goes back to SavingTransaction unchanged.
                string ans = dbRes.TransactionSaveProcess(sqlQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                // Return the result of the query execution
                return ans;
            }
            // Return null if TransactionId is invalid
            return null;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string savingTrans = string.Empty;
                savingTrans = SavingTransaction(voucherMethod);
                // Only an empty string counts as saved. Null from the EFRIS or id check, or any
                // database message, falls through to the generic message.
                if (savingTrans != null && string.IsNullOrEmpty(savingTrans))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing id, series and number check, and then
            // clears the form. It returns true in every case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess landevelTransPrintProcess = new LandevelTransPrintProcess();
                landevelTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            // An edit id above zero and passing validation are both needed before the pre-update
            // check runs.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                using LandevelTransEditProcess landevelEditProcess = new LandevelTransEditProcess();
                if (landevelEditProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    using (FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper())
                    {
                        V2UpdateTransWindow updateWindow = fUpdateHelper.UpdateTransactionReasonProcess();
                        // Needs a reason above zero and non-empty comments. Otherwise nothing is
                        // written and false is returned without a message.
                        if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                        {
                            System.Text.StringBuilder query = new System.Text.StringBuilder();
                            // The stock ledger delete comes before the update query in the same
                            // string sent to TransactionUpdateProcess.
                            query.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                            query.AppendLine(landevelEditProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateWindow));

                            string ans = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(),
                                _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(ans))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes so the edited transaction
            // stays loaded.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess landevelTransPrintProcess = new LandevelTransPrintProcess();
                landevelTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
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
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are filled only when the base edit left an edit id
            // above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
