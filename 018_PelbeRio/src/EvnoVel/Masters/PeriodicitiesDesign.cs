/*
 * Builds the periodicities master's header layout: one vertical General tab at Tab0 with six
 * columns. The four common ones come first, followed by PRMstBaseUnit and PRMstBaseQty. Positions
 * follow the order of addition. The tab descriptor is appended last, and configData is returned.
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
    public struct PeriodicitiesDesign
    {
        /// <summary>
        /// This field is stored by the constructor and not read by GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        public PeriodicitiesDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var hfd = new MstHFD
            {
                RowDefinitions=0,
                address = FTabs.Tab0.ToString(),
                TabItemName = "General",
                SPMargin = new Thickness(5),
            };
            // Positions run Name 1, ParentGroup 2, Code 3, Description 4, BaseUnit 5, BaseQty 6.
            int position = 0;
            hfd.WPOrientation= Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstName(++position, hfd.address).colData);
            // masterTypeId reaches only the parent group column.
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstBaseUnit(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstBaseQty(++position, hfd.address).colData);
            // The descriptor is added after its columns, which share its Tab0 address string.
            configData.HfdList.Add(hfd);
            return configData;
        }

    }
}
