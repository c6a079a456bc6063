/*
 * Runs the stock-received-from-branch screen on top of the shared purchase transaction base. The
 * constructor builds the screen's functionality list from SRFBDesign and appends any list already
 * in the configuration, and validation, saving, updating, cancelling, deleting and editing all
 * pass that list on to the helpers. Saving runs ValidTransaction and then SavingTransaction.
 * SavingTransaction settles the IsZRASmartInvoice header flag, builds the common insert query,
 * runs the ZRA stock step and only then commits through TransactionSaveProcess. Updates require a
 * reason and comments, then send a stock ledger delete and the rebuilt transaction together. A
 * null or empty string from the database helpers means success throughout.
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
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
namespace SyvoDex.Transactions
{
    public class AccERPStockReceivedFromBranchUC : AccERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design entries first, followed by the configuration's entries. It is built
        /// once in the constructor and reused by validation, query building and the cancel, delete
        /// and pending-id helpers.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AccERPStockReceivedFromBranchUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            SRFBDesign sRFBDesign = new SRFBDesign(this);
            // The design object is given this control and returns its list for the current
            // configuration; the configuration's own list is appended after it, but only when one
            // exists.
            screenFunctionalityList = sRFBDesign.Functionality(_configData);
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
            // Each check runs left to right and the chain stops at the first false. The base
            // checks and the branch check therefore run before the posting checks. The last check
            // tests pending balance quantities against the ERPStockTransferTOBranchSetoff menu
            // item id.
            if (base.ValidTransaction() && BranchValidation() && 
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && 
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && 
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingBalanceQtyValidation(FMData, _configData, (int)CalroVio.Enums.MenuItemId.ERPStockTransferTOBranchSetoff))
            {
                return true;
            }
            return false;
        }

        private bool BranchValidation()
        {
            // Compares only the Id of the header's BranchId and ToBranchId values. For example, if
            // both have Id 3, the message is shown and false is returned.
            if (_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id !=
                    _configData._headerData.GetCMDTValue(AccERPColNames.ToBranchId.ToString()).Id)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Branch and BranchTransfered should not be equal.");
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            // Returns 1 whether or not the save worked. The form is cleared only on success, so a
            // failed entry stays on screen for correction.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query;
            ZRAHelper zRAHelper = new ZRAHelper();
            // When the ZRA smart invoice check passes, this block settles IsZRASmartInvoice before
            // the query is built. If UploadDirectSmartInvoice is off, the flag becomes false. If
            // it is on, the prompt is skipped when DisableSmartInvoicePrompt is set, and answering
            // No sets the flag to false. AssignIsZRASmartInvoice can only clear the flag, so the
            // flag keeps its earlier value only while online and on a Yes or skipped prompt.
            if (zRAHelper.ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else if (_msgh.MessageBox(MessageType.Question, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }

            query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // Returns a non-empty message when the transaction Id check fails or the smart-invoice
            // step fails, so the caller, which only tests IsNullOrEmpty, does not read it as success.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder();
                sqlQuery.AppendLine(query);

                // The ZRA step runs before anything is written. If it returns false, the database
                // is not touched and the fallback message below is returned.
                if (ZRAStockReceivedFromBranchProcess())
                {
                    using (GetDataBaseResultHelper dbRes = new GetDataBaseResultHelper())
                    {
                        // The helper's string is returned unchanged; SaveProcess treats null or
                        // empty as a successful save.
                        return dbRes.TransactionSaveProcess(sqlQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                    }
                }
            }
            return "Transaction not saved.";
        }

        private bool ZRAStockReceivedFromBranchProcess()
        {
            // Returns false only when the ZRA stock step itself reports failure. If ZRA validation
            // is off, the result is true with no change. If the machine is offline or the flag is
            // false, the flag is set to false and saving goes on.
            ZRAHelper zRAHelper = new ZRAHelper();
            if(zRAHelper.ZRASmartInvoiceValidation())
            {
                ZRACommonHelper zCH = new ZRACommonHelper();
                if (zCH.IsConnectedToInternet())
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                    {
                        // Passes the current transaction id and voucher number with the literal
                        // arguments "06" and 1. Its boolean result decides whether the save
                        // continues.
                        return zCH.ZRAStockAdjustmentProcess(_viewModel._transId, _configData, _viewModel.voucherNo, "06", 1);
                    }
                }
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
            return true;
        }

        private void AssignIsZRASmartInvoice()
        {
            // Only writes false, and only when no internet connection is found. While connected,
            // the header keeps whatever value it already has.
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // A validation failure returns false without a message from this method. Any
                // non-empty save result shows the generic message below.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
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
            // Printing always saves first. It prints and clears the form only when the save worked
            // and the id, series and number check passes. It returns true in every case.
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
            // An existing transaction, meaning _EditTransId above zero, and passing validation are
            // both needed before the pre-update check runs.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                using (LandevelTransEditProcess landevelEditProcess = new LandevelTransEditProcess())
                {
                    if (landevelEditProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        using (FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper())
                        {
                            V2UpdateTransWindow updateWindow = fUpdateHelper.UpdateTransactionReasonProcess();
                            // Needs both a reason above zero and non-empty comments. Otherwise
                            // nothing is written and false is returned without a message.
                            if (updateWindow.Reason > 0 && !string.IsNullOrEmpty(updateWindow.Comments))
                            {
                                System.Text.StringBuilder query = new System.Text.StringBuilder();
                                // The stock ledger delete comes first in the string, so it
                                // precedes the update query handed to TransactionUpdateProcess.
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
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes instead of clearing, so the
            // edited transaction stays loaded.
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
            // After the base edit load, pending ids for header and body are filled only when an
            // edit id above zero is set.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
