/*
 * Builds the layout for a bill-of-materials search panel as one FTransFeaturesData with a short
 * header row and a taller body row. GetBOMSearchPanelCols fills a header group with three
 * product-entry columns and a body grid with fourteen item columns, tags each column with its
 * group's address string, and returns the result. The struct keeps only the context-menu reference
 * passed to its constructor.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    public struct ERPBOMBodySearchPanelDesign
    {
        IFContextMenu _iContextMenu;

        /// <summary>
        /// The as cast leaves the field null instead of throwing when the argument is not an
        /// IFContextMenu.
        /// </summary>
        public ERPBOMBodySearchPanelDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetBOMSearchPanelCols()
        {
            var finaldesign = new FTransFeaturesData(0);
            // Row 0 is 20 high and row 1 is 80 high. The header group below sets RowDefinitions to
            // 0 and the body group sets it to 1, matching these Row values.
            finaldesign.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            finaldesign.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 80 });
            finaldesign.DefaultVS = "SO";
            HFD hfd = new HFD(0);
            hfd.GBName = "Search Panel";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.RequiredPopup = false;
            hfd.ColumnDefinitions = 0;
            hfd.RequiredValidation = false;
            hfd.GBRequired = false;
            // Each column takes the list's current Count as its index, so the three header columns
            // get 0, 1 and 2 in the order added. Reordering these lines renumbers them.
            finaldesign.HeaderColsList.Add(new FIAddProduct(finaldesign.HeaderColsList.Count(), hfd.address, true).colData);
            finaldesign.HeaderColsList.Add(new ERPAutoFill(finaldesign.HeaderColsList.Count(), hfd.address).colData);
            finaldesign.HeaderColsList.Add(new AddProductName(finaldesign.HeaderColsList.Count(), hfd.address).colData);
            finaldesign.HfdList.Add(hfd);
            BFD bfd = new BFD(1);
            bfd.TabName = "Search Panel";
            bfd.address = FTabs.Body.ToString();
            bfd.SetDonotShowFilterRow(1);
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 1;
            // Body columns are numbered the same way, from 0 for ERPSelect to 13 for ERPSPLQty.
            bfd.bodyColsList.Add(new ERPSelect(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new WOPRack(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIBrand(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(bfd.bodyColsList.Count(), bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new ERPSPAvlQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new ERPSPLQty(bfd.bodyColsList.Count(), bfd.address).colData);
            // Each group is added once, so HfdList and BfdList each gain one entry.
            finaldesign.BfdList.Add(bfd);
            return finaldesign;
        }
    }
}
