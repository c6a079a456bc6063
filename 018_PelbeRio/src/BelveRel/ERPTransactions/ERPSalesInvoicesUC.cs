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

        /// <summary>
        /// Reopens a saved invoice, found by its series and number, recalculates it and requests its
        /// IRN. The IRN request is not awaited, so this returns false before it completes.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess ftep = new LandevelTransEditProcess())
            {
                _configData._editTransDetails._EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = ftep.editPosibilities;
                        _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.AccountId.ToString());
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                        _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "INV");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// E-way bill counterpart of ViewTransactionEInv: the bill is requested only after the
        /// details dialog is confirmed, and the request is not awaited.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess ftep = new LandevelTransEditProcess())
            {
                _configData._editTransDetails._EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = ftep.editPosibilities;
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _configData._headerData.AssignKeyValue(FCols.IsEWaybill.ToString(), true);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.AccountId.ToString());
                        bool isValid = false;
                        _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out isValid);
                        if (isValid)
                        {
                            _erpCalHelper.ERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                            _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _erpCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                            _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                            _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                            _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                        }
                    }
                }
            }
            return false;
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
