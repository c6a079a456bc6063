/*
 * Hosts the combo scheme master screen on top of the modify-masters base. The constructor builds
 * the system layout from ComboSchemeMstDesign and hands it to a base master control. It then
 * applies role-based screen configuration, merges the configured property columns into the modify
 * layout and H0 settings, and draws the screen. Validation adds a date-order check after the base
 * validation, and the config and restore buttons each return a fresh system layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using FI_MessageLib.Helper;
using TellaDex.Helpers;
using BelveLin.Helpers;

namespace SyvoDex.Transactions.Schemes
{
    public class ComboSchemeMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;
        /// <summary>
        /// Order matters here: configData must be built and configured before its property columns
        /// are read. _configData must be filled by ModifyMasterDesign before the H0 settings are
        /// merged into it and Design draws it.
        /// </summary>
        public ComboSchemeMstUC(LandevelMenuItemData fmData,bool systemDesign) : base(fmData,true)
        {
                      
            var configData = new ComboSchemeMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(), MasterTypeId);

            baseMstUC = new FIBaseMstUC(MasterTypeId, configData,this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData,this);

            var expCols = _fdh.GetPropertiesColsList(configData);

            new ModifyMasterDesign(this).GetSystemDefinedColumns(this._configData, expCols, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            this.Design();
        }
        /// <summary>
        /// Draws the master layout from _configData inside a 10-unit margin.
        /// </summary>
        private void Design()
        {
            var mainPanel = this._dh.MstDesignProcess(_configData);
            mainPanel.Margin = new Thickness(10);
            this.Content = mainPanel;
        }

        /// <summary>
        /// The date check runs only when the base validation passes. Equal dates are accepted,
        /// while a From Date after To Date fails with a message.
        /// </summary>
        public override bool ValidateMaster(FMstFeaturesData baseMstUCConfigData, FMstDynamicData baseMstucheaderData)
        {
            bool result = base.ValidateMaster(baseMstUCConfigData, baseMstucheaderData);
            if (result)
            {
                DateTime fdate = baseMstucheaderData.GetDateTimeTValue(AccERPColNames.FromDate.ToString());
                DateTime tdate = baseMstucheaderData.GetDateTimeTValue(AccERPColNames.ToDate.ToString());
                if (!(fdate <= tdate))
                {
                    _msgh.MessageBox(MessageType.Error, "'From Date' should be less than or equal to 'To Date'.");
                    result = false;
                }
            }
           
            return result;
        }

        /// <summary>
        /// Config and restore both return a new system layout built on an empty FMstFeaturesData.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new ComboSchemeMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(), MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new ComboSchemeMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(), MasterTypeId);
        }
    }
}
