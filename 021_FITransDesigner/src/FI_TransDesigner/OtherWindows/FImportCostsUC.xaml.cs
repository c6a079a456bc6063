/*
 * Shows a modal import-cost grid for one transaction row and stores the entered lines back on that
 * row. The constructor builds the B1 grid from the default columns plus one ledger posting rule,
 * overlays the role's saved configuration, and then opens the window itself, so constructing an
 * instance blocks until the window closes. On load, any configuration already saved on the row
 * under IC is poured back into the grid. On OK, grids with more than one row must pass header and
 * body validation before the configuration is saved under IC and the totals are carried forward.
 * Row editing, the Delete context menu and configuration rebuilds are delegated to the designer
 * and the config helpers.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace FI_TransDesigner.OtherWindows
{
    public class FImportCostsUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer owned by this window; it builds the body grid and handles row validation, new
        /// rows and deletion.
        /// </summary>
        private LandevelTransDesigner _dh;
        CustomGrid mainGrid;
        public CustomWindow cwin;
        private FTransDynamicData _rowData;
        /// <summary>
        /// Passed through to the row-delete process so deletions can be applied to the transaction
        /// being edited.
        /// </summary>
        private EditTransDetails _editTransDetails;
        private FIDevExpHelper _dexph;
        public FImportCostsUC(FTransDynamicData rowData, EditTransDetails editTransDetails)
        {
            _editTransDetails = editTransDetails;
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();

            FImportCostsUCDesign designCols = new FImportCostsUCDesign(this);
            // Passing this lets the design attach a Delete menu item whose clicks come back
            // through MenuItemClick.
            _configData = designCols.GetStandardColumns();

            // The list is created when it is missing, so the ledger rule from GetFunctionality can
            // always be appended.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }

            _configData.screenFunctionalityList.AddRange(designCols.GetFunctionality());

            FApplyScreenConfigHelper applyScreenConfigHelper = new FApplyScreenConfigHelper();
            // Role settings are applied after the ledger rule has been added, so they act on the
            // full configuration.
            _configData = applyScreenConfigHelper.ApplyConfiguration(Convert.ToInt32(FOtherTabs.ImportCosts), LoginUserSession._userConfigRoleId, _configData);

            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);

            _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Unlike the HSN window, this window receives this, which is the object whose
            // overrides the grid calls back into.
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Import Cost", false, this);

            //fixed height - don't change
            _configData = SetWindowHeightWidth(_configData);

            // A zero height or width is replaced with 500 by 900; any other saved size is kept.
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.Loaded += Cwin_Loaded;

            // ShowDialog blocks here until the window closes, so the handlers above must already
            // be attached.
            cwin.ShowDialog();
            return;
        }

        /// <summary>
        /// Reloads saved lines, focuses the grid and fills the combo sources for every row
        /// currently shown.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            // Only a value that is an FTransFeaturesData, as stored by btnOk_Click, is reloaded;
            // any other value under IC is ignored.
            if (_rowData.GetTValue(FCols.IC.ToString()) != null)
            {
                if (_rowData.GetTValue(FCols.IC.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_rowData.GetTValue(FCols.IC.ToString()));
                }
            }
            _dexph.FocusToBody(bfd);

            // This runs after GetExistingData, so rows reloaded from the saved configuration also
            // get their combo sources.
            var tranDatum = _dexph.GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < tranDatum.Count; i++)
            {
                _dexph.AssignValuesToComboItemSource(bfd, tranDatum[i]);
            }
        }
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

        /// <summary>
        /// Saves the grid to the row, validating first only when the grid holds more than one row.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            var tranDatum = _dexph.GetBodyDataSource(bfd).ToList();

            // With zero or one row, for example the single default row that RequiredDefaultRow
            // asks for, validation is skipped and the else branch saves at once.
            if (tranDatum.Count() > 1)
            {                
                LandevelTransValidationHelper validationHelper = new LandevelTransValidationHelper();

                // Header validation runs first and body validation only after it passes; if either
                // fails, nothing is saved and the window stays open.
                if (validationHelper.HeaderValidation(_configData, _configData._headerData))
                {
                    if (validationHelper.BodyValidation(_configData))
                    {
                        cwin.OKClicked = true;

                        // The configuration, including the grid rows, is stored on the row under
                        // IC and is what the Loaded handler reloads later.
                        _rowData.AssignKeyValue(FCols.IC.ToString(), _configData);                                                

                        LandevelFormulaAndFunctionProcess landevelFormula = new LandevelFormulaAndFunctionProcess();
                        landevelFormula.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);                    

                        cwin.Close();
                    }
                }
            }
            else
            {
                // Same save sequence as the validated branch: set OKClicked, store under IC, carry
                // totals forward, close.
                cwin.OKClicked = true;

                _rowData.AssignKeyValue(FCols.IC.ToString(), _configData);                                        

                LandevelFormulaAndFunctionProcess landevelFormula = new LandevelFormulaAndFunctionProcess();
                landevelFormula.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);

                cwin.Close();
            }
        }

        /// <summary>
        /// Copies each saved BFD's rows into the current BFD with the same address; saved blocks
        /// that have no rows are skipped.
        /// </summary>
        private void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {                
                for (int b = 0; b < existConfigData.BfdList.Count(); b++)
                {                    
                    var bodyDataSource = _dexph.GetBodyDataSource(existConfigData.BfdList[b]);                    
                    if (bodyDataSource.Count() > 0)
                    {
                        // Saved and current blocks are matched by address, not by position, so a
                        // reordered BfdList still loads correctly.
                        BFD bfd = _fdh.GetBFD(existConfigData.BfdList[b].address, _configData);
                        // The rows are wrapped in a new ObservableCollection before being bound to
                        // the grid.
                        _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(bodyDataSource));
                    }
                }
            }
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {
                }
            }
            // The result always comes from the base implementation.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Row-end validation is delegated to the designer, which supplies both the verdict and
            // errorMsg.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // The grid's next row comes from the designer, built from the columns of the given
            // BFD.
            return _dh.NewRowData(bfd);
        }

        //Grid Row Delete
        public override FTransDynamicData? MenuItemClick(object sender)
        {
            // Only a CustomMenuItem whose header is Delete is handled; a null sender, any other
            // sender type or any other header returns null.
            if (sender != null)
            {

                CustomMenuItem? menuItem = sender as CustomMenuItem;

                if (menuItem != null)
                {
                    if (menuItem.Header.Equals("Delete"))
                    {
                        // The designer removes the row using this window's configuration and the
                        // transaction details.
                        return _dh.RowDeleteProcessForSubWindows(menuItem, _configData, this, _editTransDetails);
                    }
                }
            }

            return null;
        }

        public void GetConfigData(object sender)
        {
            FConfigHelper fConfigHelper = new FConfigHelper();

            bool flag = fConfigHelper.AssignSubWindowConfiguration(FOtherTabs.ImportCosts, _configData, this);

            // When a configuration was assigned, the window closes and a fresh instance reopens it
            // with the new settings.
            if (flag)
            {
                cwin.Close();
                // No ShowDialog call is needed because the constructor already shows the window
                // and blocks until it closes.
                new FImportCostsUC(_rowData, _editTransDetails);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Built without a context menu, so these defaults carry no Delete item and no ledger
            // rule.
            FImportCostsUCDesign designCols = new FImportCostsUCDesign();

            return designCols.GetStandardColumns();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData;
            FImportCostsUCDesign designCols = new FImportCostsUCDesign();

            configData = designCols.GetStandardColumns();

            // Restore also applies the 500 by 900 default window size.
            configData = SetWindowHeightWidth(configData);

            return configData;
        }
    }
    /// <summary>
    /// Supplies the import-cost grid layout and the ledger rules that post its lines.
    /// </summary>
    public struct FImportCostsUCDesign
    {
        private IFContextMenu _iContextMenu;
        public FImportCostsUCDesign(object? iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetStandardColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // One layout row with height 100 holds the grid.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });

            BFD bfd = new BFD(1);

            bfd.TabName = "Import Costs";
            bfd.address = FTabs.B1.ToString();
            bfd.RequiredFooter = 1;
            // The footer and a default row are both switched on, and the grid's minimum height is
            // 400.
            bfd.RequiredDefaultRow = 1;
            bfd.SetGCMinHeight(400);
            bfd.RowDefinitions = 0;

            // The Delete item exists only when a context-menu owner was supplied, which is why
            // configuration defaults come without it.
            if (_iContextMenu != null)
            {
                CustomMenuItem delMenuItem = new CustomMenuItem(_iContextMenu, "Delete");
                delMenuItem.address = bfd.address;

                bfd._menuItemsList = new CustomMenuItem[] { delMenuItem };
            }

            // Each column's order is the list count before it is added, so the five columns are
            // numbered 0 to 4.
            bfd.bodyColsList.Add(new FICAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICContraAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICAmount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICExecutive(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICNarration(bfd.bodyColsList.Count(), bfd.address).colData);

            configData.BfdList.Add(bfd);

            return configData;
        }

        public List<ScreenLevelFunctionalityData> GetFunctionality()
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new ();

            // A single B1 functionality entry that carries one ledger rule.
            ScreenLevelFunctionalityData sFData = new ScreenLevelFunctionalityData(0);
            sFData.address = FTabs.B1.ToString();

            // One ledger entry per import cost line, keyed by Amount, using the row's
            // account and contra account from the B1 grid.
            FTransLedgerData pProductDebit = new FTransLedgerData(0);
            pProductDebit.Key = FCols.Amount.ToString();
            pProductDebit.Date = FCols.PrepareDate.ToString();
            pProductDebit.BranchId = FCols.BranchId.ToString();
            pProductDebit.AccountId = FCols.Account.ToString();
            pProductDebit.AccountIdTabName = FTabs.B1.ToString();
            pProductDebit.ContraAccountId = FCols.ContraAccount.ToString();
            pProductDebit.ContraAccountIdTabName = FTabs.B1.ToString();
            pProductDebit.PryContraAccId = FCols.ContraAccount.ToString();
            pProductDebit.PryContraAccIdTabName = FTabs.B1.ToString();
            // Amount is both the rule's key and its Credit column.
            pProductDebit.Credit = FCols.Amount.ToString();
            pProductDebit.CreditTabName = FTabs.B1.ToString();
            pProductDebit.Narration = FCols.Narration.ToString();
            pProductDebit.NarrationTabName = FTabs.B1.ToString();
            pProductDebit.DebitTabName = FTabs.B1.ToString();
            // The rule is tagged with the ImportCosts ledger tab id.
            pProductDebit.TabId = LedgerTabIds.ImportCosts.ToString();

          
            sFData._screenLevelLedgerList.Add(pProductDebit);       

            screenLevelFunctionalityDatas.Add(sFData);

            return screenLevelFunctionalityDatas;
        }

        /// <summary>
        /// Purchase ledger postings: three tax entries keyed by IGST, SGST and CGST, then one
        /// debit/credit entry, all in the B1 grid and tagged with the Purchase tab id.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetPurchaseLedgerFunctionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new();

            ScreenLevelFunctionalityData sFData = new ScreenLevelFunctionalityData(0);
            sFData.address = FTabs.B1.ToString();

            FTransLedgerData fProductDebit = new FTransLedgerData(0);

            // Each tax entry uses its tax column as both key and Credit, against the QPAccountId
            // and QPContraAccountId columns.
            fProductDebit.Key = FCols.DebitIGSTPurch.ToString();
            fProductDebit.Date = FCols.PrepareDate.ToString();
            fProductDebit.BranchId = FCols.BranchId.ToString();
            fProductDebit.AccountId = FCols.QPAccountId.ToString();
            fProductDebit.AccountIdTabName = FTabs.B1.ToString();
            fProductDebit.ContraAccountId = FCols.QPContraAccountId.ToString();
            fProductDebit.ContraAccountIdTabName = FTabs.B1.ToString();
            fProductDebit.Credit = FCols.DebitIGSTPurch.ToString();
            fProductDebit.CreditTabName = FTabs.B1.ToString();
            fProductDebit.Narration = FCols.Narration.ToString();
            fProductDebit.NarrationTabName = FTabs.B1.ToString();
            fProductDebit.TabId = LedgerTabIds.Purchase.ToString();

            sFData._screenLevelLedgerList.Add(fProductDebit);


            FTransLedgerData pProductDebit = new FTransLedgerData(0);

            pProductDebit.Key = FCols.DebitSGSTPurch.ToString();
            pProductDebit.Date = FCols.PrepareDate.ToString();
            pProductDebit.BranchId = FCols.BranchId.ToString();
            pProductDebit.AccountId = FCols.QPAccountId.ToString();
            pProductDebit.AccountIdTabName = FTabs.B1.ToString();
            pProductDebit.ContraAccountId = FCols.QPContraAccountId.ToString();
            pProductDebit.ContraAccountIdTabName = FTabs.B1.ToString();
            pProductDebit.Credit = FCols.DebitSGSTPurch.ToString();
            pProductDebit.CreditTabName = FTabs.B1.ToString();
            pProductDebit.Narration = FCols.Narration.ToString();
            pProductDebit.NarrationTabName = FTabs.B1.ToString();
            pProductDebit.TabId = LedgerTabIds.Purchase.ToString();

            sFData._screenLevelLedgerList.Add(pProductDebit);

            FTransLedgerData pProductDebit1 = new FTransLedgerData(0);

            pProductDebit1.Key = FCols.DebitCGSTPurch.ToString();
            pProductDebit1.Date = FCols.PrepareDate.ToString();
            pProductDebit1.BranchId = FCols.BranchId.ToString();
            pProductDebit1.AccountId = FCols.QPAccountId.ToString();
            pProductDebit1.AccountIdTabName = FTabs.B1.ToString();
            pProductDebit1.ContraAccountId = FCols.QPContraAccountId.ToString();
            pProductDebit1.ContraAccountIdTabName = FTabs.B1.ToString();
            pProductDebit1.Credit = FCols.DebitCGSTPurch.ToString();
            pProductDebit1.CreditTabName = FTabs.B1.ToString();
            pProductDebit1.Narration = FCols.Narration.ToString();
            pProductDebit1.NarrationTabName = FTabs.B1.ToString();
            pProductDebit1.TabId = LedgerTabIds.Purchase.ToString();

            sFData._screenLevelLedgerList.Add(pProductDebit1);

            FTransLedgerData cData = new FTransLedgerData(0);

            // This last entry takes its amounts from the separate Debit and Credit columns and its
            // narration from Narrative rather than Narration.
            cData.Key = FCols.QPDebit.ToString();
            cData.Date = FCols.PrepareDate.ToString();
            cData.BranchId = FCols.BranchId.ToString();
            cData.AccountId = FCols.QPAccountId.ToString();
            cData.AccountIdTabName = FTabs.B1.ToString();
            cData.ContraAccountId = FCols.QPContraAccountId.ToString();
            cData.ContraAccountIdTabName = FTabs.B1.ToString();         
            cData.Debit = FCols.Debit.ToString();
            cData.DebitTabName = FTabs.B1.ToString();
            cData.Credit = FCols.Credit.ToString();
            cData.CreditTabName = FTabs.B1.ToString();
            cData.Narration = FCols.Narrative.ToString();
            cData.NarrationTabName = FTabs.B1.ToString();
            cData.TabId = LedgerTabIds.Purchase.ToString();

            sFData._screenLevelLedgerList.Add(cData);

            screenLevelFunctionalityDatas.Add(sFData);

            return screenLevelFunctionalityDatas;
        }
    }
}
