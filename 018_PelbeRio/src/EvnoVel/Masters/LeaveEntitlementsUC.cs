/*
 * Assembles a master-data screen in a fixed order. It reads the column features, creates a base
 * master view, and applies the logged-in role's configuration. It then adds the system-defined
 * columns to _configData and finally renders that data as a grid inside the control. Later steps
 * rely on data the earlier ones produce, so Design comes last. Both configuration overrides
 * re-read the features with the same call the constructor starts with.
 */
using CalroVio;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_URALib;
using System.Collections.Generic;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    public class LeaveEntitlementsUC : ModifyMastersUC
    {
        ZenviRex.Helpers.FMstApplyScreenConfigHelper conHelp;
        public LeaveEntitlementsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            FMstFeaturesData mstFeatures;
            List<FMstColumnPropertiesData> systemCols;
            MstScreenConfigData masterCtrl = new MstScreenConfigData();
            mstFeatures = masterCtrl.GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            // The base view is created before configuration so that its _configData is available
            // for the merge near the end.
            baseMstUC = new ZenviRex.Views.FIBaseMstUC(MasterTypeId, mstFeatures, this);
            ZenviRex.Helpers.FMstApplyScreenConfigHelper conHelp = new ZenviRex.Helpers.FMstApplyScreenConfigHelper();
            conHelp.ApplyConfiguration(MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, mstFeatures, this);
            systemCols = _fdh.GetPropertiesColsList(mstFeatures);
            ModifyMasterDesign mmd = new ModifyMasterDesign(this);
            mmd.GetSystemDefinedColumns(_configData, systemCols, MasterTypeId);
            this.conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            // Rendering waits until _configData has been fully prepared by the helper calls above.
            Design();
        }
        void Design()
        {
            CustomGrid cg = _dh.MstDesignProcess(_configData);
            cg.Margin = new System.Windows.Thickness(10);
            // The resulting grid becomes the whole Content, with a 10-unit margin on each side.
            this.Content = cg;
        }
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData masterCtrl = new MstScreenConfigData();
            return masterCtrl.GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }

        /// <summary>
        /// The restore handler repeats the same feature read as the config-button handler above.
        /// </summary>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData masterCtrl = new MstScreenConfigData();
            return masterCtrl.GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }
    }
}
