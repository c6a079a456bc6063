/*
 * Appends five General-tab header columns of a designation master form and one vertical tab layout
 * to the given configuration object, then returns that same object; the pre-incremented counter
 * numbers the columns 1 to 5, and masterTypeId reaches only the parent-group column.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    public struct DesignationDesign
    {
        IFContextMenu _icontextMenu;

        public DesignationDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD hfd = new MstHFD(0);

            hfd.RowDefinitions = 0;
            hfd.address = FTabs.Gen.ToString();
            hfd.TabItemName = "General";
            hfd.SPMargin = new Thickness(5);
            int ic = 0;

            hfd.WPOrientation = Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstName(++ic, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++ic, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++ic, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstBranchZone(++ic, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++ic, hfd.address).colData);
            // The tab layout is added after its columns, which already carry its address string.
            configData.HfdList.Add(hfd);

            return configData;
        }
    
    }
}
