/*
 * Describes the transporter master form as one header tab titled "Inventory", laid out vertically.
 * The tab holds the common name, parent group, code and description fields plus a GST column. No
 * body grid is added, so the form has header fields only.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters.MstDesigns
{
    public struct TransportersMstDesign
    {
        private IFContextMenu _icontextMenu;

        public TransportersMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            //Header Tab1 Columns
            MstHFD mstHfd1 = new MstHFD(0) { RowDefinitions = 0, address = FTabs.Tab1.ToString(), TabItemName = "Inventory", WPOrientation = Orientation.Vertical, SPMargin = new Thickness(5) };
            int colPos1 = 0;
            configData.HeaderColsList.Add(new FIMstName(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++colPos1, mstHfd1.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++colPos1, mstHfd1.address).colData);
            // The third argument, true, is passed through to MstGST; its meaning lies in that
            // type.
            configData.HeaderColsList.Add(new MstGST(++colPos1, mstHfd1.address, true).colData);

            configData.HfdList.Add(mstHfd1);

            return configData;
        }
    }
}
