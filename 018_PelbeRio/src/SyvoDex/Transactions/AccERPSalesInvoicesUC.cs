/*
 * Drives a sales-invoice transaction screen. The constructor builds the column configuration,
 * designs the window, and preloads several values into the header dictionary of _configData:
 * bill-wise schemes, loyalty card definitions, a device number and branch defaults. Field,
 * checkbox, button and menu handlers edit header or body values and then mostly rerun the chain
 * CalculateBVBfrRoundoff, CalculateBV, AssignCashCardValues, which keeps the bill value and the
 * payment split current. Saving branches on the IsEInvoice and IsEWaybill header flags, which
 * generate an IRN or e-way bill before the database save; otherwise SavingTransaction runs the
 * ZRA, EFRIS and ESD steps. schdata and _eWaybillDict are shared by these paths and are reset when
 * a save clears the screen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.AccSalesReturns;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Import;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_TransDesigner.TransData;
using MenuItemIdList = CalroVio.Enums.MenuItemId;

namespace SyvoDex.Transactions {
    /// <summary>
    /// Besides the base transaction overrides, ITransEInv adds ViewTransactionEInv and
    /// ViewTransactionEWB. These reload a stored voucher by series and number, recalculate it and
    /// regenerate its e-invoice or e-way bill document.
    /// </summary>
    public class AccERPSalesInvoicesUC : LandevelBaseTrans, ITransEInv {
        /// <summary>
        /// Runs the ordered checks in ValidTransaction and also deletes invalid body rows from the
        /// context menu.
        /// </summary>
        private LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Calculation helper behind row, header-strip and bill-value recalculation; most handlers
        /// end with its CalculateBVBfrRoundoff, CalculateBV and AssignCashCardValues calls, in that
        /// order.
        /// </summary>
        private AccERPCalculationHelper _accERPCalHelper;
        /// <summary>
        /// Screen process helper used for the branch id, disabling window buttons on load, the
        /// screen loading process and reading branch output preferences.
        /// </summary>
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Holds _transId, _voucherSeries and voucherNo, which the save, print, delete and cancel
        /// paths read or fill; ImportDesignProcess replaces it with a new instance.
        /// </summary>
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Functionality entries passed to validations, the save query and the delete and cancel
        /// helpers; built in the constructor from SIDesign (non-user transactions only) plus any
        /// list carried by the configuration.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Raw XML text from GetSchemesData; it is kept between calls so ApplyBillwiseScheme can
        /// re-filter it when the branch changes, without querying again.
        /// </summary>
        private string schemeresult;
        /// <summary>
        /// SchemesData elements for the current date and branch, handed to CalculateBVBfrRoundoff;
        /// ApplyBillwiseScheme empties it when the branch has no matching BranchData entry.
        /// </summary>
        public List<XElement> schdata = new List<XElement>();
        private MSGHelper _msgh;
        private FIDevExpHelper _dexph;
        private EInvoiceHelper _einHelper;
        /// <summary>
        /// E-way bill values built by EWaybillDefaultValuesFilling and the details dialog. Save and
        /// print paths replace it with a new empty dictionary after TransClearProcess has used the
        /// old one.
        /// </summary>
        private Dictionary<string, object> _eWaybillDict;
        /// <summary>
        /// Set once in the constructor when EFRISValidation passes; SavingTransaction then requires
        /// the URA upload to succeed before the database save runs.
        /// </summary>
        private bool _isEFRIS;
        /// <summary>
        /// Loyalty card definitions for the header date, loaded only in the constructor and only
        /// when loyalty points are enabled; AssignCashCardValues and the redeem button read it.
        /// </summary>
        public ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination;
        /// <summary>
        /// Transaction helper used for party details, HSN tax summaries, charges and deductions
        /// taxes and party creation.
        /// </summary>
        private LandevelTransHelper _fth;

        /// <summary>
        /// The order of steps matters. The configuration is complete before Design builds the
        /// window from it, the branch id is set before schemes are filtered by branch, and
        /// SetBranchPreferences runs last so the default party and tax class land on the finished
        /// header.
        /// </summary>
        public AccERPSalesInvoicesUC(LandevelMenuItemData fmData)
            : base(fmData) {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // _configData is built in three steps, and each step replaces the reference with the
            // returned object: an empty features object, then the AccERP transaction columns, then
            // the overlay for the logged-in user's configuration role.
            _configData = new FTransFeaturesData();
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, _configData, this);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // User transactions skip the SIDesign functionality and start with an empty list, so
            // they only get entries from the configuration.
            if (!fmData.UserTransaction) {
                screenFunctionalityList = new SIDesign(this, fmData).Functionality(_configData);
            }
            // The configuration's list is appended after the SIDesign entries, so both sources end
            // up in one list.
            if (_configData.screenFunctionalityList != null) {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Design sets this.Content from the finished _configData, so any configuration change
            // must be applied above this call.
            Design();
            _oth.SetBranchId(_configData._headerData);
            // Tab navigation mode None on the tab control keeps the Tab key from moving focus into
            // or within it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Schemes are loaded for the header date and then filtered by the header branch, so
            // this needs both values assigned above; with schemes disabled, schemeresult and
            // schdata stay as initialised.
            if (LoginUserOptions.EnableSchemes) {
                GetSchemesData();
                ApplyBillwiseScheme(schemeresult);
            }
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                // The date is read in yyyyMMdd form and the definitions are not reloaded when the
                // date field later changes.
                this._LoyalityCardsDefination = new AssignLoyalityDefination().LoyaltiPointsValueProcess((_configData._headerData
                    .GetDateyyyyMMddTValue(FCols.Date.ToString())));
            }
            ZRAHelper _zhel = new ZRAHelper();
            // When EFRISValidation passes, DeviceNo is written into the header from the stored
            // configuration; it becomes an empty string when none is found.
            if (_zhel.EFRISValidation())
            {
                _isEFRIS = true;

                //Auto Assigning DeviceNo
                _configData._headerData.AssignKeyValue("DeviceNo", DeviceNoGettingProcess());
            }
            SetBranchPreferences();
        }

        /// <summary>
        /// The base row-edit check is answered entirely by the designer's validation.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg) {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// Each finished row edit yields the new row data built by the designer for that grid.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd) {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Reads only the first row's Configuration column from dbo.EFRIS_Configuration, parses it
        /// as JSON and returns its DeviceNo property as a string. For example, a configuration
        /// whose JSON holds DeviceNo "A1" returns "A1". An empty result table or a missing DeviceNo
        /// returns string.Empty.
        /// </summary>
        private string DeviceNoGettingProcess()
        {
            string query = "Select Configuration from dbo.EFRIS_Configuration";
            GetDataBaseResultHelper dal = new GetDataBaseResultHelper();
            DataTable dt = dal.GetDataTableByQuery(query);
            if(dt != null && dt.Rows.Count > 0)
            {
                string configData = dt.Rows[0]["Configuration"].ToString();
                JObject json = new JSONHelper().GetJObjectByString(configData.ToString());
                if(json["DeviceNo"] != null)
                {
                    return (string)json["DeviceNo"];
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// The query keeps only scheme rows of type BillWiseScheme whose Fromdate to ToDate range
        /// contains the header date, newest EntityId first. It returns the result as XML with a
        /// SchemeData root and one Data element per row, and stores it without parsing.
        /// </summary>
        private void GetSchemesData() {
            string querystr = "select sa.SchemeData.query('/Schemes')" +
                "  from dbo.SchemesAndOffers sa" +
                "  where ('" + _configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "')" +
                "  between sa.Fromdate and sa.ToDate" +
                " and sa.SchemeType = " + Convert.ToInt32(SchemeOffersTypes.BillWiseScheme) + "" +
                " order by EntityId desc for xml raw('Data'), root('SchemeData')";
            schemeresult = new GetDataBaseResultHelper().GetResultFromDB(querystr);
        }
        /// <summary>
        /// Fills schdata only when the bill-wise scheme XML holds a BranchData entry whose BranchId
        /// equals the current header branch id. Otherwise schdata is cleared. An empty or null
        /// string does nothing.
        /// </summary>
        public void ApplyBillwiseScheme(string schemedata) {
            // XElement.Parse throws on text that is not well-formed XML, so this relies on
            // GetSchemesData returning the FOR XML result unchanged.
            if (!string.IsNullOrEmpty(schemedata)) {
                XElement xEle = XElement.Parse(schemedata);
                if (xEle != null && xEle.HasElements) {
                    // Searches BranchData elements three levels below the SchemeData root and
                    // compares their BranchId attribute with the header branch id as text.
                    // Elements without the attribute are skipped rather than failing.
                    List<XElement> Condition = xEle
                        .Elements().Elements().Elements("BranchData")
                        .Where(x => x.Attribute("BranchId") != null && x.Attribute("BranchId").Value
                        .Equals(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id.ToString())).ToList();
                    if (Condition != null && Condition.Count > 0) {
                        // A single match anywhere is enough; schdata then takes the SchemesData
                        // elements directly under every Data row, two levels below the root.
                        List<XElement> schdatalist = xEle.Elements().Elements("SchemesData").ToList();
                        schdata = schdatalist;
                    } else {
                        // Clear empties whatever list schdata currently references, which may be
                        // the list assigned by an earlier match.
                        schdata.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Buttons are disabled before ScreenLoadingProcess, which receives the edit transaction id
        /// and the view flag. The ESD status members are added to the configuration before the
        /// first header control receives focus, and the base handler runs last.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e) {
            _oth.DisableTransWindowButtons();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);

            //CheckESDStatus
            new CheckESDStatus().AssignMembersToDict(_configData, 0);

            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
            base.BaseTransaction_Loaded(sender, e);
        }
        private void Design() {
            this.Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }

        public override FTransDynamicData MenuItemClick(object sender) {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Menu actions are chosen by the exact header text of the CustomMenuItem. Only "Delete"
        /// returns the removed row; every other path, including a null sender or a sender of
        /// another type, returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender) {
            if (sender != null) {
                CustomMenuItem _cMenu = sender as CustomMenuItem;
                if (_cMenu != null) {
                    if (_cMenu.Header.Equals("Delete")) {
                        // The row is removed first. DeleteSchemeProcess then updates the bill-wise
                        // scheme data for that removed row, and the bill is recalculated
                        // afterwards so totals reflect both changes.
                        FTransDynamicData removeData = _dh.RowDeleteProcess(_cMenu, _configData, this, false);
                        BFD bfd = _fdh.GetBFD(_cMenu.address, _configData);

                        //Append BillWise Scheme RemoveData
                        new FIAccSchemesHelper().DeleteSchemeProcess(bfd , removeData ,_configData);

                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        return removeData;


                    } else if (_cMenu.Header.Equals("Delete Invalid Rows")) {

                        // Invalid rows are deleted from the grid addressed by the menu item,
                        // followed by the same bill recalculation as a single-row delete.
                        BFD bfd = _fdh.GetBFD(_cMenu.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);

                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                    } else if(_cMenu.Header.Equals("Insert")) {
                        RowInsertProcess();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rows flagged IsScheme are free products added by schemes; their deletion is refused with
        /// a message, and all other rows fall back to the base rule.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData) {
            if(!rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString())) {
                return base.RowDeleteValidations(rowData);
            } else {
                _msgh.MessageBox(MessageType.INFO, "Free Product cannot be deleted.");
                return false;
            }
        }
        private void RowInsertProcess() {
            
        }

        public override int MenuItemId {
            get {
                return base.MenuItemId;
            }
            set {
                base.MenuItemId = value;
            }
        }
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: base rules, branch, header,
        /// body, bill and collection values, financial accounts, pending balance quantity,
        /// inventory postings and pending set-off postings. The pending balance quantity check
        /// always passes the SalesInvoice menu id, whatever the current menu is.
        /// </summary>
        public override bool ValidTransaction() {
            if (base.ValidTransaction()) {
                //BranchValidation
                if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id)) {
                    if (_valHel.HeaderValidation(_configData, _configData._headerData)) {
                        if (_valHel.BodyValidation(_configData)) {
                            if (ValidTransactionValues()) {
                                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)) {
                                    if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(MenuItemIdList.SalesInvoice))) {
                                        if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)) {
                                            if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)) {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The bill value (HBalance) must be above zero before the pending-amount rule in
        /// BillValueValidation is checked. Each failure shows its own info message and returns
        /// false.
        /// </summary>
        public bool ValidTransactionValues() {
            if (_configData._headerData.GetDecimalTValue(FCols.HBalance.ToString()) > 0) {
                if (BillValueValidation()) {
                    return true;
                }else {
                    _msgh.MessageBox(MessageType.INFO, "Collection Amount should not be less than Bill Value.");
                }
            }else {
                _msgh.MessageBox(MessageType.INFO, "Bill Value should be greater than zero.");
            }
            return false;
        }
        private bool ValidateTransactionRequiredFields(FTransFeaturesData configData) {
            return (!_configData._headerData.GetBooleanTValue(FCols.ByCash.ToString()))
            || ValidateBalanceValue(configData);
        }
        private bool ValidateBalanceValue(FTransFeaturesData configData) {
            if (_configData._headerData.GetDecimalTValue(FCols.PendingAmt.ToString()) > 0) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// A positive PendingAmt is accepted only when the ByCash flag is set; no pending amount
        /// always passes. Example: HBalance 500, PendingAmt 100 and ByCash false gives false, and
        /// the caller shows the collection message.
        /// </summary>
        private bool BillValueValidation() {
            if (_configData._headerData.GetDecimalTValue(FCols.PendingAmt.ToString()) > 0) {
                return _configData._headerData.GetBooleanTValue(FCols.ByCash.ToString());
            }
            return true;
        }
        /// <summary>
        /// The e-invoice flag takes priority over the e-way bill flag. Both start their
        /// asynchronous save without awaiting it and return at once. The plain path clears the
        /// screen only when SaveProcess succeeds, and 1 is returned in every case.
        /// </summary>
        public override int SaveTransaction(int voucherMethod) {
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString())) {
                SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            } else if (_configData._headerData.GetBooleanTValue(FCols.IsEWaybill.ToString())) {
                SaveTransactionProcessForEWB(voucherMethod);
                return 1;
            }
            if (SaveProcess(voucherMethod)) {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// After the base loads the edit, pending ids are filled for header and body. For e-invoice
        /// or e-way bill vouchers the BranchId, ByCash, ByCard, ByUPI and ByUPI2 header controls
        /// are enabled again.
        /// </summary>
        public override void EditTransaction(bool showWindow) {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0) {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString())
                    || _configData._headerData.GetBooleanTValue(FCols.IsEWaybill.ToString())){
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.BranchId.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.ByCash.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.ByCard.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.ByUPI.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.ByUPI2.ToString());

                }
            }
            
        }

        #region --EInvice SavingProcess--
        /// <summary>
        /// The boolean result becomes 1 or 0. On success TransClearProcess runs with the old
        /// _eWaybillDict before it is replaced by an empty one.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod) {
            int retVal = Convert.ToInt32(await SaveMechanismForEInv(voucherMethod));
            if (retVal > 0) {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return retVal;
        }

        /// <summary>
        /// The order is validation, then the company e-invoice check, then the save query, then IRN
        /// generation with "INV", then the database save. The save query is built before the IRN
        /// call, and the database save runs only after the IRN is reported as generated. An empty
        /// result string from TransactionSaveProcess means success.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod) {
            if (ValidTransaction()) {
                CompanyData _compData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _compData)) {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, bfd, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _compData, "INV")) {
                        string result = new GetDataBaseResultHelper()
                                .TransactionSaveProcess(query, _viewModel._transId,
                                    FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result)) {
                            // Authorisation status is recorded only for transactions that make
                            // postings. The header's balance (HBalance) is the weight.
                            if (FMData.WithoutPostings == 0) {
                                decimal weight = _configData._headerData.GetDecimalTValue(FCols.HBalance.ToString());
                                //Setting the TransHistoryData to set the authorization status in Saving mode
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, weight);
                            }
                            // Shows the post-save message for the chosen voucher method; this is
                            // the only path that returns true.
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        } else {
                            //Save Error Message
                            _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The voucher is printed only when the save succeeded and CheckTransIdBeforePrint confirms
        /// the transaction id, series and number. After printing, the screen is cleared and the
        /// e-way bill dictionary reset.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod) {
            bool result = false;
            if (await SaveMechanismForEInv(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId,
                _viewModel._voucherSeries, _viewModel.voucherNo)) {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrepertyType.Save);
                //Clearing the Transaction in the Saving Mode
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Resolves the transaction id from series, number and menu id; when the id is zero or
        /// less, nothing else happens. IsEinv is set before ValidateEditTranaction so that the OTP
        /// step inside it is told this is an e-invoice edit.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn) {
            using (LandevelTransEditProcess _ftep = new LandevelTransEditProcess()) {
                long _editTransId = 0;
                _editTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _editTransId;
                if (_configData._editTransDetails._EditTransId > 0) {
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId)) {
                        FMData.MenuItemId = menuItemId;

                        // DoEdit loads the voucher into the screen, and its edit possibilities
                        // become the edit category used by later key and update checks.
                        _ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _ftep.editPosibilities;
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        // The voucher is marked as an e-invoice and its party and tax class
                        // details are filled, then all rows and the bill are recalculated before
                        // the IRN request reads them.
                        _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                        _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.Party.ToString());
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false,false,true);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        // VN is stored as the series string and VSN as the number, and both are
                        // then passed to GenerateIRN along with the edit id.
                        _configData._headerData.AddMemberToDict(FCols.VN.ToString(), FDataTypes.Str.ToString(), vs);
                        _configData._headerData.AddMemberToDict(FCols.VSN.ToString(), FDataTypes.Int.ToString(), vn);
                        _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs , vn, "INV");
                    }
                }
            }
            return false;
        }
        #endregion
        #region --EWB SavingProcess--
        /// <summary>
        /// Same success handling as the e-invoice path: 1 or 0, with the screen cleared and the
        /// dictionary reset on success.
        /// </summary>
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod) {
            int retVal = Convert.ToInt32(await SaveMechanismForEWB(voucherMethod));
            if (retVal > 0) {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return retVal;
        }

        /// <summary>
        /// Mirrors SaveMechanismForEInv, except that the e-way bill is generated with "SalInv" and
        /// "INV" before the database save, and it uses the same empty-result success rule.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod) {
            if (ValidTransaction()) {
                CompanyData _compData = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out _compData)) {
                    string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, bfd, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, _compData, "SalInv", "INV")) {
                        string result = new GetDataBaseResultHelper()
                                .TransactionSaveProcess(query, _viewModel._transId,
                                    FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result)) {
                            if (FMData.WithoutPostings == 0) {
                                decimal weight = _configData._headerData.GetDecimalTValue(FCols.HBalance.ToString());
                                //Setting the TransHistoryData to set the authorization status in Saving mode
                                new TransAuthHelper().SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, weight);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        } else {
                            //Save Error Message
                            _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful e-way bill save and a confirmed transaction id, then
        /// clears the screen and resets the dictionary.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod) {
            bool result = false;
            if (await SaveMechanismForEWB(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId,
                _viewModel._voucherSeries, _viewModel.voucherNo)) {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrepertyType.Save);
                //Clearing the Transaction in the Saving Mode
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }

        /// <summary>
        /// Differs from the e-invoice view in how the dictionary is built: it is rebuilt from party
        /// defaults, then passed through the details dialog. Recalculation and GenEWBAsync run only
        /// when that dialog reports the details as valid.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn) {
            using (LandevelTransEditProcess _ftep = new LandevelTransEditProcess()) {
                long _editTransId = 0;
                _editTransId = new TransHelpers().VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = _editTransId;
                if (_configData._editTransDetails._EditTransId > 0) {
                    _configData._editTransDetails.IsEinv = true;
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId)) {
                        FMData.MenuItemId = menuItemId;

                        _ftep.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                        _configData._editTransDetails.EditCatogery = _ftep.editPosibilities;
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        _configData._headerData.AssignKeyValue(FCols.IsEWaybill.ToString(), true);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.Party.ToString());
                        bool isvalid = false;
                        _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out isvalid);
                        if (isvalid)
                        {
                            _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            _configData._headerData.AddMemberToDict(FCols.VN.ToString(), FDataTypes.Str.ToString(), vs);
                            _configData._headerData.AddMemberToDict(FCols.VSN.ToString(), FDataTypes.Int.ToString(), vn);
                            _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                        }
                    }
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// SavingTransaction returns an empty string on success. It returns null when the
        /// transaction id check or the EFRIS upload fails, and an error text when ESD or smart
        /// invoice fails. Any null or non-empty result shows the same error message and returns
        /// false.
        /// </summary>
        public bool SaveProcess(int voucherMethod) {
            if (ValidTransaction()) {
                string res = string.Empty;

                //Common Save Process Method for all Transapp menus
                res = SavingTransaction(voucherMethod);

                if (res != null && string.IsNullOrEmpty(res)) {
                    if (res != "Error occurred in ESD") {
                        //After save message 
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                } else {
                    //Save Error Message
                    _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Only turns the smart-invoice flag off, when there is no internet connection; otherwise
        /// the existing flag value is left as it is.
        /// </summary>
        private void AssignIsZRASmartInvoice() {
            if (!new ZRACommonHelper().IsConnectedToInternet()) {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false); 
            }
        }

        /// <summary>
        /// When ZRA smart invoicing applies, the IsZRASmartInvoice flag is settled first. Without
        /// UploadDirectSmartInvoice it is false. With the prompt disabled it is kept unless
        /// offline. Otherwise the user's Yes keeps it unless offline, and No clears it. The save
        /// query is built only after this.
        /// </summary>
        public override string SavingTransaction(int voucherMethod) {

            ZRAHelper _zhel = new ZRAHelper();
            if (_zhel.ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else if (_msgh.MessageBox(MessageType.INFO, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // With EFRIS active, the sale is uploaded first using the series concatenated with the
            // number and "SI". A failed upload returns null, so no database save happens.
            if (_isEFRIS)
            {
                if (new EFRIS_SavingHelper().URASavingProcessForSalesInvoice(_viewModel._transId, _configData,
                    _viewModel._voucherSeries + _viewModel.voucherNo.ToString(), "SI"))
                {
                    return SaveMechanism(query, voucherMethod);
                }
                return null;
            }
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Returns null when CheckTransId fails, a fixed ESD error text when invoice signing fails,
        /// and a fixed smart-invoice error text when the ZRA step fails. Otherwise it returns the
        /// database result. Stock item and master data are sent only after an empty, successful
        /// save result.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId)) {
                StringBuilder _stbr = new StringBuilder();
                _stbr.AppendLine(query);
                if (new ESDHelper().ESDInvoiceSigningProcess(Convert.ToInt32(TransactionType.SalesInvoice),FMData,
                    _configData, _viewModel._transId)) {

                    if(ZRASalesVoucherProcess()) {
                        string result = new GetDataBaseResultHelper()
                            .TransactionSaveProcess(_stbr.ToString(), _viewModel._transId,
                                FMData.MenuItemId, voucherMethod);
                        if(string.IsNullOrEmpty(result)) {
                            ZRASaveStockItemAndMasterProcess();
                        }
                        
                        return result;
                    }
                    return "Error occurred in Smart Invoice";
                }
                return "Error occurred in ESD";
            }
            return  null;
        }
        /// <summary>
        /// Returns true when ZRA validation does not apply. When ByCash is set without a party
        /// TPIN, it shows an error and returns false. When offline or with the flag off, it clears
        /// the flag and returns true. Otherwise the helper result for the matched menu is returned,
        /// and any unmatched menu id also returns true.
        /// </summary>
        private bool ZRASalesVoucherProcess() {
            ZRAHelper _zhel = new ZRAHelper();
            if (_zhel.ZRASmartInvoiceValidation()) {
                if (ValidateTPINForCB()) {
                    if (new ZRACommonHelper().IsConnectedToInternet()
                        && _configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString())) {
                        // A positive BaseMenuItemId overrides the menu id for choosing the case.
                        // Example: MenuItemId for a copied screen with BaseMenuItemId set to
                        // SalesInvoice selects the SalesInvoice case.
                        int _menuitemid = FMData.MenuItemId;
                        if (FMData.BaseMenuItemId > 0) {
                            _menuitemid = FMData.BaseMenuItemId;
                        }
                        switch ((MenuItemIdList)_menuitemid) {
                            case MenuItemIdList.SalesInvoice:
                                return new ZRACommonHelper()
                                    .ZRASalesOrReturnProcess(_viewModel._transId,
                                        _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "S", 2, FMData.MenuItemId);
                            case MenuItemIdList.SalesReturn:
                                return new ZRACommonHelper()
                                    .ZRASalesOrReturnProcess(_viewModel._transId,
                                        _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "S", 2, FMData.MenuItemId);
                            // DebitDocument is sent with "D"; the other listed menus use "S". All
                            // pass 2 and the actual FMData.MenuItemId.
                            case MenuItemIdList.DebitDocument:
                                return new ZRACommonHelper()
                                    .ZRASalesOrReturnProcess(_viewModel._transId,
                                        _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "D", 2, FMData.MenuItemId);
                            case MenuItemIdList.ServiceSales:
                                return new ZRACommonHelper()
                                    .ZRASalesOrReturnProcess(_viewModel._transId,
                                        _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "S", 2, FMData.MenuItemId);
                            case MenuItemIdList.ServiceSalesReturn:
                                return new ZRACommonHelper()
                                .ZRASalesOrReturnProcess(_viewModel._transId,
                                    _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "S", 2, FMData.MenuItemId);
                            default:
                                break;
                        }
                    } else {
                        _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                    }
                } else {
                    _msgh.MessageBox(MessageType.ERROR, "Party TPIN required for credit invoice.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Runs only while the smart-invoice flag is still true, since ZRASalesVoucherProcess may
        /// have cleared it. SalesReturn, ServiceSales and ServiceSalesReturn pass "S" and
        /// DebitDocument passes "D". Any other id, including SalesInvoice, does nothing.
        /// </summary>
        private void ZRASaveStockItemAndMasterProcess() {
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString())) {
                int _menuitemid = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0) {
                    _menuitemid = FMData.BaseMenuItemId;
                }
                switch ((MenuItemIdList)_menuitemid) {
                    case MenuItemIdList.SalesReturn:
                        new ZRACommonHelper()
                            .SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, 
                                _viewModel.voucherNo, "S", "11", 2);
                        
                        break;
                    case MenuItemIdList.DebitDocument:
                        new ZRACommonHelper()
                            .SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData,
                                _viewModel.voucherNo, "D", "11", 2);

                        break;
                    case MenuItemIdList.ServiceSales:
                        new ZRACommonHelper()
                            .SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData,
                                _viewModel.voucherNo, "S", "11", 2);

                        break;
                    case MenuItemIdList.ServiceSalesReturn:
                        new ZRACommonHelper()
                            .SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData,
                                _viewModel.voucherNo, "S", "11", 2);
                        
                        break;
                    default:

                        break;
                }
            }
        }
        /// <summary>
        /// When ByCash is set, a non-empty PartyTIN is required; without ByCash the check always
        /// passes.
        /// </summary>
        private bool ValidateTPINForCB() {
            if (_configData._headerData.GetBooleanTValue(FCols.ByCash.ToString())) {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.PartyTIN.ToString()))) {
                    return true;
                }
                return false;
            } else {
                return true;
            }
        }
        /// <summary>
        /// Reads output preferences for the header branch. When a row comes back, its AccountId and
        /// AccountIdName are assigned to Party and the tax class follows the account's state. When
        /// there are no rows, the header is left untouched.
        /// </summary>
        private void SetBranchPreferences() {
            DataTable dt = _oth.SetBranchPreferencesForOutputs(_configData._headerData, 
                _configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Id);
            if (dt != null && dt.Rows.Count > 0) {
                _oth.CheckHeaderValueAndAssign(FCols.Party.ToString(), dt.Rows[0]["AccountId"].ToString(), 
                    dt.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
                _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
            }
        }

        /// <summary>
        /// Virtual method used to clear the Transaction in the Saving Mode
        /// </summary>
        public virtual void TransClearProcess()
        {
            // E-invoice and e-way bill header data are cleared with the current dictionary before
            // the view model resets the screen. Branch preferences are then reapplied, so the new
            // voucher starts with the branch's default party.
            new TransReqValsHelper().ClearEInvoiceWayBillClearProcess(_configData, _eWaybillDict, FCols.Party.ToString());
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
        }

        /// <summary>
        /// An edit is allowed only when the base check, the e-invoice "edit" check and the OTP for
        /// "Edit" all pass, in that order. The OTP is told whether this edit came from an e-invoice
        /// view.
        /// </summary>
        public override bool ValidateEditTranaction(long editTransId) {
            if (base.ValidateEditTranaction(editTransId)) {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_configData._editTransDetails._EditTransId, "edit", _configData)) {
                    if (new OTPHelper().GenerateOTPForEditAndDeleteTransactions(FMData.MenuItemId, _configData._headerData,
                        "Edit", _configData._editTransDetails.IsEinv)) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The screen is refreshed only after a successful update; the return value is 0 either
        /// way.
        /// </summary>
        public override int UpdateTransaction() {
            if (UpdateProcess(false)) {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Needs an edit id, a valid transaction and a passing pre-update check. The reason dialog
        /// must then return a positive Reason and non-empty Comments, otherwise nothing is written.
        /// </summary>
        private bool UpdateProcess(bool printMode) {
            if (_configData._editTransDetails._EditTransId > 0
                    && ValidTransaction()
                    && new LandevelTransEditProcess()
                        .CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery)) {
                FTransUpdateHelper _ftupd = new FTransUpdateHelper();
                var updateTransWindow = _ftupd.UpdateTransactionReasonProcess();
                if (updateTransWindow.Reason > 0 && !string.IsNullOrEmpty(updateTransWindow.Comments)) {
                    StringBuilder _stbr = new StringBuilder();
                    // The stock ledger rows for the edited transaction are deleted first, and the
                    // update query follows in the same batch, so both run in one
                    // ExecuteQueryFromDB call.
                    _stbr.AppendLine(_accERPCalHelper.DeleteFStockLedgerData(_configData._editTransDetails._EditTransId));
                    _stbr.AppendLine(new LandevelTransEditProcess()
                        .FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateTransWindow));

                    string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(_stbr.ToString());
                    if (string.IsNullOrEmpty(result)) {
                        _viewModel.GetMsgAfterUpdateForDontPrompt(_configData, FMData, printMode);
                        return true;
                    } else {
                        _msgh.MessageBox(MessageType.ERROR, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The HSN tax summary is prepared after the update and before printing, so the printed
        /// voucher includes it.
        /// </summary>
        public override int UpdatePrintTransaction() {
            if (UpdateProcess(true)) {
                _fth.GetTaxSummaryDetailsByHSN(_configData,false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrepertyType.Save);
                RefreshTransaction();
            }
            return 0;
        }
        public override void PrintDesignTransaction() {
            new LandevelTransPrintProcess().PrintDesignProcess(this, FMData, LandevelPrintMode.Transaction, _configData);
        }
        /// <summary>
        /// The HSN summary is built before any branch. E-invoice and e-way bill flags start their
        /// asynchronous print path and return true at once. The plain path prints only after a
        /// successful save and a confirmed transaction id, and returns true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod) {
            _fth.GetTaxSummaryDetailsByHSN(_configData,false);
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString())) {
                PrintTransactionProcessForEInv(voucherMethod);
                return true;
            } else if (_configData._headerData.GetBooleanTValue(FCols.IsEWaybill.ToString())) {
                PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId,
                    _viewModel._voucherSeries, _viewModel.voucherNo)) {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrepertyType.Save);
                //Clearing the Transaction in the Saving Mode
                TransClearProcess();
            }
            return true;
        }

        /// <summary>
        /// In view mode the shown voucher is reprinted directly and the screen refreshed. Otherwise
        /// the reprint dialog must return a positive result before the voucher is printed and the
        /// screen cleared.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow) {
            if (_configData._editTransDetails._ViewTransId > 0) {
                _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrepertyType.Reprint);
                RefreshTransaction();
            } else {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0) {
                    _fth.GetTaxSummaryDetailsByHSN(_configData, false);
                    new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, (int)LandevelPrepertyType.Reprint);
                    TransClearProcess();
                }
            }
            return true;
        }
        public override int CancelTransaction(bool showWindow) {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransaction(bool showWindow) {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The delete dialog writes the chosen transaction id into _viewModel._transId. Deletion
        /// then needs a positive id, a passing e-invoice "delete" check and an OTP for "Delete"
        /// with the e-invoice flag false. It returns the DeleteMechanism result, or 0.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow) {
            string[] parms = null;
            FTransDeleteHelper _fdelp = new FTransDeleteHelper();
            var deleteTransWindow = _fdelp.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData)) {
                if (new OTPHelper().GenerateOTPForEditAndDeleteTransactions(FMData.MenuItemId, _configData._headerData,
                    "Delete",false)) {
                    return _fdelp
                    .DeleteMechanism(this, parms, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, deleteTransWindow, showWindow);
                }
            }
                return 0;
        }
        /// <summary>
        /// Like delete but without an OTP step. The cancel dialog supplies the voucher series,
        /// number, reason and details, and the e-invoice "cancel" check must pass before
        /// CancelMechanism runs.
        /// </summary>
        public virtual int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow) {
            string[] parms = null;
            FTransCancelHelper _fcan = new FTransCancelHelper();
            var cancelTransWindow = _fcan.CancelTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0 && _einHelper.EInvoiceCancelValidationProcess(_viewModel._transId, "cancel")) {
                return _fcan.CancelMechanism(this, parms, _configData, _viewModel._transId, cancelTransWindow.VoucherSeries,
                cancelTransWindow.VoucherNo, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(), screenFunctionalityList, string.Empty, cancelTransWindow.Reason, cancelTransWindow.Details, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// The view process is disposed at the end of the using block, before the base view
        /// handling runs.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess _ftvp = new LandevelTransViewProcess(this))
            {
                _ftvp.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
        }

        /// <summary>
        /// The chosen manual voucher series, number and flag are written straight into the view
        /// model's fields.
        /// </summary>
        public override int ManualVoucherTransaction() {
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData) {
            if (columnData.Address.StartsWith("H")) {
            }else if (columnData.Address.StartsWith("B")) {

            }
            return 0;
        }
        /// <summary>
        /// Only a header ProductId selection recalculates the header product strip; the base
        /// handler always runs afterwards.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData) {
            if (columnData != null && columnData.Address.StartsWith("H")) {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                if (columnData.ColumnName == "ProductId") {
                    _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                }
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Header fields have addresses starting with "H", and body fields match the Body tab
        /// address exactly. Each case recalculates what the changed field affects, and the base
        /// handler always runs at the end.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata) {
            if (columnData != null && columnData.Address.StartsWith("H")) {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName) {
                    // A date change re-reads the exchange rate. When schemes are enabled it also
                    // clears schdata and queries schemes for the new date, so an expired scheme
                    // does not linger, before filtering by branch.
                    case "Date":
                        _fdh.AssignExchangeRate(_configData._headerData);
                        //Load Billwise Schemes
                        if (LoginUserOptions.EnableSchemes) {
                            schdata.Clear();
                            GetSchemesData();
                        }
                        ApplyBillwiseScheme(schemeresult);
                        new FIAccSchemesHelper().HeaderSchemeProcess(columnData.Address, _configData);

                        // All rows are recalculated after the scheme handling, then charges and
                        // deductions taxes, then the bill.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                        //Recalculation of Tax Values of Taxable CD based on  TaxClass
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // The branch change re-filters the schemes already loaded for the current date
                    // without querying again. SetBranchPreferences then may replace the party with
                    // the branch default.
                    case "BranchId":
                        //Load Billwise Schemes
                        ApplyBillwiseScheme(schemeresult);
                        new FIAccSchemesHelper().HeaderSchemeProcess(columnData.Address, _configData);

                        SetBranchPreferences();
                        break;
                    // A party change sets the tax class by the party's state, moves charges and
                    // payments to the new account and refreshes e-way bill defaults and party
                    // details. It then recalculates rows, the header strip, price-list schemes and
                    // the bill.
                    case "AccountId":
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        _fdh.ChangeAccountIdInCDAndPay(_configData);
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.Party.ToString());
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.Party.ToString()));

                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        new FIAccSchemesHelper().HeaderSchemeProcessInPriceListChange(columnData.Address, _configData);

                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // A price list change recalculates rows and the header strip with the first
                    // flag set, then reapplies price-list schemes before the bill.
                    case "PriceListId":
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        new FIAccSchemesHelper().HeaderSchemeProcessInPriceListChange(columnData.Address, _configData);

                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // The tax class description is refreshed before rows, header strip and charges
                    // and deductions taxes are recalculated, and the bill follows.
                    case "TaxClass":
                        _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        //Recalculation of Tax Values of Taxable CD based on  TaxClass
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // Passes an extra sixth argument of true so the discount structure's rates are
                    // checked while every row is recalculated.
                    case "DiscStructure":
                        //checking disc rate valid and assign
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false, true);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // A zero rate also zeroes the BillDisc amount, so clearing the rate does not
                    // leave an old amount in the bill.
                    case "BillDiscRate":
                        if (_configData._headerData.GetDecimalTValue(AccERPColNames.BillDiscRate.ToString()) == 0) {
                            _configData._headerData.AssignKeyValue(AccERPColNames.BillDisc.ToString(), 0M);
                        }
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    case "BillDisc":
                        // The base for the bill discount rate is the sum of body Net passed
                        // through CalculateNetWithCD. With no body rows the base stays 0, so the
                        // rate becomes 0.
                        decimal value = 0;
                        ObservableCollection<FTransDynamicData> source = _dexph.GetBodyDataSource(bfd);
                        if (source.Count > 0) {
                            decimal bodyAmount = source.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                            value = _accERPCalHelper.CalculateNetWithCD(bodyAmount, _configData);
                        }
                        // Turns the typed amount into a percentage of that base. Example: BillDisc
                        // 50 on a base of 1000 gives a rate of 5.
                        decimal rate = BillDiscRateCalculation(rowdata.GetDecimalTValue(AccERPColNames.BillDisc.ToString()), value);
                        rowdata.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(), rate);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // Units for the selected product are loaded before the header strip is
                    // recalculated with all three flags set.
                    case "ProductId":
                        _accERPCalHelper.GetUnitsByProductId(_configData);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    case "HUnitId":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        break;
                    // Quantity, rate and discount rate changes on the header strip only need the
                    // strip recalculated.
                    case "HQty":
                    case "R":
                    case "WOPDiscRate":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HWOPDisc":
                        AccERPTransHelper _acch = new AccERPTransHelper();
                        // Header counterpart of the row Disc handling: the HWOPDisc amount is
                        // turned into WOPDiscRate against the strip's gross G, then checked, and a
                        // zero rate clears HWOPDisc.
                        rowdata.AssignKeyValue(FCols.WOPDiscRate.ToString(),
                            _acch.DiscRateCalculation(rowdata.GetDecimalTValue(FCols.HWOPDisc.ToString()), rowdata.GetDecimalTValue(FCols.G.ToString())));
                        _accERPCalHelper.CheckDiscRate(rowdata, FCols.WOPDiscRate.ToString());

                        if (rowdata.GetDecimalTValue(FCols.WOPDiscRate.ToString()).Equals(0M)) {
                            rowdata.AssignKeyValue(FCols.HWOPDisc.ToString(), 0.0M);
                        }
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "WOPAddlDiscRate":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HWOPAddlDisc":
                        // Typing the additional discount amount resets the header WOPDiscRate to
                        // zero before the strip is recalculated.
                        _configData._headerData.AssignKeyValue(FCols.WOPDiscRate.ToString(), 0.0M);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    // Without ByCash, a CBCashAmt above the bill value (HBalance) zeroes the card,
                    // UPI and UPI2 split amounts; with ByCash, CBCashAmt itself is zeroed.
                    // Example: HBalance 100 and CBCashAmt 120 clears the other three. The refund
                    // is recalculated in both cases.
                    case "CashAmount":
                        if (_configData._headerData.GetBooleanTValue(FCols.ByCash.ToString()) == false) {
                            if (_configData._headerData.GetDecimalTValue(FCols.CBCashAmt.ToString())
                                > _configData._headerData.GetDecimalTValue(FCols.HBalance.ToString())) {
                                _configData._headerData.AssignKeyValue(FCols.CBCardAmt.ToString(), 0.0M);
                                _configData._headerData.AssignKeyValue(FCols.CBUPIAmt.ToString(), 0.0M);
                                _configData._headerData.AssignKeyValue(FCols.CBUPI2Amt.ToString(), 0.0M);
                            }
                        } else {
                            _configData._headerData.AssignKeyValue(FCols.CBCashAmt.ToString(), 0M);
                        }
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    // Card, UPI and UPI2 amount changes rebalance the split cash amount in
                    // CardAountLessFromCash before recalculating the refund.
                    case "CardAmount":
                        CardAountLessFromCash();
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "UPI":
                        CardAountLessFromCash();
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "UPI2":
                        CardAountLessFromCash();
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "ProductAlias":
                        // The alias is resolved first; the strip is recalculated only when it
                        // resolved to a product id above zero.
                        _fdh.ProductAliasProcess(_configData);
                        if (_configData._headerData.GetCMDTValue(FCols.ProductAlias.ToString()) != null && _configData._headerData.GetCMDTValue(FCols.ProductAlias.ToString()).Id > 0) {
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        }
                        break;
                    case "RoundoffType":
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // When editing, viewing or reprinting, the bill value and balance use the
                    // edit-mode calculation; a new voucher uses the normal bill value and payment
                    // split.
                    case "BvBfrRoundoff":
                        if (_configData._editTransDetails._EditTransId > 0 || _configData._editTransDetails._ViewTransId > 0 || _configData._editTransDetails._ReprintTransId > 0) {
                            _accERPCalHelper.BillValueAndBalanceCalculationInEditMode(_configData);
                        } else {
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        }
                        break;
                    default:
                        break;
                }
            } else if (columnData != null && columnData.Address.Equals(FTabs.Body.ToString())) {
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                // Body events need the row data; a null row skips all recalculation.
                if (rowdata != null) {
                    switch (columnData.ColumnName) {
                        case "ProductName":
                            // A combo-typed ProductName does nothing here. Otherwise the quantity
                            // is set to 1, the row is calculated, and the bill is recalculated
                            // with null in place of scheme data.
                            if (columnData.DataType.Equals(FDataTypes.CMDT.ToString())) {
                                break;
                            } else {
                                rowdata.AssignKeyValue(FCols.MainUnitQty.ToString(), Convert.ToInt32(1));
                                _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, true, true, true, false);
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                                _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            }
                            break;
                        case "UnitId":
                            // A unit change recalculates the row with the first two flags set, and
                            // the bill likewise uses null scheme data.
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, true, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, null);
                            _accERPCalHelper.CalculateBillValueAndBalance(_configData, null);
                            break;
                        case "MainUnitQty":
                            //Infinity Schemes Calculation
                            new FIAccSchemesHelper().InfinitySchemeProcess(bfd, rowdata, _configData);
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "RATE":
                            // A rate change recalculates the row and then the bill with bill-wise
                            // schemes applied.
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "DISCRATE":
                            // The rate is checked first; a rate that ends at zero also zeroes the
                            // DISC amount so the two stay consistent.
                            _accERPCalHelper.CheckDiscRate(rowdata, FCols.DISCRATE.ToString());
                            if (rowdata.GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(0M)) {
                                rowdata.AssignKeyValue(FCols.DISC.ToString(), 0.0M);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "DISC":
                            AccERPTransHelper _acch = new AccERPTransHelper();
                            // The typed discount amount is turned back into a rate against the row
                            // gross (BatAmt), so rate and amount stay consistent before the row is
                            // recalculated.
                            rowdata.AssignKeyValue(FCols.DISCRATE.ToString(),
                                _acch.DiscRateCalculation(rowdata.GetDecimalTValue(FCols.DISC.ToString()), rowdata.GetDecimalTValue(FCols.BatAmt.ToString())));

                            _accERPCalHelper.CheckDiscRate(rowdata, FCols.DISCRATE.ToString());

                            if (rowdata.GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(0M)) {
                                rowdata.AssignKeyValue(FCols.DISC.ToString(), 0.0M);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "ADDLDISCRATE":
                            // Same rule as DISCRATE for the additional discount: after the check,
                            // a zero rate clears the ADDLDISC amount.
                            _accERPCalHelper.CheckDiscRate(rowdata, FCols.ADDLDISCRATE.ToString());
                            if (rowdata.GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(0M)) {
                                rowdata.AssignKeyValue(FCols.ADDLDISC.ToString(), 0.0M);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "ADDLDISC":
                            // The additional discount rate is based on the gross after the first
                            // discount. Example: BatAmt 1000 and DISC 100 give a base of 900 for
                            // ADDLDISC.
                            decimal _amount = rowdata.GetDecimalTValue(FCols.BatAmt.ToString());
                            decimal _disc = rowdata.GetDecimalTValue(FCols.DISC.ToString());
                            AccERPTransHelper _acch1 = new AccERPTransHelper();
                            rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(),
                                _acch1.DiscRateCalculation(rowdata.GetDecimalTValue(FCols.ADDLDISC.ToString()), (_amount - _disc)));

                            _accERPCalHelper.CheckDiscRate(rowdata, FCols.ADDLDISCRATE.ToString());

                            if (rowdata.GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(0M)) {
                                rowdata.AssignKeyValue(FCols.ADDLDISC.ToString(), 0.0M);
                            }
                            _accERPCalHelper.AccERPCalculations(bfd, rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "GMD":
                            // GMD values are recalculated for the row before the bill.
                            _accERPCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData, bfd);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }
        /// <summary>
        /// Without ByCash, this only acts when a split card, UPI or UPI2 amount is positive. If the
        /// balance left after CashAmount and CardAmount is below CBCardAmt, the split cash, UPI and
        /// UPI2 amounts are zeroed. Otherwise, when the balance covers every amount, CBCashAmt
        /// takes the remainder.
        /// </summary>
        private void CardAountLessFromCash()
        {
            if (!_configData._headerData.GetBooleanTValue(FCols.ByCash.ToString()))
            {
                decimal _balance = _configData._headerData.GetDecimalTValue(FCols.HBalance.ToString());
                decimal _cashAmount = _configData._headerData.GetDecimalTValue(FCols.CashAmount.ToString());
                decimal _cardAmount = _configData._headerData.GetDecimalTValue(FCols.CardAmount.ToString());
                decimal _cbcardAmount = _configData._headerData.GetDecimalTValue(FCols.CBCardAmt.ToString());
                decimal _cbupiAmount = _configData._headerData.GetDecimalTValue(FCols.CBUPIAmt.ToString());
                decimal _cbupi2Amount = _configData._headerData.GetDecimalTValue(FCols.CBUPI2Amt.ToString());
                if (_cbcardAmount > 0 || _cbupiAmount > 0 || _cbupi2Amount > 0)
                {
                    // Example: balance 1000 with cash and card 0, CBCardAmt 300 and CBUPIAmt 200
                    // gives CBCashAmt 500. With CBCardAmt 1200 the test is true and the cash, UPI
                    // and UPI2 splits are zeroed.
                    if ((_balance - (_cashAmount + _cardAmount)) < _cbcardAmount)
                    {
                        _configData._headerData.AssignKeyValue(FCols.CBCashAmt.ToString(), 0.0M);
                        _configData._headerData.AssignKeyValue(FCols.CBUPIAmt.ToString(), 0.0M);
                        _configData._headerData.AssignKeyValue(FCols.CBUPI2Amt.ToString(), 0.0M);
                    }
                    else
                    {
                        if (_balance >= (_cbcardAmount + _cbupiAmount + _cbupi2Amount + _cashAmount + _cardAmount))
                        {
                            _configData._headerData.AssignKeyValue(FCols.CBCashAmt.ToString(), (_balance - (_cbcardAmount + _cbupiAmount + _cbupi2Amount + _cashAmount + _cardAmount)));
                        }
                    }
                }
            }
            else
            {
                // With ByCash set, all four split amounts are zeroed.
                _configData._headerData.AssignKeyValue(FCols.CBCashAmt.ToString(), 0.0M);
                _configData._headerData.AssignKeyValue(FCols.CBCardAmt.ToString(), 0.0M);
                _configData._headerData.AssignKeyValue(FCols.CBUPIAmt.ToString(), 0.0M);
                _configData._headerData.AssignKeyValue(FCols.CBUPI2Amt.ToString(), 0.0M);
            }
        }

        /// <summary>
        /// Returns disc as a percentage of value, or 0 when either is not positive or disc exceeds
        /// value. Example: disc 50 and value 1000 give 5; disc 1200 and value 1000 give 0.
        /// </summary>
        private decimal BillDiscRateCalculation(decimal disc, decimal value) {
            if (value > 0 && disc > 0 && value >= disc) {
                return (disc / value) * 100;
            }
            return 0;
        }

        private void GetPartyTINFilling( ) {
            if (_configData._headerData.GetCMDTValue(FCols.Party.ToString()).Id > 0) {
                if (_configData._headerData._MyDict.ContainsKey(FCols.PartyTIN.ToString())) {
                    string query = "select TIN from dbo.MstRegistrationInfo where MstId = "
                        + _configData._headerData.GetCMDTValue(FCols.Party.ToString()).Id;
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    if(!string.IsNullOrEmpty(result)) {
                        _configData._headerData.AssignKeyValue(FCols.PartyTIN.ToString(), result);
                    }else {
                        _configData._headerData.AssignKeyValue(FCols.PartyTIN.ToString(), string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Only header buttons are handled, and the body grid descriptor is looked up once for all
        /// cases. The base handler always runs afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData) {
            if (columnData != null) {
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H")) {
                    switch (columnData.ColumnName) {
                        case "Add":
                            // A row is built from the header strip. Infinity schemes and the bill
                            // are recalculated only when a row was actually added.
                            FTransDynamicData addData = AddButtonClickProcess();
                            if (addData != null) {
                                //Infinity Schemes Calculation
                                new FIAccSchemesHelper()
                                    .InfinitySchemeProcess(bfd, addData, _configData);
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                                _accERPCalHelper.CalculateBV(_configData);
                                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            }
                            break;
                        case "GetProducts":
                            GetProductsButtonProcess(sender, columnData);
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "AddlDiscPersFill":
                            AddlDiscPercentageFillButtonProcess();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "DA":
                            DocumentAttachmentProcess();
                            break;
                        case "CopyVNoFill":
                            CopyVNoFillProcess();
                            break;
                        case "EWaybillDetails":
                            // The e-way bill details dialog uses the view transaction id and
                            // replaces the dictionary with its result; the validity flag is not
                            // used here.
                            bool isvalid = false;
                            _eWaybillDict = _einHelper
                                .EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId
                                    , out isvalid);
                            break;
                        case "PC":
                            // Party creation returns a configuration object that replaces
                            // _configData for all later handlers.
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        case"LoyalityReedim":
                            LoyalityReedimButtonProcess();
                            break;
                        case "HSNSummary":                            
                            _fth.GetTaxSummaryDetailsByHSN(_configData, true);
                            break;
                        case "OSS":
                            _accERPCalHelper.OnlineStockSearchButtonPrpcess();
                            break;
                        case "ProductCreation":
                            new MastersCreationHelper().ProductCreation();
                            break;
                        case "PartyCreation":
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(MenuItemIdList.AccountMasters)
                                ,_configData._headerData);
                            break;
                        case "AgainstGet":
                            AgainstGetButtonProcess();
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Only header checkboxes are handled; the base handler always runs afterwards.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData) {
            if (columnData != null) {
                if (columnData.Address.StartsWith("H")) {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName) {
                        case "Inclusive":
                            // Toggling tax-inclusive pricing recalculates the header strip. Body
                            // rows and the bill are recalculated only when the grid has rows.
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
                            if (bodyData != null && bodyData.Count > 0) {
                                _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                                _accERPCalHelper.CalculateBV(_configData);
                                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            }
                            break;
                        case "ByCard":
                            // ByCard, ByUPI and ByUPI2 exclude one another: checking one sets the
                            // other two to 0 before the payment split is recalculated.
                            if (_configData._headerData.GetBooleanTValue(FCols.ByCard.ToString())) {
                                _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                                _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            }
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "ByUPI":
                            if (_configData._headerData.GetBooleanTValue(FCols.ByUPI.ToString())) {
                                _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), 0);
                                _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            }
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "ByUPI2":
                            if (_configData._headerData.GetBooleanTValue(FCols.ByUPI2.ToString())) {
                                _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                                _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), 0);
                            }
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "CB":
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                        case "IsEInvoice":
                            // When checked, party details and the tax class description are
                            // fetched; when unchecked, the party details for e-invoicing are
                            // reassigned from the party column.
                            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString())) {
                                _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.Party.ToString());
                                _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                            } else {
                                new TransReqValsHelper().PartyDetailsAssigningForEinvoice(_configData._headerData, FCols.Party.ToString());
                            }
                            break;
                        case "IsEWaybill":
                            // E-invoice and e-way bill columns are added to the header dictionary
                            // before defaults are filled, whether the box was checked or cleared.
                            new TransReqValsHelper().AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.Party.ToString());
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Only the Return key is handled, and not while an edit category is set. The base handler
        /// runs on every path.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {

            if (e.Key != Key.Return) return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
            if (!string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery)) return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
            // For ProductAlias, Code and Barcode, the product is resolved and LostKeyboardFocus is
            // run by hand to calculate the header strip. The row is then added as the Add button
            // does, with infinity schemes and a bill recalculation.
            if (columnData != null && (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()) || columnData.ColumnName.Equals(FCols.Code.ToString())
                || columnData.ColumnName.Equals(FCols.Barcode.ToString())))
            {
                if (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                {
                    _fdh.ProductAliasProcess(_configData);
                }
                else if (columnData.ColumnName.Equals(FCols.Code.ToString()))
                {
                    new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                }
                LostKeyboardFocus(sender, columnData, rowData);
                FTransDynamicData addData = AddButtonClickProcess();
                if (addData != null)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    //Infinity Schemes Calculation
                    new FIAccSchemesHelper()
                        .InfinitySchemeProcess(bfd, addData, _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                    _accERPCalHelper.CalculateBV(_configData);
                    _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
            else if (columnData != null && columnData.ColumnName.Equals(AccERPColNames.CopyVNo.ToString()))
            {
                CopyVNoFillProcess();
            }

            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        /// <summary>
        /// A shortcut on the single Narration column opens the narration dialog and writes
        /// Narration1 back on OK. Any other shortcut opens the modal shortcut window, whose OK
        /// event runs ShortcutOkClickProcess before the bill is recalculated here.
        /// </summary>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd) {
            if (colsList != null && colsList.Count == 1 && colsList[0].ColumnName == FCols.Narration.ToString()) {
                if (rowData != null) {
                    NarrationShortCutBodyUC nsctuc = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()),
                        FCols.Narration.ToString());
                    if (nsctuc.win.OKClicked) {
                        rowData.AssignKeyValue(FCols.Narration.ToString(), nsctuc._narrationData.Narration1);
                    }
                }
            } else {
                var shortcuts = new FIBodyShortcuts(colsList, rowData,
                    this, bfd, _configData._editTransDetails.EditCatogery);
                shortcuts._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(shortcuts, _configData, bfd, this).ShortcutOkClickProcess;
                shortcuts._cwin.ShowDialog();
                if (shortcuts != null && shortcuts._cwin.OKClicked) {
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }
        /// <summary>
        /// The new row is built from the header values, starting from an empty list.
        /// </summary>
        private FTransDynamicData AddButtonClickProcess() {
            return new AccSIAddProcess().AddButtonClickProcess(_configData._headerData
                , new List<FTransDynamicData>(), _configData);
        }
        /// <summary>
        /// A positive BaseMenuItemId replaces the menu id. ServiceSales and SalesInvoice open
        /// charges and deductions with 2 and DebitNote with 1, matching the tab ids in
        /// GetSubWindowsConfigData; other menus open nothing. The bill is recalculated inside the
        /// using block, before the dialog is disposed.
        /// </summary>
        private void ChargesDeductionsProcess() {
            int _menuitemid = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0) {
                _menuitemid = FMData.BaseMenuItemId;
            }
            if (_menuitemid.Equals(Convert.ToInt32(MenuItemIdList.ServiceSales))
                || _menuitemid.Equals(Convert.ToInt32(MenuItemIdList.SalesInvoice))) {
                using (new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails)) {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                    _accERPCalHelper.CalculateBV(_configData);
                    _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            } else if (_menuitemid.Equals(Convert.ToInt32(MenuItemIdList.DebitNote))) {
                using (new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails)) {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                    _accERPCalHelper.CalculateBV(_configData);
                    _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }

        /// <summary>
        /// The default group values of the first header ProductId column are passed to the product
        /// dialog as a filter; OK hands over the dialog's own body grid.
        /// </summary>
        void GetProductsButtonProcess(object sender, TransColumnPropertiesData columnData) {
            List<ReportSelectionCommonMstData> partValues = new List<ReportSelectionCommonMstData>();
            List<TransColumnPropertiesData> getTransProducts = _configData.HeaderColsList
                .Where(x => x.ColumnName.Equals("ProductId"))
                .ToList();
            if (getTransProducts != null && getTransProducts.Count > 0) {
                partValues = getTransProducts[0].DefaultGroupValuesList;
            }
            ZendaVan.LandevelDesigner.AccERPSIGetProductsUC getProductsDialog
                = new ZendaVan.LandevelDesigner.AccERPSIGetProductsUC(_configData._headerData,partValues);
            if (getProductsDialog.cwin.OKClicked) {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), getProductsDialog._configData);
                GetProductsOKClickProcess(bfd, sender, columnData);
            }
        }
        /// <summary>
        /// Only dialog rows with Qty above zero are used. When any exist, the existing body rows
        /// are cleared first, so the selection replaces the body rather than adding to it. A
        /// selection with no quantities leaves the body untouched.
        /// </summary>
        void GetProductsOKClickProcess(BFD pbfd, object sender, TransColumnPropertiesData columnData) {
            FTransDynamicData[] addValues = _dexph.GetBodyDataSource(pbfd).ToList()
                .Where(x => (x.GetDecimalTValue(FCols.Qty.ToString())) > 0).ToArray();
            if (addValues != null && addValues.Count() > 0) {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                for (int i = 0; i < addValues.Count(); i++) {
                    // Each new row starts from the grid's default dictionary; ProductName gets the
                    // product id and MainUnitQty the chosen quantity.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    rowData.AssignKeyValue(FCols.ProductName.ToString(), addValues[i].GetCMDTValue(FCols.Product.ToString()).Id);
                    rowData.AssignKeyValue(FCols.MainUnitQty.ToString(), addValues[i].GetDecimalTValue(FCols.Qty.ToString()));
                    if(LoginUserFeatures.EnableMultiUnits) {
                        long unitId = 0;
                        // With multiple units enabled, the product's base unit id is read from
                        // dbo.MstBaseUnit; an empty or non-numeric result leaves UnitId at 0.
                        string query = string.Format("Select BaseUnitId as BaseUnitId from dbo.MstBaseUnit a Where a.MstId IN({0})",
                            addValues[i].GetCMDTValue(FCols.Product.ToString()).Id);
                        string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if(!string.IsNullOrEmpty(result)) {
                            long.TryParse(result, out unitId);
                        }
                        rowData.AssignKeyValue(AccERPColNames.UnitId.ToString(), unitId);
                    }
                    // Each row is calculated and passed through the base button handler before
                    // being added, and the bill is recalculated once after the loop.
                    _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true, true);
                    base.ButtonProcess(sender, columnData, rowData);
                    _dexph.AddItemsToSource(bfd, rowData);
                }

                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            }
        }
        /// <summary>
        /// Uses the same menu mapping as charges and deductions: ServiceSales and SalesInvoice pass
        /// 2 and DebitNote passes 1. The bill is recalculated inside the using block.
        /// </summary>
        private void PaymentsProcess() {
            int _menuitemid = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0) {
                _menuitemid = FMData.BaseMenuItemId;
            }
            if (_menuitemid.Equals(Convert.ToInt32(MenuItemIdList.ServiceSales))
                || _menuitemid.Equals(Convert.ToInt32(MenuItemIdList.SalesInvoice))) {
                using (new FPayments(_configData._headerData, 2, _configData._editTransDetails)) {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                    _accERPCalHelper.CalculateBV(_configData);
                    _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            } else if (_menuitemid.Equals(Convert.ToInt32(MenuItemIdList.DebitNote))) {
                using (new FPayments(_configData._headerData, 1, _configData._editTransDetails)) {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                    _accERPCalHelper.CalculateBV(_configData);
                    _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }

        private void DocumentAttachmentProcess() {
            using (new AccDocAttachmentUC(_configData._headerData,_configData._editTransDetails)) {

            }
        }

        void BtnCustomerSearch() {
            using (new FCustomerSearch(_configData._headerData)) {
            }
        }
        /// <summary>
        /// The AccountId column properties are passed to the creation dialog, or null when no such
        /// header column exists. The bill is recalculated afterwards.
        /// </summary>
        void BtnCustomerCreation() {
            TransColumnPropertiesData tcData = _configData.HeaderColsList
                .Where(x => x.ColumnName.Equals(FCols.AccountId.ToString())).FirstOrDefault();
            using (new FCustomerCreation(_configData._headerData, tcData, _configData)) {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            }
        }
        /// <summary>
        /// Copies the header DiscPercentage into every body row's DISCRATE. An empty body does
        /// nothing and shows no prompt. A zero header percentage first asks for confirmation.
        /// </summary>
        private void DiscPercentageFillButtonProcess() {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd);
            if (dataSource != null && dataSource.Count > 0) {
                bool update0 = false;
                if (_configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()).Equals(0M))
                    if (_msgh.MessageBox(MessageType.INFO,
                        "Are you sure, want to update disc rate with Zero?", "Yes", "No")) {
                        update0 = true;
                    }
                for (int i = 0; i < dataSource.Count; i++) {
                    dataSource[i].AssignKeyValue(FCols.DISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscPercentage.ToString()));
                    // Each row's rate is checked, a zero rate clears its DISC amount, and the row
                    // is recalculated. Body summaries are updated before the bill is recalculated.
                    _accERPCalHelper.CheckDiscRate(dataSource[i], FCols.DISCRATE.ToString());
                    if (dataSource[i].GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(0M)) {
                        dataSource[i].AssignKeyValue(FCols.DISC.ToString(), 0.0M);
                    }

                    if (dataSource[i].GetDecimalTValue(FCols.DISCRATE.ToString()).Equals(0M)) {
                        if (update0) {
                            dataSource[i].AssignKeyValue(FCols.DISC.ToString(), 0.0M);
                        }
                    }
                    _accERPCalHelper.AccERPCalculations(bfd, dataSource[i], _configData._headerData, false, true, false, false);
                }
                _dexph.UpdateBodySummaryData(bfd);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            }
        }
        
        /// <summary>
        /// Same flow as DiscPercentageFillButtonProcess but for AddlDiscPercentage, ADDLDISCRATE
        /// and ADDLDISC.
        /// </summary>
        private void AddlDiscPercentageFillButtonProcess() {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(bfd);
            if (dataSource != null && dataSource.Count > 0) {
                bool update0 = false;
                if (_configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()).Equals(0M))

                  if (_msgh.MessageBox(MessageType.INFO,
                        "Are you sure, want to update addl disc rate with Zero?", "Yes", "No")) {
                        update0 = true;
                    }
                for (int i = 0; i < dataSource.Count; i++) {
                    dataSource[i].AssignKeyValue(FCols.ADDLDISCRATE.ToString(), _configData._headerData.GetDecimalTValue(FCols.AddlDiscPercentage.ToString()));
                    _accERPCalHelper.CheckDiscRate(dataSource[i], FCols.ADDLDISCRATE.ToString());
                    if (dataSource[i].GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(0M)) {
                        dataSource[i].AssignKeyValue(FCols.ADDLDISC.ToString(), 0.0M);
                    }

                    if (dataSource[i].GetDecimalTValue(FCols.ADDLDISCRATE.ToString()).Equals(0M)) {
                        if (update0) {
                            dataSource[i].AssignKeyValue(FCols.ADDLDISC.ToString(), 0.0M);
                        }
                    }
                    _accERPCalHelper.AccERPCalculations(bfd, dataSource[i], _configData._headerData, false, true, false, false);
                }
                _dexph.UpdateBodySummaryData(bfd);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            }
        }
        /// <summary>
        /// Bills are adjusted against the SalesInvoice pending type, then the bill is recalculated
        /// inside the using block. Branch and party are locked when a cash amount results.
        /// </summary>
        private void BAButtonProcess() {
            using (new FBillsAdjustments(_configData._headerData, Convert.ToInt32(PendingType.SalesInvoice).ToString()
                , _configData._editTransDetails)) {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                ReadOnlyBARelatedColumns();
            }
        }

        /// <summary>
        /// When CashAmount is above zero, the Branch and Party header controls are disabled.
        /// </summary>
        private void ReadOnlyBARelatedColumns() {
            if (_configData._headerData.GetDecimalTValue(FCols.CashAmount.ToString()) > 0) {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.Branch.ToString());
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.Party.ToString());
            }
        }
        /// <summary>
        /// The voucher named in CopyVNo is filled into the screen, then the bill is recalculated.
        /// </summary>
        private void CopyVNoFillProcess() {
            new LandevelCopyVoucherNoFillProcess()
                .CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(AccERPColNames.CopyVNo.ToString())
                , FMData, _configData);
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
            _accERPCalHelper.CalculateBV(_configData);
            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
        }
        /// <summary>
        /// Redemption needs positive LoyalityPoints and a definition for the header LCardType. The
        /// first match's MinRedimPoints must not exceed the points. Example: a minimum of 100 with
        /// 80 points shows the message with 100. No matching definition does nothing and shows no
        /// message.
        /// </summary>
        private void LoyalityReedimButtonProcess()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString()) > 0)
            {
                if (_LoyalityCardsDefination.Count > 0)
                {
                    List<LoyalityCardsDefinationData> _loModel = _LoyalityCardsDefination.
                        Where(x => x.LCardType.Equals(_configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id)).ToList();
                    if (_loModel.Count > 0)
                    {
                        if (_loModel[0].MinRedimPoints <= _configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString()))
                        {
                            // The redemption dialog updates the configuration, and the bill is
                            // recalculated afterwards.
                            new LoyalityRedumptionUC(_configData, _loModel[0],FMData.MenuItemId);
                            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.INFO, 
                                "Available Loyality Points Are Less Than The Redemption Eligibilty Points(" 
                                + Math.Round(_loModel[0].MinRedimPoints,2) +  ").");
                        }
                    }
                }

            } else
            {
                _msgh.MessageBox(MessageType.INFO, "No Available Loyality Points To Redim");
            }
        }

        private void AgainstGetButtonProcess() {
            string againstInvoiceNo = _configData._headerData.GetStringTValue("AgainstInvoiceNo");
            // The number is quoted for SQL by doubling any single quote, so O'1 becomes 'O''1'; a
            // null value becomes ''.
            againstInvoiceNo = "'" + (againstInvoiceNo ?? string.Empty).Replace("'", "''") + "'";
            AccAgainstInvoiceFillProcess aaf = new AccAgainstInvoiceFillProcess();
            // The voucher number must pass the check procedure before the header is filled from
            // the against-invoice procedure.
            if (aaf.CheckVoucherNo(againstInvoiceNo, SPName.CheckAgainstVoucherNoSN.ToString())) {
                aaf = new AccAgainstInvoiceFillProcess();
                aaf.HeaderFillingProcess(this, againstInvoiceNo, _configData, SPName.AgainstFillSCSP.ToString());

                //Getting OrgInvoice No from ZRA Table
                string query = "select RcptNo as OrgInvcNo,TransId From FI_Trans_ZRA_TransResponse"
                    + " Where dbo.VoucherSeriesNo(TransId) = " + againstInvoiceNo;
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0) {
                    _configData._headerData.AssignKeyValue("OrgInvcNo", dt.Rows[0]["OrgInvcNo"]);
                    _configData._headerData.AssignKeyValue(FCols.AgainstTransId.ToString(), dt.Rows[0]["TransId"]);
                    ReadonlyColumn(FCols.Branch.ToString());
                    ReadonlyColumn(FCols.Party.ToString());
                    _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.Party.ToString()));
                } else {
                    _msgh.MessageBox(MessageType.INFO, "Invalid VoucherNo.");
                }
            }
        }

        /// <summary>
        /// Does nothing when the column has no value entry or no bound UI element.
        /// </summary>
        private void ReadonlyColumn(string colName) {
            FTransValuesData ftvData = _configData._headerData.GetValue(colName);
            if (ftvData != null && ftvData.Element != null) {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(ftvData.Element);
            }
        }
        #region ConfigCustomization
        /// <summary>
        /// Both the configure and restore buttons return a fresh column set built on
        /// FTransFeaturesData(0), so they return the same result.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new AccERPScreenConfigData().GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// A positive BaseMenuItemId replaces FMData's id for choosing the tab. ServiceSales and
        /// SalesInvoice give 2, DebitNote gives 1 and any other menu gives 0. Columns are then
        /// loaded for the menuItemId argument.
        /// </summary>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId) {
            int OtherTabId = 0;
            int _menuitemid = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0) {
                _menuitemid = FMData.BaseMenuItemId;
            }
            if (_menuitemid.Equals(Convert.ToInt32(MenuItemIdList.ServiceSales))
                || _menuitemid.Equals(Convert.ToInt32(MenuItemIdList.SalesInvoice))) {
                OtherTabId = 2;
            } else if (_menuitemid.Equals(Convert.ToInt32(MenuItemIdList.DebitNote))) {
                OtherTabId = 1;
            }
            return new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData()
                , this, OtherTabId);
        }
        #endregion

        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId
            , string transactionType, FTransFeaturesData btnConfigData) {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        /// <summary>
        /// Body rows on the Body tab are calculated with flags chosen by interface type. Pending
        /// bills use false, true, true; any other non-empty type uses false, false, true; no type
        /// uses true, true, true. Rows on the charges and deductions tab get their taxes and HSN
        /// code instead.
        /// </summary>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId
            , string transactionType) {
            if(bfd.address.Equals(FTabs.Body.ToString()) && tabId == (int)FOtherTabs.Body) {
                if (!string.IsNullOrEmpty(transactionType)) {
                    if (transactionType.Equals(TypeOfInterface.PendingBills.ToString())) {
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, true, true, false);
                    } else {
                        _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, false, false, true, false);
                    }
                } else {
                    _accERPCalHelper.AccERPCalculations(bfd, rowData, _configData._headerData, true, true, true, false);
                }
            } else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductions)) {
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
                _fth.AssingHSNCodeCDToRow(rowData);
            }
        }

        /// <summary>
        /// A non-empty interface type means the values came from an edit or other interface. The
        /// balance is then recalculated in edit mode and party details refreshed. Otherwise the
        /// normal bill chain runs. The base calculation runs in both cases.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface) {
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface)) {
                //ReCalculateInEditMode
                _accERPCalHelper.CalculateBalanceForSIInEditMode(_configData);
                    _fth.GetHeaderPartyDetails(_configData._headerData
                        , _configData._headerData.GetLongTValue(FCols.Party.ToString()));
            } else {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        #region ImportingProcess
        /// <summary>
        /// Rebuilds the validation helper, view model and designer and redesigns the window from
        /// the imported configuration. The new view model starts without _ifd, so
        /// BrowseAndImportProcess assigns it after this call.
        /// </summary>
        private void ImportDesignProcess() {
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            Design();
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();

            new MainWinPanelHelper().TransactionWindowVisibilityProcessInImport(FMData);
        }

        public override int ImportColumns() {
            new LandevelImportProcess().ImportColumnsProcess(FMData, _configData);
            return 0;
        }

        public override int ImportCalculateTransaction() {
            ImportCalculationProcess();
            return 0;
        }
        /// <summary>
        /// Master data is filled into body rows from the stored import features. Rows whose RATE is
        /// zero are calculated with the first flag true, and other rows with it false. The
        /// recalculated source is then reassigned to the grid before the bill is calculated.
        /// </summary>
        private void ImportCalculationProcess() {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new LandevelImportProcess().GetBodyMstDataToSource(_configData.BfdList.ToArray(), _viewModel._ifd);
            ObservableCollection<FTransDynamicData> c_body = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < c_body.Count; i++) {
                if (c_body[i].GetDecimalTValue(FCols.RATE.ToString()) == 0) {
                    _accERPCalHelper.AccERPCalculations(bfd, c_body[i], _configData._headerData, true, true, true, false);
                } else {
                    _accERPCalHelper.AccERPCalculations(bfd, c_body[i], _configData._headerData, false, true, true, false);
                }
            }
            _dexph.AssignItemSourceToDataGrid(bfd, c_body);
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
            _accERPCalHelper.CalculateBV(_configData);
            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
        }

        #region BrowseAndImport
        /// <summary>
        /// The import runs before the base handler, and its result is what the method returns.
        /// </summary>
        public override int BrowseAndImport(Window win) {
            BrowseAndImportProcess(win);
            return base.BrowseAndImport(win);
        }
        /// <summary>
        /// With no import header columns, only a message is shown. Otherwise the columns are
        /// prepared on a rebuilt configuration. A non-empty result from the browse step redesigns
        /// the screen, binds the grid to its table's default view and records _MenuItemId and
        /// _EditTransId as string members. An empty result refreshes. The window is closed on every
        /// path.
        /// </summary>
        private void BrowseAndImportProcess(Window win) {
            LandevelImportProcess _fip = new LandevelImportProcess();
            ImportFeaturesData _ifd = new LandevelImportHelper().GetImportFeaturesData(FMData.MenuItemId, _configData);
            if(_ifd.headerList.Count() > 0) {
                _configData = _fip.TransactionImportColumnsPreparation(_ifd,
                    new AccERPScreenConfigData().GetTransactionColumns(FMData,_configData,this),this);
                if (!string.IsNullOrEmpty(_fip.TransBrowseAndImportProcess(FMData, _configData, _ifd))) {
                    ImportDesignProcess();
                    _viewModel._ifd = _ifd;
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    bfd.dgBody.ItemsSource = bfd.dgBody.dt.DefaultView;
                    _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Str.ToString(),FMData.MenuItemId);
                    _configData._headerData.AddMemberToDict("_EditTransId", FDataTypes.Str.ToString(), 0);
                } else {
                    RefreshTransaction();
                }
            } else {
                _msgh.MessageBox(MessageType.INFO, "Import Columns Not found.");
            }
            win.Close();
        }
        #endregion

        /// <summary>
        /// Saving of imported data is handed over with the import features stored during
        /// BrowseAndImport.
        /// </summary>
        public override int ImportSaveTransaction() {
            new LandevelImportProcess().ImportSaveProcess(this, _configData, _viewModel._ifd);
            return 0;
        }
        #endregion
        /// <summary>
        /// Body totals are carried forward to the header first, so the bill chain below works from
        /// the imported totals.
        /// </summary>
        public override int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource) {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
            _accERPCalHelper.CalculateBV(_configData);
            _accERPCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            return 0;
        }


        #region DraftSave
        /// <summary>
        /// An empty result means the draft was saved; the message then shows the draft series
        /// returned in dvs, and the screen is refreshed. 1 is returned either way.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod) {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs))) {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }
        /// <summary>
        /// After a successful draft save the voucher is printed, with the voucher method passed as
        /// the print type, and the screen refreshed.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod) {
            string dvs = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dvs))) {
                new LandevelTransPrintProcess().PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        /// <summary>
        /// dvs is set empty before the call so it has a value even if the view model leaves it
        /// unchanged.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod, out string dvs) {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }

        #endregion
    }
}
