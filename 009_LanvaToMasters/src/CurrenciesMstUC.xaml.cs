/*
 * Builds the currencies master screen. The constructor loads this master type's columns, creates a
 * FIBaseMstUC from them and layers on role-based and system-defined column settings. Design then
 * turns the result into a grid that fills the control. Both configuration handlers return a column
 * set loaded again from MstScreenConfigData.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class CurrenciesMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors

        public CurrenciesMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);

            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            // Role settings are looked up by the config role id held in the login session, so they
            // depend on who is logged in.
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
            CustomGrid gridMst = _dh.MstDesignProcess(_configData);

            gridMst.Margin = new System.Windows.Thickness(10);

            Content = gridMst;
        }
        /// <summary>
        /// Returns a newly loaded column set, not the one built in the constructor; the restore
        /// handler below does the same.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        #endregion Methods
    }
}
