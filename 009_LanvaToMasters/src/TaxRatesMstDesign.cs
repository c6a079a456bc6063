/*
 * Adds the four common master fields (name, parent group, code and description) to configData's
 * header in one General tab and registers that tab. It returns the configData it was given.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using CalroVio.Enums;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct TaxRatesMstDesign
    {
        IFContextMenu _icontextMenu;
        public TaxRatesMstDesign(IFContextMenu contextMenu)
        {
            this._icontextMenu = contextMenu;
        }

        /// <summary>
        /// The prefix ++col gives positions 1 to 4. masterTypeId goes only to the parent group
        /// column, and the tab is added to HfdList after its columns.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD hfdMfb = new MstHFD(0);
            hfdMfb.RowDefinitions = (int)FTabs.General;
            hfdMfb.address = FTabs.General.ToString();
            hfdMfb.TabItemName = "General";
            hfdMfb.SPMargin = new Thickness(5);
            int col = 0;

            configData.HeaderColsList.Add(new FIMstName(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++col, hfdMfb.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++col, hfdMfb.address).colData);
            configData.HfdList.Add(hfdMfb);
            return configData;
        }
    }
}
