/*
 * Provides a product master screen built on ModifyMastersUC. The constructor fetches the column
 * configuration, wraps it in a FIBaseMstUC, applies the logged-in role's screen settings, merges
 * system-defined columns into _configData, and finally lays out the grid, which depends on that
 * merged configuration. Saving, editing and validation are handled by the base class. This class
 * overrides only the configuration button and restore action, and each one rebuilds the
 * configuration from FMData.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Windows;

namespace LanvaTo.Masters
{
    public class ProductMstUC : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp;
        public ProductMstUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            FMstFeaturesData configData = new MstScreenConfigData()
                .GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, configData, this);

            // System-defined columns are merged into _configData before Design renders it.
            List<FMstColumnPropertiesData> sysCols = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this)
                .GetSystemDefinedColumns(_configData, sysCols, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
        }

        private void Design()
        {
            // The built grid replaces the control's content and gets a 10-unit margin on every
            // side.
            CustomGrid customGrid = _dh.MstDesignProcess(_configData);
            customGrid.Margin = new Thickness(10);
            this.Content = customGrid;
        }

        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData()
               .GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData()
                .GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }
    }
}
