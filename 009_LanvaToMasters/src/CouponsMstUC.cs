/*
 * Hosts the coupon master screen. The constructor fetches the coupon column layout through the
 * shared screen-config switch, builds the base master control from it, applies the user role's
 * saved configuration, adds the generic master columns and finally renders the result as its
 * content. The two config-button overrides rebuild the same default layout on demand.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public class CouponsMstUC : ModifyMastersUC
    {
        #region --Private Member Variables--

        private FMstApplyScreenConfigHelper conHelp;
        #endregion

        #region --Public Constructor--
        /// <summary>
        /// Order matters here. configData must exist before the base control and the role
        /// configuration use it. Design runs last because it renders _configData only after the
        /// extra master columns have been added to it.
        /// </summary>
        public CouponsMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            var mstScreenConfig = new MstScreenConfigData();

            var configData = mstScreenConfig.GetMastersColumns(fmData, new FMstFeaturesData(0), this, this.MasterTypeId);

            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            FMstApplyScreenConfigHelper colHelper = new FMstApplyScreenConfigHelper();
            colHelper.ApplyConfiguration(this.MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            var propertiesList = _fdh.GetPropertiesColsList(configData);

            //New Columns
            ModifyMasterDesign conDef = new ModifyMasterDesign(this);
            conDef.GetSystemDefinedColumns(_configData, propertiesList, this.MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
        }
        #endregion

        #region --Private Methods--
        /// <summary>
        /// Turns the finished _configData into a control through the design helper and makes that
        /// control the whole screen content, with a 10-unit margin.
        /// </summary>
        private void Design()
        {
            var designControl = _dh.MstDesignProcess(_configData);
            designControl.Margin = new Thickness(10);
            this.Content = designControl;
        }
        #endregion

        /// <summary>
        /// Both handlers rebuild the layout from FMData with a fresh empty config. Pressing
        /// configure or restore therefore yields the default coupon column set, without the role
        /// configuration applied in the constructor.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            var mstScreenConfig = new MstScreenConfigData();
            return mstScreenConfig.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            var mstScreenConfig = new MstScreenConfigData();
            return mstScreenConfig.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }
    }
}
