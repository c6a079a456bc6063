/*
 * Runs an opening-balances finance screen on top of FinanceMasterTransaction. The constructor
 * builds one list of screen functionality entries, and the validation, save, update, cancel,
 * delete and edit paths all pass that list to shared helpers. Saving runs ValidTransaction and
 * then SavingTransaction, which sends the built query to GetDataBaseResultHelper; an empty result
 * means success. Updating needs an edit id above zero, a valid form and a reason with comments
 * before the update query is sent. The print variants reuse the save or update step and print only
 * after it succeeds, then clear or refresh the form.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;

namespace GalveFen.Transactions
{
    public class FinERPOpeningBalancesUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Holds the design-defined entries followed by any entries from _configData. It is built
        /// once in the constructor and shared by validation, query building, cancel, delete and
        /// edit filling.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPOpeningBalancesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            // The design entries are built from _configData, so the base constructor must already
            // have set it up. These entries come first in the list.
            screenFunctionalityList = new FinERPOpeningBalancesDesign(this).Functionality(_configData);

            // AddRange appends without removing duplicates. When the config list is null, only the
            // design entries are used.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With KeyboardNavigationMode.None, the Tab key does not move focus through the tab
            // control's contents.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #region Validation

        /// <summary>
        /// The checks run left to right and stop at the first failure, so the accounts check runs
        /// only when the base checks pass.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Save, Print & Save Print

        /// <summary>
        /// Clears the form only when the save succeeds. It returns 1 in both cases, so the result
        /// does not report the outcome.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The common query is built before the id is checked, from the current _configData,
            // FMData and the functionality list.
            string generalQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // When CheckTransId rejects the id, a non-empty message is returned and nothing is
            // saved, which callers read as an error.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query = new StringBuilder();
                // AppendLine leaves a trailing line break after the query text.
                query.AppendLine(generalQuery);

                return new GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// A save counts as successful only when validation passes and SavingTransaction returns
        /// null or empty text. Any other text shows a generic error and returns false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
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

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs both a successful save and the id check. If the save works but the
            // check fails, the record stays saved and the form is not cleared. The method returns
            // true in every case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
			{
				new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
				TransClearProcess();
			}
            return true;
        }

        #endregion

        #region Update, Update And Print

        /// <summary>
        /// Refreshes only after a successful update. The returned 0 does not depend on the outcome.
        /// </summary>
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
            // An edit id of 0 or less means no transaction is loaded for editing, so nothing is
            // validated or sent.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                V2UpdateTransWindow updReason = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                // If the reason window is cancelled or left blank, the update ends with false and
                // no message from this method.
                if (updReason.Reason > 0 && !string.IsNullOrEmpty(updReason.Comments))
                {
                    string generalQuery = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updReason);
                    // As with saving, an empty result from the update helper is read as success.
                    string _value = new GetDataBaseResultHelper().TransactionUpdateProcess(generalQuery, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(_value))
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
        /// Printing follows the update and is skipped when the update fails.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
			{
				new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
				
                RefreshTransaction();
			}
            return 0;
        }

        #endregion

        #region Cancel, Delete

        /// <summary>
        /// Hands the functionality list to the base cancel process and passes showWindow through.
        /// It returns 0 whatever happens.
        /// </summary>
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

        #endregion

        #region Edit Transaction

        public override void EditTransaction(bool showWindow)
        {
            // The base edit runs first. Pending ids are then filled for header and body only when
            // an edit id above zero is set.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the field itself, so any change a caller makes alters this screen's list.
            return screenFunctionalityList;
        }
    }
}
