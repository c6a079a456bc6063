/*
 * Sets up a master-data screen in four steps: it reads the column features for the current menu
 * item, builds a base master view, applies the logged-in role's screen configuration and the
 * system-defined columns to the inherited _configData, and renders a grid from that data. The
 * steps run in this order because each one reads what the steps before it produced. Both overrides
 * read the column features again, the same way the constructor does.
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
   public class AttendanceTypesUC : ModifyMastersUC
    {
        ZenviRex.Helpers.FMstApplyScreenConfigHelper conHelp;
        public AttendanceTypesUC(FI_SessionLib.Constants.LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)     
        {
            FMstFeaturesData mstFeatures;
            List<FMstColumnPropertiesData> systemCols;
            MstScreenConfigData masterCtrl = new MstScreenConfigData();
            mstFeatures = masterCtrl.GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            // baseMstUC is built from the same features so that its own _configData can be merged
            // in at the end of the constructor.
            baseMstUC = new ZenviRex.Views.FIBaseMstUC(MasterTypeId, mstFeatures, this);
            ZenviRex.Helpers.FMstApplyScreenConfigHelper conHelp = new ZenviRex.Helpers.FMstApplyScreenConfigHelper();
            conHelp.ApplyConfiguration(MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, mstFeatures, this);
            systemCols = _fdh.GetPropertiesColsList(mstFeatures);
            ModifyMasterDesign mmd = new ModifyMasterDesign(this);
            mmd.GetSystemDefinedColumns(_configData, systemCols, MasterTypeId);
            this.conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            // Design runs last because it renders only what _configData holds at this moment.
            Design();            
        }
        void Design()
        {
            CustomGrid cg = _dh.MstDesignProcess(_configData);
            cg.Margin = new System.Windows.Thickness(10);
            // The grid replaces any earlier Content and gets a uniform 10-unit margin on every
            // side.
            this.Content = cg;
        }
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData masterCtrl = new MstScreenConfigData();
            return masterCtrl.GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData masterCtrl = new MstScreenConfigData();
            return masterCtrl.GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }        
    }
}
