/*
 * Hosts the production stages masters screen. The constructor builds the system-defined columns
 * through MstScreenConfigData, creates the base masters control and applies the current user's
 * role configuration. It then merges the designed columns and sets a grid as the content. Design
 * must come last because it reads _configData after these steps. The config and restore buttons
 * both rebuild that default layout from fresh features data.
 */
using System;
using System.Windows.Controls;
using ZenviRex.MastersData;
using FI_SessionLib.Constants;

namespace BelveRel.ERP_Masters
{
    public class ProductionStagesUC : ZenviRex.OtherViews.ModifyMastersUC
    {
        ZenviRex.Helpers.FMstApplyScreenConfigHelper conHelp;

        public ProductionStagesUC(FusilMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);

            baseMstUC = new ZenviRex.Views.FIBaseMstUC(this.MasterTypeId, configData, this);
            new ZenviRex.Helpers.FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            var propertiesList = _fdh.GetPropertiesColsList(configData);

            new ZenviRex.OtherViews.ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, propertiesList, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            Design();
        }
        private void Design()
        {
            var grid = _dh.MstDesignProcess(_configData);
            grid.Margin = new System.Windows.Thickness(10);

            this.Content = grid;
        }
        private void BrMobileNo_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled blocks the typed text unless every character in it is numeric.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        /// <summary>
        /// Returns true for an empty string, and Char.IsNumber accepts any Unicode numeric
        /// character, not only 0 to 9.
        /// </summary>
        bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
        //-------------------End of Configuration
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            // Discards any current layout and returns the default one built from new features
            // data; the restore handler below does the same.
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(0), this, MasterTypeId);
        }
    }
}
