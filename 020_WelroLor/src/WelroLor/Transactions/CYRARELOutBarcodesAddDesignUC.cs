/*
 * Assembles the layout for a search panel as one FTransFeaturesData: two design rows, a header
 * section of product and barcode entry fields, and a detail grid of product attributes, quantities
 * and rate. Each column struct is built with the current count of the list it joins as its
 * position, so positions follow insertion order from zero. Moving, adding or removing an Add call
 * renumbers every column after it. Each section is added to the result only after its own column
 * list is filled.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System.Linq;
using FI_TransDesigner.Rules;

namespace WelroLor.Transactions
{
    public struct CYRARELOutBarcodesAddDesignUC
    {
        /// <summary>
        /// Holds the constructor argument cast with `as`, so it is null when the passed object does
        /// not implement IFContextMenu.
        /// </summary>
        IFContextMenu _iContextMenu;
        public CYRARELOutBarcodesAddDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetBOMSearchPanelCols()
        {
            var Td = new FTransFeaturesData(0);

            // Row 0 gets a height of 20 and row 1 a height of 80, so the second row is four times
            // as tall as the first.
            Td.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 20
            });

            Td.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 80
            });
            Td.DefaultVS = "SO";
            //BOM_____________________________________
            var tblHfd = new HFD(0);
            tblHfd.GBName = "Search Panel";
            tblHfd.address = FTabs.TabHead.ToString();
            tblHfd.RowDefinitions = 0;
            tblHfd.RequiredPopup = false;
            tblHfd.ColumnDefinitions = 0;
            tblHfd.RequiredValidation = false;
            tblHfd.GBRequired = false;

            // Header columns take positions 0 through 5 in this order: add product 0, product name
            // 1, barcodes 2, number of items 3, first-check quantity fill 4, top barcode rate fill
            // 5.
            Td.HeaderColsList.Add(new FIAddProduct(Td.HeaderColsList.Count(), tblHfd.address,true).colData);           
            Td.HeaderColsList.Add(new CYRARELAddProductName(Td.HeaderColsList.Count(), tblHfd.address).colData);

            Td.HeaderColsList.Add(new RGFHBarcodes(Td.HeaderColsList.Count(), tblHfd.address, false, false).colData);

            Td.HeaderColsList.Add(new CYRARELNoOfItems(Td.HeaderColsList.Count(), tblHfd.address).colData);
            Td.HeaderColsList.Add(new CYRARELQtyFillForFirstCheck(Td.HeaderColsList.Count(), tblHfd.address).colData);
            Td.HeaderColsList.Add(new CYRARELFillTopBarcodeRate(Td.HeaderColsList.Count(), tblHfd.address).colData);

            // Registers the header section only after all six of its columns have been added.
            Td.HfdList.Add(tblHfd);

            //BOM_____________________________________
            var tblBfd = new BFD(1);
            tblBfd.TabName = "Search Panel";
            tblBfd.address = FTabs.TabDetails.ToString();
            tblBfd.RequiredFooter = 1;
            tblBfd.RowDefinitions = 1;
            tblBfd.SetDonotShowFilterRow(1);
            // Detail columns take positions from 0 upward in the order added. The select column is
            // 0 and barcodes is 1, and the attribute columns from brand through design number take
            // 2 to 14.
            tblBfd.bodyColsList.Add(new RGFBOMSelect(tblBfd.bodyColsList.Count(), tblBfd.address).colData);
            tblBfd.bodyColsList.Add(new FIBarcodes(tblBfd.bodyColsList.Count(), tblBfd.address).colData);
            tblBfd.bodyColsList.Add(new FIBrand(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FICategory(tblBfd.bodyColsList.Count(), tblBfd.address,true,true).colData);
            tblBfd.bodyColsList.Add(new FISubCategory(tblBfd.bodyColsList.Count(), tblBfd.address,true,true).colData);
            tblBfd.bodyColsList.Add(new FIType(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FIColour(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FISize(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);            
            tblBfd.bodyColsList.Add(new FISubType(tblBfd.bodyColsList.Count(), tblBfd.address, true, true).colData);
            tblBfd.bodyColsList.Add(new FIFit(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FIFashion(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FIPattern(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FIPartNo(tblBfd.bodyColsList.Count(), tblBfd.address, true,true).colData);
            tblBfd.bodyColsList.Add(new FIStyleNo(tblBfd.bodyColsList.Count(), tblBfd.address,true, true).colData);
            tblBfd.bodyColsList.Add(new FIDesignNo(tblBfd.bodyColsList.Count(), tblBfd.address,true, true).colData);
            // The expiry date column takes position 15. IsHidden is set on this value before the
            // Add, so the entry that goes into the list carries the flag.
            var HiddenDate = new CYRARELExpiryDate(tblBfd.bodyColsList.Count(), tblBfd.address, true).colData;
            HiddenDate.IsHidden = true;
            tblBfd.bodyColsList.Add(HiddenDate);
            // The serial-number flag takes position 16, and the two quantity columns take 17 and
            // 18.
            tblBfd.bodyColsList.Add(new CYRARELIsSerialNoProduct(tblBfd.bodyColsList.Count(), tblBfd.address).colData);
            tblBfd.bodyColsList.Add(new RGFSPAvlQty(tblBfd.bodyColsList.Count(), tblBfd.address).colData);
            tblBfd.bodyColsList.Add(new RGFSPLQty(tblBfd.bodyColsList.Count(), tblBfd.address).colData);
            // The rate column is added last, at position 19.
            tblBfd.bodyColsList.Add(new CYRARELBarRate(tblBfd.bodyColsList.Count(), tblBfd.address).colData);


            Td.BfdList.Add(tblBfd);

            // The result holds one header section and one detail section, with no other sections
            // added.
            return Td;
        }
    }
}
