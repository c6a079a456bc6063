/*
 * Builds the pay periods masters screen. The constructor loads the column configuration for the
 * menu item, wraps it in a base masters control and applies the role's screen configuration. It
 * then adds system-defined columns, and only after that lays out the grid. The configuration and
 * restore buttons both answer with a configuration loaded by the same call used at startup.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using ZenviRex.Controls;

using ZenviRex.MastersData;
using CalveRel.Constants;
using ZenviRex.Helpers;
using FI_SessionLib.Constants;
using ZenviRex.Views;
using ZenviRex.OtherViews;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.Views
{
    /// <summary>
    /// Master screen for pay periods
    /// </summary>
    public partial class PayPeriodsUC : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp = new FMstApplyScreenConfigHelper();

        public PayPeriodsUC(LandevelMenuItemData fmData, Boolean systemDesign)
            : base(fmData, true)
        {
            FMstFeaturesData configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            this.baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            FMstApplyScreenConfigHelper conHelp = new FMstApplyScreenConfigHelper();
            conHelp.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            // Property columns are read from the freshly loaded configData but passed along with
            // the inherited _configData, which is the one Design later renders.
            List<FMstColumnPropertiesData> lstCols = _fdh.GetPropertiesColsList(configData);
            ModifyMasterDesign mDesign = new ModifyMasterDesign(this);
            mDesign.GetSystemDefinedColumns(_configData, lstCols, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, this.baseMstUC._configData);
            // Design runs last because it builds the grid from _configData after the preceding
            // steps have worked on it.
            Design();
        }

        private void Design()
        {
            // The grid from the design helper replaces the whole content of the control.
            CustomGrid cg = _dh.MstDesignProcess(_configData);
            cg.Margin = new Thickness(10);
            this.Content = cg;
        }

        /// <summary>
        /// Invoke Masters configuration window through the tooling of Masters Control
        /// </summary>
        /// <param name="sender">MsterConfigMsterConfigBtn(Screen configuration button on screen)</param>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }        

        /// <summary>
        /// Restore (Restrore features) to all features of screen and control
        /// </summary>
        /// <param name="sender">Restore button on Masters Config(on Masters config window)</param>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            // Restore makes exactly the same load call as the config button above.
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }       
    }
}
