/*
 * Runs a purchase-order cancellation voucher screen with the same save, print, update, cancel and
 * delete flow as the other purchase screens, but with no current-stock queries. Saves and updates
 * send only the voucher query, and delete passes no extra query. Validation adds a pending balance
 * quantity check against the purchase orders menu item. screenFunctionalityList is built once in
 * the constructor and passed to every validation, save, update, cancel and delete call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System.Text;
using BelveRel.ERP_Transactions;
using FI_SessionLib;
using FI_TransDesigner.OtherWindows;
using BelveLin.Helpers;

namespace BelveRel.ERPTransactions
{
    public class ERPPurchaseOrdersCancellationUC : ERPPurchaseMasterTransaction
    {
        List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;
        public ERPPurchaseOrdersCancellationUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // ERPPOCDesignUC rules come first, then any configured entries when that list is not
            // null.
            screenFunctionalityList = new ERPPOCDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

         public override int MenuItemId
         {
            get { return base.MenuItemId; }
            set { base.MenuItemId = value; }
         }

        #region Save

        /// <summary>
        /// Five checks in order, stopping at the first failure; the last checks pending balance
        /// quantity using the ERPPurchaseOrders menu item id, not this screen's id.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.ERPPurchaseOrders)))
                                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whatever the outcome; the screen is cleared only after a successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Only the common voucher query is sent, with no stock update; returns null when
        /// CheckTransId rejects the id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder Q = new StringBuilder();
                Q.AppendLine(query);          
                return new GetDataBaseResultHelper().TransactionSaveProcess(Q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// A null or empty save result plus a positive _transId counts as success; any other
        /// outcome shows a warning.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (String.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Saves, then prints and clears only when the saved series and number pass
        /// CheckTransIdBeforePrint; returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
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

        /// <summary>
        /// Needs a loaded edit id, a valid transaction, a passing pre-update check, and a reason
        /// above zero with non-empty comments. The update query then runs on its own.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess eProcess = new LandevelTransEditProcess();
                if (eProcess.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper fUpdateHelper = new FTransUpdateHelper();
                    V2UpdateTransWindow reason = fUpdateHelper.UpdateTransactionReasonProcess();
                    if (reason.Reason > 0 && !String.IsNullOrEmpty(reason.Comments))
                    {
                        StringBuilder query = new StringBuilder();
                        query.AppendLine(eProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reason));
                        if (String.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful update, then refreshes the screen; returns 0 either way.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        #endregion

        #region Cancel

        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        #endregion

        #region Delete

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Deletion goes on only when the helper resolves a positive transaction id into
        /// _viewModel._transId. string.Empty is passed as the extra query, and the barcode details
        /// table is still listed for DeleteMechanism.
        /// </summary>
        public override int DeleteTransactionProcess(List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] attachTables = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper fDelHelp = new FTransDeleteHelper();
            V2DeleteTransWindow reason = fDelHelp.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                return fDelHelp.DeleteMechanism(this, attachTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TransId.ToString()).ToString(), screenFunctionalityList, string.Empty, reason, showWindow);
            }
            return 0;
        }
        #endregion

        #region Edit

        /// <summary>
        /// After the base edit, pending ids for header and body are filled only when a voucher was
        /// loaded for editing.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
