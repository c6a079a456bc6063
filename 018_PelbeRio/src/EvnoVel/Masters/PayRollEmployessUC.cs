using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System.Collections.Generic;

namespace EvnoVel.Masters
{
    /// <summary>
    /// Class used to handle all button clicks events for Masters
    /// </summary>
    public class PayRollEmployessUC : ModifyMastersUC
    {
        /// <summary>
        /// One helper instance, used after the base masters control is created, to copy
        /// configuration onto it.
        /// </summary>
        readonly FMstApplyScreenConfigHelper conHelp = new();

        ///userControls
        ///constructor
        public PayRollEmployessUC(LandevelMenuItemData fmData, bool systemDesign)
        : base(fmData, true)
        {
            MstScreenConfigData dfh = new();
            FMstFeaturesData configData = dfh.GetMastersColumns(fmData, new(), this, MasterTypeId);
            // The base masters control must exist before admin configuration and the H0 copy,
            // since both use its configuration.
            baseMstUC = new(MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);              //this is added to Apply Admin Configuration
            List<FMstColumnPropertiesData>? propCols = _fdh.GetPropertiesColsList(configData);
            /// Provide the system defined names before initialize the design
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, propCols, MasterTypeId);
            // Runs after system defined columns are set, so the base control gets the final names.
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);                                             //Apply Configuration to Base Masters
            // Design comes last so the grid is built from fully configured columns.
            Design();
        }
        /// <summary>
        /// It Handles the Grid Design Process where all details are there
        /// </summary>
        private void Design()
        {
            var grid = _dh.MstDesignProcess(_configData);
            grid.Margin = new(10);
            Content = grid;
        }
        /// <summary>
        /// Configuration and restore both reload the layout fresh rather than reuse the current
        /// one.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData dfh = new MstScreenConfigData();
            return dfh.GetMastersColumns(FMData, new FMstFeaturesData(), this, this.MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData dfh = new MstScreenConfigData();
            return dfh.GetMastersColumns(FMData, new FMstFeaturesData(), this, this.MasterTypeId);
        }
    }
}
