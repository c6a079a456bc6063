/*
 * Runs a touch-screen sales voucher. The constructor builds the screen configuration, merges in
 * role settings, draws the header, loads bill-wise schemes when schemes are enabled, sets the
 * branch and its default account, and then builds the products button panel. User events each call
 * the calculation helper for what changed, and most of them end with the same three steps:
 * CalculateBVBfrRoundoff with schdata, then CalculateBV, then AssignCashCardValues. Saving ends
 * row edits, validates, builds the query, signs through ESD and writes to the database, then
 * clears the screen and reloads branch preferences. schemeresult and schdata are shared by scheme
 * loading and every recalculation of the totals.
 */
using DevExpress.Xpf.Core;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Windows.Controls;
using CalroVio.Enums;
using SyvoDex.Transactions;
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_Acc_TouchLib.Transactions.Models;
using AccERPTransHelper = FI_Acc_TouchLib.Transactions.Models.AccERPTransHelper;
using AccSIAddProcess = FI_Acc_TouchLib.Transactions.Models.AccSIAddProcess;
using FI_TransDesigner.Rules;
using FI_TransDesigner.ShortcutsHelper;
using FI_Acc_TouchLib.Transactions.Helpers;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.OtherWindows;
using DevExpress.Xpf.Grid;
using System.Windows.Input;
using DevExpress.Data.Printing;
using FI_MessageLib.Default;
using System.Windows.Media.Animation;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Sales voucher screen built on FusilBaseTrans. It handles header and body field events,
    /// buttons, the tender dialog and the save and print flow by calling into the designer,
    /// view-model and calculation helpers.
    /// </summary>
    public class AccERPSalesMasterTransaction : FusilBaseTrans
    {
        /// <summary>
        /// Replaced by the panel that Design() builds. The products button helper is created after
        /// Design(), so it receives the designed panel and not this initial empty grid.
        /// </summary>
        CustomGrid mainGridPanel = new CustomGrid();
        private FusilTransValidationHelper _valHel;
        private AccERPCalculationHelper _accERPCalHelper; 
        public FusilTransProcess _oth;
        private FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Raw XML text from the last scheme query. It stays null when schemes are disabled, and
        /// ApplyBillwiseScheme then ignores it.
        /// </summary>
        private string schemeresult;
        private MSGHelper _msgh;
        private FIDevExpHelper _dexph;
        private ProductsButtonsPanelHelper productsbtnHelper;
        /// <summary>
        /// Scheme elements that apply to the current branch. Every total recalculation passes this
        /// list to CalculateBVBfrRoundoff, and the products button helper gets the list instance
        /// that exists when it is constructed.
        /// </summary>
        public List<XElement> schdata = new List<XElement>();
        CustomGrid itemsgd;
        private FusilTransHelper _fth;
        /// <summary>
        /// The last tender dialog opened. SaveProcess and the tender OK handler read its header
        /// data after the dialog has closed.
        /// </summary>
        private TenderUC tndr;

        /// <summary>
        /// The steps below run in a fixed order. The config is created, filled with columns,
        /// adjusted for the user's role and then drawn. Schemes, branch and branch preferences come
        /// next because they read header values that exist only after drawing.
        /// </summary>
        public AccERPSalesMasterTransaction(FusilMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            _valHel = new FusilTransValidationHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new FusilTransDesigner(this);
            // The config starts as a Voucher category so that the column lookup and the role
            // configuration below get the right category.
            this._configData = new FTransFeaturesData(0);
            this._configData.Category = FTransType.Voucher;
            _configData = new AccERPScreenConfigData().GetTransactionColumns(fmData, this._configData, this);
            this.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Screen-level functionality for touch screens. The validation calls in
            // ValidTransactionValues read this list.
            this.screenFunctionalityList = new SyvoDex.Transactions.AccERPScreenConfigData().GetTransactionFunctionalityForTouch(fmData, this._configData, this);
            // Role-specific configuration for the logged-in user's role id is applied over the
            // columns loaded above and replaces _configData.
            this._configData = new FApplyScreenConfigHelper().ApplyConfigurationNew(FMData, LoginUserSession._userConfigRoleId, this._configData, this._configData.Category);
            // Role-level functionality entries, when present, are appended after the screen-level
            // ones so that both sets take part in posting validation.
            if (this._configData.screenFunctionalityList != null)
            {
                this.screenFunctionalityList.AddRange(this._configData.screenFunctionalityList);
            }
            this.Design();
            // Tab navigation inside the tab control is switched off, so the Tab key does not cycle
            // focus through its tabs.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            if (LoginUserOptions.EnableSchemes)
            {
                // The schemes query filters on the header TransDate, so it needs the header built
                // by Design() above. A later date change fetches them again for the new date.
                GetSchemesData();
                ApplyBillwiseScheme(schemeresult);
            }
            // The branch id must be in the header before SetBranchPreferences, because that method
            // reads BranchId from the header to look up preferences.
            _oth.SetBranchId(_configData._headerData);
            this.SetBranchPreferences();
            // Items grid with two rows. The first row sizes to its content and the second, being
            // the only star row, takes all the remaining height.
            itemsgd = new CustomGrid();
            itemsgd.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Auto) });
            itemsgd.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(90, GridUnitType.Star) });
            productsbtnHelper = new ProductsButtonsPanelHelper(_configData, mainGridPanel, schdata, this, itemsgd);
        }

        /// <summary>
        /// Loads the branch's output preferences and copies the first row's account into the header
        /// AccountId. When no row comes back, the header account is left unchanged.
        /// </summary>
        private void SetBranchPreferences()
        { 
            // The second argument is the Id of the header's BranchId value, so preferences are
            // always those of the branch currently in the header.
            DataTable dt2 = _oth.SetBranchPreferencesForOutputs(_configData._headerData, _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                // The account id and its display name are both passed, so the header shows the
                // name alongside the id.
                _oth.CheckHeaderValueAndAssign(FCols.AccountId.ToString(), dt2.Rows[0]["AccountId"].ToString(), dt2.Rows[0]["AccountIdName"].ToString(), _configData._headerData); 
            }
        }

        /// <summary>
        /// Builds SQL that lists active product masters. Rows must have the Product master type and
        /// an Inactive value equal to the enum's False value. The product type name is resolved
        /// through a database function.
        /// </summary>
        string ProductsListQuery()
        {
            string query = "";
            query = " Select  m.MstId as MstId, m.Name as Name, m.TypeId as TypeId,dbo.MstTypeName(m.TypeId) as TypeName, m.ParentId as ParentId,  m.Code as Code, m.Description as Description,m.GroupId as GroupId From dbo.Mst m Where m.TypeId = " + (int)FMasters.Product + " And m.Inactive = " + (int)ZenviRex.TabControlBoolen.False + " ";
            return query;
        }

        private void GetSchemesData()
        {
            string query = "";
            // Selects the '/Schemes' XML of bill-wise scheme rows whose FromDate to ToDate range
            // contains the header TransDate, given as yyyyMMdd text. Rows are ordered by EntityId
            // descending and wrapped as FOR XML RAW('Data') under a 'SchemeData' root, so the
            // result is one XML string.
            query = "select sa.SchemeData.query('/Schemes')  from dbo.SchemesAndOffers sa  where ('" + _configData._headerData.GetDateyyyyMMddTValue(FCols.TransDate.ToString()) + "')  between sa.Fromdate and sa.ToDate and sa.SchemeType = " + Convert.ToInt32(SchemeOffersTypes.BillWise) + " order by EntityId desc for xml raw('Data'), root('SchemeData')";

            // The raw result is only stored here. ApplyBillwiseScheme parses it and decides what
            // ends up in schdata.
            schemeresult = new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// Keeps the scheme list only when at least one BranchData element carries a BranchId equal
        /// to the current header branch. If there is no match, schdata is cleared. An empty or null
        /// string is ignored.
        /// </summary>
        public void ApplyBillwiseScheme(string schemedata)
        {
            if (!string.IsNullOrEmpty(schemedata))
            {
                // A non-empty string that is not well-formed XML makes XElement.Parse throw, and
                // nothing here catches it.
                XElement XMLList = XElement.Parse(schemedata);
                // If the root has no child elements, schdata keeps whatever it held before, and it
                // is not cleared.
                if (XMLList != null && XMLList.HasElements)
                {
                    // BranchData elements are searched three levels down (root, child,
                    // grandchild). The match is an exact text comparison of the BranchId attribute
                    // with the header branch Id. For example, with header branch Id 5, an element
                    // with BranchId="5" matches and BranchId="05" does not.
                    List<XElement> branchresult = XMLList.Elements().Elements().Elements("BranchData").Where(x => x.Attribute("BranchId") != null &&
                    x.Attribute("BranchId").Value.Equals(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id.ToString())).ToList();
                    if (branchresult != null && branchresult.Count > 0)
                    {
                       // The schemes taken are the elements named SchemesData that are children of
                       // the root's children, which is two levels down. The branch match only
                       // decides whether any of them are kept.
                       List<XElement> schemesresult = XMLList.Elements().Elements("SchemesData").ToList();
                        // schdata is replaced by a new list instance here, while the else branch
                        // clears the existing instance in place.
                        schdata = schemesresult;
                    }
                    else
                    {
                        schdata.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the transaction (or the edit transaction by its id), then fills the ESD member
        /// dictionary, then puts focus on the product or alias field, and only then runs the base
        /// Loaded handler.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(this._configData, this._configData._editTransDetails._EditTransId, base.viewClicked, this.FMData, this);
            new CheckESDStatus().AssignMembersToDict(this._configData, 0);
            new AccERPTransHelper().ProductOrAliasFocus(_configData);
            base.BaseTransaction_Loaded(sender, e);
        }

        void Design()
        {
            // The header layout becomes the whole content of this control.
            this.mainGridPanel = _dh.GetHeaderDesignProcess(this._configData);
            this.Content = this.mainGridPanel;
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return (MenuItemClicksProcess(sender));
        }
        /// <summary>
        /// Handles the row context menu by comparing the item Header with the literal texts
        /// "Delete" and "Delete Invalid Rows". Any other sender or header returns null and changes
        /// nothing.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null)
                {
                    if ((item.Header).Equals("Delete"))
                    {
                        // The deleted row's data is returned to the caller. The totals are first
                        // recalculated without that row, using the BFD found from the menu item's
                        // address.
                        FTransDynamicData rejectedData = _dh.RowDeleteProcess(item, _configData, this, false);
                        BFD pfd = _fdh.GetBFD(item.address, _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(pfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        return rejectedData;
                    }
                    else if ((item.Header).Equals("Delete Invalid Rows"))
                    {
                        // Invalid rows are removed by the validation helper, and the totals are
                        // recalculated. This branch then falls through and returns null, unlike
                        // the single Delete above.
                        BFD pbfd = _fdh.GetBFD(item.address, _configData);
                        _valHel.BodyInvalidRowsDeleteProcess(pbfd, _configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Passes straight through to the base property and adds no behaviour.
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
        public override bool ValidTransaction()
        {
            // The && chain stops at the first failure, so header validation runs only when the
            // base check passes, body validation only when the header passes, and the value checks
            // come last.
            if (base.ValidTransaction() && _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData) && ValidTransactionValues())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// A message is shown here only when the bill-value check fails. When one of the three
        /// posting validations fails, the result is just false, and any message is left to the
        /// validation helper.
        /// </summary>
        public bool ValidTransactionValues()
        {
            if (BillValueValidation())
            {
                // The financial account, inventory posting and pending set-off validations each
                // receive the merged functionality list built in the constructor.
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                {
                    return true;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Collection Amount should not be less than Bill Value.");
            }
            return false;
        }

        /// <summary>
        /// Returns true when the header PayType flag is false. When the flag is true, the result
        /// depends on the header Value being above zero.
        /// </summary>
        private bool ValidateTransactionRequiredFields(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.PayType.ToString()))
            {
                return ValidateBalanceValue(configData);
            }
            return true;
        }
        private bool ValidateBalanceValue(FTransFeaturesData configData)
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Value.ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Truth table: Value at or below 0 gives true. Value above 0 with PayType true gives true.
        /// Value above 0 with PayType false gives false. For example, Value 150 with PayType false
        /// fails, and ValidTransactionValues then shows the critical message.
        /// </summary>
        private bool BillValueValidation()
        {
            if (_configData._headerData.GetDecimalTValue(FCols.Value.ToString()) > 0)
            {
                if (_configData._headerData.GetBooleanTValue(FCols.PayType.ToString()))
                {

                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded. The screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        public bool SaveProcess(int voucherMethod)
        {
            // Row-ending processing runs before validation, so validation and the save query see
            // the processed row values.
            RowEditEndingProcessBeforeSave();
            if (ValidTransaction())
            {
                // An empty string means success. Null comes back when the transaction id check
                // fails, and "Error occurred in ESD" comes back when signing fails. Every case
                // except the empty string goes to the else branch and its message.
                string msgError = SavingTransaction(voucherMethod);
                if (msgError != null && string.IsNullOrEmpty(msgError))
                {
                    // The tender dialog's Card amount is copied into CardNo only when a tender
                    // dialog has been opened and its Card value is above zero.
                    if (tndr != null && tndr._configData._headerData.GetDecimalTValue("Card") > 0)
                    {
                        _configData._headerData.AssignKeyValue(FCols.CardNo.ToString(), tndr._configData._headerData.GetDecimalTValue("Card"));
                    }
                    if (msgError != "Error occurred in ESD")
                    {
                        // The post-save message (or its suppression) depends on the voucher
                        // method. True is returned only on this path.
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData,voucherMethod);
                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Calls NewRowData for every BFD in the config's list, in list order.
        /// </summary>
        private void RowEditEndingProcessBeforeSave()
        {
            for (int i = 0; i < _configData.BfdList.Count; i++)
            {
                _dh.NewRowData(_configData.BfdList[i]);
            }
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The save query is built from the config, the menu item and the functionality list
            // before the transaction id is checked.
            string query = _viewModel.GetFTransCommonQuery(_configData, this.FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(this._viewModel._transId))
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendLine(query); 
                // The invoice is signed through ESD with the Sales transaction type before
                // anything is written. If signing fails, the query is never executed.
                if (new ESDHelper().ESDInvoiceSigningProcess(Convert.ToInt32(TransactionType.Sales), FMData, this._configData, this._viewModel._transId))
                {
                    // The builder holds only the common query. Its result string is treated as an
                    // error message by SaveProcess, with an empty string meaning success.
                    return new GetDataBaseResultHelper().TransactionSaveProcess(builder.ToString(), this._viewModel._transId, FMData.MenuItemId, voucherMethod);

                }
                return "Error occurred in ESD";
            }
            return null;
        }

        /// <summary>
        /// After the view model clears the screen, branch preferences are applied again so that the
        /// branch's default account returns to the header.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            this.SetBranchPreferences();
        }

        public override bool PrintTransaction(int voucherMethod)
        {
            // Printing happens only after a successful save and when the view model confirms the
            // transaction id, voucher series and voucher number. The method returns true in every
            // case.
            if (SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(this._viewModel._transId, this._viewModel._voucherSeries, this._viewModel.voucherNo))
            {
                new FusilTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)PrintType.Save);
                TransClearProcess();
            }

            return true;
        }
        /// <summary>
        /// A transaction opened for viewing (_ViewTransId above 0) is reprinted directly and the
        /// screen is refreshed. Otherwise the reprint selection dialog must return a positive
        /// result before printing, and the screen is then cleared.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow) 
        {
            if (this._configData._editTransDetails._ViewTransId > 0)
            {
                new FusilTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)PrintType.Reprint);
                base.RefreshTransaction();
            }
            else
            {
                if (new TransReprintProcess().ReprintTransactionProcess(this.FMData, this._configData, this, showWindow) > 0)
                {
                    new FusilTransPrintProcess().PrintTransactionProcess(this.FMData, this._configData, (int)PrintType.Reprint);
                    TransClearProcess();
                }
            }
            return true;
        }
        public override bool ConfigureTransaction()
        {
            // Opens the configuration process for this screen and always reports success.
            new FConfigHelper().DevExpTransConfigProcess(this.FMData, this._configData, this);
            return true;
        }
        /// <summary>
        /// Does nothing and returns 0. A change to the Date column is handled in LostKeyboardFocus
        /// instead.
        /// </summary>
        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 0;
        }
        /// <summary>
        /// Header columns (address starting with "H") and body columns (address starting with "B")
        /// are handled in two separate blocks. The base handler runs last for every column.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowdata)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {

                // The body BFD is fetched even for header changes, because the totals are
                // calculated over the body rows.
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Date":
                        // A new date or branch can change which schemes apply to this branch, so
                        // the schemes are fetched for the new date and schdata is re-filtered
                        // before totals.
                        if (LoginUserOptions.EnableSchemes)
                        {
                            schdata.Clear();
                            GetSchemesData();
                        }
                        // This runs even when schemes are disabled. In that case schemeresult is
                        // null and schdata is left as it was.
                        ApplyBillwiseScheme(schemeresult);
                        // The date change recalculates every row before the totals, so the totals
                        // use values for the new date.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "BranchId":
                        // The scheme XML already loaded is filtered again for the new branch
                        // without querying again, and then the new branch's preferences set the
                        // default account.
                        ApplyBillwiseScheme(schemeresult);
                        SetBranchPreferences();
                        break;
                    case "AccountId":
                        // Loads the party details for the newly entered account id into the
                        // header.
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                        break;
                    case "PriceListId":
                        // The price list affects both the body rows and the header entry line, so
                        // both are recalculated before the totals.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;


                    case "TaxClassId":
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, false, true, false, false);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        // Taxes on the CD charges are recalculated after the rows and header entry
                        // line, and before the totals.
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "DiscStructure":
                        // The same recalculation of all rows as for a price-list change, except
                        // that the last flag is true.
                        _accERPCalHelper.AccERPCalculationsForAllRows(bfd, _configData._headerData, true, true, false,true);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "BillDiscRate":
                        // A bill discount rate of zero also clears the bill discount amount, so an
                        // old amount is not carried into the totals.
                        if (_configData._headerData.GetDecimalTValue(AccERPColNames.BillDiscRate.ToString()) == 0)
                        {
                            _configData._headerData.AssignKeyValue(AccERPColNames.BillDisc.ToString(), Convert.ToDecimal(0));
                        }
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "BillDisc":
                        // Starts at zero so that an empty body gives a base of 0, and
                        // BillDiscRateCalculation then returns a rate of 0.
                        decimal value1 = 0;
                        ObservableCollection<FTransDynamicData> source = _dexph.GetBodyDataSource(bfd);
                        if (source.Count > 0)
                        {
                            // The base for the rate is the sum of every body row's Net, adjusted
                            // by CalculateNetWithCD.
                            decimal totalnet = source.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                            value1 = _accERPCalHelper.CalculateNetWithCD(totalnet, _configData);
                        }
                        // The rate is derived from the amount entered. For example, a BillDisc of
                        // 50 on a base of 1000 gives a BillDiscRate of 5.
                        decimal value = BillDiscRateCalculation(rowdata.GetDecimalTValue(AccERPColNames.BillDisc.ToString()), value1);
                        rowdata.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(),value);
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "HProduct":
                        // Changing the header product recalculates only the header entry line.
                        // Body totals change only when the line is added.
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false);
                        break;
                    case "HQty":
                    case "HRate":
                    case "HDiscRate":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "HDisc":
                        // The header discount rate is zeroed so that the amount just typed drives
                        // the line calculation and is not overwritten from the rate.
                        _configData._headerData.AssignKeyValue(FCols.HDiscRate.ToString(), Convert.ToDecimal(0));
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        break;
                    case "CashAmt":
                    case "CardAmt":
                    case "UPI":
                        // Changes to the payment amounts only recalculate the refund from the
                        // header values. Nothing in the body is recalculated.
                        _accERPCalHelper.CalculateRefund(_configData._headerData);
                        break;
                    case "ProductAlias":
                        // The alias is resolved to a product first, and the header entry line is
                        // then calculated with all three flags true.
                        _fdh.ProductAliasProcess(_configData);
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                        break;
                    case "RoundoffType":
                        _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "BVBfrRoundoff":
                        // An edited BVBfrRoundoff is taken as given. Only the final bill value and
                        // the cash and card split are recalculated from it.
                        _accERPCalHelper.CalculateBV(_configData);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;

                }
            }
            if (columnData != null && (columnData.Address).StartsWith("B"))
            {
                // The BFD comes from the column's own address, so the totals are taken over the
                // grid where the edit happened.
                BFD pbfd = _fdh.GetBFD(columnData.Address, _configData);
                if (rowdata != null)
                {
                    switch (columnData.ColumnName)
                    {
                        case "Qty":
                        case "Rate":
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, true);
                            _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                           _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "DiscRate":
                            // When the row's Disc is zero, its DiscAmt is cleared before the row
                            // is recalculated.
                            if (rowdata.GetDecimalTValue(FCols.Disc.ToString()).Equals(Convert.ToDecimal(0)))
                            {
                                rowdata.AssignKeyValue(FCols.DiscAmt.ToString(), Convert.ToDecimal(0));
                            }
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "Disc":
                            // On leaving the Disc column, the row's Disc value is set to zero
                            // before the row and the totals are recalculated.
                            rowdata.AssignKeyValue(FCols.Disc.ToString(),Convert.ToDecimal(0));
                            _accERPCalHelper.AccERPCalculations(rowdata, _configData._headerData, false, true, false, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                        case "GMD":
                            // The row values that follow from GMD are recalculated, and then the
                            // usual totals chain runs.
                            _accERPCalHelper.CalculateAfterGMDValues(rowdata, _configData._headerData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowdata);
        }

        /// <summary>
        /// Returns a percentage of value. The result is non-zero only when both numbers are
        /// positive and the discount does not exceed value. For example, (50, 1000) gives 5, (1200,
        /// 1000) gives 0, and (50, 0) gives 0.
        /// </summary>
        private decimal BillDiscRateCalculation(decimal disc,decimal value)
        {
            if (value > 0 && disc > 0 && value >= disc)
            {
                return ((disc / value) * 100);
            }
            return 0;
        }

        /// <summary>
        /// Handles header buttons by column name and ignores body buttons here. The base
        /// ButtonProcess runs afterwards for every button.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {

                BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            AddButtonProcess(bfd);
                            break;

                        case "CodeAdd":
                            // The product is first resolved from the entered code, and the header
                            // entry line is then added as a row.
                            new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                            AddButtonProcess(bfd);
                            break;
                        case "GetProducts":
                            GetProductsButtonProcess(sender, columnData);
                            break;
                        case "DiscPersFill":
                            // Copies the header discount rate into every row without recalculating
                            // the totals.
                            DiscPercentageFillButtonProcess();
                            break;
                        case "Items":
                            // Fills the products panel with the master list of items.
                            productsbtnHelper.AddingMstListofItemsToDisplay();
                            break;
                        case "CS":
                            BtnCustomerSearch();
                            break;
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "DelRows":
                            DelButtonProcess();
                            break;
                        case "Tender":
                            TenderWindowProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The Inclusive box recalculates the header entry line, and it recalculates the body rows
        /// and totals only when there is at least one row.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD pbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Inclusive":
                        _accERPCalHelper.AccERPHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false);
                        var dsource = _dexph.GetBodyDataSource(pbfd);
                        List<FTransDynamicData> FinalData = dsource.ToList();
                        if (FinalData != null && FinalData.Count > 0)
                        {
                            _accERPCalHelper.AccERPCalculationsForAllRows(pbfd, _configData._headerData, false, false, true, false);
                            _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                        }
                        break;
                    case "ByCard":
                        // Ticking ByCard resets Cardbtn to 0 before the cash and card split is
                        // reassigned.
                        _configData._headerData.AssignKeyValue(FCols.Cardbtn.ToString(), 0);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                    case "ByUPI":
                        // Ticking ByUPI zeroes CashAmt before the split is reassigned.
                        _configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), 0);
                        _accERPCalHelper.AssignCashCardValues(_configData);
                        break;
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Only the Return key is handled, and only for the HProduct, ProductAlias and ICode
            // columns. Other keys go straight to the base handler.
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    if (columnData.ColumnName.Equals(FCols.HProduct.ToString()) || columnData.ColumnName.Equals(FCols.ProductAlias.ToString()) || columnData.ColumnName.Equals(FCols.ICode.ToString()))
                    {
                        if (columnData.ColumnName.Equals(FCols.ProductAlias.ToString()))
                        {
                            // An alias is resolved to a product before the add, so the add sees a
                            // product in the header.
                            new AccERPTransHelper().CodeProductAddingProcess(columnData, _configData);
                        }
                        FTransDynamicData fdt = AddButtonClickProcess();
                        if (fdt != null)
                        {
                            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                            _accERPCalHelper.CalculateBV(_configData);
                            _accERPCalHelper.AssignCashCardValues(_configData);
                        }
                        // The base ButtonProcess runs even when no row was added. In that case fdt
                        // is null.
                        base.ButtonProcess(sender, columnData, fdt);
                        // Focus goes back to the first header control so the next product can be
                        // typed at once.
                        new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());

                    }
                }

            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        /// <summary>
        /// The totals are recalculated only when a row was actually added.
        /// </summary>
        private void AddButtonProcess(BFD bfd)
        {
            FTransDynamicData fdt = AddButtonClickProcess();
            if (fdt != null)
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }
        private FTransDynamicData AddButtonClickProcess()
        {
            // Adds the header entry line as a body row, starting from an empty list. The added row
            // is returned, or null when nothing is added.
            return new AccSIAddProcess().AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData);
        }
        private void GetProductsButtonProcess(object sender, TransColumnPropertiesData columnData)
        {

        }

        private void GetProductsOKClickProcess(BFD pbfd, object sender, TransColumnPropertiesData columnData)
        {
            // Rows with Quantity above 0 are copied into an array before the body is cleared, so
            // the clear does not empty the list being read.
            FTransDynamicData[] fdList = _dexph.GetBodyDataSource(pbfd).ToList().Where(x => x.GetDecimalTValue(FCols.Quantity.ToString()) > 0).ToArray();
            if (fdList != null && fdList.Count() > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                for (int i = 0; i < fdList.Count(); i++)
                {
                    // Each kept row is rebuilt as a fresh default row with only Product and
                    // Quantity copied over. For example, rows with quantities 2, 0 and 1 become
                    // two new rows, and the base button process runs on each before it is added to
                    // the source.
                    FTransDynamicData fd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    fd.AssignKeyValue(FCols.Product.ToString(), fdList[i].GetCMDTValue(FCols.Product.ToString()));
                    fd.AssignKeyValue(FCols.Quantity.ToString(), fdList[i].GetDecimalTValue(FCols.Quantity.ToString()));
                    base.ButtonProcess(sender, columnData, fd);
                    _dexph.AddItemsToSource(bfd, fd);
                }
            }
        }

        private void BtnCustomerSearch()
        {
            // Only the constructor and Dispose are called on the search object. The header data is
            // passed to its constructor.
            using (FCustomerSearch customerSearch = new FCustomerSearch(_configData._headerData))
            {
            }
        }
        private void BtnCustomerCreation()
        {
            // Passes the Customer header column properties, or null when the header has no
            // Customer column.
            TransColumnPropertiesData pd = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Customer.ToString())).FirstOrDefault();
            using (FCustomerCreation customerCreation = new FCustomerCreation(_configData._headerData, pd, _configData))
            {
            }
        }
        private void DiscPercentageFillButtonProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> source = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < source.Count; i++)
            {
                // Every row's Disc receives the header DiscRate. For example, with a header rate
                // of 5, each row gets Disc 5.
                source[i].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscRate.ToString()));
            }
            // The header rate is reset after filling, so a second press does not apply it again.
            _configData._headerData.AssignKeyValue(FCols.DiscRate.ToString(), Convert.ToDecimal(0));
        }

        private void DelButtonProcess()
        {
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            // Collects the rows whose Delt flag is true.
            List<FTransDynamicData> gdData = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(
"Delt").Equals(true)).ToList();
            if (gdData != null && gdData.Count() > 0)
            {
                TransDevExpGridControl tdg = bfd.DevExpGC as TransDevExpGridControl;
                if (tdg != null)
                {
                    for (int j = 0; j < gdData.Count(); j++)
                    {
                        FTransDynamicData sd = gdData[j];
                        // The index is looked up again for each row after the earlier removals, so
                        // it matches the current position in the source and in the grid's
                        // DataTable.
                        int rowindex = tdg._viewModel.Source.IndexOf(sd);
                        if (tdg.dt != null && tdg.dt.Rows.Count > 0 && tdg.dt.Rows.Count > rowindex)
                        {
                            // The matching DataTable row is removed first, and then the row is
                            // removed from the view-model source, which keeps both in step.
                            tdg.dt.Rows.Remove(tdg.dt.Rows[rowindex]);
                        }
                        tdg._viewModel.Source.Remove(sd);
                        // The footer summary is refreshed after each removal only when the grid
                        // has a footer.
                        if (bfd.RequiredFooter == 1)
                        {
                            tdg.UpdateTotalSummary();
                        }
                    }
                }
                // Totals are recalculated once, after all flagged rows have gone.
                BFD pbfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                _accERPCalHelper.CalculateBVBfrRoundoff(pbfd, this._configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
        }

        private void TenderWindowProcess()
        {
            using (TenderUC fp = new TenderUC(_configData._headerData))
            {
                // The dialog reference is kept in tndr so that the OK handler and SaveProcess can
                // read the tender values.
                tndr = fp;
                fp.cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
                // ShowDialog blocks until the dialog closes. The OK handler runs during that call,
                // before the using block disposes the dialog.
                fp.cwin.ShowDialog();
            }
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // The tender values are copied into the header. Discount, Cash and Value keep their
            // names, BalanceAmnt goes into Balance, and RefundBalance goes into Refund.
            _configData._headerData.AssignKeyValue(FCols.Discount.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.Discount.ToString()));
            _configData._headerData.AssignKeyValue(FCols.Cash.ToString(), tndr._configData._headerData.GetDecimalTValue("Cash"));
            // CardNo is reset here. SaveProcess later sets it from the tender's Card amount when
            // that amount is above zero.
            _configData._headerData.AssignKeyValue(FCols.CardNo.ToString(), Convert.ToDecimal(0));
            _configData._headerData.AssignKeyValue(FCols.Value.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.Value.ToString()));
            _configData._headerData.AssignKeyValue(FCols.Balance.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.BalanceAmnt.ToString()));
            _configData._headerData.AssignKeyValue(FCols.Refund.ToString(), tndr._configData._headerData.GetDecimalTValue(FCols.RefundBalance.ToString()));
            // The whole tender configuration is stored under the Tender key, along with the
            // tender's Cardbtn value.
            _configData._headerData.AssignKeyValue(AccERPColNames.Tender.ToString(), tndr._configData);
            _configData._headerData.AssignKeyValue("Cardbtn", tndr._configData._headerData.GetTValue("Cardbtn"));
            tndr.cwin.Close();
            // The dialog is closed, and then the voucher is saved and printed with the Direct
            // voucher method.
            PrintTransaction(Convert.ToInt32(VoucherMethod.Direct));
        }


        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Each call builds a new column configuration from a fresh config object rather than
            // changing the current one.
            return (new AccERPScreenConfigData().GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this));
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore returns the same fresh configuration as the config button.
            return (new AccERPScreenConfigData().GetTransactionColumns(this.FMData, new FTransFeaturesData(0), this));
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            // Configuration for the other tabs is built for the given menu item id, with the
            // Account master type.
            return (new AccERPScreenConfigData().GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, (int)FMasters.Account));
        }
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            // The main Body tab (tabId 0) calculates row values, and the Deductions tab calculates
            // charges, deductions and taxes. Other tabs are left unchanged.
            if (bfd.address.Equals(FTabs.Body.ToString()) && tabId == 0)
            {
                // When a transaction type is given, the row is calculated with the first two flags
                // false and the method returns early. Otherwise all three of the first flags are
                // true.
                if (!string.IsNullOrEmpty(transactionType))
                {
                    _accERPCalHelper.AccERPCalculations(rowData, _configData._headerData, false, false, true, false);
                    return;
                }
                _accERPCalHelper.AccERPCalculations(rowData, _configData._headerData, true, true, true, false);
            }
            else if (tabId == Convert.ToInt32(FOtherTabs.Deductions))
            {
                new FusilTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }

        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // A non-empty interface type recalculates the balance for edit mode and reloads the
            // party details. Otherwise the full totals chain runs. The base handler runs in both
            // cases.
            if (typeOfInterface != null && !string.IsNullOrEmpty(typeOfInterface))
            {
                _accERPCalHelper.CalculateBalanceForSIInEditMode(_configData);
                _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
            }
            else
            {
                _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                _accERPCalHelper.CalculateBV(_configData);
                _accERPCalHelper.AssignCashCardValues(_configData);
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }

        public override void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {
            // When the only shortcut column is Narration, the narration popup is used. Its text is
            // written back only when OK was clicked.
            if (colsList != null && colsList.Count == 1 && (colsList[0].ColumnName) == FCols.Narration.ToString())
            {
                if (rowData != null)
                {
                    NarrationShortCutBodyUC n = new NarrationShortCutBodyUC(rowData.GetStringTValue(FCols.Narration.ToString()), FCols.Narration.ToString());
                    if (n.win.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.Narration.ToString(), n._narrationData.Narration1);
                    }
                }
            }
            else
            {
                // Other shortcuts open the general shortcut dialog. Its OK handler comes from
                // FIBodyShortcutHelper and is attached before ShowDialog, so it runs while the
                // dialog is open.
                FIBodyShortcuts shortcuts = new FIBodyShortcuts(colsList, rowData, this, bfd, this._configData._editTransDetails.EditCatogery);
                shortcuts._cwin._ButtonOkClickEvent += new FIBodyShortcutHelper(shortcuts, _configData, bfd, this).ShortcutOkClickProcess;
                shortcuts._cwin.ShowDialog();
                if (shortcuts != null && shortcuts._cwin.OKClicked)
                {
                    // The bill value and payment split are recalculated after the row changes.
                    _accERPCalHelper.CalculateBVBfrRoundoff(bfd, this._configData, schdata);
                    _accERPCalHelper.CalculateBV(_configData);
                    _accERPCalHelper.AssignCashCardValues(_configData);
                }
            }
        }
    }
}
