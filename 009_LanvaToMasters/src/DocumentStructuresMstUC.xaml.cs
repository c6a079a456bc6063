/*
 * Provides the document structures master screen. The configuration is loaded once, passed to a
 * FIBaseMstUC, then shaped by the user's role and by system-defined columns before Design builds
 * the display grid. Both configuration handlers reload the columns from MstScreenConfigData.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class DocumentStructuresMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors

        public DocumentStructuresMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);

            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            // This column list is taken from the newly loaded configuration and used on the next
            // line, where GetSystemDefinedColumns works against _configData for this MasterTypeId.
            var colsList = _fdh.GetPropertiesColsList(configData);

            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, colsList, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
        }

        #endregion Constructors

        #region Methods

        private void Design()
        {
            CustomGrid gridMst = _dh.MstDesignProcess(_configData);

            gridMst.Margin = new System.Windows.Thickness(10);

            Content = gridMst;
        }
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        /// <summary>
        /// Gives the same result as the config button handler: a configuration loaded again for
        /// FMData.
        /// </summary>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }
        #endregion Methods
    }
}
