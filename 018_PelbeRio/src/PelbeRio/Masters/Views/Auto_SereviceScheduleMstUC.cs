/*
 * Builds the service-schedule master screen. The constructor creates the FIBaseMstUC from the
 * two-tab data that MstScreenConfigData returns, calls ApplyConfiguration with the session's
 * _userConfigRoleId, adds the ModifyMasterDesign columns, and then lays out the content.
 * MstScreenConfigData is reached without a using directive because PelbeRio.Masters encloses this
 * Views namespace. Both configuration overrides return a freshly built copy on each call.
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

namespace PelbeRio.Masters.Views
{
    public class Auto_SereviceScheduleMstUC : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp;
        #region Constructors

        public Auto_SereviceScheduleMstUC(LandevelMenuItemData fmData, bool systemDesign)
               : base(fmData, true)
        {
            MstScreenConfigData m = new MstScreenConfigData();
            // MasterTypeId has been set by the time the base constructor returns. The local
            // configData is what the base control and ApplyConfiguration receive.
            var configData = m.GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);
            var propertiesCols = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, propertiesCols, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            // Design is the final step, so the layout is built from _configData after every
            // configuration call above.
            Design();
        }

        private void Design()
        {
            // The element from MstDesignProcess replaces this control's Content and gets a 10-unit
            // margin on all sides.
            var customGrid = _dh.MstDesignProcess(_configData);
            customGrid.Margin = new Thickness(10);
            Content = customGrid;
        }
        #endregion
        #region MstConfiguration
        /// <summary>
        /// sender is ignored, and each call rebuilds from FMData on a new FMstFeaturesData(0),
        /// giving the two default tabs again.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData m = new MstScreenConfigData();
            return m.GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData m = new MstScreenConfigData();
            return m.GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }

        #endregion
    }
}
