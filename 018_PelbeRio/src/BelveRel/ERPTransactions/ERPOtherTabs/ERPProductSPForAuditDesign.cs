/*
 * Describes a product search panel as data. The header section holds filter fields and action
 * buttons at keys 0 to 11. One body grid at the ERPProductBarcode address lists candidate
 * barcodes, with select, product, barcode, system quantity and quantity columns. A Delete
 * context-menu entry is attached only when the struct was built with an object implementing
 * IFContextMenu. The parameterless form of the struct leaves that field null and yields the grid
 * without the menu.
 */
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace BelveRel.ERPTransactions.ERPOtherTabs
{
    public struct ERPProductSPForAuditDesign
    {
        FI_TransDesigner.Rules.IFContextMenu _iContextMenu;
        public ERPProductSPForAuditDesign(object iContextMenu)
        {
            // Null when the object does not implement IFContextMenu, which suppresses the Delete
            // entry below.
            _iContextMenu = iContextMenu as FI_TransDesigner.Rules.IFContextMenu;
        }
        public FTransFeaturesData GetSearchPanelCols()
        {
            // Two design rows, of heights 30 and 70, place the header above the grid.
            FTransFeaturesData header = new FTransFeaturesData(0);
            header.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 30 });
            header.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 70 });

            header.DefaultVS = "SO";
            HFD hfd = new HFD(0);//Tabkey
            hfd.GBName = "Search Panel";
            // Every header column below is placed at this Info address.
            hfd.address = FTabs.Info.ToString();
            hfd.RowDefinitions = 0;
            hfd.RequiredPopup = false;
            hfd.ColumnDefinitions = 0;
            hfd.RequiredValidation = false;
            //Column-0
            //Key-0
            header.HeaderColsList.Add(new TellaDex.Helpers.FIAddProduct(header.HeaderColsList.Count(), hfd.address, true).colData);
            //Key-1
            header.HeaderColsList.Add(new ERPProductBarcode(header.HeaderColsList.Count(), hfd.address, true).colData);
            //Key-2
            header.HeaderColsList.Add(new TellaDex.Helpers.FIBrand(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key-3
            header.HeaderColsList.Add(new TellaDex.Helpers.FICategory(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key-4
            header.HeaderColsList.Add(new TellaDex.Helpers.FISubCategory(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key-5
            header.HeaderColsList.Add(new TellaDex.Helpers.FIType(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key-6
            header.HeaderColsList.Add(new TellaDex.Helpers.FIColour(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key-7
            header.HeaderColsList.Add(new TellaDex.Helpers.FISize(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key-8
            header.HeaderColsList.Add(new TellaDex.Helpers.FIPartNo(header.HeaderColsList.Count(), hfd.address, false, true).colData);
            //Key9 
            header.HeaderColsList.Add(new Find(header.HeaderColsList.Count(), hfd.address, true).colData);
            //Key10
            header.HeaderColsList.Add(new Refresh(header.HeaderColsList.Count(), hfd.address, true).colData);
            //Key11>>
            header.HeaderColsList.Add(new FillQty(header.HeaderColsList.Count(), hfd.address, true).colData);

            // Each column above took the header count at its Add as its key, from product at 0 to
            // Find, Refresh and FillQty at 9 to 11. Moving one Add line renumbers every key after
            // it.
            header.HfdList.Add(hfd);
            BFD bfd = new BFD(1);
            bfd.TabName = "Search Panel";
            // The window code looks this grid up by the ERPProductBarcode address, so both sides
            // must use the same value.
            bfd.address = FTabs.ERPProductBarcode.ToString();
            // This grid shows a footer row and has its filter row switched off.
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 1;
            bfd.SetDonotShowFilterRow(1);
            // Skipped when no context-menu owner was given, for example when the design is built
            // with the parameterless struct.
            if (_iContextMenu != null)
            {
                // The Delete item holds the context-menu owner and is tagged with this grid's
                // address.
                var delete = new FI_TransDesigner.Helpers.CustomMenuItem(_iContextMenu, CalroVio.Enums.FMessages.Delete.ToString()) //"Delete"
                {
                    address = bfd.address
                };
                bfd._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { delete };
            }
            //key-0
            bfd.bodyColsList.Add(new ERPSelect(bfd.bodyColsList.Count(), bfd.address).colData);
            //Key-1
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProduct(bfd.bodyColsList.Count(), bfd.address).colData);
            //Key-2
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBarcodes(bfd.bodyColsList.Count(), bfd.address).colData);
            //Key-3
            bfd.bodyColsList.Add(new ERPWinSystemQty(bfd.bodyColsList.Count(), bfd.address).colData);
            //Key-4
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIQty(bfd.bodyColsList.Count(), bfd.address).colData);
            ////To Bind Grid
            header.BfdList.Add(bfd);
            // Body columns also take count-based keys, 0 to 4, in the order added.
            return header;
        }
    }
}
