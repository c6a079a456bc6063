/*
 * Runs a purchase voucher screen of the FMCG kind on top of FMCGPurchaseMasterTransaction,
 * covering save, print, update, delete and edit. The constructor builds a functionality list from
 * FMCGPVDesign plus any rows already configured in _configData. That list then goes to the
 * validators, the query builders and the delete helper. Save and update first run the
 * ValidTransaction chain, then send one batched SQL text of transaction and current-stock
 * statements. The header Reff flag set by SetOSValue is written again after each successful clear
 * of the screen.
 */
using BrasaVio.Transactions.Helpers;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Text;
using FI_TransDesigner.TransData;
using System.Windows.Input;

namespace BrasaVio.Transactions
{
    public class FMCGPurchaseVoucherUC : FMCGPurchaseMasterTransaction
    {
        /// <summary>
        /// Design rows from FMCGPVDesign followed by any configured rows; filled once in the
        /// constructor and only read afterwards.
        /// </summary>
        private readonly List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public FMCGPurchaseVoucherUC(LandevelMenuItemData fmData) : base(fmData)
        {
            // FMData has to be set before SetOSValue, because that method reads its menu ids.
            FMData = fmData;
            SetOSValue();
            FMCGPVDesign designClass = new FMCGPVDesign(this, fmData);
            screenFunctionalityList = designClass.Functionality(_configData);
            // Configured rows are appended after the design rows; when none are configured, the
            // design list is used alone.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops Tab presses from moving focus inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);

        }

        /// <summary>
        /// Sets header Reff to true only when the effective menu id equals FPurchaseY, and to false
        /// otherwise. A positive BaseMenuItemId takes precedence over MenuItemId: with MenuItemId
        /// 57 and BaseMenuItemId 12, 12 is compared; with BaseMenuItemId 0, 57 is compared.
        /// </summary>
        private void SetOSValue()
        {
            var menuId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuId = FMData.BaseMenuItemId;
            }

            if (menuId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FPurchaseY)))
                _configData._headerData.AssignKeyValue(FCols.Reff.ToString(), true);
            else
                _configData._headerData.AssignKeyValue(FCols.Reff.ToString(), false);
        }

        /// <summary>
        /// Adds no behaviour; reads and writes go straight to the base property.
        /// </summary>
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set { base.MenuItemId = value; }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first one that fails, so later checks run only
        /// when all earlier ones passed. The pending balance quantity check is given the
        /// FPurchaseAdjustmentY menu id, not this screen's own id.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.FPurchaseAdjustmentY)))
                    {
                        if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                        {
                            if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded; success shows only as the screen being
        /// cleared.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                // The clear runs first so that SetOSValue writes Reff onto the cleared header.
                TransClearProcess();
                SetOSValue(); //This is to Reassign Reff as Y
            }
            return 1;
        }


        /// <summary>
        /// Returns null when CheckTransId rejects the current transaction id, and nothing is sent
        /// to the database in that case. Otherwise it returns the message from
        /// TransactionSaveProcess, and SaveProcess reads an empty string as success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string logMessege = null;
            // This is built before the id check, so it is computed even when the save is then
            // skipped.
            var fCommandList = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(fCommandList);
                // The stock statement follows the transaction statements in the same text, so both
                // are sent in one call under the same transaction id.
                query.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));

                logMessege = new GetDataBaseResultHelper().TransactionSaveProcess(query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return logMessege;
        }
        /// <summary>
        /// Validates, saves and shows the after-save message, returning true only when all of these
        /// succeed. A failed validation returns false without any message from this method.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string logMes = SavingTransaction(voucherMethod);
                // Only an empty string passes: null (the id check failed) and any non-empty
                // message both end in the critical message box.
                if (logMes != null && string.IsNullOrEmpty(logMes))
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

        /// <summary>
        /// Prints only after a successful save whose transaction id, voucher series and number pass
        /// CheckTransIdBeforePrint. Returns true in every case, including a failed save.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    // The HSN tax summary is filled into _configData before the print call, which
                    // is given that same _configData.
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    SetOSValue(); //This is to Reassign Reff as Y
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 0 on success and on failure; the screen is refreshed only after a successful
        /// update.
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
        /// Needs an edit id above zero, a passing ValidTransaction, a passing
        /// CheckTransactionBeforeUpdate, and a reason whose Reason is above zero with non-empty
        /// Comments. Any miss returns false without touching the database.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        var reasonClass = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                        if (reasonClass.Reason > 0 && !string.IsNullOrEmpty(reasonClass.Comments))
                        {
                            StringBuilder query = new StringBuilder();

                            // One batch in this order: current stock reversal for the edited id,
                            // stock ledger row deletion, the update statements, then current stock
                            // updation for the same id.
                            query.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                            query.AppendLine(_fmcgCalHelper.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                            query.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reasonClass));
                            query.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));

                            string logMessege = new GetDataBaseResultHelper().TransactionUpdateProcess(query.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            // Unlike SaveProcess, a null message also counts as success here.
                            if (string.IsNullOrEmpty(logMessege))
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
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Same Ref Bill Number exists for the party \n please give another Ref Bill Number.");
                }
            }
            return false;
        }

        /// <summary>
        /// Does the same as UpdateTransaction, but fills the HSN tax summary and prints before
        /// refreshing; returns 0 in every case.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Passes this class's functionality list to its own DeleteTransactionProcess override and
        /// returns that override's result.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// The delete helper writes the chosen transaction id into _viewModel._transId through its
        /// out parameter. An id of zero or less returns 0 and deletes nothing here. Otherwise the
        /// current stock reversal query for that id goes to DeleteMechanism along with the helper's
        /// window result, and DeleteMechanism's value is returned.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // No exception queries are handed to DeleteMechanism.
            string[] qryException = null;

            var delWin = new FTransDeleteHelper().DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                var qry = query.ToString();
                return new FTransDeleteHelper().DeleteMechanism(this, qryException, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), screenFunctionalityList, qry, delWin, showWindow);
            }
            return 0;
        }


        /// <summary>
        /// The base class loads the transaction first; pending ids for header and body are filled
        /// only when an edit id above zero was set.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
