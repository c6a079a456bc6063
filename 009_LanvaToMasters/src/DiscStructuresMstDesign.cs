/*
 * Builds the layout for a discount structures master: a General header tab with five columns plus
 * two grid tabs built as MstBFD. Grid columns go into each grid's own bodyColsList, not into
 * HeaderColsList, and the grids are added to BfdList instead of HfdList. Each grid gets a Delete
 * custom menu item that refers to the IFContextMenu given to the constructor. The second grid,
 * captioned Combo, is created with IsHidden set. configData is filled in place and returned.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace LanvaTo.Masters
{
    public struct DiscStructuresMstDesign
    {
        IFContextMenu _icontextMenu;

        public DiscStructuresMstDesign(IFContextMenu contextMenu)
        {
            // The stored context menu is what GetSystemDefinedColumns attaches to each grid's
            // Delete item.
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var mh = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.tabGeneral.ToString(),
                TabItemName = "General",
                SPMargin = new System.Windows.Thickness(5)
            };
            // Header columns are numbered 1 to 5, with MstQtyBase last at 5. Unlike several other
            // masters, there is no voucher series column.
            int s = 0;
            configData.HeaderColsList.Add(new FIMstName(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address,masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstQtyBase(++s, mh.address).colData);
            configData.HfdList.Add(mh);

            // The first grid sits under the tbcMstBody1 address. Its body columns are tagged with
            // bfdMh.address so they belong to it.
            var bfdMh = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Disc Structure",
                address = FTabs.tbcMstBody1.ToString(),
                RequiredDefaultRow = 1
            };
            // Each grid gets its own CustomSettings instance, and both refer to the same context
            // menu.
            bfdMh._customMenuItemsList.Add(new CustomSettings
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            // The first grid's counter numbers its six columns 1 to 6, from effective date to
            // discount per quantity.
            int s1 = 0;
            bfdMh.bodyColsList.Add(new BFDDiscEffectiveFrom(++s1, bfdMh.address).colData);
            bfdMh.bodyColsList.Add(new BFDProducts1(++s1, bfdMh.address).colData);
            bfdMh.bodyColsList.Add(new BFDDQty(++s1, bfdMh.address).colData);
            bfdMh.bodyColsList.Add(new BFDDiscRate(++s1, bfdMh.address).colData);
            bfdMh.bodyColsList.Add(new BFDAddlDiscRate(++s1, bfdMh.address).colData);
            bfdMh.bodyColsList.Add(new BFDDiscPerQty(++s1, bfdMh.address).colData);
            configData.BfdList.Add(bfdMh);

            // The hidden Combo grid uses the tabComboBFD address and its own counter s2, so its
            // three columns are numbered 1 to 3 independently of the first grid.
            var bfdMh1 = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                IsHidden=true,
                TabName = "Combo",
                address = FTabs.tabComboBFD.ToString(),
                RequiredDefaultRow = 1
            };
            bfdMh1._customMenuItemsList.Add(new CustomSettings
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            int s2 = 0;
            bfdMh1.bodyColsList.Add(new BFDDiscEffectiveFromCombo(++s2, bfdMh1.address).colData);
            bfdMh1.bodyColsList.Add(new BFDProducts(++s2, bfdMh1.address).colData);
            bfdMh1.bodyColsList.Add(new BFDDiscRateCombo(++s2, bfdMh1.address).colData);
            // Both grids are added to BfdList in order, Disc Structure before Combo, and then the
            // same configData is returned.
            configData.BfdList.Add(bfdMh1);
            return configData;
        }
    }
}
