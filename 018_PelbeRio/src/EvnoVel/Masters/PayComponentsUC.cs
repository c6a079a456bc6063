/*
 * Runs a payroll pay-component master screen: it builds its grid from screen configuration and
 * shows or hides header fields and the first body tab according to the selected basis. The
 * constructor loads the column configuration, creates baseMstUC from it, applies the role
 * configuration, the system-defined column names and the base-master configuration, then places
 * the designed grid in Content. When baseMstUC loads, and whenever the header BasisId combo
 * changes, BasisSelectionProcess reads BasisId from baseMstUC's header data and toggles
 * DefineFormula, BaseFormula, BasisTypeId and the Body_1 tab. A header DefineFormula click opens
 * the formula dialog for the computed-amount basis and writes the formula text and its id form
 * back into the header. Each override ends by calling the base implementation and returns its
 * value.
 */
using System.Windows;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using EvnoVel.Masters.Helpers;
using EvnoVel.Masters.Views;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Linq;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.Views;

namespace EvnoVel.Masters
{
    /// <summary>
    /// Class used to handle all button clicks events for Masters
    /// </summary>
    public class PayComponentsUC : ModifyMastersUC
    {
        /// <summary>
        /// Kept for the whole control and used in the constructor to copy configuration onto the
        /// base masters; ApplyConfiguration uses a separate new helper instead.
        /// </summary>
        readonly FMstApplyScreenConfigHelper conHelp = new();

        ///userControls
        ///constructor
        public PayComponentsUC(LandevelMenuItemData fmData, bool systemDesign)
        : base(fmData, true)
        {
            MstScreenConfigData dfh = new();
            // Column configuration is fetched fresh into a new FMstFeaturesData, keyed by the menu
            // item and MasterTypeId.
            FMstFeaturesData configData = dfh.GetMastersColumns(fmData, new(), this, MasterTypeId);
            // baseMstUC must exist before the following steps, because the base-master
            // configuration step and every later basis handler read baseMstUC._configData.
            baseMstUC = new(MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);              //this is added to Apply Admin Configuration
            // The property columns come from the local configData, but the next call pairs them
            // with the inherited _configData field.
            List<FMstColumnPropertiesData>? propCols = new LandevelMstDesignerHelper().GetPropertiesColsList(configData);
            /// Provide the system defined names before initialize the design
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, propCols, MasterTypeId);
            // Runs after the system-defined names are set, so the base masters receive the named
            // configuration.
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);                                             //Apply Configuration to Base Masters
            // Design runs last, so the grid is built from the fully configured _configData.
            Design();
        }
        /// <summary>
        /// It Handles the Grid Design Process where all details are there
        /// </summary>
        private void Design()
        {
            var grid = _dh.MstDesignProcess(_configData);
            // A uniform 10-unit margin on all four sides; the grid then replaces any previous
            // Content.
            grid.Margin = new(10);
            Content = grid;
        }
        /// <summary>
        /// landevel base Mst user control loaded event 
        /// </summary>
        /// <param name="configData"></param>
        public override void BaseMstUCLoadedEventProcess(FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            // Visibility is set before the base load processing, so the first view already matches
            // the stored BasisId.
            VisibiltyColapsedProcessForPayComponents(configData);
            base.BaseMstUCLoadedEventProcess(configData, mstDesignType);
        }
        /// <summary>
        /// Handling ComboBox Selection Changed in Header Level 
        /// </summary>
        public override int HComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            // An Address beginning with "H" marks a header column; a null columnData skips
            // straight to the base handler.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == nameof(PRColNames.BasisId))
                {
                    BasisSelectionProcess();
                }
            }
            // The base handler always runs, and its return value becomes the result.
            return base.HComboBoxSelectionChangedProcess(sender, columnData, rowData, configData);
        }
        /// <summary>
        /// Handling ComboBox Selection Changed in Header Level Basis
        /// </summary>
        private void BasisSelectionProcess()
        {
            FMstDynamicData dynData = baseMstUC._configData._headerData;
            // Only the Id of the selected BasisId combo value decides which fields show.
            long BasisIdValue = dynData.GetCMDTValue(nameof(PRColNames.BasisId)).Id;
            switch (BasisIdValue)
            {
                // Computed amount: the formula fields appear, BasisTypeId is hidden and the Body_1
                // tab is collapsed.
                case (long)MstIdsEnum.Payroll_BasisComputedAmount://Define Formula
                    SetColumnVisibilityVisible(baseMstUC._configData.HeaderColsList, nameof(PRColNames.DefineFormula));
                    SetColumnVisibilityVisible(baseMstUC._configData.HeaderColsList, nameof(PRColNames.BaseFormula));
                    SetColumnVisibilityCollapse(baseMstUC._configData.HeaderColsList, nameof(PRColNames.BasisTypeId));

                    MstBFD bfd = _dexph.GetBFD(FTabs.Body_1.ToString(), baseMstUC._configData);
                    SetBodyTabItemVisibilityCollapsed(bfd);
                    break;
                // Conditional amount is the reverse: BasisTypeId and the Body_1 tab show, and both
                // formula fields are hidden.
                case (long)MstIdsEnum.Payroll_BasisConditionalAmount://Basis Type
                    SetColumnVisibilityVisible(baseMstUC._configData.HeaderColsList, nameof(PRColNames.BasisTypeId));
                    SetColumnVisibilityCollapse(baseMstUC._configData.HeaderColsList, nameof(PRColNames.DefineFormula));
                    SetColumnVisibilityCollapse(baseMstUC._configData.HeaderColsList, nameof(PRColNames.BaseFormula));

                    MstBFD bfe = _dexph.GetBFD(FTabs.Body_1.ToString(), baseMstUC._configData);
                    SetBodyTabItemVisibilityVisible(bfe);
                    break;
                // Any other Id hides all three header fields and the Body_1 tab.
                default:
                    SetColumnVisibilityCollapse(baseMstUC._configData.HeaderColsList, nameof(PRColNames.BasisTypeId));
                    SetColumnVisibilityCollapse(baseMstUC._configData.HeaderColsList, nameof(PRColNames.DefineFormula));
                    SetColumnVisibilityCollapse(baseMstUC._configData.HeaderColsList, nameof(PRColNames.BaseFormula));

                    MstBFD bfef = _dexph.GetBFD(FTabs.Body_1.ToString(), baseMstUC._configData);
                    SetBodyTabItemVisibilityCollapsed(bfef);
                    break;
            }
        }
        /// <summary>
        /// Handle Button Click in the Header Level
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            // Both columnData and rowData must be non-null; BasisId is read before the column is
            // checked.
            if (columnData != null && rowData != null)
            {
                FMstDynamicData dynData = baseMstUC._configData._headerData;
                long BasisIdValue = dynData.GetCMDTValue(nameof(PRColNames.BasisId)).Id;
                // The literal "DefineFormula" equals nameof(PRColNames.DefineFormula), so it
                // matches the same column the basis logic toggles.
                if (columnData.Address.StartsWith("H") && columnData.ColumnName == "DefineFormula")
                {
                    DefineForumlaButtonProcess(BasisIdValue);
                }
            }
            return base.HButtonProcess(sender, columnData, rowData, configData);
        }
        /// <summary>
        /// DefineFormula Button Click Process
        /// </summary>
        /// <param name="rowData"></param>
        public override int BButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            // An Address beginning with "B" marks a body column.
            if (columnData != null && rowData != null && columnData.Address.StartsWith("B"))
            {
                if (columnData.ColumnName == nameof(PRColNames.DefineFormula))
                {
                }
            }
            return base.BButtonProcess(sender, columnData, rowData, configData);
        }
        /// <summary>
        /// Define Formula Header Column Click
        /// </summary>
        /// <param name="basisId"></param>
        private void DefineForumlaButtonProcess(long basisId)
        {
            // A basisId of zero or below does nothing, and of the positive ids only the
            // computed-amount basis opens the dialog.
            if (basisId > 0)
            {
                switch (basisId)
                {
                    case (long)MstIdsEnum.Payroll_BasisComputedAmount:
                        // The dialog is seeded with the header's base formula text and its id form.
                        var win = new PayrollDefineFormulaDesignUC(baseMstUC._configData._headerData.GetStringTValue(PRColNames.BaseFormula.ToString()), baseMstUC._configData._headerData.GetStringTValue(PRColNames.BaseFormulaWithId.ToString()));
                        // When OKClicked is not set, the header keeps its earlier BaseFormula and
                        // BaseFormulaWithId values.
                        if (win.cwin.OKClicked)
                        {
                            baseMstUC._configData._headerData.AssignKeyValue(PRColNames.BaseFormula.ToString(), win.txtDerivedFormula.Text);
                            // Both keys are written together so the display formula and its id
                            // form stay in step.
                            baseMstUC._configData._headerData.AssignKeyValue(PRColNames.BaseFormulaWithId.ToString(), win.baseFormulsStr);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Define Formula Body Column Click
        /// </summary>
        /// <param name="rowData"></param>
        private void DefineForumlaButtonProcess(FMstDynamicData rowData)
        {
            // The dialog is seeded only with the row's current Formula text.
            var win = new PayrollDefineFormulaDesignUC(rowData.GetStringTValue(PRColNames.Formula.ToString()));
            MstBFD bfd = _dexph.GetBFD(FTabs.Body_1.ToString(), win._configData);
            // The row's Formula is written back only when the dialog's Body_1 has a focused row
            // and rowData holds at least one entry.
            if (_dexph.GetFocusedRow(bfd) != null && rowData._MyDict.Count > 0)
            {
                rowData.AssignKeyValue(PRColNames.Formula.ToString(), win.txtDerivedFormula.Text);
            }
        }
        /// <summary> Visibility Process for Pay Component Masters before loading the Grid Design
        /// <param name="configData"></param>
        /// </summary>
        private void VisibiltyColapsedProcessForPayComponents(FMstFeaturesData configData)
        {
            BasisSelectionProcess();
        }
        /// <summary>
        /// landevel Grid View Property Changed
        /// </summary>
        /// <param name="colsList"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private object SetColumnVisibilityCollapse(List<FMstColumnPropertiesData> colsList, string columnName)
        {
            if (colsList != null)
            {
                // Uses the first column whose ColumnName matches exactly (case-sensitive); when
                // there is no match, nothing changes.
                FMstColumnPropertiesData? col = colsList
                        .Where(y => y.ColumnName.Equals(columnName)).FirstOrDefault();
                // Only the column's parent element is collapsed, and only when it is a UIElement.
                if (col != null && col.ParentElement != null && col.ParentElement is UIElement)
                {
                    (col.ParentElement as UIElement).Visibility = Visibility.Collapsed;
                }
            }
            // The return value is always null.
            return null;
        }
        public object SetColumnVisibilityVisible(List<FMstColumnPropertiesData> colsList, string columnName)
        {
            if (colsList != null)
            {
                FMstColumnPropertiesData? col = colsList
                        .Where(y => y.ColumnName.Equals(columnName)).FirstOrDefault();
                // Mirrors the collapse helper: the first exact match's UIElement parent is made
                // visible.
                if (col != null && col.ParentElement != null && col.ParentElement is UIElement)
                {
                    (col.ParentElement as UIElement).Visibility = Visibility.Visible;
                }
            }
            return null;
        }
        public void SetBodyTabItemVisibilityCollapsed(MstBFD bfd)
        {
            // Expects a non-null bfd with a tabItem; either being null throws.
            bfd.tabItem.Visibility = Visibility.Collapsed;
        }
        public void SetBodyTabItemVisibilityVisible(MstBFD bfd)
        {
            bfd.tabItem.Visibility = Visibility.Visible;
        }
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData dfh = new MstScreenConfigData();
            // Builds a new configuration from FMData and MasterTypeId, so each call reflects the
            // current stored configuration.
            return dfh.GetMastersColumns(FMData, new FMstFeaturesData(), this, this.MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData dfh = new MstScreenConfigData();
            // Restore takes the same path as the config button, so both return an identically
            // built configuration.
            return dfh.GetMastersColumns(FMData, new FMstFeaturesData(), this, this.MasterTypeId);
        }
    }
}
