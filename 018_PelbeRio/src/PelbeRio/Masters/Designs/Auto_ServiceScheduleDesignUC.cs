/*
 * Adds two tabs of system-defined fields for service-schedule masters. A General tab at
 * FTabs.Header holds name, parent group, code and description. A Service Schedule tab at
 * FTabs.Details holds AutoMst_SchNoOfDays, AutoMst_SchNoOfKms, AutoMst_ServiceTypeId and
 * AutoMst_NextServicename. Both sets of columns go into the same HeaderColsList, and only their
 * address strings distinguish the two tabs. Each tab description is added to HfdList after its own
 * columns.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace PelbeRio.Masters.Designs
{
    public struct Auto_ServiceScheduleDesignUC
    {
        IFContextMenu _icontextMenu;
        public Auto_ServiceScheduleDesignUC(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(
            FMstFeaturesData configData, int masterTypeId)
        {
            #region Header Start
            var mstHFD = new MstHFD(0);
            mstHFD.RowDefinitions = 0;
            mstHFD.address = FTabs.Header.ToString();
            mstHFD.TabItemName = "General";
            mstHFD.HorizontalScrollBarVisibility = "Auto";
            mstHFD.VerticalScrollBarVisibility = "Disabled";
            mstHFD.SPMargin = new Thickness(5);
            mstHFD.WPOrientation = Orientation.Vertical;
            // p starts at 0 and is pre-incremented, so the header columns take positions 1 to 4.
            int p = 0;
            configData.HeaderColsList.Add(new FIMstName(++p, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++p, mstHFD.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++p, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++p, mstHFD.address).colData);
            configData.HfdList.Add(mstHFD);
            #endregion
            #region Detials

            // This tab is built with an object initializer, but its settings match the header tab
            // above except for address and tab name.
            var detailsHfd = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.Details.ToString(),
                TabItemName = "Service Schedule",
                WPOrientation = Orientation.Vertical,
                SPMargin = new Thickness(5),
                HorizontalScrollBarVisibility = "Auto",
                VerticalScrollBarVisibility = "Disabled"
            };

            // k restarts at 0, so the detail columns also take positions 1 to 4. Positions
            // therefore repeat across the two tabs and only identify a column together with its
            // address.
            int k = 0;

            configData.HeaderColsList.Add(new AutoMst_SchNoOfDays(++k, detailsHfd.address).colData);
            configData.HeaderColsList.Add(new AutoMst_SchNoOfKms(++k, detailsHfd.address).colData);
            configData.HeaderColsList.Add(new AutoMst_ServiceTypeId(++k, detailsHfd.address).colData);
            configData.HeaderColsList.Add(new AutoMst_NextServicename(++k, detailsHfd.address).colData);

            // Adding detailsHfd last makes HfdList hold the General tab first and the Service
            // Schedule tab second.
            configData.HfdList.Add(detailsHfd);

            #endregion
            return configData;
        }
    }
}
