/*
 * Runs a customer feedback transaction screen on top of the shared master transaction base,
 * supplying the save, print, update, cancel, delete and edit steps. The constructor builds the
 * screen's functionality list once, from the design class plus any configured entries. That list
 * is passed to every validation, query, cancel and delete call. Saving and updating both validate
 * first, send a query through the database helper and treat an empty result string as success.
 * Print and update-print reuse those steps before printing.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;


namespace PelbeRio.Transactions
{
    public class Auto_FeedBackFromCustomerUC : AutoMasterTransaction
    {
        /// <summary>
        /// Holds the design's functionality first, then the configured entries, in that order.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public Auto_FeedBackFromCustomerUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new Auto_FeedBackFromCustomerDesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // The Tab key does not move focus through the tab control's items.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        public override bool ValidTransaction()
        {
            // The checks run left to right and stop at the first failure: the base checks, then
            // financial accounts, inventory postings and pending set-off postings.
            if (base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
               && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            { return true; }
            return false;

        }
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only after a successful save. The return value is 1 either
            // way.
            if (SaveProcess(voucherMethod))
            { base.TransClearProcess(); }

            return 1;
        }
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            return SaveMechanism(query, voucherMethod);

        }
        private string SaveMechanism(string query, int voucherMethod)
        {
            // The query is sent only when the transaction Id passes CheckTransId. Otherwise null
            // comes back, and SaveProcess shows no message.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder finalquery = new StringBuilder();
                finalquery.AppendLine(query);

                return new GetDataBaseResultHelper().TransactionSaveProcess(finalquery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);

            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);

                // An empty string means success: RRP is updated from the bill amount and the
                // after-save message runs. A non-empty string is error text and gives a warning.
                // Null, from a failed Id check, gives neither.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    //for updating the rrp value according to billAmount
                    _viewModel.UpdateRRP(_configData);

                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else if (!string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // Printing needs both a successful save and a passing Id and voucher check. The
                // screen is cleared only after printing, and true is returned in every case.
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    new FI_TransDesigner.Helpers.LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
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


            FI_TransDesigner.Helpers.FTransUpdateHelper _util = new FI_TransDesigner.Helpers.FTransUpdateHelper();
            // An update needs an edit Id above zero, a valid screen and a passing pre-update
            // check, evaluated in that order.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FI_TransDesigner.Helpers.LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow up = _util.UpdateTransactionReasonProcess();
                // The reason window must return a reason above zero and non-empty comments.
                // Otherwise nothing is sent and no message is shown.
                if (up.Reason > 0 && !string.IsNullOrEmpty(up.Comments))
                {
                    var query = new FI_TransDesigner.Helpers.LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, up);
                    // As with saving, an empty result from the update call means success.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query, _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;

        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                // The print runs only after a successful update, and the screen is refreshed
                // afterwards.
                new FI_TransDesigner.Helpers.LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;

        }
        public override int CancelTransaction(bool showWindow)
        {
            // Cancel and delete both return 0 whatever the outcome.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;

        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }


        /// <summary>
        /// to check the mandatory fileds for the selected voucher type(once config is applied)
        /// </summary>
        /// <param name="editTransId"></param>
        /// <returns></returns>
        public override bool ValidateEditTranaction(long editTransId)
        {

            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending Ids and the vehicle details are loaded only when the base edit left an edit
            // Id above zero.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                GetVehicelDetials();
            }
        }
    }
}
