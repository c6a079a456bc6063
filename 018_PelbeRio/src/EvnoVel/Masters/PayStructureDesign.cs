/*
 * Describes the pay structure master as a General header tab plus a body grid. The four common
 * header columns go to HeaderColsList at Tab0. One MstBFD at Tab16 then goes to BfdList, holding
 * two columns: pay component and DisacleCalc. The context menu given at construction is attached
 * to the grid's Delete entry.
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
    public struct PayStructureDesign
    {
        IFContextMenu _icontextMenu;
        public PayStructureDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var hfd = new MstHFD
            {
                RowDefinitions = 1,
                address = FTabs.Tab0.ToString(),
                TabItemName = "General",
                SPMargin = new Thickness(5),
            };

            // Header columns take positions 1 to 4. The body columns use a separate counter, so
            // they also start at 1.
            int position1 = 0;
            hfd.WPOrientation = Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstName(++position1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++position1, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position1, hfd.address).colData);
            configData.HfdList.Add(hfd);

            // The grid descriptor spans two columns and uses TabName, where the header descriptor
            // uses TabItemName.
            var bfd = new MstBFD
            {
                RowDefinitions = 0,
                ColSpan = 2,
                TabName = "Pay Structure",
                address = FTabs.Tab16.ToString(),
                _customMenuItemsList =
                {
                    new CustomSettings()
                    {
                        // The Delete item is added by a nested collection initializer without new.
                        // That calls Add on the list MstBFD already holds, so the list must
                        // already exist. The item receives the stored context menu, which is null
                        // when the caller's control was not an IFContextMenu.
                        Header="Delete",
                        _ifContextmenu=_icontextMenu
                    }
                },
                RequiredDefaultRow = 1,
            };
            // Body positions are PayComponent 1 and DisacleCalc 2.
            int position = 0;
            bfd.bodyColsList.Add(new PRBfdPayComponent(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new PRBfdDisacleCalc(++position, bfd.address).colData);

            // Among the designs shown, only this one adds to BfdList.
            configData.BfdList.Add(bfd);

            return configData;
        }

    }
}
