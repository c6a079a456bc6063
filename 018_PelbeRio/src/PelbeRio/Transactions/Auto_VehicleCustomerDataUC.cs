/*
 * Builds one functionality list in the constructor and shares it with validation, query building,
 * cancel, delete and edit handling. A save runs the validation chain, builds a query through
 * _viewModel, checks the transaction id, and sends the query to GetDataBaseResultHelper. An empty
 * result counts as success and is followed by UpdateRRP and the post-save message. An update needs
 * a positive edit id, passing checks, and a reason with comments, and it sends only the prepared
 * update query. Print variants reuse the save or update path and print only when it succeeds.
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
    public class Auto_VehicleCustomerDataUC : AutoMasterTransaction
    {
        /// <summary>
        /// Holds the design entries plus any already in _configData. Every later step passes it to
        /// the base or helper calls.
        /// </summary>
        private List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_VehicleCustomerDataUC(FI_SessionLib.Constants.LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            Auto_VehicleCustomerDataDesignUC aio = new Auto_VehicleCustomerDataDesignUC(this);
            // AddRange on the next step needs a non-null list from Functionality. Entries from
            // _configData are added after the design entries.
            screenFunctionalityList = aio.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Setting KeyboardNavigationMode.None stops Tab from moving focus within the tab
            // control.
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
            // Base checks come first, then the financial, inventory and pending set-off checks.
            // The first failure returns false and skips the rest.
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
            // Values are cleared only after a successful save. The method returns 1 whatever
            // happens.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The returned string is null when the transaction id check fails, and otherwise the
            // database helper's message.
            string fTransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(fTransQuery, voucherMethod);
        }

        string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                // The query is sent with an appended line break, the current transaction id, the
                // menu item id and the voucher method.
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
                // Example: null or "some text" shows the error box. An empty string counts as
                // saved and runs UpdateRRP and then the post-save message.
                if (msg != null && string.IsNullOrEmpty(msg))
                {
                    _viewModel.UpdateRRP(_configData);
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
            // Printing needs a successful save and a passing CheckTransIdBeforePrint, and the
            // screen is cleared afterwards. The method returns true in every case.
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
            // Refreshes only on success. The method returns 0 either way.
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        bool UpdateProcess()
        {
            // Conditions are checked left to right and stop at the first false one. An edit id of
            // 0 or less skips validation and the pre-update check.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fuh = new FTransUpdateHelper();
                FI_TransDesigner.OtherWindows.V2UpdateTransWindow upw = fuh.UpdateTransactionReasonProcess();
                // Missing comments or a reason of 0 or less returns false without any database
                // call.
                if (upw.Reason > 0 && !string.IsNullOrEmpty(upw.Comments))
                {
                    string message = new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, upw);
                    // Only the prepared update query is sent. The variable is reused to hold the
                    // returned message.
                    message = new GetDataBaseResultHelper().TransactionUpdateProcess(message, _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    // An empty message means success. Any other text shows the generic error box.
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
                // Printing and refresh happen only after a successful update.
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
            // Cancel and delete get the same functionality list that saving uses.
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
            // The edit id is read after the base edit call. Pending ids are filled only when it is
            // positive.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion

    }
}
