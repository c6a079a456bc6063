using CalroVio;
using BrasaVio.Transactions.Helpers;
using TellaDex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.OtherWindows;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Back-office screen for material returns. It checks, saves, edits, prints and deletes the
    /// voucher, and keeps current stock in step with each change.
    /// </summary>
    public class FMCGMaterialReturnsUC : FMCGPurchaseMasterTransaction
    {
        private readonly List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList;

        /// <summary>
        /// FMData must be set before SetOSValue runs, because that method reads the menu ids from
        /// it. The designer's functionality list comes first, and any screen-level entries from the
        /// config are appended after it.
        /// </summary>
        public FMCGMaterialReturnsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            SetOSValue();

            screenFunctionalityList = new FMCGMRTDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Tab key navigation inside the screen's tab control is switched off.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// OSValue is true only when the effective menu is PurchaseOrder. BaseMenuItemId takes
        /// precedence over MenuItemId whenever it is above zero, so a derived menu is judged by its
        /// base menu.
        /// </summary>
        private void SetOSValue()
        {

            int menuId = FMData.MenuItemId;

            if (FMData.BaseMenuItemId > 0)
            {
                menuId = FMData.BaseMenuItemId;
            }

            if (menuId.Equals(Convert.ToInt32(Enums.MenuItemId.PurchaseOrder)))
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.OSValue.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.OSValue.ToString(), false);
            }
        }
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }
        /// <summary>
        /// Base validation runs first. The four ledger and pending checks then run with
        /// short-circuit &amp;&amp;, so the first failure stops the rest and no further checks are
        /// tried.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                long PartyId = _configData._headerData.GetCMDTValue(Enums.FCols.Party.ToString()).Id;

                // The pending balance check is passed the OtherOfficialsExpensesVoucher menu id,
                // not this screen's own id.
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) &&
                    _valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(Enums.MenuItemId.OtherOfficialsExpensesVoucher)) &&
                    _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) &&
                    _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }


            }
            return false;
        }
        /// <summary>
        /// The screen is cleared only when the save succeeds, and OSValue is then set again because
        /// clearing resets the header. The method returns 1 whether or not the save worked.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();

                SetOSValue();
            }
            return 1;
        }
        /// <summary>
        /// Returns null when CheckTransId rejects the trans id, in which case nothing is written.
        /// Otherwise the voucher query and the current stock update are sent together as one batch.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string errors = null;

            string FCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(FCommonQuery);
                sb.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));
                errors = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return errors;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string ErrorString = SavingTransaction(voucherMethod);
                // Success needs an empty, non-null error string. A null result, which means
                // nothing was saved, falls through to the error message.
                if (ErrorString != null && string.IsNullOrEmpty(ErrorString))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(Enums.MessageType.error, "Please check the entered values.");
            }
            return false;
        }
        /// <summary>
        /// The voucher is printed only after it has been saved and its trans id confirmed for the
        /// series and number. The method returns true even when saving fails.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(
                    _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    LandevelTransPrintProcess _fp = new LandevelTransPrintProcess();
                    _fp.PrintTransactionProcess(FMData, _configData, 1);
                    base.TransClearProcess();

                    SetOSValue();
                }
            }
            return true;
        }
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// An update needs an edit id above zero, a valid voucher, the ref-bill check to pass, and
        /// a reason above zero with a non-empty comment. If the reason window is cancelled, the
        /// method returns false without showing any message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                LandevelTransEditProcess ftp = new LandevelTransEditProcess();
                if (ftp.CheckTransactionBeforeUpdate(
                    _configData._editTransDetails._EditTransId,
                    _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper _ftuh = new FTransUpdateHelper();

                    V2UpdateTransWindow uw = _ftuh.UpdateTransactionReasonProcess();
                    if (uw.Reason > 0 && !string.IsNullOrEmpty(uw.Comments))
                    {
                        // The order of these queries matters. The old stock effect is reversed and
                        // its stock ledger rows are removed before the voucher is rewritten, and
                        // only then is the new stock applied. Without the reversal the stock would
                        // be counted twice.
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        sb.AppendLine(_fmcgCalHelper.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        sb.AppendLine(ftp.FPrepareUpdateQuery(
                            _configData,
                            _configData._editTransDetails._EditTransId,
                            screenFunctionalityList,
                            FMData,
                            uw));
                        sb.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(
                            sb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);

                            return true;
                        }
                        _msgh.MessageBox(Enums.MessageType.error, "Please check the entered values.");
                    }
                }
                else
                {
                    _msgh.MessageBox(Enums.MessageType.error,
                        "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                LandevelTransPrintProcess _fp = new LandevelTransPrintProcess();
                _fp.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// Only the stock reversal query is built here. Deleting the voucher itself is left to
        /// DeleteMechanism. The method returns 0 when no trans id is resolved.
        /// </summary>
        public override int DeleteTransactionProcess(List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] MTrans = null;
            FTransDeleteHelper _ftdh = new FTransDeleteHelper();
            V2DeleteTransWindow dw = _ftdh.DeleteTransactionProcess(
                _configData._headerData.GetStringTValue(Enums.FCols.TransNo.ToString()).ToString(),
                FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                return _ftdh.DeleteMechanism(this, MTrans, _configData, _viewModel._transId, FMData,
                _configData._headerData.GetStringTValue(Enums.FCols.TransNo.ToString()).ToString(),
                screenFunctionalityList, sb.ToString(), dw, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// After the base edit loads a voucher, the pending ids for the header and body are
        /// refilled so that the pending balances match the voucher being edited.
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
