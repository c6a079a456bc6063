/*
 * Runs validation, save, print, update and edit for a stock transaction screen built on
 * FMCGPurchaseMasterTransaction, with two extra guards: a negative-stock check as the last
 * validation step and an optional duplicate reference-bill check for each party. The constructor
 * sets the OB header flag and merges design and configured screen functionality into one list used
 * by validation and query building. Save and print go through SaveProcess, which sends the common
 * transaction query and a current-stock update as one script and takes an empty result as success.
 * Update asks for a reason and sends a single batch that removes and rebuilds the edited
 * transaction's stock effects.
 */
using BelveLin.Helpers;
using CalroVio;
using BrasaVio.Transactions.Helpers;
using TellaDex;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio.Enums;
using System.Windows.Input;
using FI_URALib;
using System.Windows;

namespace BrasaVio.Transactions
{
    public class FMCGShortagesUC : FMCGPurchaseMasterTransaction
    {
        #region constructor
        /// <summary>
        /// Design entries come first, followed by any configured entries; the list is shared by
        /// validation, save and update.
        /// </summary>
        private readonly List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public FMCGShortagesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            SetOSValue();
            screenFunctionalityList = new FMCGShortagesDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// The OB flag is true only when the effective menu id equals FMCGPurchaseCrOS.
        /// BaseMenuItemId is used when it is above zero, and MenuItemId otherwise.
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
            // Each check runs only if the previous one passed. The negative-stock check runs last,
            // after the financial, pending-balance, inventory and set-off postings checks.
            if (base.ValidTransaction())
            {
                long itemAccountId = _configData._headerData.GetCMDTValue(FCols.Pts.ToString()).Id;

                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.FMCGPurchaseChallan))
                    && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    FMCGTransHelper tr = new FMCGTransHelper();
                    if (tr.NegativeStockValidation(_configData))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        #region save
        //Master Trans Save
        public override int SaveTransaction(int voucherMethod)
        {
            // Clearing and re-applying OB happen only on success, so after a failure the user
            // still sees what was entered.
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
            // A failed transaction id check returns null, and SaveProcess reports that as an
            // error.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder insertQuery = new StringBuilder();
                insertQuery.AppendLine(query);
                insertQuery.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(insertQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            // The bill reference check runs on save, print and update. Because of &&, it runs
            // only after ValidTransaction passes.
            if (ValidTransaction() == true && RefBillNoValidation())
            {
                string result = SavingTransaction(voucherMethod);
                // Only an empty string means the save worked. Null and any returned text both show
                // the error message.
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

        /// <summary>
        /// Returns true unless the DoNotAllowDuplicateRefBillNoForSamePartyInPurchase option is on,
        /// the Rf header value is non-empty, the Vc key exists, and the database finds another
        /// header for the same party account with the same RefBillNo. It shows no message itself,
        /// so a false result makes the caller return false silently. For example, with the option
        /// on, Rf INV7, party account 42, and another header for account 42 holding INV7, the query
        /// selects 1 and the method returns false.
        /// </summary>
        private bool RefBillNoValidation()
        {
            bool result = false;
            if (LoginUserOptions.DoNotAllowDuplicateRefBillNoForSamePartyInPurchase)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.Rf.ToString())))
                {
                    if (_configData._headerData._MyDict.ContainsKey(FCols.Vc.ToString()))
                    {
                        string query;
                        // Single quotes are doubled so the bill number stays inside the quoted SQL
                        // literal; for example, A'12 becomes A''12.
                        string refBillNo = _configData._headerData.GetStringTValue(FCols.Rf.ToString()).Replace("'", "''");
                        if (_configData._editTransDetails._EditTransId > 0)
                        {
                            // When editing, the transaction's own row is excluded by TransId, so
                            // saving it again with its unchanged bill number is not treated as a
                            // duplicate.
                            query = "if Exists( select * from dbo.FHeader h where h.AccountId = " + _configData._headerData.GetCMDTValue(FCols.Vc.ToString()).Id + " and h.TransId != " + _configData._editTransDetails._EditTransId + " and h.RefBillNo = '" + refBillNo + "') select 1 else select 0";
                            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
                            // A result of "0" passes and "1" fails. An empty result leaves result
                            // at its initial false, so in edit mode the check fails.
                            if (!string.IsNullOrEmpty(res))
                            {
                                if (res == "0")
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                        }
                        else
                        {
                            query = "if Exists( select * from dbo.FHeader h  where h.AccountId = " + _configData._headerData.GetCMDTValue(FCols.Vc.ToString()).Id + " and h.RefBillNo = '" + refBillNo + "') select 1 else select 0";
                            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
                            if (!string.IsNullOrEmpty(res))
                            {
                                if (res == "0")
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                // For a new transaction, an empty database result lets the check
                                // pass.
                                result = true;
                            }
                        }
                    }
                    else { result = true; }
                }
                else { result = true; }
            }
            else { result = true; }
            return result;
        }
        #endregion
        #region print transaction
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing needs both a successful save and a passing pre-print check on transaction
            // id, voucher series and number. The tax summary by HSN is filled in before printing.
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
            // Updating needs an existing transaction id above zero, full validation and the bill
            // reference check, tested in that order.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && RefBillNoValidation())
            {
                V2UpdateTransWindow uw = fTransUpdateHelper.UpdateTransactionReasonProcess();
                // Both a reason above zero and non-empty comments are required. Otherwise nothing
                // is sent and the method returns false with no message.
                if (uw.Reason > 0 && string.IsNullOrEmpty(uw.Comments) == false)
                {
                    // The edited transaction's stored stock effect and stock ledger rows are
                    // removed before the update query, and current stock is recomputed for the
                    // same id afterwards. All four parts are sent as one batch, and an empty reply
                    // means success.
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
            // Pending ids for header and body are filled only when an existing transaction was
            // opened for editing.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
