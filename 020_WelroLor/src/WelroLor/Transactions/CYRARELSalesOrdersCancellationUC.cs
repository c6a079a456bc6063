using System.Collections.Generic;
using System.Windows.Input;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Sales order cancellation screen. It uses the sales order cancellation design's rules and,
    /// like the purchase order cancellation, changes no stock, so only the voucher query is saved.
    /// </summary>
    public class CYRARELSalesOrdersCancellationUC : CYRARELSalesMasterTransaction
    {
        public CYRARELSalesOrdersCancellationUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design's rules come first and any configured ones are appended after them.
            List<ScreenLevelFunctionalityData> screenFunctionalityList = new RGFSOCDesign(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            _configData.screenFunctionalityList = screenFunctionalityList;
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
            }
            return true;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                return new BelveLin.Helpers.GetDataBaseResultHelper().TransactionSaveProcess(query, _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The shared flow fills the pending ids only for user transactions.
            if (_configData._editTransDetails._EditTransId > 0 && !FMData.UserTransaction)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>
        /// Saves after every check of the shared sales flow has passed; an empty result with a
        /// transaction id above zero is a successful save.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidateMasterTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
            }
            return false;
        }
    }
}
