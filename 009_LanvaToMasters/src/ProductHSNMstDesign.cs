/*
 * Describes the HSN master screen as one General header tab plus a Taxes grid. The header tab is
 * laid out vertically with horizontal scrolling and holds an HSN search column, name, parent
 * group, code and description, each given width 200. The Taxes grid, with a Delete menu item bound
 * to the context menu given to the constructor, holds tax-type, tax-class and tax-rate columns. It
 * is added only when products are not set to carry their own taxes; the product design adds the
 * same grid under the opposite condition.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct ProductHSNMstDesign
    {
        IFContextMenu _icontextMenu;
        public ProductHSNMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var sn = 0;
            /*-Tabs-*/
            #region HSN Code Mst

            var _HfdList = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.General.ToString(),
                TabItemName = "General",
                WPOrientation = Orientation.Vertical,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto.ToString(),
                VerticalScrollBarVisibility = ScrollBarVisibility.Disabled.ToString(),
                SPMargin = new Thickness(5)
            };

            // Numbering on this tab runs from 1 for the HSN search through 5 for the description.
            configData.HeaderColsList.Add(new HSNSearch(++sn, _HfdList.address, width: 200).colData);
            FMstColumnPropertiesData colFIMstName = new FIMstName(++sn, _HfdList.address).colData;
            colFIMstName.Width = 200;
            configData.HeaderColsList.Add(colFIMstName);
            FMstColumnPropertiesData colFIMstParentGroup = new FIMstParentGroup(++sn, _HfdList.address, masterTypeId).colData;
            colFIMstParentGroup.Width = 200;
            configData.HeaderColsList.Add(colFIMstParentGroup);
            FMstColumnPropertiesData colPCode = new PCode(++sn, _HfdList.address).colData;
            configData.HeaderColsList.Add(colPCode);
            colPCode.Width = 200;
            FMstColumnPropertiesData colFIMstDescription = new FIMstDescription(++sn, _HfdList.address).colData;
            configData.HeaderColsList.Add(colFIMstDescription);
            colFIMstDescription.Width = 200;
            #endregion

            /*-Tabs-*/
            //Bfd Taxes
            MstBFD _taxesBfd = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Taxes",
                address = FTabs.Taxes.ToString(),
            };
            // The Delete item carries the stored context menu, which stays null if the struct was
            // created with default instead of this constructor.
            _taxesBfd._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
            _taxesBfd.RequiredDefaultRow = 1;

            // Grid columns are numbered apart from the header, so the counter restarts and the
            // three tax columns get 1 to 3.
            sn = 0;
            //-----
             _taxesBfd.bodyColsList.Add(new PTaxesEFD(++sn, _taxesBfd.address).colData);
            _taxesBfd.bodyColsList.Add(new PBFDTaxClass(++sn, _taxesBfd.address).colData);
            _taxesBfd.bodyColsList.Add(new PBFDTaxRate(++sn, _taxesBfd.address).colData);
            //-----

            configData.HfdList.Add(_HfdList);

            if (!LoginUserOptions.EnableProductWiseTaxesInsteadOfHSN)
            {
                configData.BfdList.Add(_taxesBfd);
            }
            return configData;
        }
        #endregion Design System Defined

    }
}
