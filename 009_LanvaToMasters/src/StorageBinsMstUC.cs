/*
 * Builds a master-entry screen on top of ModifyMastersUC. It loads the stored column configuration
 * for this menu item, creates the base master control from it, applies the user's role settings,
 * derives this screen's layout from the configured property columns and then renders it. Each
 * constructor step uses what the previous one produced, so Design comes last. Both configuration
 * buttons rebuild the stored configuration from scratch.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Screen for storage bins master records, laid out from the stored screen configuration (its design
    /// comes from MstScreenConfigData).
    /// </summary>
    public class StorageBinsMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        public StorageBinsMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            // MasterTypeId comes from the base class, which is already constructed at this point.
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);
            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);
            // The settings are chosen by the logged-in user's configuration role id from the
            // session.
            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);
            var colsList = _fdh.GetPropertiesColsList(configData);
            // Fills the base class's _configData, not the local configData, from the property
            // columns.
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, colsList, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            Design();
        }

        private void Design()
        {
            // The rendered grid replaces the control's whole Content.
            CustomGrid gridMst = _dh.MstDesignProcess(_configData);
            gridMst.Margin = new System.Windows.Thickness(10);
            Content = gridMst;
        }

        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            // Each call starts from a new FMstFeaturesData, so nothing from the configuration
            // built in the constructor carries over.
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            // Restore returns exactly what the configuration button returns.
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }
    }
}
