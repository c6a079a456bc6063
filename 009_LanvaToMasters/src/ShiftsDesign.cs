/*
 * Adds the shift master's header fields to configData, namely name, parent group, code,
 * description, and from and to times. They all sit in one General tab, which is then registered in
 * HfdList.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using CalroVio.Enums;
using LanvaTo.Masters.MstColumns;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct ShiftsDesign
    {
        IFContextMenu _icontextMenu;
        public ShiftsDesign(IFContextMenu contextMenu)
        {
            this._icontextMenu = contextMenu;
        }

        /// <summary>
        /// masterTypeId is passed only to the parent group column. The prefix ++col gives positions
        /// 1 to 6, from name through to time.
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
            // The time range fields come after the common name, group, code and description
            // fields, at positions 5 and 6.
            configData.HeaderColsList.Add(new MstFromTime(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new MstToTime(++col, hfdMfb.address).colData);
            configData.HfdList.Add(hfdMfb);
            return configData;
        }
    }
}
