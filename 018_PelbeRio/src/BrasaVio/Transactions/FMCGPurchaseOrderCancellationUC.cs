using BelveLin.Helpers;
using CalroVio;
using BrasaVio.Transactions.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Back-office screen for purchase order cancellations. It follows the same flow as material
    /// returns, but it sends no stock queries on save or update.
    /// </summary>
    public class FMCGPurchaseOrderCancellationUC : FMCGPurchaseMasterTransaction
    {
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// SetOSValue reads FMData, so FMData must be assigned before it is called. Designer
        /// entries come first, followed by any screen-level entries from the config.
        /// </summary>
        public FMCGPurchaseOrderCancellationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            SetOSValue();

            screenFunctionalityList = new FMCGPOCDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// OSValue is true only when the effective menu is PurchaseOrder. A BaseMenuItemId above
        /// zero replaces MenuItemId.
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
        /// Base validation runs first, then four short-circuit checks. The pending balance check
        /// uses the OtherOfficialsExpensesVoucher menu id.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                long PartyId = _configData._headerData.GetCMDTValue(Enums.FCols.Party.ToString()).Id;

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
        /// The screen is cleared and OSValue restored only after a successful save. The method
        /// always returns 1.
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
        /// Only the voucher query is sent, with no current stock update. Returns null when
        /// CheckTransId rejects the id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string errors = null;

            string FCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(FCommonQuery);
                errors = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return errors;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string ErrorString = SavingTransaction(voucherMethod);
                // A null result, meaning nothing was saved, counts as a failure and shows the
                // error message.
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
        /// The voucher is printed only after a successful save and a confirmed trans id. The method
        /// always returns true.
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
        /// This update rewrites only the voucher and does not reverse or reapply any stock. It
        /// needs an edit id above zero and a reason with a comment.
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
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(ftp.FPrepareUpdateQuery(
                            _configData,
                            _configData._editTransDetails._EditTransId,
                            screenFunctionalityList,
                            FMData,
                            uw));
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
        /// <summary>
        /// The pending ids are refilled only when an edit actually loaded a voucher.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
    }
}
