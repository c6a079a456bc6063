/*
 * Describes the size-set master screen. A General-address header tab captioned Inventory holds
 * name, parent group, code and description. It is followed by an Applicable Size grid of size and
 * quantity rows. The grid reuses the Rates tab address, asks for one default row and offers a
 * Delete menu item wired to the context menu passed to the constructor.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct ProductSizeSetsMstDesign
    {
        IFContextMenu _icontextMenu;
        public ProductSizeSetsMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD tabGeneral = new MstHFD(0);
            tabGeneral.RowDefinitions = 0;
            tabGeneral.address = FTabs.General.ToString();
            tabGeneral.TabItemName = "Inventory";
            tabGeneral.SPMargin = new Thickness(5);

            var sn = 0;

            configData.HeaderColsList.Add(new FIMstName(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++sn, tabGeneral.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++sn, tabGeneral.address).colData);

            configData.HfdList.Add(tabGeneral);

            //Bfd Applicable Size
            MstBFD bfdAppSize = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Applicable Size",
                address = FTabs.Rates.ToString(),
                RequiredDefaultRow = 1,
            };
            // If the struct was made with default(ProductSizeSetsMstDesign), the field is null and
            // this Delete item carries a null context menu.
            bfdAppSize._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });

            // The grid has its own counter, so size and quantity are numbered 1 and 2 whatever the
            // four header columns took.
            int pos = 0;
            bfdAppSize.bodyColsList.Add(new BFDSize(++pos, bfdAppSize.address).colData);
            bfdAppSize.bodyColsList.Add(new BFDQty(++pos, bfdAppSize.address).colData);

            configData.BfdList.Add(bfdAppSize);
            
            return configData;
        }
        #endregion Design System Defined
    }
}
