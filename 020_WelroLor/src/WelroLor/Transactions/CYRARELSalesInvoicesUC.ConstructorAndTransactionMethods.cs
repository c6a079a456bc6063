using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Text;
using System.Data;
using System.Windows;
using FI_TransDesigner.OtherWindows;
using WelroLor.Transactions.CYRARELHelpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The sales invoice screen's constructor and the state its other parts share: the calculation
    /// helper, the loyalty card definitions, the screen's functionality list, the e-invoice helper
    /// and e-way bill details, the last tender (payment) window's figures, and the exchange, hold
    /// and unhold windows it opens. The POS screens (RGFSPOSConfigUC) build on this class. The
    /// e-invoice and e-way bill views (ITransEInv) follow the other sales screens.
    /// </summary>
    public partial class CYRARELSalesInvoicesUC
    {
        protected CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
        protected ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination = new ObservableCollection<LoyalityCardsDefinationData>();
        protected List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

        private CYRARELExchangeUC exuc;
        private UnHoldTransaction unholduc;
        private FusilMenuItemData holdMenuData;
        private string holdvs;
        private int holdvno;
        private CustomWindow holdWin;
        protected CustomWindow moreCwin;
        protected EInvoiceHelper _einHelper = new EInvoiceHelper();
        public Dictionary<string, object> _eWaybillDict = new Dictionary<string, object>();
        protected RetailPOSTenderWindowData _tenderData;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        public MSGHelper _msgh = new MSGHelper();
        protected LandevelTransDesigner _dh;

        protected LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        protected CYRARELCurrentStockHelper _rgfcsh = new CYRARELCurrentStockHelper();
        public LandevelTransProcess _oth = new LandevelTransProcess();

        /// <summary>
        /// Like the other CYRAREL screens: the screen's design (Design), Tab kept inside the
        /// current tab, then the login branch, its preferences and the mobile app notifications.
        /// </summary>
        public CYRARELSalesInvoicesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            Design();
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            _viewModel.AssignSendMobAppNotifications(fmData, _configData);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }

        /// <summary>
        /// For a new invoice: the branch's output preferences and the party among them, then the
        /// tax class from the party's state.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (_configData._editTransDetails._EditTransId == 0 && _configData._editTransDetails._ViewTransId == 0)
            {
                DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt.Rows[0]["AccountId"].ToString(), dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                }
                _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
            }
        }

        /// <summary>
        /// After a save or a hold: the e-invoice and e-way bill details are cleared, then the screen.
        /// </summary>
        public virtual void TransClearProcess()
        {
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, FCols.Party.ToString());
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
        }

        /// <summary>
        /// The screen's columns (CYRARELScreenConfigData), the role's configuration, the window,
        /// then the design's functionality followed by the entries held in the config data. The
        /// POS screens lay out their own.
        /// </summary>
        protected virtual void Design()
        {
            _configData = new CYRARELScreenConfigData().GetTransactionColumns(FMData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(FMData, LoginUserSession._userConfigRoleId, _configData);
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
            screenFunctionalityList = new RGFSIDesign(this, FMData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
        }

        #region TRANSACTION-METHODS
        /// <summary>
        /// As the ERP sales invoice: the ledger, stock and pending postings of the screen's
        /// functionality must be valid too.
        /// </summary>
        public override bool ValidTransaction()
        {
            return base.ValidTransaction() && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList);
        }
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// The invoice and the CYRAREL current stock update go in one batch, under the same
        /// transaction id.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string transQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder saveQuery = new StringBuilder();
                saveQuery.AppendLine(transQuery);
                saveQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(saveQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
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
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                new LandevelTransHelper().GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                TransClearProcess();
                return true;
            }
            return false;
        }

        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// The stored invoice's stock is reversed and its stock ledger rows removed before it is
        /// rewritten; the stock is then applied again from the new rows.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
            {
                V2UpdateTransWindow tw = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                if (tw.Reason > 0 && !string.IsNullOrEmpty(tw.Comments))
                {
                    StringBuilder updationQuery = new StringBuilder();
                    updationQuery.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    updationQuery.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    updationQuery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, tw));
                    updationQuery.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(updationQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                new LandevelTransHelper().GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancel and delete go ahead only for a chosen invoice that the e-invoice check allows;
        /// its CYRAREL current stock is reversed in the same batch.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            FTransCancelHelper cHelper = new FTransCancelHelper();
            V2CancelTransWindow tw = cHelper.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel"))
            {
                string otherProcess = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cHelper.CancelMechanism(this, null, _configData, _viewModel._transId, tw.VoucherSeries, tw.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, otherProcess, tw.Reason, tw.Details, showWindow);
            }
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            FTransDeleteHelper dHelper = new FTransDeleteHelper();
            V2DeleteTransWindow tw = dHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
            {
                string otherProcess = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return dHelper.DeleteMechanism(this, null, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, otherProcess, tw, showWindow);
            }
            return 0;
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // Refills the pending ids of the loaded invoice, so that its update keeps them and
                // the receipts adjusted against it stay linked.
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion TRANSACTION-METHODS

        /// <summary>
        /// The financier can be chosen only while Is Finance is ticked.
        /// </summary>
        private void FinancierEnableProcess()
        {
            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.Financier.ToString());
            else
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.Financier.ToString());
        }

        /// <summary>
        /// Once an amount is adjusted against bills, branch and party are locked so the adjustment
        /// stays tied to them.
        /// </summary>
        private void ReadOnlyBARelatedColumns()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()) > 0)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.AccountId.ToString());
            }
        }

        /// <summary>
        /// Links this transaction to the held voucher it was resumed from.
        /// </summary>
        private string PrepareFLinkedDataTableQuery(long transId)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("TransId", _viewModel._transId);
            dict.Add("LinkedId", transId);
            return new PrepareQueryHelper().PrepareInsertQuery(FTables.FLinkedData.ToString(), dict);
        }

        /// <summary>
        /// Opens the saved invoice (voucher series vs, number vn of menu item menuItemId), fills
        /// the party and tax class details for the e-invoice, recalculates the bill and generates
        /// its IRN. Nothing happens unless the voucher exists and may be edited.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess editProcess = new LandevelTransEditProcess())
            {
                _configData._editTransDetails._EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = editProcess.editPosibilities;

                    _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.Party.ToString());
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);

                    _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false, FMData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBV(_configData);

                    _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "INV");
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the saved invoice, lets the user choose the e-way bill details and, when chosen,
        /// recalculates the bill and generates the e-way bill.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (LandevelTransEditProcess editProcess = new LandevelTransEditProcess())
            {
                _configData._editTransDetails._EditTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = editProcess.editPosibilities;

                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.IsEWaybill.ToString(), true);
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.Party.ToString());
                    bool hasSelected = false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out hasSelected);
                    if (hasSelected)
                    {
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _cyrarelCalHelper.CalculateBV(_configData);

                        _configData._headerData.AddMemberToDict(FCols.VoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VoucherNo.ToString(), FDataTypes.Int.ToString(), vn);
                        _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }
    }
}
