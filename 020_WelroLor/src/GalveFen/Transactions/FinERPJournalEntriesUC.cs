/*
 * Runs the save, print, update, cancel, delete and edit actions of a journal entries screen built
 * on FinanceMasterTransaction. The constructor joins the design's functionality entries with any
 * on _configData into one list, which query building, account validation and the base cancel,
 * delete and edit steps all use. Validation adds a balance check that totals the Debit and Credit
 * columns over the B1 body rows. Save and print validate, build a query through the view model and
 * pass it to a database helper, where a null or empty result means success. Updates need an edit
 * id, a passing pre-update check and a reason with comments.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace GalveFen.Transactions
{
    public class FinERPJournalEntriesUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Created once in the constructor and shared by reference with all steps that take a
        /// functionality list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Relies on the base constructor for _configData. The design's entries come first, then
        /// any on _configData; a null list there leaves only the design's entries.
        /// </summary>
        public FinERPJournalEntriesUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new FinERPJournalEntriesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab key focus movement inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        /// <summary>
        /// Validates the transaction.
        /// </summary>
        /// <returns></returns>
        public override bool ValidTransaction()
        {
            // Stops at the first failed check, so the balance check and the account check each run
            // only if the checks before them passed.
            if (base.ValidTransaction() && ValidTransactionValues() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Its only check is the debit-credit balance, so it returns exactly what
        /// ValidateDebitCreditValue returns.
        /// </summary>
        public bool ValidTransactionValues()
        {
            if (ValidateDebitCreditValue())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates the debit credit value.
        /// </summary>
        /// <returns></returns>
        private bool ValidateDebitCreditValue()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var dataSource = _dexph.GetBodyDataSource(bfd);

            // A null or empty body skips the balance check and counts as valid.
            if (dataSource != null && dataSource.Count > 0)
            {
                // The totals are decimal sums compared exactly. Example: debits 500 and 300 total
                // 800 and credits total 750, so the message reports a difference of 50; Math.Abs
                // keeps the figure positive when credits exceed debits.
                var TotalDebitValue = dataSource.Sum(x => x.GetDecimalTValue(FinColNames.Debit.ToString()));
                var TotalCreditValue = dataSource.Sum(x => x.GetDecimalTValue(FinColNames.Credit.ToString()));
                if (TotalDebitValue == TotalCreditValue)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Inform, "Total Debits and Credits Should be equal.The Diffrence is " + Math.Abs(TotalDebitValue - TotalCreditValue).ToString() + ".");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the transaction.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save; 1 is returned either way.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Saving the transaction.
        /// </summary>
        /// <param name="voucherMethod"></param>
        /// <returns></returns>
        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the transaction id is checked. A non-empty message is
            // returned when the id check fails, so SaveProcess counts it as a failure.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                // AppendLine adds a line terminator after the query before it goes to the helper.
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.AppendLine(query);
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(stringBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Saves the process.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        private bool SaveProcess(int voucherMethod)
        {
            // No query is built unless validation passes, and an invalid screen shows only the
            // validation's own message.
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    // Reached only on a null or empty save result; any other text, including the
                    // id-check message, is replaced for the user by the generic error below.
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints the transaction.
        /// </summary>
        /// <param name="voucherMethod">The voucher method.</param>
        /// <returns></returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a passing CheckTransIdBeforePrint, and the
            // screen is cleared after printing; true is returned in every case.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                    fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        /// <returns></returns>
        public override int UpdateTransaction()
        {
            // The refresh follows only a successful update; 0 is returned regardless.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Updates the process.
        /// </summary>
        /// <returns></returns>
        private bool UpdateProcess()
        {
            // Requires an edit id above zero, a valid screen (including the balance check) and a
            // passing CheckTransactionBeforeUpdate, tested in that order.
            if (_configData._editTransDetails._EditTransId > 0
                               && ValidTransaction()
                               && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                // A reason of zero or less, or empty comments, ends the update with false and no
                // message from this method.
                var reason = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (reason.Reason > 0 && !string.IsNullOrEmpty(reason.Comments))
                {
                    string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList,FMData,reason);
                    // A null or empty result from the update helper means success and shows the
                    // post-update message.
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Updates the print transaction.
        /// </summary>
        /// <returns></returns>
        public override int UpdatePrintTransaction()
        {
            // Prints only after a successful update, then refreshes the screen.
            if (UpdateProcess())
            {
                FusilTransPrintProcess fusilTransPrintProcess = new FusilTransPrintProcess();
                fusilTransPrintProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancels the transaction
        /// </summary>
        /// <returns></returns>
        public override int CancelTransaction(bool showWindow)
        {
            // Cancelling is handed to the base class with this screen's functionality list; 0 is
            // returned.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Deletes the transaction.
        /// </summary>
        /// <returns></returns>
        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        ///  Edits the transaction.
        /// </summary>
        /// <returns></returns>
        public override void EditTransaction(bool showWindow)
        {
            // A positive edit id after the base edit leads to pending ids being filled into header
            // and body.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Gets the screen functionality list.
        /// </summary>
        /// <returns></returns>
        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the field itself, not a copy, so callers share this screen's list.
            return screenFunctionalityList;
        }
    }
}
