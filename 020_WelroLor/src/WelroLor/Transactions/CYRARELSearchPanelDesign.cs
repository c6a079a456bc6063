/*
 * Builds the layout description for a product search screen: a header group of filter fields and
 * action buttons, and a grid of product rows below it. GetSearchPanelCols fills one
 * FTransFeaturesData with two row definitions, one header group and one body grid. Columns are
 * added in display order with a running index, so each column's index matches its position in its
 * list. Some grid columns depend on LoginUserFeatures flags and on the menu item id, and the
 * context menu given to the constructor decides whether the grid gets a Delete item.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace WelroLor.Transactions
{
    public struct CYRARELSearchPanelDesign
    {
        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu, and also in a
        /// default-constructed struct; in both cases the grid gets no Delete menu item.
        /// </summary>
        IFContextMenu _iContextMenu;
        public CYRARELSearchPanelDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        /// <summary>
        /// menuitemid only changes the Qty column; every other column depends on the feature flags
        /// alone.
        /// </summary>
        public FTransFeaturesData GetSearchPanelCols(int menuitemid)
        {
            FTransFeaturesData t = new FTransFeaturesData();
            t.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            t.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            t.DefaultVS = "SO";
            HFD hd_1 = new HFD();
            hd_1.GBName = "Search Panel";
            hd_1.address = FTabs.Details.ToString();
            hd_1.RowDefinitions = 0;
            hd_1.RequiredPopup = false;
            hd_1.ColumnDefinitions = 0;
            hd_1.RequiredValidation = false;

            // Starting from the list's current count keeps indexes contiguous, and i++ after each
            // add makes the index equal the position: on an empty list FIAddProduct gets 0,
            // FIPartNo 12 and FillQty 15.
            int i = t.HeaderColsList.Count();
            t.HeaderColsList.Add(new FIAddProduct(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FProductBarcode(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIBrand(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FICategory(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FISubCategory(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIType(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIColour(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FISize(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FISubType(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIFit(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIFashion(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIPattern(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new FIPartNo(i, hd_1.address).colData); i++;

            t.HeaderColsList.Add(new Find(i, hd_1.address).colData); i++;
            t.HeaderColsList.Add(new Refresh(i, hd_1.address).colData); i++;

            t.HeaderColsList.Add(new FillQty(i, hd_1.address).colData); i++;

            // The group is added after its columns; they are tied to it by the shared address
            // string, not by reference.
            t.HfdList.Add(hd_1);

            int j = 0;

            BFD bd_1 = new BFD(1);
            bd_1.TabName = "Search Panel";
            // The grid uses the Filter tab address while the header uses Details, so each body
            // column below is built with bd_1.address to attach it to the grid.
            bd_1.address = FTabs.Filter.ToString();

            bd_1.SetDonotShowFilterRow(1);

            bd_1.RequiredFooter = 1;
            bd_1.RowDefinitions = 1;

            // When no context menu is present, _menuItemsList is left as BFD initialises it.
            if (_iContextMenu != null)
            {
                CustomMenuItem cmi1 = new CustomMenuItem(_iContextMenu, "Delete");
                cmi1.address = bd_1.address;

                bd_1._menuItemsList = new CustomMenuItem[]
                {
                    cmi1,
                };
            }

            // The body index restarts from the grid's own column count and is independent of the
            // header index i.
            j = bd_1.bodyColsList.Count;
            bd_1.bodyColsList.Add(new CYRARELSelect(j, bd_1.address).colData); j++;
            bd_1.bodyColsList.Add(new FIProduct(j, bd_1.address).colData); j++;

            bd_1.bodyColsList.Add(new FIBarcodes(j, bd_1.address).colData); j++;

            bd_1.bodyColsList.Add(new FIBrand(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FICategory(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FISubCategory(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIType(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIColour(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FISize(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FISubType(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIFit(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIFashion(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIPattern(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIPartNo(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIStyleNo(j, bd_1.address, true).colData); j++;
            bd_1.bodyColsList.Add(new FIDesignNo(j, bd_1.address, true).colData); j++;

            // A skipped optional column leaves j unchanged, so later columns shift down: RGFPRate
            // gets 17 with expiry dates enabled and 16 without.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bd_1.bodyColsList.Add(new CYRARELExpiryDate(j, bd_1.address).colData); j++;
            }

            bd_1.bodyColsList.Add(new RGFPRate(j, bd_1.address).colData); j++;

            bd_1.bodyColsList.Add(new CYRARELDiscRate(j, bd_1.address).colData); j++;
            bd_1.bodyColsList.Add(new CYRARELDisc(j, bd_1.address).colData); j++;

            bd_1.bodyColsList.Add(new RGFMRP(j, bd_1.address).colData); j++;
            bd_1.bodyColsList.Add(new RGFRSP(j, bd_1.address).colData); j++;
            bd_1.bodyColsList.Add(new RGFRSPDiscRate(j, bd_1.address).colData); j++;

            if (LoginUserFeatures.EnableWSP)
            {
                bd_1.bodyColsList.Add(new RGFWSP(j, bd_1.address, true).colData); j++;
            }
            if (LoginUserFeatures.EnableOSP)
            {
                bd_1.bodyColsList.Add(new RGFOSP(j, bd_1.address, true).colData); j++;
            }
            // Token support adds two columns, so it shifts every later index by two.
            if (LoginUserFeatures.EnableToken)
            {
                bd_1.bodyColsList.Add(new CYRARELTokenRate(j, bd_1.address).colData); j++;
                bd_1.bodyColsList.Add(new CYRARELTokenAmt(j, bd_1.address).colData); j++;
            }

            bd_1.bodyColsList.Add(new RGFSPAvlQty(j, bd_1.address).colData); j++;

            // Held in a variable so it can be adjusted before it is added to the grid.
            var colPropFIQty = new FIQty(j, bd_1.address).colData;
            // The menu id is compared with the integer value of the PrintCodeMaker enum member;
            // only that screen gets a fresh CommonMstData on the Qty column.
            if (menuitemid.Equals(Convert.ToInt32(MenuItemId.PrintCodeMaker)))
                colPropFIQty.CommonMst = new CommonMstData();

            // Qty is always last: its index is 23 with every flag off and 28 with all four flags
            // on.
            bd_1.bodyColsList.Add(colPropFIQty); j++;

            t.BfdList.Add(bd_1);

            return t;
        }
    }
}
