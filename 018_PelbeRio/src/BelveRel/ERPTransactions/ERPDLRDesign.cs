/*
 * Builds the screen layout and stock settings for one transaction type. GetSystemDefinedColumns
 * fills a caller-supplied FTransFeaturesData with row heights and column widths, header columns in
 * four HFD strips (H0, H1 products, Header, H2 summary) and one product grid at B1, then returns
 * that same object. Functionality then checks the filled object and, when a grid exists, returns
 * one stock-ledger entry that names the B1 grid's quantity, barcode, bin, rack and rate columns.
 * The constructor supplies the context-menu handler used for the grid's menu items and the menu
 * data used for barcode types, so GetSystemDefinedColumns must run before Functionality on the
 * same configData.
 */
using CalroVio;
using CalroVio.Enums;
using ZenviRex;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    public class ERPDLRDesign
    {
        /// <summary>
        /// Handler given to each grid menu item; null when the constructor's argument does not
        /// implement IFContextMenu.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;

        /// <summary>
        /// Menu data that Functionality uses to look up barcode types; the constructor always sets
        /// it, so it is never null.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// The two as-casts are independent, so obj can supply the menu handler, the menu data,
        /// both or neither.
        /// </summary>
        public ERPDLRDesign(object obj)
        {
            LandevelBaseTrans ftrans = obj as LandevelBaseTrans;
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            if (ftrans != null)
            {
                _fmData = ftrans.FMData;
            }
            else
            {
                // Fallback for when obj is not a LandevelBaseTrans, including when obj is null, so
                // Functionality never passes null menu data on.
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Appends to configData's lists and returns the same instance, so each call adds its
        /// entries again. Within a strip the order of the Add calls matters, because one running
        /// index is passed by ref from each helper to the next.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            configData.DefaultVS = "DLR";
            // The two row heights (35 + 65) and the three column widths (28 + 44 + 28) each total
            // 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 }); //Master
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 28 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 44 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 28 });

            //Master
            HFD hfd1 = new HFD(0);
            hfd1.address = FTabs.H0.ToString();


            // Running index for the H0 strip. It is passed by ref, so whatever position one helper
            // leaves in it carries into the next call.
            int HColIndex = 0;
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillsAdjustment(ref HColIndex, hfd1.address).colData);
            configData.HeaderColsList.Add(new ERPSearchPanel(ref HColIndex, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(ref HColIndex, hfd1.address).colData);
            // When DocumentStatus is false, the attachment column is skipped and ERPDoNotAppendQty
            // takes the index it would have used.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(ref HColIndex, hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(ref HColIndex, hfd1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(ref HColIndex, hfd1.address).colData);


            //Products grid
            HFD hfd4 = new HFD(0);
            hfd4.GBName = "Products";
            hfd4.address = FTabs.H1.ToString();
            hfd4.RequiredValidation = false;
            hfd4.RowDefinitions = 0;

            int hfd4ColIndex = 0;
            // The alias helper can return null and is then left out. It still takes hfd4ColIndex
            // by ref, so the barcode column starts from whatever index the alias helper leaves.
            var aliase = ERPTransHelper.AddProductAliasColumn(ref hfd4ColIndex, hfd4.address);
            if (aliase != null) configData.HeaderColsList.Add(aliase);
            configData.HeaderColsList.Add(new ERPProductOutBarcode(ref hfd4ColIndex, hfd4.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(ref hfd4ColIndex, hfd4.address).colData);
                       
            configData.HeaderColsList.Add(new FHQty(ref hfd4ColIndex, hfd4.address).colData);

            configData.HeaderColsList.Add(new FHeaderRate(ref hfd4ColIndex, hfd4.address).colData);
            configData.HeaderColsList.Add(new ERPOutAdd(ref hfd4ColIndex, hfd4.address).colData);

            //Header
            HFD hfd2 = new HFD(0);
            hfd2.GBName = "Header";
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 1;
            hfd2.address = FTabs.Header.ToString();

            // The Header strip has its own counter, so its fields start from 0 regardless of how
            // many H0 and H1 columns came before.
            int hfdColIndex = 0;
            configData.HeaderColsList.Add(new FIDate(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FITime(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(ref hfdColIndex, hfd2.address).colData); //Branch
            configData.HeaderColsList.Add(new ERPLocation(ref hfdColIndex, hfd2.address).colData); //Location
            configData.HeaderColsList.Add(new ERPStorageBin(ref hfdColIndex, hfd2.address).colData);
            // The customer type group is cast to MstTypeGroups and then to int. The contra account
            // below does the same with the purchase-account group and also gets the caption "Sales
            // A/C".
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(ref hfdColIndex, hfd2.address, true, Convert.ToInt32((MstTypeGroups)FTypeGroup.Customer)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(ref hfdColIndex, hfd2.address, true, "Sales A/C", Convert.ToInt32((MstTypeGroups)FTypeGroup.PurchaseAccount)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTInAccount(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTInAccount(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTInAccount(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPReason(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPComments(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustomerId(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustName(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustMobileNo(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress1(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress2(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustAddress3(ref hfdColIndex, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPCustGSTN(ref hfdColIndex, hfd2.address).colData);


            // These two are placed by the current count of HeaderColsList rather than by a running
            // column index, and they take the products strip address, so they belong to the products
            // strip and not to the header, even though they are added after the header fields.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(configData.HeaderColsList.Count(), hfd4.address).colData);
            // Adding FCopyVNo has already grown the list, so this field gets one more. For
            // example, if the list held 40 entries before FCopyVNo was added, FCopyVNo gets 40 and
            // FCopyVNoFill gets 41. Neither call advances hfd4ColIndex.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(configData.HeaderColsList.Count(), hfd4.address).colData);

            //SUMMARY
            HFD hfd3 = new HFD(0);
            hfd3.RowDefinitions = 0;
            hfd3.ColumnDefinitions = 2;
            hfd3.GBName = "Summary";
            hfd3.address = FTabs.H2.ToString();

            // The summary fields use their own counter and the H2 address. The strip has two
            // column definitions, where the Header strip has one.
            int colIndex = 0;
            configData.HeaderColsList.Add(new FIAdjusted(ref colIndex, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(ref colIndex, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(ref colIndex, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(ref colIndex, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(ref colIndex, hfd3.address).colData);

            // HfdList order is H0, H1, Header, then Summary, which is not the order in which their
            // columns were added to HeaderColsList. Each column carries the address of its own
            // strip.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd4);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);

            // This is the single product grid at B1. Functionality writes its stock-ledger
            // settings against this same B1 address.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();

            // All three menu items share the grid address and the handler from the constructor,
            // which may be null. Only the third item gets a display header here.
            var custmodifyMenu = new CustomMenuItem(_icontextMenu, "Modify");
            custmodifyMenu.address = bfd.address;
            var DeleteMenu = new CustomMenuItem(_icontextMenu, "Delete");
            DeleteMenu.address = bfd.address;
            var deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bfd.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            // The array is sized for exactly these three entries; adding a menu item means growing
            // it.
            bfd._menuItemsList = new CustomMenuItem[3];
            bfd._menuItemsList[0] = custmodifyMenu;
            bfd._menuItemsList[1] = DeleteMenu;
            bfd._menuItemsList[2] = deleteInvalidRows;

            // One row definition spanning all three layout columns defined in DesignList.
            bfd.RowDefinitions = 1;
            bfd.ColSpan = 3;

            // The grid's columns get their own counter from 0, independent of every header strip.
            int bColIndex = 0;
            bfd.bodyColsList.Add(new FIProduct(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(ref bColIndex, bfd.address, false).colData);

            bfd.bodyColsList.Add(new FIRackReadOnly(ref bColIndex, bfd.address, true, false).colData);

            bfd.bodyColsList.Add(new FIBrand(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FICategory(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FIType(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FIColour(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FISize(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(ref bColIndex, bfd.address, false, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(ref bColIndex, bfd.address, false, true).colData);
            // These pending-document columns sit between the item attributes and quantity; the
            // Excess design's grid has none of them.
            bfd.bodyColsList.Add(new FPendingVNo(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(ref bColIndex, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FIQty(ref bColIndex, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FIRate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGross(ref bColIndex, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FIMRP(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(ref bColIndex, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIDisc(ref bColIndex, bfd.address).colData);
            // These two helpers take the index by value, so the post-increment advances the
            // counter here. With the counter at n, FIAddlDiscRate gets n, FIAddlDisc gets n+1, and
            // FIGMD continues from n+2.
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIAddlDiscRate(bColIndex++, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIAddlDisc(bColIndex++, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGMD(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIAV(ref bColIndex, bfd.address).colData);

            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGST(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGST(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGST(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINet(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(ref bColIndex, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(ref bColIndex, bfd.address).colData);
            
            configData.BfdList.Add(bfd);

            return configData;
        }


        /// <summary>
        /// Returns an empty list unless configData.BfdList already holds a grid, as it does after
        /// GetSystemDefinedColumns. The list's count is the only thing read from configData.
        /// </summary>
        internal List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> functionalitiesData = new List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                var gridTabFunclty = new FI_TransDesigner.TransData.ScreenLevelFunctionalityData(0);
                // Key and InputQty both name MainUnitQty, and every tab-name field points at B1.
                // Changing the grid's address in GetSystemDefinedColumns means changing these
                // fields too.
                var FTStockLedgerData = new FTransStockLedgerData(0);
                // Barcode types come from _fmData, which is an empty LandevelMenuItemData when the
                // constructor was not given a LandevelBaseTrans.
                FTStockLedgerData.TransBarcodeType = new TellaDex.Helpers.TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                FTStockLedgerData.BinId = FCols.BinId.ToString();
                FTStockLedgerData.Key = FCols.MainUnitQty.ToString();
                FTStockLedgerData.BarcodeId = FCols.Barcode.ToString();
                FTStockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
                FTStockLedgerData.InputQty = FCols.MainUnitQty.ToString();
                FTStockLedgerData.InputQtyTabName = FTabs.B1.ToString();
                FTStockLedgerData.TabId = CalroVio.Enums.StockLedgerTabIds.GridTab.ToString();

                // RackId takes its column name from ERPTransCols, while the other column names
                // come from FCols.
                FTStockLedgerData.RackId = ERPTransCols.RackId.ToString();
                FTStockLedgerData.RackIdTabName = FTabs.B1.ToString();
                FTStockLedgerData.Rate = FCols.RATE.ToString();
                FTStockLedgerData.RateTabName = FTabs.B1.ToString();

                gridTabFunclty._screenLevelStockLedgerList.Add(FTStockLedgerData);

                gridTabFunclty.address = FTabs.B1.ToString();

                functionalitiesData.Add(gridTabFunclty);
            }

            return functionalitiesData;
        }
    }

}
