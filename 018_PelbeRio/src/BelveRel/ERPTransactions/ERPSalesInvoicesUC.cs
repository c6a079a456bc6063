using System.Collections.Generic;
using System.Windows.Input;
using CalroVio.Enums;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Sales invoice screen (direct invoices and invoices against sales orders or deliveries). The
    /// invoice design's rules (ledger, pending and stock postings) are the screen's rules, so the
    /// shared sales flow saves, updates, cancels and deletes with them, and the current stock is
    /// updated in the same batch as the invoice.
    /// </summary>
    public class ERPSalesInvoicesUC : ERPSalesMasterTransaction, ITransEInv
    {
        public ERPSalesInvoicesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The design's rules come first and any configured ones are appended after them.
            List<ScreenLevelFunctionalityData> screenFunctionalityList = new ERPSIDesign(this, fmData).Functionality(_configData);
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

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // The shared flow fills the pending ids only for user transactions.
            if (_configData._editTransDetails._EditTransId > 0 && !FMData.UserTransaction)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }

        /// <summary>Requests the IRN of a saved voucher (document type INV).</summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            return ViewTransactionEInvProcess(menuItemId, vs, vn, "INV");
        }

        /// <summary>Requests the e-way bill of a saved voucher (SalInv, document type INV).</summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            return ViewTransactionEWBProcess(menuItemId, vs, vn, "SalInv", "INV");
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
