/*
 * Adds the system-defined header fields for service-executive masters. It creates one tab named
 * General, addressed as FTabs.Header, holding the name, parent group, code and description columns
 * in that order. The feature data passed in is appended to and then returned, so the caller keeps
 * working with the same object.
 */
using ZenviRex.MastersData;
using ZenviRex.Controls;
using System.Windows.Controls;
using System.Windows;
using CalroVio.Enums;
using ZenviRex.Helpers;

namespace PelbeRio.Masters
{
    public struct Auto_ServiceExecutivesDesignUC
    {
        IFContextMenu _icontextMenu;
        public Auto_ServiceExecutivesDesignUC(IFContextMenu contextMenu)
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
            // Pre-increment numbers the four columns 1, 2, 3 and 4, all under the Header address.
            // masterTypeId reaches only the parent-group column.
            int p = 0;
            configData.HeaderColsList.Add(new FIMstName(++p, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++p, mstHFD.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++p, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++p, mstHFD.address).colData);
            // The tab description is appended to HfdList only after its columns have been added to
            // HeaderColsList.
            configData.HfdList.Add(mstHFD);
            #endregion
            return configData;
        }
    }
}
