/*
 * Runs the save, print, update, cancel, delete and edit actions of a purchase-order transaction
 * screen, built on ERPPurchaseMasterTransaction. The constructor builds one screen functionality
 * list from ERPPODesignUC and appends any entries already held in _configData. The validation
 * helpers, the query builders, and the cancel, delete and edit-fill calls all receive that same
 * list. Save and print both go through SaveProcess, which validates, builds one query and runs it
 * as a single save. Update and update-print both go through UpdateProcess, which also needs an
 * edit id, a pre-update check and an update reason with comments.
 */
using BelveLin.Helpers;
using CalroVio;
using BelveRel.ERP_Transactions;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    public class ERPPurchaseOrdersUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design-derived entries followed by any configured ones; it is replaced in the
        /// constructor and then read by validation, query building, update, cancel, delete and
        /// edit.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        public ERPPurchaseOrdersUC(FusilMenuItemData fmData)
           : base(fmData)
        {
            FMData = fmData;
            // Design entries come first and configured entries are appended after them; when
            // _configData.screenFunctionalityList is null, only the design list is used.
            screenFunctionalityList = new ERPPODesignUC(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Setting TabNavigation to None stops the Tab key from moving focus inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// This override has its own auto-implemented storage, so a value set here is not passed to
        /// the base property.
        /// </summary>
        public override int MenuItemId { get; set; }
        #region Transaction

        /// <summary>
        /// The checks short-circuit in order: base checks, financial accounts, inventory postings,
        /// then pending set-off postings. The first false result stops the later checks from
        /// running.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() &&
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded; the form is cleared only when SaveProcess
        /// reports success.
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
        /// Returns null when CheckTransId rejects the current id; otherwise returns the save
        /// helper's result string, where null or empty means success to SaveProcess.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string Query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Query);

                return new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// A failed validation returns false without a message from this method; a non-empty result
        /// or a _transId of 0 or less shows a warning and returns false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string Result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(Result) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.warning, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints and clears only after a successful save and a passing CheckTransIdBeforePrint on
        /// the id, series and number; returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fTransHelp = new FusilTransPrintProcess();
                    fTransHelp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// On a successful update the screen goes through RefreshTransaction; returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Proceeds only for a positive edit id that passes validation and
        /// CheckTransactionBeforeUpdate with the stored edit category. It then asks for an update
        /// reason and continues only when Reason is positive and Comments is non-empty. An empty
        /// result from the update helper counts as success.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper fUpdate = new FTransUpdateHelper();
                V2UpdateTransWindow _UpdateReason = fUpdate.UpdateTransactionReasonProcess();
                if (_UpdateReason.Reason > 0 && !string.IsNullOrEmpty(_UpdateReason.Comments))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, _UpdateReason));


                    var result = new GetDataBaseResultHelper().TransactionUpdateProcess(sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.warning, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the same update path as UpdateTransaction, with printing placed before the
        /// refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                FusilTransPrintProcess fTransHelp = new FusilTransPrintProcess();
                fTransHelp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// The base edit runs first; pending ids for header and body are filled only when a
        /// positive edit id is set afterwards.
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
