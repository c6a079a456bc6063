/*
 * Fills a master's configuration with its system-defined columns. It creates a single vertical
 * General tab layout, places four header columns on it, then appends the layout and returns the
 * same configuration object.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Helpers;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Designs
{
    public struct FIBaseMstUCDesign
    {
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int typeId)
        {
            MstHFD hfd_General = new MstHFD() { RowDefinitions = 0, ColumnDefinitions = 1, address = FTabs.General.ToString(), TabItemName = "General",WPOrientation = Orientation.Vertical,SPMargin = new Thickness(5,5,5,5) };
            int id = 0;
            // Pre-increment numbers the columns 1 to 4 in insertion order.
            configData.HeaderColsList.Add(new FIMstName(++id, hfd_General.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++id, hfd_General.address, typeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++id, hfd_General.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++id, hfd_General.address).colData);
            configData.HfdList.Add(hfd_General);
            return configData;
        }
    }
}
