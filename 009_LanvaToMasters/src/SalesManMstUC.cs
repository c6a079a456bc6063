/*
 * Implements the salesman master screen. The constructor loads the column configuration, creates
 * the base master control, applies role settings and system-defined columns, copies the
 * base-master settings into H0, and then builds the layout. Both configuration button handlers
 * rebuild the columns the same way.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class SalesManMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp = new FMstApplyScreenConfigHelper();

        public SalesManMstUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            MstScreenConfigData conData = new MstScreenConfigData();
            FMstFeaturesData configData = conData.GetMastersColumns(fmData, new FMstFeaturesData(0), this, this.MasterTypeId);
            // baseMstUC must exist before ApplyBaseMastersConfigurationForH0, which reads its
            // configuration along with _configData.
            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);
            FMstApplyScreenConfigHelper configHelper = new FMstApplyScreenConfigHelper();
            configHelper.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);
            var HProperties = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, HProperties, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            Design();
        }
        private void Design()
        {
            // The layout reflects _configData only as it stands after the configuration steps
            // above.
            var MstDesign = _dh.MstDesignProcess(_configData);
            MstDesign.Margin = new System.Windows.Thickness(10);
            this.Content = MstDesign;            
        }
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData conData = new MstScreenConfigData();
            return conData.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }

        /// <summary>
        /// Restore returns a freshly built configuration, identical to the one the config button
        /// returns.
        /// </summary>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData conData = new MstScreenConfigData();
            return conData.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }
    }
}
