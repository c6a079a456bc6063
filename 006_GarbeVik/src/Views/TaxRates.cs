/*
 * Builds the tax rates master screen entirely in the constructor and shows the resulting grid as
 * the control's content. The config and restore buttons both return a fresh system design, so
 * either one starts again from the same defaults.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using LanvaTo.Masters;
using System;
using System.Collections.Generic;
using System.Windows;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;

namespace SyveNix.General
{
    /// <summary>
    /// The tax rates master (menu 1108): the masters screen with the tax rates layout of
    /// TaxRatesMstDesign (name, group, code, description). Saving, editing and validation come
    /// from the base class, as for the other masters.
    /// </summary>
    public class TaxRates : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp;

        public TaxRates()
            : base(new LandevelMenuItemData { MenuItemId = Convert.ToInt32(MstTypeId.TaxRates), MenuItemName = "Tax Rates" }, true)
        {
            // The design's system columns come first, because both the base master control and the
            // role configuration below work from this configData.
            FMstFeaturesData configData = new TaxRatesMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(), MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            // Applies the current user's role configuration for this master on top of the design
            // defaults.
            new FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);
            List<FMstColumnPropertiesData> sysCols = _fdh.GetPropertiesColsList(configData);
            // Fills the inherited _configData with the property columns taken from configData.
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, sysCols, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            // The designed grid replaces whatever content the control had, with a margin of 10 on
            // every side.
            CustomGrid customGrid = _dh.MstDesignProcess(_configData);
            customGrid.Margin = new Thickness(10);
            this.Content = customGrid;
        }

        /// <summary>
        /// Returns a new design instead of the current one, so saved layout changes are not carried
        /// over.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new TaxRatesMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(), MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new TaxRatesMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(), MasterTypeId);
        }
    }
}
