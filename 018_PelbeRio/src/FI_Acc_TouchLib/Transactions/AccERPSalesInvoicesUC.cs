namespace FI_Acc_TouchLib.Transactions
{
    using SyvoDex.Transactions;
    using SyvoDex.Transactions.Helpers;
    using FI_Acc_TouchLib.Transactions;
    using FI_Acc_TouchLib.Transactions.Helpers;
    using FI_Acc_TouchLib.Transactions.Models;
    using AccERPTransHelper = FI_Acc_TouchLib.Transactions.Models.AccERPTransHelper;
    using AccSIAddProcess = FI_Acc_TouchLib.Transactions.Models.AccSIAddProcess;
    using BelveLin.Helpers;
    using FI_DataLib;
    using CalroVio;
    using CalroVio.Enums;
    using TellaDex;
    using TellaDex.Helpers;
    using FI_MessageLib.Helper;
    using CalveRel.Constants;
    using FI_MultiLanguageLib;
    using FI_SessionLib.Constants;
    using FI_TransDesigner;
    using FI_TransDesigner.CustomControls;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.OtherWindows;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.ShortcutsHelper;
    using FI_TransDesigner.TransData;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Xml.Linq;

    public partial class AccERPSalesInvoicesUC : LandevelBaseTrans
    {
        #region Variables
        private LandevelTransValidationHelper _valHel;
        private AccERPCalculationHelper _accERPCalHelper;
        private CustomGrid mainGridPanel = new CustomGrid();
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public List<XElement> schdata = new List<XElement>();
        private string schemeresult;
        private MSGHelper _msgh;
        private FIDevExpHelper _dexph;
        private ProductsButtonsPanelHelper productsbtnHelper;
        private ComboSchemesButtonHelper comboSchemesBtnHelper;
        private CustomGrid itemsgd;
        private FIAccSchemesHelper _schemesHelper;
        private LandevelTransHelper _fth;
        #endregion

        #region Constructor
        public AccERPSalesInvoicesUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            // This design object receives _configData before it is assigned below, so it is given
            // whatever value that field holds at this point.
            _FTransInterfaceDesign = new FTransInterfaceDesign(this, fmData, _configData);
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData.Category = (int)FIFeaturesGroups.Sales;
            AccERPScreenConfigData accERPConfigData = new AccERPScreenConfigData();
            // Configuration is built in layers: transaction columns first, then the role-based
            // screen settings on top. The later call sees what the earlier one produced.
            _configData = accERPConfigData.GetTransactionColumns(fmData, _configData, this);
            FApplyScreenConfigHelper appHelper = new FApplyScreenConfigHelper();
            _configData = appHelper.ApplyConfigurationNew(fmData, LoginUserSession._userConfigRoleId, _configData, _configData.Category);
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Built-in functionality is added only for standard screens. Functionality set in the
            // configuration is appended in both cases.
            if (!fmData.UserTransaction)
            {
                SIDesign sIDesign = new SIDesign(this);
                screenFunctionalityList = sIDesign.Functionality(_configData);
            }
            if (_configData.screenFunctionalityList != null)
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            Design();
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Bill-wise schemes are loaded before the branch preferences are set, so the branch
            // filter in ApplyBillwiseScheme uses whatever branch the header already held at this
            // point.
            if (LoginUserOptions.EnableSchemes == true)
            {
                GetSchemesData();
                ApplyBillwiseScheme(schemeresult);
            }
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            itemsgd = new CustomGrid();
            itemsgd.RowDefinitions.Add(new System.Windows.Controls.RowDefinition { Height = new GridLength(10, GridUnitType.Auto) });
            itemsgd.RowDefinitions.Add(new System.Windows.Controls.RowDefinition { Height = new GridLength(90, GridUnitType.Star) });
            productsbtnHelper = new ProductsButtonsPanelHelper(_configData, mainGridPanel, schdata, this, itemsgd);
            comboSchemesBtnHelper = new ComboSchemesButtonHelper(_configData, mainGridPanel, schdata, this, itemsgd, DateTime.Now);
        }

        /// <summary>
        /// To set Branch Preferences
        /// </summary>
        private void SetBranchPreferences()
        {
            // The first row of the branch preferences supplies the default party account. With no
            // rows, the header account is left unchanged.
            DataTable dtbrnchGL =
                    _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            if (dtbrnchGL != null && dtbrnchGL.Rows.Count > 0)
            {
                _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dtbrnchGL.Rows[0]["AccountId"].ToString(), dtbrnchGL.Rows[0]["AccountIdName"].ToString(), _configData._headerData);
            }
        }

        /// <summary>
        /// To get Schemes Details from Database satisfies the condition
        /// </summary>
        private void GetSchemesData()
        {
            // Only product bill-wise schemes whose date range covers the invoice date are
            // selected, newest entity first, and returned as a single XML document with a
            // SchemeData root.
            string s = "select sa.SchemeData.query('/Schemes')  from dbo.SchemesAndOffers sa  where ('" + _configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "')  between sa.Fromdate and sa.ToDate and sa.SchemeType = " + Convert.ToInt32(SchemeOffersTypes.ProductBillwise).ToString() + " order by EntityId desc for xml raw('Data'), root('SchemeData')";
            GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            schemeresult = _gdh.GetResultFromDB(s);
        }

        /// <summary>
        /// Check Scheme is eligible on BillWise or not based on Branch
        /// </summary>
        /// <param name="schemedata">BillWise Schemes Data</param>
        public void ApplyBillwiseScheme(string schemedata)
        {
            //Checking for BranchData tag is available or not accordig to that applying schemes on Billwise
            if (!string.IsNullOrEmpty(schemedata))
            {
                XElement xmlres = XElement.Parse(schemedata);
                if (xmlres != null)
                {
                    if (xmlres.HasElements)
                    {
                        // Scheme data is kept only when some scheme lists the current branch. In
                        // that case every scheme's SchemesData element is kept, not only the
                        // matching one. Otherwise schdata is cleared.
                        List<XElement> bdata = xmlres.Elements().Elements().Elements("BranchData").Where(x => x.Attribute("BranchId") != null && x.Attribute("BranchId").Value.Equals(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id.ToString())).ToList();
                        if (bdata != null && bdata.Count > 0)
                        {
                            List<XElement> edata = xmlres.Elements().Elements("SchemesData").ToList();
                            schdata = edata;
                        }
                        else
                        {
                            schdata.Clear();
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// When transaction loads first time this event will fires, override parent class event
        /// </summary>
        /// <param name="sender">BaseTransaction UserControl which is sender</param>
        /// <param name="e">Event Args</param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The screen loading process runs before the base loaded handler, and the fiscal
            // device status is registered before focus moves to the product or alias box.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            new CheckESDStatus().AssignMembersToDict(_configData, 0);
            AccERPTransHelper accHelper = new AccERPTransHelper();
            accHelper.ProductOrAliasFocus(_configData);
            base.BaseTransaction_Loaded(sender, e);
        }
        #region Design
        /// <summary>
        /// This will add the User control to base class content 
        /// </summary>
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }
        #endregion

        /// <summary>
        /// To check click is from combo scheme button or not
        /// </summary>
        private bool comboBtnClicked = false;
        /// <summary>
        /// When any Menu is clicked, this function will call
        /// </summary>
        /// <param name="sender">Menu Item which is sender</param>
        /// <returns>returns the dynamic data which is passed as parameter of sender object</returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// To process menu items click
        /// </summary>
        /// <param name="sender">Menu Item which is sender</param>
        /// <returns>returns the dynamic data which is passed as parameter of sender object</returns>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem _customMenu = sender as CustomMenuItem;
                if (_customMenu != null)
                {
                    // Menu items are matched by their header text, so renaming or translating
                    // "Delete", "Delete Invalid Rows" or "Insert" changes which branch runs.
                    if (((HeaderedItemsControl)_customMenu).Header.Equals("Delete"))
                    {
                        FTransDynamicData rowData = _dh.RowDeleteProcess(_customMenu, _configData, this, false);
                        //Delete Scheme Process
                        BFD bfd = _fdh.GetBFD(_customMenu.address, _configData);
                        _schemesHelper.DeleteSchemeProcess(bfd, rowData, _configData);
                        #region Delete Combo Items
                        // Deleting one row of a combo scheme removes every other product in the
                        // same combo. The deleted row itself is skipped because the row delete
                        // process has already removed it.
                        if (rowData.GetBooleanTValue(AccERPColNames.IsComboScheme.ToString()))
                        {
                            object _comboHeaderData = rowData.GetTValue(AccERPColNames.ComboSchemeData.ToString());
                            if (_comboHeaderData != null)
                            {
                                ComboSchemeHeaderData chData = _comboHeaderData as ComboSchemeHeaderData;
                                if (chData != null && chData.ComboProductsList != null)
                                {
                                    for (int comboItemCount = 0; comboItemCount < chData.ComboProductsList.Count; comboItemCount++)
                                    {
                                        if (!chData.ComboProductsList[comboItemCount].Equals(rowData))
                                        {
                                            _dexph.RemoveDataFromSource(bfd, chData.ComboProductsList[comboItemCount], _configData._editTransDetails._EditTransId);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        // Bill value is recalculated after both the scheme cleanup and the combo
                        // cleanup, so it reflects every row removed.
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        return rowData;
                    }
                    else if (((HeaderedItemsControl)_customMenu).Header.Equals("Delete Invalid Rows"))
                    {
                        BFD bfd = _fdh.GetBFD(_customMenu.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                    }
                    else if (((HeaderedItemsControl)_customMenu).Header.Equals("Insert"))
                    {

                    }
                }
            }
            return null;
        }

        /// <summary>
        /// To check can delete row or not based on condition
        /// </summary>
        /// <param name="rowData">RowData to be deleted</param>
        /// <returns>returns bool result</returns>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            // Free scheme rows cannot be deleted by themselves; they go away only through the
            // scheme process of the row that produced them.
            if (!rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString()))
                return base.RowDeleteValidations(rowData);
            else
            {
                _msgh.MessageBox(MessageType.Information, "Free Product cannot be deleted.");
                return false;
            }
        }

        /// <summary>
        /// To set Menu Item Id
        /// </summary>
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
        /// To check all validations for the selected transactions
        /// </summary>
        /// <returns>returns bool result</returns>
        public override bool ValidTransaction()
        {
            // The checks short-circuit in order: base, header, body, then value checks. A later
            // check never runs once an earlier one fails, so only the first failure's message is
            // shown.
            if (base.ValidTransaction() && _valHel.HeaderValidation(_configData, _configData._headerData)
                && _valHel.BodyValidation(_configData))
            {
                if (ValidTransactionValues())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Transactions Value Validations
        /// </summary>
        /// <returns>returns bool result</returns>
        public bool ValidTransactionValues()
        {
            if (BillValueValidation())
            {
                // These three posting checks run only after the bill value check has passed, and
                // each one stops the chain on failure.
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                    && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Collection Amount should not be less than Bill Value.");
            }
            return false;
        }

        /// <summary>
        /// This Method is to validate CashBook or BankBook based on CashOrBank checkbox check
        /// </summary>
        /// <returns>returns bool result</returns>
        private bool ValidateTransactionRequiredFields(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.CashOrBank.ToString()))
            {
                return ValidateBalanceValue(configData);
            }
            return true;
        }

        /// <summary>
        /// This Method is to validate Balance value
        /// </summary>
        /// <param name="configData">ConfigData object to get Header values</param>
        /// <returns>returns bool result</returns>
        private bool ValidateBalanceValue(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Balance.ToString()) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// To validate Bill Value is more than 0.00 then to Check Cash Books or Bank Books validation based on Collection Checkbox check
        /// </summary>
        /// <returns>returns bool result</returns>
        private bool BillValueValidation()
        {
            // A positive balance is accepted only when CashOrBank is checked. A zero or negative
            // balance always passes, and a failure leads to the collection-amount message in
            // ValidTransactionValues.
            if (_configData._headerData.GetDecimalTValue(FCols.Balance.ToString()) > 0)
            {
                if (!_configData._headerData.GetBooleanTValue(FCols.CashOrBank.ToString()))
                {
                    return false;
                }
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// When Save Method is called, it will calls this method and calls the Save domain process also at last clears the screen
        /// </summary>
        /// <param name="voucherMethod">voucher method type</param>
        /// <returns>returns the result is saved in db or not</returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // Always returns 1, whatever the outcome. The screen is cleared only when the save
            // succeeded, so a failed save keeps the user's entries for correction.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Holds the tender window from the last Tender click. It is read again by SaveProcess and
        /// by the OK handler after the using block has disposed it, so those reads see the tender
        /// header data of that last window.
        /// </summary>
        TenderUC tndr;
        /// <summary>
        /// To save Transaction after successful validation
        /// </summary>
        /// <param name="voucherMethod">voucher method type</param>
        /// <returns>returns the result is saved in db or not</returns>
        public bool SaveProcess(int voucherMethod)
        {
            RowEditEndingProcessBeforeSave();
            if (ValidTransaction())
            {
                string result = SavingTransaction(voucherMethod);
                // SavingTransaction returns null when the transaction id check fails, so only an
                // empty string counts as a successful save; the null check keeps that case out of
                // this branch.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    // The tender window writes its card amount under the key "Card"; it is copied
                    // into CardAmount here because the OK handler of that window set CardAmount to
                    // zero before printing.
                    if (tndr != null && tndr._configData._headerData.GetDecimalTValue("Card") > 0)
                    {
                        _configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), tndr._configData._headerData.GetDecimalTValue("Card"));
                    }

                    // An empty result can never equal this text, so this test always passes inside
                    // the success branch and the after-save message is always shown.
                    if (result != "Error occurred in ESD")
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }


        /// <summary>
        /// To perform some rowedit process for inventory and gridcontrol bfds
        /// </summary>
        private void RowEditEndingProcessBeforeSave()
        {
            for (int bfdCount = 0; bfdCount < _configData.BfdList.Count; bfdCount++)
            {
                _dh.NewRowData(_configData.BfdList[bfdCount]);
            }
        }

        /// <summary>
        /// To switch off the smart invoice when there is no internet connection
        /// </summary>
        private void AssignIsZRASmartInvoice()
        {
            if (!new ZRACommonHelper().IsConnectedToInternet())
            {
                _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
            }
        }

        /// <summary>
        /// To Save the Transaction in database table based on the dynamic queries they created in db
        /// </summary>
        /// <param name="voucherMethod">voucher method type</param>
        /// <returns>returns result is saved in db or not</returns>
        public override string SavingTransaction(int voucherMethod)
        {
            ZRAHelper zraHelper = new ZRAHelper();
            #region IsZRASmartInvoice
            // This block decides IsZRASmartInvoice before the query is built. Without an
            // upload-direct setting, the flag is always turned off. With it, the flag is left as
            // set unless the user declines or there is no internet connection.
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                if (_configData._headerData.GetBooleanTValue(AccERPColNames.UploadDirectSmartInvoice.ToString()))
                {
                    if (_configData._headerData.GetBooleanTValue(AccERPColNames.DisableSmartInvoicePrompt.ToString()))
                    {
                        AssignIsZRASmartInvoice();
                    }
                    else
                    {
                        if (_msgh.MessageBox(MessageType.Information, "Do you want to send the transaction to the smart invoice?", "Yes", "No"))
                        {
                            AssignIsZRASmartInvoice();
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                        }
                    }
                }
                else
                {
                    _configData._headerData.AssignKeyValue(AccERPColNames.IsZRASmartInvoice.ToString(), false);
                }
            }
            #endregion

            // The common query is built before the transaction id check because building it is
            // what fills _viewModel._transId.
            string _queryString = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder _query = new StringBuilder();
                _query.AppendLine(_queryString);

                ESDHelper esdHelper = new ESDHelper();

                int transactionType = Convert.ToInt32(TransactionType.BillToBillS);

                // Order matters. The invoice is signed with the fiscal device first, then sent to
                // the smart-invoice service, and only after both succeed is it written to the
                // database. If either step fails, nothing is saved and an error text is returned
                // instead of an empty string.
                if (esdHelper.ESDInvoiceSigningProcess(transactionType, FMData, _configData, _viewModel._transId))
                {
                    if (ZRASalesVoucherProcess())
                    {
                        GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
                        string result = _gdh.TransactionSaveProcess(_query.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(result))
                        {
                            // Stock item and stock master records are sent to the smart-invoice
                            // service only after the database save has returned an empty result,
                            // so a failed save never uploads stock movements.
                            ZRASaveStockItemAndMasterProcess();
                        }
                        return result;
                    }
                    else
                    {
                        return "Error occurred in Smart Invoice";
                    }
                }
                else
                {
                    return "Error occurred in ESD";
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false only when a TPIN is required and missing. In every other case, including
        /// no internet connection or the flag being off, it returns true so the save can go on, and
        /// the smart-invoice flag is switched off.
        /// </summary>
        private bool ZRASalesVoucherProcess()
        {
            #region IsZRASmartInvoice
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.ZRASmartInvoiceValidation())
            {
                if (ValidateTPINForCB())
                {
                    if (new ZRACommonHelper().IsConnectedToInternet())
                    {
                        if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
                        {
                            // A configured base menu item id takes priority, so screens derived
                            // from the sales invoice are treated as the sales invoice here.
                            int transId = FMData.MenuItemId;
                            if (FMData.BaseMenuItemId > 0)
                            {
                                transId = FMData.BaseMenuItemId;
                            }
                            // Only the sales invoice menu id is sent. For any other id the switch
                            // falls through and the method returns true without uploading
                            // anything.
                            switch (transId)
                            {
                                case (int)CalroVio.Enums.MenuItemId.SalesInvoice:
                                    return new ZRACommonHelper().ZRASalesOrReturnProcess(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo, _configData, "S", 2, FMData.MenuItemId);
                            }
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
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Party TPIN required for credit invoice.");
                    return false;
                }
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Runs after a successful save and only when the smart-invoice flag is still set. Debit
        /// notes use "D"; every other handled type uses "S".
        /// </summary>
        private void ZRASaveStockItemAndMasterProcess()
        {
            if (_configData._headerData.GetBooleanTValue(AccERPColNames.IsZRASmartInvoice.ToString()))
            {
                int menuItemId = FMData.MenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    menuItemId = FMData.BaseMenuItemId;
                }
                switch (menuItemId)
                {
                    case (int)CalroVio.Enums.MenuItemId.SalesInvoice:
                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, _viewModel.voucherNo, "S", "11", 2);
                        break;
                    case (int)CalroVio.Enums.MenuItemId.InvoiceDebitNote:
                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, _viewModel.voucherNo, "D", "11", 2);
                        break;
                    case (int)CalroVio.Enums.MenuItemId.InvoiceCreditNote:
                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, _viewModel.voucherNo, "S", "11", 2);
                        break;
                    case (int)CalroVio.Enums.MenuItemId.SalesReturn:
                        new ZRACommonHelper().SaveStockItemAndSaveStockMasterProcessForSale(_viewModel._transId, _configData, _viewModel.voucherNo, "S", "11", 2);
                        break;
                }
            }
        }

        /// <summary>
        /// Despite the name, a TPIN is demanded only when CashOrBank is checked. An empty or null
        /// TPIN then fails the check.
        /// </summary>
        private bool ValidateTPINForCB()
        {
            if (_configData._headerData.GetBooleanTValue(FCols.CashOrBank.ToString()))
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.PartyTPIN.ToString())))
                    return true;
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// This Method will call when save or print or view is success full transaction then this will clear the values in the control and remove the additional rows
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
            _accERPCalHelper.CalculateBV(_configData);
            _accERPCalHelper.AssignCashCardValues(_configData);
        }

        /// <summary>
        /// To handle the Print Operation, it will calculate the got configurations are set or not then the data 
        /// will be shown in the view otherwise new transactions will opens
        /// </summary>
        /// <param name="voucherMethod">voucher method type</param>
        /// <returns>returns true</returns>
        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing always saves first. Nothing is printed when the save or the transaction id
            // check fails, yet true is still returned.
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess _ftpp = new LandevelTransPrintProcess();
                    _ftpp.PrintTransactionProcess(FMData, _configData, 1);// Normal Printing
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// To call Reprint Process from the Reprint Managemnet
        /// </summary>
        /// <param name="showWindow">if it is true it will shows reprint management window</param>
        /// <returns>returns true</returns>
        public override bool ReprintTransaction(bool showWindow)
        {
            LandevelTransPrintProcess _ftpp;
            // When a saved transaction is being viewed, it is reprinted directly and the view is
            // refreshed. Otherwise the reprint management process picks the transaction, and the
            // screen is cleared after printing.
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                _ftpp = new LandevelTransPrintProcess();
                _ftpp.PrintTransactionProcess(FMData, _configData, 2);// Reprint Printing
                RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(FMData, _configData, this, showWindow) > 0)
                {
                    _ftpp = new LandevelTransPrintProcess();
                    _ftpp.PrintTransactionProcess(FMData, _configData, 2);// Reprint Printing
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// To Process Form Configuration
        /// </summary>
        /// <returns>returns true</returns>
        public override bool ConfigureTransaction()
        {
            FConfigHelper _fCh = new FConfigHelper();
            _fCh.DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// To handle the event when date has been changed
        /// </summary>
        /// <param name="sender">DatePicker control which is sender</param>
        /// <param name="columnData">DatePicker Column properties</param>
        /// <returns>returns type of event for DatePickerSelectedDateChanged</returns>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }

        /// <summary>
        /// To handle the event when focus has been lost process
        /// </summary>
        /// <param name="sender">Control which is sender</param>
        /// <param name="columnData">Column properties</param>
        /// <param name="rowdata">Bodydata to work in case of body props</param>
        /// <returns>returns type of event for LostKeyboardFocus</returns>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))//Header
            {
                BFD bfds = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    // The date decides which bill-wise schemes apply, so scheme data is reloaded for
                    // it and reapplied before rows are recalculated. The combo panel is rebuilt only
                    // if Combo was the last button pressed, so its offers match the new date.
                    case "Date":
                        if (LoginUserOptions.EnableSchemes == true)
                        {
                            schdata.Clear();
                            GetSchemesData();
                        }
                        ApplyBillwiseScheme(schemeresult);
                        _schemesHelper.HeaderSchemeProcess(columnData.Address, _configData);
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfds, _configData._headerData, true, true, false, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        if (comboBtnClicked == true)
                        {
                            #region Combo Scheme Button Process
                            ComboSchemeButtonProcess();
                            #endregion
                        }
                        break;
                    // Bill-wise schemes depend on branch data, so they are reapplied, and the
                    // branch's default account is set again.
                    case "BranchId":
                        ApplyBillwiseScheme(schemeresult);
                        _schemesHelper.HeaderSchemeProcess(columnData.Address, _configData);
                        SetBranchPreferences();
                        break;
                    case "AccountId":
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                        break;
                    case "PriceListId":
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfds, _configData._headerData, true, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        _schemesHelper.HeaderSchemeProcessInPriceListChange(columnData.Address, _configData);
                        _schemesHelper.HeaderComboSchemeProcessInPriceListChange(columnData.Address, _configData);
                        // The combo discount shared out again is worked into its rows, as the combo button does.
                        foreach (FTransDynamicData row in _dexph.GetBodyDataSource(bfds).Where(x => x.GetBooleanTValue(AccERPColNames.IsComboScheme.ToString())))
                            _accERPCalHelper.CalculateTaxesForCombo(row, _configData._headerData, true);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "TaxClassId":
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfds, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "DiscStructure":
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfds, _configData._headerData, true, true, false, true);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "BillDiscRate":
                        // A zero rate clears the bill discount amount; otherwise the old amount
                        // would stay in the bill value.
                        if (_configData._headerData.GetDecimalTValue(AccERPColNames.BillDiscRate.ToString()) == 0)
                        {
                            _configData._headerData.AssignKeyValue(AccERPColNames.BillDisc.ToString(), 0.00m); //default value 0.00
                        }
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "BillDisc":
                        // The rate is measured against the summed row line totals (Net) with
                        // charges and deductions applied, the figure the bill discount is taken
                        // from. With no rows the base stays 0, so the rate becomes 0.
                        decimal ndiscnet = 0;
                        ObservableCollection<FTransDynamicData> lstdata = _dexph.GetBodyDataSource(bfds);
                        if (lstdata.Count > 0)
                        {
                            decimal gvalue = lstdata.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                            ndiscnet = _accERPCalHelper.CalculateNetWithCD(gvalue, _configData);
                        }
                        // Reads and writes on rowdata, which for header columns is expected to be
                        // the header row passed in by the base class. A null rowdata here would
                        // throw.
                        decimal result = BillDiscRateCalculation(rowdata.GetDecimalTValue(AccERPColNames.BillDisc.ToString()), ndiscnet);

                        rowdata.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(), result);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "HProduct":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        break;
                    case "HQty":
                    case "HRate":
                    case "HDiscRate":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HDisc":
                        // Typing a discount amount clears the rate, so the header calculation uses
                        // the amount instead of turning the old rate back into an amount.
                        _configData._headerData.AssignKeyValue(FCols.HDiscRate.ToString(), 0.000m);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    // Tender amounts only change the refund, so the bill value is not recalculated
                    // for them.
                    case "Cash":
                    case "Card":
                    case "UPI":
                    case "UPI2":
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "ProductAlias":
                        _fdh.ProductAliasProcess(_configData);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    case "RoundoffType":
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfds, _configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    // The before-round-off value was edited directly, so only the final bill value
                    // and tender split are recalculated; recalculating it would overwrite the
                    // edit.
                    case "BvBfrRoundoff":
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                }
            }
            else if (columnData != null && columnData.Address.StartsWith("B"))//Body
            {
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowdata != null)
                {
                    switch (columnData.ColumnName)
                    {
                        case "Qty":
                            _schemesHelper.InfinitySchemeProcess(bfd, rowdata, _configData);
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "Rate":
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "DiscRate":
                            // Clearing the discount rate also clears the scheme discount, so a
                            // scheme discount does not remain once the rate is zero.
                            if (rowdata.GetDecimalTValue(FCols.DiscRate.ToString()).Equals(0m))
                                rowdata.AssignKeyValue(FCols.SchemeDisc.ToString(), 0.00m);
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "Disc":
                            // The amount typed in takes priority, so the rate is zeroed before the
                            // recalculation.
                            rowdata.AssignKeyValue(FCols.DiscRate.ToString(), 0.00m);
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "GMD":
                            _accERPCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }

        /// <summary>
        /// To get percentage of (Disc Amt/Bill Value)*100
        /// </summary>
        /// <param name="disc">Bill discount amount</param>
        /// <param name="value">Bill Value</param>
        /// <returns>returns discount percentage</returns>
        private decimal BillDiscRateCalculation(decimal disc, decimal value)
        {
            // Returns zero when the discount is greater than the value or either one is not
            // positive. For example, a discount of 25 on a value of 200 gives (25 / 200) * 100 =
            // 12.5.
            if (value > 0 && disc > 0)
            {
                if (value >= disc)
                    return ((disc / value) * 100);
            }
            return 0.00m;
        }

        /// <summary>
        /// When clicked on the button it will perform the calcualtion or other stuff to be done like clear or Addrow and etc...
        /// </summary>
        /// <param name="sender">Button which is sender</param>
        /// <param name="columnData">column properties for the button</param>
        /// <param name="rowData">rowdata to work </param>
        /// <returns>returns type of event for button process</returns>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            AddButtonProcess(bfd);
                            break;
                        case "CodeAdd":
                            AccERPTransHelper accHelper = new AccERPTransHelper();
                            accHelper.CodeProductAddingProcess(columnData, _configData);
                            AddButtonProcess(bfd);
                            break;
                        case "GetProducts":
                            GetProductsButtonProcess(sender, columnData);
                            break;
                        case "DiscPersFill":
                            DiscPercentageFillButtonProcess();
                            break;
                        case "Items":
                            itemsgd.Children.Clear();
                            productsbtnHelper.AddingMstListofItemsToDisplay();
                            break;
                        case ("CS"):
                            BtnCustomerSearch();
                            break;
                        case ("CC"):
                            BtnCustomerCreation();
                            break;
                        case ("DelRows"):
                            DelButtonProcess();
                            break;
                        case ("Tender"):
                            {
                                TenderWindowProcess();
                            }
                            break;
                        case ("Combo"):
                            {
                                comboBtnClicked = true;
                                ComboSchemeButtonProcess();
                            }
                            break;
                        case "PC":
                            _configData = _fth.PartyCreationProcess(_configData);
                            break;
                        case "PartyCreation":
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(CalroVio.Enums.MenuItemId.Customer), _configData._headerData);
                            break;
                    }
                }
            }
            // Any header button other than Combo resets the flag, so a later date change rebuilds
            // the combo panel only while Combo was the last button pressed.
            if (columnData != null && !columnData.ColumnName.Equals(AccERPColNames.Combo.ToString()))
                comboBtnClicked = false;
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Combo Schemes based on DisplayWindowButtons event in config
        /// </summary>
        private void ComboSchemeButtonProcess()
        {
            if (comboBtnClicked == true)
            {
                #region Combo Scheme Button Process
                itemsgd.Children.Clear();
                comboSchemesBtnHelper._transHDate = _configData._headerData.GetDateTimeTValue(FCols.Date.ToString());
                comboSchemesBtnHelper.AddingMstListofItemsToDisplay();
                #endregion
            }
        }

        /// <summary>
        /// When CheckBox has been clicked it will call this function
        /// </summary>
        /// <param name="sender">CheckBox which is sender</param>
        /// <param name="columnData">Column properties which are sender</param>
        /// <param name="rowData">rowdata to work when body properties</param>
        /// <returns>returns type of event for CheckBoxProcess</returns>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "Inclusive":
                            _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                            // Rows are recalculated only when the grid has rows; otherwise only
                            // the header entry line is recalculated.
                            List<FTransDynamicData> listbodydata = _dexph.GetBodyDataSource(bfd).ToList();
                            if (listbodydata != null && listbodydata.Count > 0)
                            {
                                _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, false, true, false);
                                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                                _accERPCalHelper.CalculateBV(_configData);
                                _accERPCalHelper.AssignCashCardValues(_configData);
                            }
                            break;
                        case "ByCard":

                            // When the ByCash flag is set, both UPI flags are cleared, keeping the
                            // payment modes mutually exclusive.
                            if (_configData._headerData.GetBooleanTValue(FCols.ByCash.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                                _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            }
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "ByUPI":
                            if (_configData._headerData.GetBooleanTValue(FCols.ByUPI.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(FCols.ByCash.ToString(), 0);
                                _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            }
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "ByUPI2":
                            if (_configData._headerData.GetBooleanTValue(FCols.ByUPI2.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(FCols.ByCash.ToString(), 0);
                                _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                            }
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;

                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// When PreviewKeyDown occurs it will calls this method here it will check the different controls and operations 
        /// can handle it.
        /// </summary>
        /// <param name="sender">Control which is sender</param>
        /// <param name="columnData">column properties for the button</param>
        /// <param name="rowData">rowdata to work </param>
        /// <param name="e">event when the key arrives, here we need to check return event key to work</param>
        /// <returns>returns type of event for PreviewKeyDown</returns>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                if (columnData != null)
                {
                    if (columnData.ColumnName.Equals(FCols.HProduct.ToString()) || columnData.ColumnName.Equals(FCols.ItemCode.ToString())
                        || columnData.ColumnName.Equals(FCols.Barcode.ToString()))
                    {
                        if (columnData.ColumnName.Equals(FCols.ItemCode.ToString()))
                        {
                            AccERPTransHelper accHelper = new AccERPTransHelper();
                            accHelper.CodeProductAddingProcess(columnData, _configData);
                        }
                        // Enter on the product, item code or barcode box adds the row just as the
                        // Add button does. Schemes and bill value are recalculated only when a row
                        // was actually added, and focus then returns to the first header control.
                        FTransDynamicData data = AddButtonClickProcess();
                        if (data != null)
                        {
                            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _schemesHelper.InfinitySchemeProcess(bfd, data, _configData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                        }
                        base.ButtonProcess(sender, columnData, data);
                        FControlsFocusHelper _fCh = new FControlsFocusHelper();
                        _fCh.ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
                    }
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// when clicked on the add button operation will asks here like we need to calcualte the amounts here.
        /// </summary>
        /// <param name="bfd">bfd data for producteditgrid</param>
        private void AddButtonProcess(BFD bfd)
        {
            // The scheme and bill value steps run only when a row was actually added.
            FTransDynamicData data = AddButtonClickProcess();
            if (data != null)
            {
                _schemesHelper.InfinitySchemeProcess(bfd, data, _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
            FControlsFocusHelper _fCh = new FControlsFocusHelper();
            _fCh.ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }

        /// <summary>
        /// To Add Row Process
        /// </summary>
        /// <returns>returns row data</returns>
        private FTransDynamicData AddButtonClickProcess()
        {
            return new AccSIAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData);
        }

        /// <summary>
        /// Products button process
        /// </summary>
        /// <param name="sender">GetProducts BTN sender</param>
        /// <param name="columnData">columndata of that button</param>
        private void GetProductsButtonProcess(object sender, TransColumnPropertiesData columnData)
        {
        }

        /// <summary>
        /// To add products which are in getproducts
        /// </summary>
        /// <param name="pbfd">bfd for product</param>
        /// <param name="sender">button which is for sender</param>
        /// <param name="columnData">columns data which are mentioned</param>
        private void GetProductsOKClickProcess(BFD pbfd, object sender, TransColumnPropertiesData columnData)
        {
            // Only product rows with a checked quantity above zero are taken. The invoice body is
            // cleared only when at least one such row exists, and each new row starts from the
            // body's default dictionary.
            FTransDynamicData[] rowData = _dexph.GetBodyDataSource(pbfd).ToList().Where(x => x.GetDecimalTValue(FCols.CheckedQty.ToString()) > 0).ToArray();
            if (rowData != null && rowData.Count() > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

                for (int rowCount = 0; rowCount < rowData.Count(); rowCount++)
                {
                    FTransDynamicData _rowData = new FTransDynamicData((IDictionary<string, FTransValuesData>)new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    _rowData.AssignKeyValue(FCols.Product.ToString(), rowData[rowCount].GetCMDTValue(FCols.Product.ToString()));
                    _rowData.AssignKeyValue(FCols.CheckedQty.ToString(), rowData[rowCount].GetDecimalTValue(FCols.CheckedQty.ToString()));
                    base.ButtonProcess(sender, columnData, _rowData);
                    _dexph.AddItemsToSource(bfd, _rowData);
                }

            }
        }

        /// <summary>
        /// To Search Customer
        /// </summary>
        private void BtnCustomerSearch()
        {
            FCustomerSearch fcs = new FCustomerSearch(_configData._headerData);
            fcs.Dispose();
        }

        /// <summary>
        /// To create Customer
        /// </summary>
        private void BtnCustomerCreation()
        {
            TransColumnPropertiesData columnData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.ContactPerson.ToString())).FirstOrDefault();
            FCustomerCreation fcc = new FCustomerCreation(_configData._headerData, columnData, _configData);
            fcc.Dispose();
        }

        /// <summary>
        /// To fill the disc percentage to the body
        /// </summary>
        private void DiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> _itemDataSource = _dexph.GetBodyDataSource(bfd);
            // The header Disc value is copied as a rate into every row and then cleared. Rows are
            // not recalculated here.
            for (int rowCount = 0; rowCount < _itemDataSource.Count(); rowCount++)
            {
                _itemDataSource[rowCount].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()));
            }
            _configData._headerData.AssignKeyValue(FCols.Disc.ToString(), 0m);
        }

        /// <summary>
        /// To delete rows which are checked
        /// </summary>
        private void DelButtonProcess()
        {
            ObservableCollection<FTransDynamicData> rowData;
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            rowData = _dexph.GetBodyDataSource(bfd);
            // Only rows whose "Delt" check is ticked are deleted. The DataTable row is removed by
            // the row's index in the grid source before the row leaves that source, because the
            // index can no longer be found afterwards.
            List<FTransDynamicData> rowDatatoDelete = rowData.ToList().Where(x => x.GetBooleanTValue("Delt").Equals(true)).ToList();
            if (rowDatatoDelete != null && rowDatatoDelete.Count() > 0)
            {

                TransDevExpGridControl devgd = bfd.DevExpGC as TransDevExpGridControl;
                if (devgd != null)
                {
                    for (int rowCount = 0; rowCount < rowDatatoDelete.Count(); rowCount++)
                    {
                        FTransDynamicData _rowData = rowDatatoDelete[rowCount];
                        int rowindex = devgd._viewModel.Source.IndexOf(_rowData);
                        // A missing row gives an index of -1. The DataTable row is removed only
                        // when the index fits the table's row count.
                        if (devgd.dt != null && devgd.dt.Rows.Count > 0 && devgd.dt.Rows.Count > rowindex)
                        {
                            devgd.dt.Rows.Remove(devgd.dt.Rows[rowindex]);
                        }
                        devgd._viewModel.Source.Remove(_rowData);
                        //Delete Scheme Process
                        new FIAccSchemesHelper().DeleteSchemeProcess(bfd, _rowData, _configData);
                        if (bfd.RequiredFooter == 1)
                            devgd.UpdateTotalSummary();
                    }
                }
                // Bill value is recalculated once, after the whole loop, rather than for each
                // deleted row.
                bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
        }

        /// <summary>
        /// tender window process
        /// </summary>
        private void TenderWindowProcess()
        {
            // The OK handler is attached before ShowDialog and, through PrintTransaction, saves
            // and prints while the dialog is still open; disposal happens only after the dialog
            // returns.
            using (TenderUC t = new TenderUC(_configData._headerData))
            {
                tndr = t;
                t.cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                t.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Tender window ok button clicked event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // Tender values are copied into the invoice header before PrintTransaction so that
            // validation and the balance check run on the amounts entered in the tender window.
            _configData._headerData.AssignKeyValue(FCols.GiftCoupon.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.GiftCoupon.ToString()));
            _configData._headerData.AssignKeyValue(FCols.Cash.ToString(), tndr._configData._headerData.GetDecimalTValue("Cash"));
            // Card amount is reset here and restored from the tender "Card" value in SaveProcess
            // once the save has succeeded.
            _configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), 0m);
            _configData._headerData.AssignKeyValue(FCols.Balance.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.BalanceAmnt.ToString()));
            _configData._headerData.AssignKeyValue(FCols.Refund.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.RefundBalance.ToString()));
            _configData._headerData.AssignKeyValue(FCols.BillAmount.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.BillAmount.ToString()));
            _configData._headerData.AssignKeyValue(AccERPColNames.Tender.ToString(), tndr._configData);
            _configData._headerData.AssignKeyValue("Cardbtn",tndr._configData._headerData.GetTValue("Cardbtn"));
            tndr.cwin.Close();
            // Closing the tender window does more than close it: it saves and prints the invoice
            // straight away with the accounting voucher method.
            PrintTransaction(Convert.ToInt32(VoucherMethod.Accounting));
        }

        /// <summary>
        /// To handle Form Configuration for buttonclick from Header of the window
        /// </summary>
        /// <param name="sender">button which is sender</param>
        /// <returns>returns chageed or inserted config data</returns>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            AccERPScreenConfigData accERPConfigData = new AccERPScreenConfigData();
            return accERPConfigData.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// To handle Form Configuration for buttonclick from confitrationClicked in window
        /// </summary>
        /// <param name="sender">button which is sender</param>
        /// <returns>returns chageed or inserted config data</returns>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            AccERPScreenConfigData accERPConfigData = new AccERPScreenConfigData();
            return accERPConfigData.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }

        /// <summary>
        /// To handle Form Configuration for buttonclick from subwindow in Window
        /// </summary>
        /// <param name="sender">window which is sender</param>
        /// <param name="menuItemId">MenuItemId of other tabs which are open in a window</param>
        /// <returns>returns chageed or inserted config data</returns>
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            AccERPScreenConfigData accERPConfigData = new AccERPScreenConfigData();
            return accERPConfigData.GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 2);
        }

        /// <summary>
        /// To Fet Values to body while view 
        /// </summary>
        /// <param name="bfd">Body properties like columns, dictionary values..etc</param>
        /// <param name="rowData">rowdata to work </param>
        /// <param name="transId">transid to know the tranaction id</param>
        /// <param name="tabId">Tab id to know the current tab is masterTab or transTab</param>
        /// <param name="transactionType">to know the current transaction type</param>
        /// <param name="btnConfigData">Button config columns they added and removed when it is clicked on button</param>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId,
            string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }

        /// <summary>
        /// To calculate the values in body after the Values will assigns in the body amounts
        /// like disc amt, taxable values...etc 
        /// </summary>
        /// <param name="bfd">Body properties like columns, dictionary values..etc</param>
        /// <param name="rowData">rowdata to work </param>
        /// <param name="transId">transid to know the tranaction id</param>
        /// <param name="tabId">Tab id to know the current tab is masterTab or transTab</param>
        /// <param name="transactionType">to know the current transaction type</param>
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            // Rows of the main body on the first tab are recalculated. When a transaction type is
            // given, the flags run a reduced calculation; otherwise the full set runs.
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _accERPCalHelper.AccERPCalculations(rowData, _configData._headerData, false, false, true, false);
                }
                else
                {
                    _accERPCalHelper.AccERPCalculations(rowData, _configData._headerData, true, true, true, false);
                }
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.ChargesDeductionsTaxes))
            {
                LandevelTransHelper _fth = new LandevelTransHelper();
                _fth.CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }

        /// <summary>
        /// To handle the Billvalue Calculation when view is successfull
        /// </summary>
        /// <param name="bfd">Body properties like columns, dictionary values..etc</param>
        /// <param name="typeOfInterface">Type of interface </param>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty interface type is the view path: the balance is taken from the saved
            // invoice and party details are reloaded. Otherwise the bill value is recalculated
            // from the rows.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.CalculateBalanceForSIInEditMode(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        /// <summary>
        /// To handle Row Shortcuts based on defined columnName and dictionary
        /// </summary>
        /// <param name="colsList">Column List</param>
        /// <param name="rowData">Rowdata shortcuts need to be helph</param>
        /// <param name="bfd">Bfd data</param>
        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            // A single Remarks column opens the narration editor instead of the configured
            // shortcut window. A null row ends the shortcut without any action.
            if (colsList != null && colsList.Count == 1)
            {
                if (colsList[0].ColumnName == FCols.Remarks.ToString())
                {
                    if (rowData == null)
                    {
                        return;
                    }
                    else
                    {
                        NarrationShortCutBodyUC nsc = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Remarks.ToString()), FCols.Remarks.ToString());
                        if (nsc.win.OKClicked)
                        {
                            rowData.AssignKeyValue(FCols.Remarks.ToString(), nsc._narrationData.Narration1);
                        }
                        return;
                    }
                }
            }
            //To read remaining shortcuts from config
            FIBodyShortcuts _fbsc = new FIBodyShortcuts(colsList, rowData, this, bfd, _configData._editTransDetails.EditCatogery);
            _fbsc._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(_fbsc, _configData, bfd, this).ShortcutOkClickProcess;
            _fbsc._cwin.ShowDialog();
            if (_fbsc != null && _fbsc._cwin.OKClicked)
            {
                // Scheme data is passed here, as in the other bill value recalculations on this
                // screen.
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, _configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
        }
    }
}
