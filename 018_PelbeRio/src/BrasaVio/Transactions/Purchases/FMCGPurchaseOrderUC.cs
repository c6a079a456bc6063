/*
 * Runs the purchase order entry screen on top of the shared purchase master transaction. It adds
 * order-specific functionality rules, extra validations and the OS posting flag. The constructor
 * picks the flag from the menu item. It then merges the designed functionality list with any list
 * from configuration, and that merged list is passed to validation, saving, editing, updating and
 * deletion. Save and print both go through SaveProcess, which validates, writes, and reports
 * success only on an empty database result. Update and update-print both go through UpdateProcess,
 * which also needs an edit id, a pre-update check and a reason with comments.
 */
using CalroVio.Enums;
using BrasaVio.Transactions.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using BelveLin.Helpers;

namespace BrasaVio.Transactions.Purchases
{
    public class FMCGPurchaseOrderUC : FMCGPurchaseMasterTransaction
    {
        /// <summary>
        /// The design's functionality rules plus any configured ones, used by every later save,
        /// edit, update and delete.
        /// </summary>
        private readonly List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public FMCGPurchaseOrderUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            SetOSValue();
            FMCGPODesign designs = new FMCGPODesign(this);
            screenFunctionalityList = designs.Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab key cycling inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        private void SetOSValue()
        {
            // A variant menu item uses its base item's id, so a copy of the OS purchase order menu
            // still counts as OS.
            int orderMenuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                orderMenuItemId = FMData.BaseMenuItemId;
            }
            if (orderMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PurchaseOrderOS)))
            {
                // The flag is true only for the PurchaseOrderOS menu item and is set to false in
                // every other case.
                _configData._headerData.AssignKeyValue(FCols.UseForOSPosting.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.UseForOSPosting.ToString(), false);
            }
        }

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        public override bool ValidTransaction()
        {

            if (base.ValidTransaction())
            {
                long compCId = _configData._headerData.GetCMDTValue(FCols.FromCompId.ToString()).Id;

                // The checks run in order and stop at the first failure. The pending balance check
                // is measured against the PurchaseInvoiceNS menu item.
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                   _valHel.PendingBalanceQtyValidation(FMData, _configData,
                   Convert.ToInt32(CalroVio.Enums.MenuItemId.PurchaseInvoiceNS)) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
                // The OS flag is assigned again after clearing so the next entry starts with it
                // set.
                SetOSValue();
            }
            // Returns 1 whether or not the save succeeded; success or failure shows only through
            // messages and the cleared screen.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // When the transaction id check fails, nothing is written and null is returned, which
            // SaveProcess treats as a failure.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(query);
                string resultMessage = new GetDataBaseResultHelper().TransactionSaveProcess
                    (sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                return resultMessage;

            }
            return null;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string resultMessage = SavingTransaction(voucherMethod);
                // Both null and any non-empty message count as failure and show the same message.
                if (resultMessage != null && string.IsNullOrEmpty(resultMessage))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }
            }
            return false;
        }
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs a successful save and a valid id, series and number; if the save
            // works but that check fails, the screen is not cleared.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint
                (_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                //to save the tax summary details by hsn code
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                SetOSValue();
            }
            // Returns true even when nothing was saved or printed.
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

            FTransUpdateHelper objFTransUpdateHelper = new FTransUpdateHelper();
            // Update needs an existing edit id, a passing validation and the edit process's
            // pre-update check, evaluated in that order.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction()
                && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                _configData._editTransDetails.EditCatogery))
            {

                V2UpdateTransWindow reasonData = objFTransUpdateHelper.UpdateTransactionReasonProcess();
                // An update needs both a chosen reason and comments; if either is missing, the
                // method returns false with no message.
                if (reasonData.Reason > 0 && !string.IsNullOrEmpty(reasonData.Comments))
                {

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery
                        (_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonData));

                    string resultMessage = new GetDataBaseResultHelper().TransactionUpdateProcess
                        (sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(resultMessage))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            // The tax summary and print run only after a successful update, then the screen is
            // refreshed; the method returns 0 either way.
            if (UpdateProcess())
            {
                //to save the tax summary details by hsn code
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);

                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // After the base class loads the saved transaction, pending ids are filled into header
            // and body so pending balances can be tracked during the edit.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList,
                    _configData._editTransDetails._EditTransId);
            }
        }
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
    }
}
