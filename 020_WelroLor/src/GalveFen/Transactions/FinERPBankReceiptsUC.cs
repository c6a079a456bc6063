/*
 * Drives a bank receipt voucher screen on top of FinanceMasterTransaction, passing the design's
 * screen functionality list to each save, update, cancel, delete and edit helper. Saving
 * validates, builds the common transaction query and submits it under the current transaction id,
 * reading an empty result as success and then clearing the screen; printing saves first and prints
 * only after the id is confirmed. Updating requires an edited transaction id, validation, a
 * pre-update check and a reason with comments, then refreshes. Validation covers the base rules,
 * financial accounts, contra account and adjustment amount, in that order.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace GalveFen.Transactions
{
    public class FinERPBankReceiptsUC : FinanceMasterTransaction
    {
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FinERPBankReceiptsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            var design = new FinERPBankReceiptsDesign(this);
            screenFunctionalityList = design.Functionality(_configData);

            // Configured entries are appended after the design's own, so the design entries come
            // first.
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            // Tab navigation inside the tab control is turned off.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override bool ValidTransaction()
        {
            // Each check runs only if every earlier one passed, so a failing check stops the later
            // ones and their messages.
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _finCalHelper.ContraAccValidation(_configData)
                && _finCalHelper.AdjustmentAmountValidation(_configData))
            {
                return true;
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }

            // Returns 1 whether or not the save succeeded; the outcome only decides whether the
            // screen is cleared.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string _qrys = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // When the transaction id check fails, a non-empty message is returned, which SaveProcess
            // treats as an error.
            if (_fdh.CheckTransId(_viewModel._transId))
            {

                StringBuilder sb = new StringBuilder();

                sb.AppendLine(_qrys);

                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId,voucherMethod);
            }

            return "Transaction id check failed.";
        }

        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // Any non-empty result, including the id-check message, is shown as the generic
                // error rather than its own text.
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.ST_ErrorMessages, "Please check the entered values.");
                }
            }
            return false;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // The voucher is printed and the screen cleared only after a successful save and id
            // check; true is returned in all cases.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _ph.PrintTransactionProcess(FMData, _configData, (int)FTransPrintTypes.VoucherPrint);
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
            return default(int);
        }
        bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction() && _etph.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var res = _transUtpH.UpdateTransactionReasonProcess();
                    // Without a reason above 0 and non-empty comments, the update stops and
                    // returns false without a message.
                    if (res.Reason > 0 && !string.IsNullOrEmpty(res.Comments))
                    {
                        var _query = _etph.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, res);
                        var result = new GetDataBaseResultHelper().TransactionUpdateProcess(_query, _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.ST_ErrorMessages, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _ph.PrintTransactionProcess(FMData, _configData, (int)FTransPrintTypes.VoucherPrint);
                RefreshTransaction();
            }
            return default(int);
        }

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return default(int);
        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return default(int);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when an edit id above 0 is set after
            // base.EditTransaction.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        public override List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            return screenFunctionalityList;
        }
    }
}
