/*
 * Builds one list of screen functionality entries in the constructor and passes it to every
 * validation, save, update, cancel, delete and edit step. Saving runs ValidTransaction, gets a
 * query from _viewModel, checks the transaction id, and sends the query to
 * GetDataBaseResultHelper; an empty returned string means success. Updating needs a positive edit
 * id, passing validation, the pre-update check, and a reason with comments. It then sends one
 * batch that holds the stock ledger deletion for that id followed by the update query. The print
 * variants follow the same save or update path and print only after it succeeds.
 */
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Documents;
using FI_MessageLib.Helper;
using CalroVio;
using CalroVio.Enums;
using BelveLin.Helpers;

namespace PelbeRio.Transactions
{
    public class Auto_SparesIssuesUC : AutoMasterTransaction
    {
        /// <summary>
        /// Holds the design class's Functionality entries plus any already in _configData. It must
        /// be built before any method that passes it to the base or helper calls.
        /// </summary>
        private List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_SparesIssuesUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            Auto_SparesIssuesDesignUC aio = new Auto_SparesIssuesDesignUC(this);
            // Functionality must return a non-null list, because AddRange is called on it next.
            // Entries from _configData are appended after the design entries.
            screenFunctionalityList = aio.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus between elements
            // inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #region Windows Events
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            
        }
        #endregion

        #region BasicFunctions

        public override bool ValidTransaction()
        {
            // Base checks run first, then the three posting checks in order. The first failure
            // returns false, and the remaining checks are not run.
            if (base.ValidTransaction())
            {
                if (!_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                if (!_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                if (!_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return false;
                }
                
                return true;

            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save, so a failed save keeps the
            // entered values for correction. The method returns 1 either way.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The result is SaveMechanism's string. It is null when the transaction id check
            // fails; otherwise it is whatever TransactionSaveProcess returns.
            string fTransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(fTransQuery, voucherMethod);
        }

        string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                // AppendLine adds a line break after the query before it is sent with the current
                // transaction id, menu item id and voucher method.
                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string msg = string.Empty;
                msg = SavingTransaction(voucherMethod);
                // Example: null from a failed id check and any non-empty text both lead to the
                // error box. Only an empty string counts as saved and triggers the post-save
                // message.
                if (msg != null && string.IsNullOrEmpty(msg))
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
            // Printing needs both a successful save and a passing CheckTransIdBeforePrint. The
            // screen is cleared after printing, and true is returned whatever happened.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess ftp = new FusilTransPrintProcess();
                    ftp.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();
                }
            }
            return true;
        }

        #endregion

        #region Edit/Update

        // Update
        public override int UpdateTransaction()
        {
            // RefreshTransaction runs only after a successful update. The method returns 0 in both
            // cases.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        bool UpdateProcess()
        {
            // The && chain short-circuits. With an edit id of 0 or less, validation and the
            // pre-update check never run. The edit category is passed to the pre-update check
            // together with the id.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fuh = new FTransUpdateHelper();
                FI_TransDesigner.OtherWindows.V2UpdateTransWindow upw = fuh.UpdateTransactionReasonProcess();
                // A reason of 0 or less, or empty comments, ends the update with false and makes
                // no database call.
                if (upw.Reason > 0 && !string.IsNullOrEmpty(upw.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    // The stock ledger deletion for the edited id is placed ahead of the update
                    // query in one batch. Both therefore go through a single
                    // TransactionUpdateProcess call.
                    sb.AppendLine(_autoCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, upw));
                    string message = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // An empty message means the update succeeded. Any other text shows the
                    // generic error and the method returns false.
                    if (string.IsNullOrEmpty(message))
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

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // Prints only after a successful update, then refreshes the screen.
                FusilTransPrintProcess ftp = new FusilTransPrintProcess();
                ftp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion

        #region BottomFunctions

        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete receive the same functionality list that saving and validation
            // use.
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            base.DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Methods
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The edit id is read after the base call has run. Pending ids for header and body are
            // filled only for a positive id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

    }
}
