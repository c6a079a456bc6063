/*
 * Creates the discount structures master screen. The constructor loads the column configuration
 * for this master type, wraps it in a FIBaseMstUC and applies role and system column settings.
 * Design then places the resulting grid as the control's content. The config and restore handlers
 * each fetch a fresh configuration.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class DiscStructuresMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors

        public DiscStructuresMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);

            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            var colsList = _fdh.GetPropertiesColsList(configData);

            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, colsList, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
        }

        #endregion Constructors

        #region Methods

        private void Design()
        {
            // The grid is produced from _configData, and Thickness(10) puts a 10-unit margin on
            // all four sides before the grid replaces the control's content.
            CustomGrid gridMst = _dh.MstDesignProcess(_configData);

            gridMst.Margin = new System.Windows.Thickness(10);

            Content = gridMst;
        }

        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        /// <summary>
        /// Restore and the config button share one path: both return whatever GetMastersColumns
        /// currently gives for FMData and this master type.
        /// </summary>
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        #endregion Methods
    }
}
