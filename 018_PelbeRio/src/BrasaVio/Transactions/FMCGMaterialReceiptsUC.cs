/*
 * Runs the material receipt voucher screen: validation, save, print, update, delete and edit,
 * built on the purchase master transaction base. Every save or update sends one text batch that
 * joins the common transaction query with stock queries for the transaction ID. The header's
 * opening stock flag is set from the menu item, first in the constructor and again after each
 * clear. A list of screen functionality, collected from the design plus the stored configuration,
 * is passed to validation, query building, delete and edit.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;

namespace BrasaVio.Transactions
{
    public class FMCGMaterialReceiptsUC : FMCGPurchaseMasterTransaction
    {
        /// <summary>
        /// The list holds the design's functionality followed by any entries from the stored
        /// configuration.
        /// </summary>
        private readonly List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public FMCGMaterialReceiptsUC(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            SetOSValue();
            this.screenFunctionalityList = new FMCGMRDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With tab navigation set to None on the tab control, the Tab key does not move focus
            // through that control's children.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// A positive BaseMenuItemId takes the place of MenuItemId. For example, MenuItemId 50 with
        /// BaseMenuItemId 0 compares 50. The header flag is true only when the id equals
        /// OSMaterialReceipt.
        /// </summary>
        private void SetOSValue()
        {
            int menuItemId = this.FMData.MenuItemId;
            if (this.FMData.BaseMenuItemId > 0) menuItemId = this.FMData.BaseMenuItemId;
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.OSMaterialReceipt)))
            {
                _configData._headerData.AssignKeyValue(FCols.OpenStockVoucherType.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.OpenStockVoucherType.ToString(), false);
            }
        }

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        public override bool ValidTransaction()
        {
            // The base checks run first. The four helper checks then run in order and stop at the
            // first one that fails. The pending quantity check is measured against the
            // MaterialProforma menu item.
            if (base.ValidTransaction())
            {
                long partyId = _configData._headerData.GetCMDTValue(FCols.Name.ToString()).Id;
                if (_valHel.FinancialAccountsValidation(this._configData, screenFunctionalityList)
                    && _valHel.PendingBalanceQtyValidation(this.FMData, this._configData, Convert.ToInt32(CalroVio.Enums.MenuItemId.MaterialProforma))
                    && _valHel.InventoryPostingsValidation(this._configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(this._configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            return false;
        }

        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared and the flag set again only when the save succeeds, yet 1 is
            // returned either way.
            if (SaveProcess(voucherMethod))
            {
                base.TransClearProcess();
                SetOSValue();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string quary = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // If the transaction ID check fails, null comes back and SaveProcess treats that as a
            // failed save.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder strb = new StringBuilder();
                strb.AppendLine(quary);
                strb.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(strb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string result = SavingTransaction(voucherMethod);
                // Only an empty, non-null result counts as success. A null result, or any text
                // from the database helper, shows the critical message.
                if (result != null && string.IsNullOrEmpty(result))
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
            // Printing happens only after a successful save and a passed ID check. The HSN tax
            // summary is computed first so the printout has it. The method returns true even when
            // nothing was saved.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                    base.TransClearProcess();
                    SetOSValue();
                }
            }
            return true;
        }

        public override int UpdateTransaction()
        {
            // The screen is refreshed only after a successful update, and 0 is returned either
            // way.
            if (UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }

        private bool UpdateProcess()
        {
            FTransUpdateHelper _updateHelper = new FTransUpdateHelper();
            V2UpdateTransWindow reason;

            // The three conditions short-circuit, so the reason window only appears for a saved
            // transaction that passes validation and the pre-update check.
            if (_configData._editTransDetails._EditTransId > 0
                   && ValidTransaction()
                   && new FusilTransEditProcess().CheckTransactionBeforeUpdate
                   (_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                reason = _updateHelper.UpdateTransactionReasonProcess();
                // Both a reason code above zero and a non-empty comment are needed; if either is
                // missing nothing is updated.
                if (reason.Reason > 0 && !string.IsNullOrEmpty(reason.Comments))
                {
                    // The batch runs in this order: the stock update for deletion of the old
                    // transaction, removal of its stock ledger rows, the prepared update query,
                    // and last the current stock update for the same ID.
                    StringBuilder strb = new StringBuilder();
                    strb.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    strb.AppendLine(_fmcgCalHelper.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    strb.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(this._configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, reason));
                    strb.AppendLine(_fmcgCalHelper.FMCGCurrentStockUpdationQuery(this._configData._editTransDetails._EditTransId));
                    string result = new GetDataBaseResultHelper().TransactionUpdateProcess(strb.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    //If Result is Empty -> Query Success - 
                    if (string.IsNullOrEmpty(result))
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
            if (UpdateProcess())
            {
                // Just as with print after save, the HSN tax summary is computed before printing
                // the updated transaction.
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new FusilTransPrintProcess().PrintTransactionProcess(FMData, _configData);
                base.RefreshTransaction();
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }

        /// <summary>
        /// The parameter hides the field of the same name. The delete helper writes the found
        /// transaction ID into _viewModel._transId through out, and 0 is returned when that ID is
        /// not positive. deleteOtherQuery is passed as null, and the custom query only holds the
        /// stock update for deletion.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] deleteOtherQuery = null;

            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow deleteReason = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VchNo.ToString()).ToString(), FMData,
                                                                                    out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0)
            {
                StringBuilder addCustomDeletingQuery = new StringBuilder();
                addCustomDeletingQuery.AppendLine(_fmcgCalHelper.FMCGUpdateFcurrentStockQueryInDelete(_viewModel._transId));

                return deleteHelper.DeleteMechanism(this, deleteOtherQuery, this._configData, _viewModel._transId, FMData,
                                                _configData._headerData.GetStringTValue(FCols.VchNo.ToString()).ToString(),
                                                screenFunctionalityList, addCustomDeletingQuery.ToString(), deleteReason, showWindow);
            }
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // After the base has loaded the transaction for editing, pending IDs are filled into
            // the header and body, but only when an edit ID is set.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
