/*
 * Builds the layout for a second, simpler transaction type. It uses the same pattern as the DLR
 * design: GetSystemDefinedColumns appends three row heights, two header strips, a products strip
 * at H2 and one B1 product grid to the given FTransFeaturesData, then returns it. Functionality
 * then produces the B1 stock-ledger entry only when that grid is present. The constructor supplies
 * the menu handler for the grid's menu items and the menu data for barcode types.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using TellaDex.Helpers;
using BelveRel.ERPTransactions;

namespace BelveRel.ERPTransactions
{
    public class ERPExcessDesignUC
    {
        /// <summary>
        /// Handler for the grid's menu items; null when the constructor's argument does not
        /// implement IFContextMenu.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;

        /// <summary>
        /// Menu data for barcode lookup in Functionality; the constructor's fallback keeps it from
        /// being null.
        /// </summary>
        LandevelMenuItemData _fmData;
        public ERPExcessDesignUC(object obj)
        {
            LandevelBaseTrans ftrans = obj as LandevelBaseTrans;
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            if (ftrans != null)
            {
                _fmData = ftrans.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Appends to configData and returns the same instance. The three row heights (20 + 15 +
        /// 65) total 100, and unlike the DLR design no column widths are added.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            configData.DefaultVS = "Ex";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 }); //Master
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 65 });

            //Master
            HFD hfd1 = new HFD(0);
            hfd1.address = FTabs.H0.ToString();

            int hfd1ColIndex = 0;
            // Without DocumentStatus, the master strip holds only ERPDoNotAppendQty, starting at
            // index 0.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(ref hfd1ColIndex, hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(ref hfd1ColIndex, hfd1.address).colData);



            //Header
            HFD hfd2 = new HFD(0);
            hfd2.GBName = "Header";
            hfd2.RowDefinitions = 0;
            hfd2.address = FTabs.Header.ToString();

            int hfdColIndex = 0;
            configData.HeaderColsList.Add(new FIDate(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FITime(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(ref hfdColIndex, hfd2.address).colData); //Branch
            configData.HeaderColsList.Add(new ERPLocation(ref hfdColIndex, hfd2.address).colData); //Location
            configData.HeaderColsList.Add(new ERPStorageBin(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(ref hfdColIndex, hfd2.address).colData);


            // Here the copy-voucher fields continue the Header counter after FIRemarks and use the
            // Header address. The DLR design instead places them in its products strip by list
            // count.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(ref hfdColIndex, hfd2.address).colData);

            //Products
            HFD hfd4 = new HFD(0);
            hfd4.GBName = "Products";
            // The products strip uses H2, the address the DLR design gives to its summary strip;
            // this design has no summary strip.
            hfd4.address = FTabs.H2.ToString();
            hfd4.RequiredValidation = false;
            hfd4.RowDefinitions = 1;

            int hfd4ColIndex = 0;
            // When the alias helper returns null it is left out, and the barcode column starts
            // from whatever index the helper leaves in hfd4ColIndex.
            var aliase = ERPTransHelper.AddProductAliasColumn(ref hfd4ColIndex, hfd4.address);
            if (aliase != null) configData.HeaderColsList.Add(aliase);
            configData.HeaderColsList.Add(new ERPProductOutBarcode(ref hfd4ColIndex, hfd4.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(ref hfd4ColIndex, hfd4.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(ref hfd4ColIndex, hfd4.address).colData);
            configData.HeaderColsList.Add(new FIWOPRate(ref hfd4ColIndex, hfd4.address).colData);
            configData.HeaderColsList.Add(new ERPOutAdd(ref hfd4ColIndex, hfd4.address).colData);

            // HfdList order here is H0, Header, then products.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd4);


            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();

            var custmodifyMenu = new CustomMenuItem(_icontextMenu, "Modify");
            custmodifyMenu.address = bfd.address;
            var DeleteMenu = new CustomMenuItem(_icontextMenu, "Delete");
            DeleteMenu.address = bfd.address;
            var deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bfd.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            bfd._menuItemsList = new CustomMenuItem[3];
            bfd._menuItemsList[0] = custmodifyMenu;
            bfd._menuItemsList[1] = DeleteMenu;
            bfd._menuItemsList[2] = deleteInvalidRows;

            int bColIndex = 0;
            // The grid uses two row definitions and, unlike the DLR grid, sets no ColSpan.
            bfd.RowDefinitions = 2;
            bfd.bodyColsList.Add(new FIProduct(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(ref bColIndex, bfd.address, false).colData);
           
             bfd.bodyColsList.Add(new FIRackReadOnly(ref bColIndex, bfd.address, true, false).colData);

            // The item attribute columns pass true, true here, where the DLR grid passes false,
            // true.
            bfd.bodyColsList.Add(new FIBrand(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(ref bColIndex, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(ref bColIndex, bfd.address, true, true).colData);

            // In this grid no pending, MRP, discount or tax columns come with quantity, rate and
            // gross.
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIQty(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIRate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGross(ref bColIndex, bfd.address).colData);

            bfd.bodyColsList.Add(new FIBarcodes(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(ref bColIndex, bfd.address).colData);
            configData.BfdList.Add(bfd);

            return configData;
        }


        /// <summary>
        /// Returns an empty list unless configData.BfdList already holds a grid. Otherwise it
        /// returns one entry whose tab-name fields all point at B1, the grid built above.
        /// </summary>
        internal List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> functionalitiesData = new List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                var gridTabFunclty = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);
                gridTabFunclty.address = FTabs.B1.ToString();

                var FTStockLedgerData = new FTransStockLedgerData(0);
                // When the constructor got no LandevelBaseTrans, this lookup receives the empty
                // fallback menu data.
                FTStockLedgerData.TransBarcodeType = new TellaDex.Helpers.TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                FTStockLedgerData.BinId = FCols.BinId.ToString();

                FTStockLedgerData.RackId = ERPTransCols.RackId.ToString();
                FTStockLedgerData.RackIdTabName = FTabs.B1.ToString();
                FTStockLedgerData.Key = FCols.MainUnitQty.ToString();
                FTStockLedgerData.BarcodeId = FCols.Barcode.ToString();
                FTStockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
                FTStockLedgerData.InputQty = FCols.MainUnitQty.ToString();
                FTStockLedgerData.InputQtyTabName = FTabs.B1.ToString();
                FTStockLedgerData.Rate = FCols.RATE.ToString();
                FTStockLedgerData.RateTabName = FTabs.B1.ToString();
                FTStockLedgerData.TabId = CalroVio.Enums.StockLedgerTabIds.GridTab.ToString();

                gridTabFunclty._screenLevelStockLedgerList.Add(FTStockLedgerData);

                functionalitiesData.Add(gridTabFunclty);
            }

            return functionalitiesData;
        }
    }

}
