/*
 * Adds the storage bin master's header fields to configData and registers one General tab that
 * holds them all. Besides the common name, parent group, code and description, it adds location,
 * branch and bin type.
 */
using ZenviRex.Controls;
using ZenviRex.MastersData;
using CalroVio.Enums;
using ZenviRex.Helpers;
using LanvaTo.Masters.MstColumns;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct StorageBinsMstDesign
    {
        IFContextMenu _icontextMenu;
        public StorageBinsMstDesign(IFContextMenu contextMenu)
        {
            this._icontextMenu = contextMenu;
        }

        /// <summary>
        /// The prefix ++col numbers the columns in order, so name gets 1, location 3, bin type 5
        /// and description 7. masterTypeId is passed only to the parent group column.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD hfdMfb = new MstHFD(0);
            hfdMfb.RowDefinitions = (int)FTabs.General;
            hfdMfb.address = FTabs.General.ToString();
            hfdMfb.TabItemName = "General";
            // Stacks the fields vertically. The shift, tax rate and voucher type designs do not
            // set this.
            hfdMfb.WPOrientation = Orientation.Vertical;
            hfdMfb.SPMargin = new Thickness(5);
            int col = 0;

            configData.HeaderColsList.Add(new FIMstName(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++col, hfdMfb.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstLocation(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new MstBranch(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new MstBinType(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++col, hfdMfb.address).colData);
            configData.HfdList.Add(hfdMfb);
            return configData;
        }
    }
}
