/*
 * Builds a new two-row FTransFeaturesData on every call, so no layout is shared between callers.
 * Each column's position is the list's Count just before it is added, so positions start at 0 in
 * both the header group and the body grid. The default voucher series is "SO".
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The BOM barcode search window's layout (RGFBOMBodyBarcodeSearchUC, and the raw-material
    /// barcodes of issues to production): a product to add over a grid of the bin's barcodes with
    /// their attributes, available quantity and the quantity to take.
    /// </summary>
    public struct RGFBOMBodySearchPanelDesign
    {
        IFContextMenu _iContextMenu;

        /// <summary>
        /// The argument is cast with "as", so an object that is not an IFContextMenu leaves the
        /// field null instead of throwing.
        /// </summary>
        public RGFBOMBodySearchPanelDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetBOMSearchPanelCols()
        {
            var design = new FTransFeaturesData(0);
            design.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            design.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 80 });
            design.DefaultVS = "SO";
            HFD hfd = new HFD(0);
            hfd.GBName = "Search Panel";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.RequiredPopup = false;
            hfd.ColumnDefinitions = 0;
            hfd.RequiredValidation = false;
            hfd.GBRequired = false;
            // The positions here come out as 0, 1 and 2: add product (with true), autofill and
            // product name.
            design.HeaderColsList.Add(new FIAddProduct(design.HeaderColsList.Count(), hfd.address, true).colData);
            design.HeaderColsList.Add(new CYRARELAutoFill(design.HeaderColsList.Count(), hfd.address).colData);
            design.HeaderColsList.Add(new CYRARELAddProductName(design.HeaderColsList.Count(), hfd.address).colData);
            design.HfdList.Add(hfd);
            BFD bfd = new BFD(1);
            bfd.TabName = "Search Panel";
            bfd.address = FTabs.Body.ToString();
            // The grid has no filter row, shows a footer and sits in row 1, the 80% row.
            bfd.SetDonotShowFilterRow(1);
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 1;
            // The body positions run from 0 to 12: select 0, barcode 1, the nine attribute columns
            // 2 to 10 (each created with two true flags), available quantity 11 and the quantity
            // to take 12.
            bfd.bodyColsList.Add(new RGFBOMSelect(bfd.bodyColsList.Count(), bfd.address).colData);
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
            bfd.bodyColsList.Add(new RGFSPAvlQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new RGFSPLQty(bfd.bodyColsList.Count(), bfd.address).colData);
            design.BfdList.Add(bfd);
            return design;
        }
    }
}
