/*
 * Runs validation, save, print, update and edit for a stock transaction screen built on
 * FMCGPurchaseMasterTransaction. The constructor sets the OB header flag and merges the
 * design-supplied screen functionality with any configured entries, and every validation and query
 * builder works from that merged list. Save and print share SaveProcess, which validates, sends
 * the common transaction query and a current-stock update as one script, and counts an empty
 * result string as success. Update asks for a reason and then sends one batch that backs out and
 * rebuilds the stock effects of the edited transaction.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex;
using GarbeVik.Reports;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_URALib;
using BrasaVio.Transactions.Helpers;

namespace BrasaVio.Transactions
{
    public class FMCGExcessUC : FMCGPurchaseMasterTransaction
    {
        #region constructor
        /// <summary>
        /// Holds the design entries first, with the configured entries appended after them;
        /// validation, save and update all read this one list.
        /// </summary>
        private readonly List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public FMCGExcessUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            SetOSValue();
            screenFunctionalityList = new FMCGExcessDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// The OB value comes from BaseMenuItemId when it is above zero, and from MenuItemId
        /// otherwise. For example, MenuItemId 700 with BaseMenuItemId equal to FMCGPurchaseCrOS
        /// sets OB to true, while MenuItemId 700 with BaseMenuItemId 0 sets OB to false unless 700
        /// is itself FMCGPurchaseCrOS.
        /// </summary>
        private void SetOSValue()
        {
            int itemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                itemId = FMData.BaseMenuItemId;
            }
            if (itemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.FMCGPurchaseCrOS)))
            {
                _configData._headerData.AssignKeyValue(FCols.OB.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.OB.ToString(), false);
            }
        }
        #endregion

        #region properties
        public override int MenuItemId
        {
            set
            {
                base.MenuItemId = value;
            }
            get
            {
                return base.MenuItemId;
            }
        }
        #endregion

        #region validation
        //Master Transaction Validation
        public override bool ValidTransaction()
        {
            // The base checks run first. The && chain then stops at the first failing check, and
            // pending balance quantities are checked against the FMCGPurchaseChallan menu item.
            if (base.ValidTransaction())
            {
                long itemAccountId = _configData._headerData.GetCMDTValue(FCols.Pts.ToString()).Id;

                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.FMCGPurchaseChallan))
                    && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region save
        //FMCGExcess Save
        //Master Trans Save
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared and OB re-applied only after a successful save, so a failed
            // save leaves the entered data in place to be corrected.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
                SetOSValue();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            // If the transaction id check fails, the method returns null, and SaveProcess reports
            // that as an error.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder insertQuery = new StringBuilder();
                // The common query and the stock update for the same _transId are sent as one text
                // script, each on its own line.
                insertQuery.AppendLine(query);
                insertQuery.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(insertQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction() == true)
            {
                string result = SavingTransaction(voucherMethod);
                // Only an empty string counts as success. A null result from a failed id check and
                // any non-empty text both lead to the error message.
                if (result != null && string.IsNullOrEmpty(result))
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
        #endregion
        #region print transaction
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs both a successful save and a passing pre-print check on the
            // transaction id, voucher series and number. The tax summary by HSN is gathered before
            // the print runs.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                TransClearProcess();
                SetOSValue();
            }
            return true;
        }
        #endregion
        #region update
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
            FTransUpdateHelper fTransUpdateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                V2UpdateTransWindow uw = fTransUpdateHelper.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are required. Without them
                // nothing is sent and the method returns false with no message.
                if (uw.Reason > 0 && string.IsNullOrEmpty(uw.Comments) == false)
                {
                    // The stored stock effect and the stock ledger rows of the edited transaction
                    // are removed first, then the update query is added, and then current stock is
                    // recomputed for the same id. All of it goes to the database as one batch.
                    StringBuilder db = new StringBuilder();
                    db.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    db.AppendLine(_fmcgCalHelper.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    db.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uw));
                    db.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(db.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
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
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                RefreshTransaction();
            }
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for header and body are loaded only when an existing transaction was
            // opened for editing.
            if(_configData._editTransDetails._EditTransId>0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
