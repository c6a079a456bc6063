/*
 * Builds a master-entry screen and adds no behaviour beyond the inherited one. It loads the column
 * layout for this screen's master type and creates the base grid control from it. It then applies
 * the user's role settings and the system-defined columns to the shared configuration. Design
 * finally places the laid-out grid as the control's content.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using LanvaTo.Masters;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public class AssignExchangeRatesReportsMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        public AssignExchangeRatesReportsMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            FMstFeaturesData cg2;
            List<FMstColumnPropertiesData> pcData;

            MstScreenConfigData msc;

            msc = default(MstScreenConfigData);
            // cg2 is built first because the base control, the role configuration and the
            // property-column list below all read it.
            cg2 = msc.GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            // Create a grid of created columns
            baseMstUC = new FIBaseMstUC(MasterTypeId, cg2, this);

            FMstApplyScreenConfigHelper applyHelper = default(FMstApplyScreenConfigHelper);
            applyHelper.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, cg2, this);

            pcData = _fdh.GetPropertiesColsList(cg2);
            ModifyMasterDesign mmd = new ModifyMasterDesign(this);
            mmd.GetSystemDefinedColumns(_configData, pcData, MasterTypeId);

            // Runs only after baseMstUC exists and the system-defined columns are merged into
            // _configData, since both configurations are passed in here.
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            //call design
            Design();
        }


        private void Design()
        {
            CustomGrid gbox = _dh.MstDesignProcess(_configData);
            gbox.Margin = new System.Windows.Thickness(10);

            this.Content = gbox;
        }

    } // end class

} // end namespace
