/*
 * Returns column configuration for a master screen. Only the members-creation menu item changes
 * it: configData, masterTypeId and the context menu go to Soc_MembersCreationDesignUC for its
 * system-defined columns. Any other id returns configData unchanged.
 */
using ZenviRex.MastersData;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using PririTix.Helpers;
using System.Linq;
using CalroVio.Enums;
using FI_SessionLib.Helpers;

namespace PririTix.Masters
{
    public struct SocERPMstScreenConfigData
    {
        public FMstFeaturesData GetMastersColumns(LandevelMenuItemData fmData, FMstFeaturesData configData, object uc, int masterTypeId = 0)
        {
            //to bind menuitemId & basemenuitem Id, for getting m/ds & columns from view data
            int menuitemId = fmData.MenuItemId;
            // A positive base id wins, so any menu item whose base is members creation gets the
            // same columns.
            if (fmData.BaseMenuItemId > 0)
            {
                menuitemId = fmData.BaseMenuItemId;
            }
            if (menuitemId == (int)MenuItemId.Soc_MembersCreation)
            {
                configData = new Soc_MembersCreationDesignUC(uc as ZenviRex.Controls.IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
            }

            return configData;
        }
    }
}
