/*
 * Shows a modal dialog for editing the standing-instruction rows of one transaction row in a body
 * grid. The constructor builds the columns from AccStandingInstructionDesign, applies role
 * configuration and a default size, builds the grid, rebinds rows saved earlier under the row's
 * StandingInstructions key, and blocks in ShowDialog. The Loaded handler then prepares the body
 * for editing. New grid rows are seeded from the parent row, and OK stores the whole configuration
 * back under StandingInstructions and carries totals forward into the parent row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner
{
    public class AccStandingInstructionUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        CustomGrid mainGrid;
        private string costCenterName = string.Empty;
        FIDevExpHelper _dexph;
        EditTransDetails _editTransDetails;
        public AccStandingInstructionUC(FTransDynamicData rowData, EditTransDetails editTransDetails)
        {
            _editTransDetails = editTransDetails;
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            AccStandingInstructionDesign design = new AccStandingInstructionDesign(this);
            _configData = design.GetStandingInstructionDesignCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.STDI), LoginUserSession._userConfigRoleId, _configData);

            _configData = SetWindowHeightWidth(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            if (rowData.GetTValue(FTransCols.StandingInstructions.ToString()) != null)
            {
                if (rowData.GetTValue(FTransCols.StandingInstructions.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)(rowData.GetTValue(FTransCols.StandingInstructions.ToString())));
                }
            }
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Standing Instruction", false, this);
            // Loaded fires once the window is shown, which is after GetExistingData has bound the
            // saved rows, so the combo lists are filled for those rows too.
            cwin.Loaded += Cwin_Loaded;
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the body section, assigns combo item sources row by row, and then applies
            // read-only state according to the edit category.
            var bfdAdd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            this._dexph.FocusToBody(bfdAdd);
            var bodyData = this._dexph.GetBodyDataSource(bfdAdd).ToList();
            for (int i = 0; i < bodyData.Count; i++)
            {
                this._dexph.AssignValuesToComboItemSource(bfdAdd, bodyData[i]);
            }
            _dexph.ReadOnlyDevExpBody(_configData, _editTransDetails.EditCatogery);
        }
        /// <summary>
        /// Unset sizes of 0 default to 500 high and 900 wide. For example, a configured width of
        /// 1000 with a height of 0 gives a 500 by 1000 window.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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
        /// An empty body skips all validation and is saved as it is. Otherwise the header, body and
        /// financial account checks must pass in that order, and any failure leaves the dialog open
        /// with nothing saved. In both cases the row receives the configuration before
        /// CarryForwordTotals runs on its body sections.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            if (_dexph.GetBodyDataSource(bfd).ToList().Count() > 0)
            {
                if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
                {
                    if (new LandevelTransValidationHelper().BodyValidation(_configData))
                    {
                        if (new LandevelTransValidationHelper().FinancialAccountsValidation(_configData,_configData.screenFunctionalityList))
                        {
                            cwin.OKClicked = true;
                            _rowData.AssignKeyValue(FTransCols.StandingInstructions.ToString(), _configData);
                            new LandevelFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), this._rowData);
                            cwin.Close();
                        }
                    }
                }
            }
            else
            {
                cwin.OKClicked = true;
                _rowData.AssignKeyValue(FTransCols.StandingInstructions.ToString(), _configData);
                new LandevelFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), this._rowData);
                cwin.Close();
            }

        }
        /// <summary>
        /// For each saved body section that has rows, finds the section with the same address in
        /// the new configuration and binds a new ObservableCollection holding the saved rows.
        /// Sections with no rows are skipped.
        /// </summary>
        void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    var bodyData = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (bodyData.Count() > 0)
                    {
                        BFD bfdAdd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        _dexph.AssignItemSourceToDataGrid(bfdAdd, new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(bodyData));
                    }
                }
            }
        }
        /// <summary>
        /// Every column ends in the base implementation, whose result is returned.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData)
        {
            BFD bfdAdd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.B.ToString()))
                {
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Row validation is delegated to LandevelTransDesigner.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return this._dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// Seeds each new row with the parent row's cost center, details and amount, so a standing
        /// instruction starts from those values. A null new row is returned unchanged.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData newRow = _dh.NewRowData(bfd);
            if (newRow != null)
            {
                newRow.AssignKeyValue(FTransCols.SICostCenterId.ToString(), _rowData.GetCMDTValue(FTransCols.SICostCenterId.ToString()));
                newRow.AssignKeyValue(FTransCols.SIDetails.ToString(), _rowData.GetStringTValue(FTransCols.SIDetails.ToString()));
                newRow.AssignKeyValue(FTransCols.SIAmount.ToString(), _rowData.GetDecimalTValue(FTransCols.SIAmount.ToString()));
            }
            return newRow;
        }
        /// <summary>
        /// Only a CustomMenuItem headed Delete is acted on; any other sender gives null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                var cMenu = sender as CustomMenuItem;
                if (cMenu != null)
                {
                    if (cMenu.Header.Equals("Delete"))
                    {
                        return this._dh.RowDeleteProcessForSubWindows(cMenu, this._configData, this, _editTransDetails);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Once the sub-window configuration is assigned, closes this dialog and opens a new
        /// instance, so it is rebuilt from that configuration.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.STDI, _configData, this))
            {
                cwin.Close();
                AccStandingInstructionUC UC = new AccStandingInstructionUC(_rowData, _editTransDetails);

            }
        }
        /// <summary>
        /// Returns the design layout without role configuration or size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            AccStandingInstructionDesign Design = new AccStandingInstructionDesign();
            return Design.GetStandingInstructionDesignCols();
        }
        /// <summary>
        /// Returns the design layout plus the default window size, which serves as the restore
        /// configuration.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            AccStandingInstructionDesign Design = new AccStandingInstructionDesign();
            configData = Design.GetStandingInstructionDesignCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
