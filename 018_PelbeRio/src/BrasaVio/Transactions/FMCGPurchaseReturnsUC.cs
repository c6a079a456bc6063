using BelveLin.Helpers;
using CalroVio;
using BrasaVio.Transactions.Helpers;
using ZenviRex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Back-office screen for purchase returns. Vouchers flagged as e-invoice must produce an e-way
    /// bill before they are saved.
    /// </summary>
    public class FMCGPurchaseReturnsUC : FMCGPurchaseMasterTransaction
    {
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        FMCGCurrentStockHelper _fmcgcsh = new FMCGCurrentStockHelper();
        /// <summary>
        /// Unlike the other two screens, this one does not set OSValue.
        /// </summary>
        public FMCGPurchaseReturnsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            screenFunctionalityList = new FMCGPRDesign(this).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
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
        /// On top of the shared checks, a negative stock check must pass last, since a return
        /// reduces stock.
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
                    if (new FMCGTransHelper().NegativeStockValidation(_configData))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// E-invoice vouchers take the async e-way bill path, which is started without being
        /// awaited. The method therefore returns 1 before that save has finished.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(Enums.FCols.IsEInvoice.ToString()))
            {
                SaveTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    base.TransClearProcess();
                }
            }
            return 1;
        }
        /// <summary>
        /// The stock query here comes from FMCGCurrentStockHelper, not from _fmcgCalHelper. Returns
        /// null when CheckTransId rejects the id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string errors = null;

            string FCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(FCommonQuery);
                sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));
                errors = new GetDataBaseResultHelper().TransactionSaveProcess(sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return errors;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string ErrorString = SavingTransaction(voucherMethod);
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
        /// After a successful save the e-way bill dictionary is replaced with a new empty one, so
        /// the next voucher starts with no e-way bill data.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            int Result;

            Result = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));

            if (Result > 0)
            {
                TransClearProcess();

                _eWaybillDict = new Dictionary<string, object>();


            }
            return Result;
        }
        /// <summary>
        /// The save queries are built first, but they are written only after IsEWBGenerated
        /// succeeds. If the e-way bill fails, nothing is stored. Unlike SavingTransaction,
        /// CheckTransId is not consulted on this path.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData _companyData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _companyData))
                {
                    string FCommonQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);


                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(FCommonQuery);
                    sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_viewModel._transId));

                    LandevelDesignerHelper fdh = new LandevelDesignerHelper();
                    BFD _bfdh = fdh.GetBFD(
                        Enums.FTabs.Body.ToString(), _configData);


                    if (await _einHelper.IsEWBGenerated(_configData._headerData, _bfdh, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _companyData,
                        "PurRet", "OTH"))
                    {
                        if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionSaveProcess(
                            sb.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod)))
                        {
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        _msgh.MessageBox(Enums.MessageType.error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(
                    _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _fp = new LandevelTransPrintProcess();
                    _fp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                    _eWaybillDict = new Dictionary<string, object>();

                }
            }
            return result;
        }

        /// <summary>
        /// Loads a saved voucher by series and number, refills the e-way bill defaults and details,
        /// and requests e-way bill generation when the details step reports success. It always
        /// returns false.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess ftp = new LandevelTransEditProcess())
            {
                long _transId = 0;
                _transId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);

                // When no voucher matches, the id stays at 0 and everything below is skipped.
                _configData._editTransDetails._EditTransId = _transId;
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        FMData.MenuItemId = menuItemId;
                        ftp.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId,
                            vs, vn);
                        _configData._editTransDetails.EditCatogery
                            = ftp.editPosibilities;
                    }
                    else
                        return false;
                    BFD _bfdh = _fdh.GetBFD(Enums.FTabs.Body.ToString(), _configData);

                    _configData._headerData.AssignKeyValue(Enums.FCols.IsEInvoice.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(
                        _configData._headerData, Enums.FCols.PartyCode.ToString());

                    bool gotStatus = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict,
                        _configData._headerData,
                        _configData._editTransDetails._EditTransId, out gotStatus);

                    if (gotStatus)
                    {
                        // All rows and the bill values are recalculated before generation, so the
                        // e-way bill carries the current totals.
                        _fmcgCalHelper.FMCGCalculationsForAllRows(_bfdh, _configData._headerData,
                            true, true, false);

                        _fmcgCalHelper.CalculateBVBfrRoundoff(_bfdh, _configData);
                        _fmcgCalHelper.CalculateBV(_configData);

                        // The series and number are placed in the header, where the e-way bill
                        // request reads them.
                        _configData._headerData.AddMemberToDict(Enums.FCols.VoucherSeries.ToString(),
                            Enums.FDataTypes.String.ToString(), vs);
                        _configData._headerData.AddMemberToDict(Enums.FCols.VoucherNumber.ToString(),
                            Enums.FDataTypes.Integer.ToString(), vn);

                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(),
                            vs, vn, 
                            "PurRet",
                            "OTH",
                            _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The HSN tax summary is built before either branch runs. On the e-invoice path, printing
        /// happens asynchronously after the e-way bill save.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            _fth.GetTaxSummaryDetailsByHSN(_configData, false);
            if (_configData._headerData.GetBooleanTValue(Enums.FCols.IsEInvoice.ToString()))
            {
                PrintTransactionProcessForEWB(voucherMethod);
            }
            else
            {
                if (SaveProcess(voucherMethod))
                {
                    if (_viewModel.CheckTransIdBeforePrint(
                        _viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                    {
                        LandevelTransPrintProcess _fp = new LandevelTransPrintProcess();
                        _fp.PrintTransactionProcess(FMData, _configData, 1);
                        base.TransClearProcess();
                    }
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
        /// The old stock and its ledger rows are reversed before the voucher is rewritten, and the
        /// new stock is applied last. This keeps stock from being counted twice.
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
                        sb.AppendLine(_fmcgcsh.FMCGUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        sb.AppendLine(_fmcgcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        sb.AppendLine(ftp.FPrepareUpdateQuery(
                            _configData,
                            _configData._editTransDetails._EditTransId,
                            screenFunctionalityList,
                            FMData,
                            uw));
                        sb.AppendLine(_fmcgcsh.FMCGFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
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
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        public override int CancelTransaction(bool showWindow)
        {
            return CancelTransactionProcess(screenFunctionalityList, showWindow);
        }
        public override int DeleteTransaction(bool showWindow)
        {
            return DeleteTransactionProcess(screenFunctionalityList, showWindow);
        }
    }
}
