/*
 * Sets up the cash accounts master screen as a ModifyMastersUC. The constructor loads the column
 * configuration for this master type and gives it to a FIBaseMstUC. It then applies the logged-in
 * user's role configuration and the system-defined columns, and builds the grid that becomes the
 * control's content. The config button and restore handlers each reload the columns through
 * MstScreenConfigData.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class CashAccountsMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors

        public CashAccountsMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            // The base control, the role settings and the column list are all built from this
            // configuration, so it has to be loaded first.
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

        /// <summary>
        /// Runs last in the constructor, so the grid is laid out from _configData after every
        /// configuration step above has run.
        /// </summary>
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

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        #endregion Methods
    }
}
