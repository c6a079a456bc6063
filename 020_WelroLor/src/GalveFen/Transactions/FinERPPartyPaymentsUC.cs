/*
 * Runs a party payments finance screen on FinanceMasterTransaction, with every operation built
 * around one screen functionality list assembled in the constructor. Validation combines the base
 * checks, a header amount comparison and a financial accounts check. SaveProcess validates, calls
 * SavingTransaction to send the query, and treats an empty result as success. Before prompting for
 * a reason, updates need an edit id above zero, a valid form and a passing pre-update check on
 * that id and its edit category. Print variants run save or update first and print only on
 * success, then clear or refresh.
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
    public class FinERPPartyPaymentsUC : FinanceMasterTransaction
    {
        /// <summary>
        /// Holds the entries from FinERPPartyPaymentsDesign followed by any from _configData.
        /// Validation, query building, cancel, delete and edit filling all read this one list.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPPartyPaymentsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            // Functionality reads _configData, which the base constructor must already have
            // prepared.
            screenFunctionalityList = new FinERPPartyPaymentsDesign(this).Functionality(_configData);

            // A null config list leaves only the design entries. Otherwise its entries are
            // appended as they are, with duplicates kept.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Turns off Tab key movement inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        #region Validation

        public override bool ValidTransaction()
        {
            // The checks short-circuit: the amount check runs only after the base checks pass, and
            // the accounts check only after the amount check passes.
            if (base.ValidTransaction() && AmountValidation() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares giv_amt with adj_tot_amt in the header data. Given 500 against adjusted 450
        /// passes, and equal amounts pass. Given 400 against 450 shows the message and returns
        /// false.
        /// </summary>
        private bool AmountValidation()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.giv_amt.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.adj_tot_amt.ToString()))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Login, "Given amount should be greater than or equal to adjusted amount.");
            return false;
        }

        #endregion

        #region Save, Print & Save Print

        /// <summary>
        /// The form is cleared only on a successful save. The method returns 1 whether or not the
        /// save worked.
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
            // Builds the query from the current _configData, FMData and functionality list before
            // the trans id is checked.
            string generalQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // A rejected trans id returns a non-empty message, which SaveProcess reports as a
            // failure.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query = new StringBuilder();
                // AppendLine adds a line break after the query text.
                query.AppendLine(generalQuery);

                return new GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Public, so it can be called from outside this class. Validation runs first. A null or
        /// empty save result counts as success and shows the post-save message; any other text
        /// shows a generic error and returns false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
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
            // Prints only when the save succeeds and the id check passes. If only the save
            // succeeds, the record is saved but the form is not cleared. The method returns true
            // whatever happens.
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
        /// RefreshTransaction runs only after a successful update. The method returns 0 regardless.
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
            // The conditions run in order and short-circuit: no edit id above zero means no
            // validation, and failed validation means the pre-update check with the id and
            // EditCatogery is never called.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow updReason = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                // A reason code of 0 or less, or empty comments, ends the update with false and no
                // message here.
                if (updReason.Reason > 0 && !string.IsNullOrEmpty(updReason.Comments))
                {
                    string generalQuery = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updReason);
                    // An empty string from the update helper means the update succeeded. Any other
                    // text triggers the generic error message.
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
        /// Printing happens only after a successful update, and the form is refreshed after
        /// printing.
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
        /// Passes the functionality list and showWindow to the base cancel process. It returns 0 in
        /// every case.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Passes the functionality list and showWindow to the base delete process. It returns 0 in
        /// every case.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Edit Transaction

        public override void EditTransaction(bool showWindow)
        {
            // Base edit handling runs first. Header and body pending ids are then filled from the
            // functionality list, but only when an edit id above zero is present.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        #endregion

        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the list reference held by this screen, not a separate list.
            return screenFunctionalityList;
        }
    }
}
