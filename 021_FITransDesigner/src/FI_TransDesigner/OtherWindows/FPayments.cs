/*
 * Runs a modal sub-window where payment lines are entered for one parent transaction row, and
 * writes the result back onto that row. The constructor assembles the Payments layout from
 * FPaymentsDesign, appends ledger rules for the transaction type, overlays the saved role
 * configuration and shows the dialog. When the window loads, it restores lines saved earlier in
 * the parent row's Pay value. On OK, it validates any lines, stores the whole configuration under
 * Pay and carries totals to the parent row. New lines copy their accounts from the parent row.
 * FPaymentsDesign holds the layout and the ledger mappings.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FI_TransDesigner.TransData;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using System.Collections.ObjectModel;
using FI_TransDesigner.Rules;
using GarbeVik;
using FI_SessionLib;
using FI_TransDesigner.Enums;
using TellaDex.Helpers;

namespace FI_TransDesigner.OtherWindows
{
    public class FPayments : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer helper bound to this window. It builds the grid, new rows, row validation and
        /// row deletes.
        /// </summary>
        LandevelTransDesigner _dh;
        FI_TransDesigner.CustomControls.CustomGrid mainGrid = null;
        public CustomWindow cwin = null;
        FTransDynamicData _rowData = null;
        /// <summary>
        /// Kept so GetConfigData can reopen the window with the same transaction type.
        /// </summary>
        int _transactionType = 0;
        FIDevExpHelper _dexph = default;
        EditTransDetails _editTransDetails = null;

        public FPayments(FTransDynamicData rowData, int transactionType, EditTransDetails editTransDetails)
        {
            _rowData = rowData;
            _editTransDetails = editTransDetails;
            _transactionType = transactionType;
            _dh = new LandevelTransDesigner(this);
            this.mainGrid = new CustomGrid();
            FPaymentsDesign design = new FPaymentsDesign(this);
            this._configData = design.GetPaymentsCols();
            // AddRange below would throw on a null list.
            if (this._configData.screenFunctionalityList == null)
            {
                this._configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            // Purchase and Sales each add one ledger rule; any other type adds none.
            this._configData.screenFunctionalityList.AddRange(design.GetFunctionality(this._configData, transactionType));
            // Layers the stored screen configuration for the Payments tab and the user's role over
            // the built defaults, before the grid is created from it.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.Payments), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, this._configData);
            mainGrid = this._dh.GetHeaderDesignProcess(_configData);

            this.cwin = new CustomWindow(this.mainGrid, "OK", "Close", FOtherTabs.Payments.ToString(), false, this);
            this.cwin.Loaded += Cwin_Loaded;
            // A size of zero left by the configuration falls back to 500 by 900.
            this._configData = SetWindowHeightWidth(_configData);
            this.cwin.Height = this._configData.WindowHeight;
            this.cwin.Width = this._configData.WindowWidth;
            this.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(this.btnOk_Click);
            // ShowDialog blocks, so the constructor returns only after the window closes, with the
            // parent row already updated if OK succeeded.
            cwin.ShowDialog();
        }
        /// <summary>
        /// Restores any payment rows saved earlier in the parent row's Pay value. Then it focuses
        /// the body, fills combo sources for every body row and applies read-only state for the
        /// edit category. Restoring first means the combo and read-only steps also cover the
        /// restored rows.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfdBody = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
            if (_rowData.GetTValue(FCols.Pay.ToString()) != null)
            {
                if (_rowData.GetTValue(FCols.Pay.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_rowData.GetTValue(FCols.Pay.ToString()));
                }
            }
            this._dexph.FocusToBody(bfdBody);
            List<FTransDynamicData> bodyList = this._dexph.GetBodyDataSource(bfdBody).ToList();
            for (int i = 0; i < bodyList.Count; i++)
            {
                _dexph.AssignValuesToComboItemSource(bfdBody, bodyList[i]);
            }
            _dexph.ReadOnlyDevExpBody(_configData, _editTransDetails.EditCatogery);

        }
        /// <summary>
        /// Treats a zero height or width as unset and substitutes 500 or 900; nonzero values are
        /// kept. For example, 0 by 1200 becomes 500 by 1200.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 900;
            }
            return configdata;
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// Each new payment line takes the parent row's PayAccount. The parent's PayHeaderAccount
        /// is stored as PryContraAccId, the column the ledger rules read as the primary contra
        /// account.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            var newRowData = this._dh.NewRowData(bfd);
            if (newRowData != null)
            {
                newRowData.AssignKeyValue(FCols.PayAccount.ToString(), _rowData.GetCMDTValue(FCols.PayAccount.ToString()));
                newRowData.AssignKeyValue(FTransCols.PryContraAccId.ToString(), _rowData.GetCMDTValue(FCols.PayHeaderAccount.ToString()));
            }
            return newRowData;
        }

        /// <summary>
        /// When body rows exist, the header, body and financial account checks run in that order.
        /// The first failure leaves the window open and the parent row untouched. When there are no
        /// rows, the checks are skipped.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            LandevelTransValidationHelper _validationHelper = new LandevelTransValidationHelper();
            BFD bfdBody = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
            if (_dexph.GetBodyDataSource(bfdBody).ToList().Count() > 0)
            {
                if (_validationHelper.HeaderValidation(this._configData, this._configData._headerData))
                {
                    if (_validationHelper.BodyValidation(this._configData))
                    {
                        if (_validationHelper.FinancialAccountsValidation(this._configData, this._configData.screenFunctionalityList))
                        {
                            this.cwin.OKClicked = true;
                            // Stores the whole configuration on the parent row; Cwin_Loaded reads
                            // it back when the window is opened again.
                            this._rowData.AssignKeyValue(FCols.Pay.ToString(), this._configData);
                            
                            LandevelFormulaAndFunctionProcess process = new LandevelFormulaAndFunctionProcess();
                            // Carries the body totals onto the parent row before the window
                            // closes.
                            process.CarryForwordTotals(this._configData.BfdList.ToArray(), this._rowData);
                            this.cwin.Close();
                        }
                    }
                }
            }
            else
            {
                this.cwin.OKClicked = true;
                this._rowData.AssignKeyValue(FCols.Pay.ToString(), this._configData);

                LandevelFormulaAndFunctionProcess process = new LandevelFormulaAndFunctionProcess();
                process.CarryForwordTotals(this._configData.BfdList.ToArray(), this._rowData);
                this.cwin.Close();
            }
        }
        /// <summary>
        /// Copies each saved body that has rows into the grid at the same address in the current
        /// configuration, wrapped in a new ObservableCollection. The row objects themselves are
        /// shared. An empty saved body leaves the current grid as built.
        /// </summary>
        private void GetExistingData(FTransFeaturesData existConfigData)
        {

            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    var list = this._dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (list.Count() > 0)
                    {
                        var bfdBody = this._fdh.GetBFD(existConfigData.BfdList[i].address, this._configData);
                        this._dexph.AssignItemSourceToDataGrid(bfdBody, new ObservableCollection<FTransDynamicData>(list));
                    }
                }
            }
        }

        /// <summary>
        /// Handles only the Delete context item. A null sender, a sender that is not a
        /// CustomMenuItem, or any other header returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem customMenu = sender as CustomMenuItem;
                if (customMenu != null)
                {
                    if (customMenu.Header.Equals("Delete"))
                    {
                        return this._dh.RowDeleteProcessForSubWindows(customMenu, _configData, this, _editTransDetails);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// When the helper reports a configuration change, the window closes and a new FPayments is
        /// built from the same inputs. That new instance shows its own dialog with the new layout.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper helper = new FConfigHelper();
            if (helper.AssignSubWindowConfiguration(FOtherTabs.Payments, _configData, this))
            {
                this.cwin.Close();
                new FPayments(this._rowData, this._transactionType, this._editTransDetails);
            }

        }
        /// <summary>
        /// Returns the built-in layout with the size defaults, but with no Delete menu, no ledger
        /// rules and no stored screen configuration. GetTransConfigRestoreClick below builds the
        /// same thing.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FTransFeaturesData configData;
            FPaymentsDesign design = new FPaymentsDesign();
            configData = design.GetPaymentsCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData;
            FPaymentsDesign design = new FPaymentsDesign();
            configData = design.GetPaymentsCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

    }
    /// <summary>
    /// Builds the Payments sub-window configuration and its ledger rules; the context menu target
    /// is optional.
    /// </summary>
    public struct FPaymentsDesign
    {
        IFContextMenu _iContextMenu;
        /// <summary>
        /// Any object that is not an IFContextMenu leaves the field null, as does the parameterless
        /// constructor. In that case no Delete menu is added.
        /// </summary>
        public FPaymentsDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetPaymentsCols()
        {
            var _configData = new FTransFeaturesData(0);
            _configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData
            {
                Row = 0,
                RowHeight = 100
            });
            _configData.DefaultVS = "SO";

            // A single body grid at address B1, with RequiredDefaultRow and RequiredFooter set to
            // 1 and a minimum grid height of 400.
            BFD bfdBody = new BFD(1);
            bfdBody.TabName = FOtherTabs.Payments.ToString();
            bfdBody.RequiredDefaultRow = 1;
            bfdBody.address = FTabs.B1.ToString();
            bfdBody.SetGCMinHeight(400);
            bfdBody.RequiredFooter = 1;
            bfdBody.RowDefinitions = 0;
            if (_iContextMenu != null)
            {
                FI_TransDesigner.Helpers.CustomMenuItem menuItem = new FI_TransDesigner.Helpers.CustomMenuItem(this._iContextMenu, "Delete");
                menuItem.address = bfdBody.address;
                bfdBody._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[1] { menuItem };
            }

            // Each column gets the current list count as its index, so the eight columns are
            // numbered 0 to 7 in this order, all tied to the body address.
            bfdBody.bodyColsList.Add(new PayAccount(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new FIPayHeaderAccount(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PayAmount(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PayInstrumentType(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PayInstrumentNo(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PayInstrumentDate(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PayInstrumentDetails(bfdBody.bodyColsList.Count(), bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PayNarration(bfdBody.bodyColsList.Count(), bfdBody.address).colData);

            _configData.BfdList.Add(bfdBody);

            return _configData;
        }
        /// <summary>
        /// Purchase maps to debit posting and Sales to credit posting. Any other transaction type
        /// gets an empty list.
        /// </summary>
        public List<ScreenLevelFunctionalityData> GetFunctionality(FTransFeaturesData configData, int transactionType)
        {
            if (transactionType == FTransType.Purchase)
            {
                return GetPurchaseLedgerFunctionality(configData);
            }
            if (transactionType == FTransType.Sales)
            {
                return GetSalesLedgerFunctionality(configData);
            }
            return new List<ScreenLevelFunctionalityData>();
        }
        /// <summary>
        /// Builds one ledger rule over B1. PayAmount is the key and the credited value,
        /// PayInstrumentDate the date and PayAccount the account. PayInstrumentType is the contra
        /// account, PryContraAccId the primary contra and PayInstrumentDetails the narration.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            ScreenLevelFunctionalityData functionalityData = new ScreenLevelFunctionalityData(0);
            functionalityData.address = FTabs.B1.ToString();
            FTransLedgerData ledgerData = new FTransLedgerData(0);
            ledgerData.Key = FCols.PayAmount.ToString();
            ledgerData.Date = FCols.PayInstrumentDate.ToString();
            ledgerData.BranchId = FCols.BranchId.ToString();

            ledgerData.AccountId = FCols.PayAccount.ToString();
            ledgerData.AccountIdTabName = FTabs.B1.ToString();

            ledgerData.ContraAccountId = FCols.PayInstrumentType.ToString();
            ledgerData.ContraAccountIdTabName = FTabs.B1.ToString();

            ledgerData.PryContraAccId = FTransCols.PryContraAccId.ToString();
            ledgerData.PryContraAccIdTabName = FTabs.B1.ToString();

            ledgerData.Credit = FCols.PayAmount.ToString();

            ledgerData.Narration = FCols.PayInstrumentDetails.ToString();
            ledgerData.NarrationTabName = FTabs.B1.ToString();

            ledgerData.CreditTabName = FTabs.B1.ToString();
            ledgerData.TabId = LedgerTabIds.Sales.ToString();
            functionalityData._screenLevelLedgerList.Add(ledgerData);

            list.Add(functionalityData);

            return list;
        }
        /// <summary>
        /// Uses the same mapping as the sales rule, except that PayAmount is posted as a debit on
        /// B1 instead of a credit.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetPurchaseLedgerFunctionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            ScreenLevelFunctionalityData functionalityData = new ScreenLevelFunctionalityData(0);
            functionalityData.address = FTabs.B1.ToString();
            FTransLedgerData ledgerData = new FTransLedgerData(0);
            ledgerData.Key = FCols.PayAmount.ToString();
            ledgerData.Date = FCols.PayInstrumentDate.ToString();
            ledgerData.BranchId = FCols.BranchId.ToString();

            ledgerData.AccountId = FCols.PayAccount.ToString();
            ledgerData.AccountIdTabName = FTabs.B1.ToString();

            ledgerData.ContraAccountId = FCols.PayInstrumentType.ToString();
            ledgerData.ContraAccountIdTabName = FTabs.B1.ToString();

            ledgerData.PryContraAccId = FTransCols.PryContraAccId.ToString();
            ledgerData.PryContraAccIdTabName = FTabs.B1.ToString();

            ledgerData.Narration = FCols.PayInstrumentDetails.ToString();
            ledgerData.NarrationTabName = FTabs.B1.ToString();

            ledgerData.DebitTabName = FTabs.B1.ToString();
            ledgerData.Debit = FCols.PayAmount.ToString();

            ledgerData.TabId = LedgerTabIds.Sales.ToString();

            functionalityData._screenLevelLedgerList.Add(ledgerData);

            list.Add(functionalityData);

            return list;
        }
    }
}
