/*
 * Describes the brand master screen. A header tab on the General address, captioned Inventory,
 * gets name, parent group, code and description columns. Five brand margin, mark-up and
 * discount-rate columns are appended only when Inventory is in the session's configured module
 * list. The caller supplies the configuration object and gets the same object back with the
 * columns and the tab appended.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct ProductBrandsMstDesign
    {
        IFContextMenu _icontextMenu;
        public ProductBrandsMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD tabGeneral = new MstHFD(0);
            tabGeneral.RowDefinitions = 0;
            tabGeneral.address = CalroVio.Enums.FTabs.General.ToString();
            tabGeneral.TabItemName = "Inventory";
            tabGeneral.SPMargin = new Thickness(5);

            // Running number handed to each column. Without the Inventory module the four columns
            // get 1 to 4; with it the margin columns continue as 5 to 9.
            var sn = 0;

            configData.HeaderColsList.Add(new FIMstName(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++sn, tabGeneral.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++sn, tabGeneral.address).colData);

            //RSP Margin and MarkUp % enables in Configuration-Inventory
            if (LoginUserSession._AppConfigModulesList.Contains(CalroVio.Enums.GALBEVIKModule.Inventory.ToString()))
            {
            configData.HeaderColsList.Add(new MstBrandRSPMargin(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new MstBrandRSPMarkUp(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new MstBrandRSPDiscRate(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new MstBrandMRPMargin(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new MstBrandWSPMargin(++sn, tabGeneral.address).colData);
            }

            configData.HfdList.Add(tabGeneral);
            return configData;
        }
        #endregion Design System Defined
    }
}
