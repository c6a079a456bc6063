/*
 * Describes the size master screen as a single General header tab with name, parent group, code,
 * description and a sequence column, numbered 1 to 5 in that order. Unlike the size-set and
 * product designs it adds no grid, and it writes out its library types by full namespace.
 */
using ZenviRex.Controls;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct ProductSizesMstDesign
    {
        IFContextMenu _icontextMenu;
        public ProductSizesMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public ZenviRex.MastersData.FMstFeaturesData GetSystemDefinedColumns(ZenviRex.MastersData.FMstFeaturesData configData, int masterTypeId)
        {
            ZenviRex.MastersData.MstHFD tabGeneral = new ZenviRex.MastersData.MstHFD(0);
            tabGeneral.RowDefinitions = 0;
            tabGeneral.address = CalroVio.Enums.FTabs.General.ToString();
            tabGeneral.TabItemName = "General";
            tabGeneral.SPMargin = new Thickness(5);

            var sn = 0;

            // Each column is placed on the tab by receiving the tab's address string.
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstName(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstParentGroup(++sn, tabGeneral.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstCode(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstDescription(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new MstSequence(++sn, tabGeneral.address).colData);

            // Only one tab is registered, and it is the same object the columns were addressed to.
            configData.HfdList.Add(tabGeneral);

            return configData;
        }
        #endregion Design System Defined
    }
}
