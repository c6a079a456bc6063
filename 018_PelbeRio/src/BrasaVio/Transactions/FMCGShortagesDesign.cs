/*
 * Builds the screen layout and stock-ledger mapping for an FMCG voucher that sets DefaultVS to
 * "SH" and whose body lists case and piece quantities, rates, MRP and discounts for each product
 * and batch. The constructor keeps the host's context-menu interface and its menu item data, and
 * falls back to an empty FusilMenuItemData when the host is not a FusilBaseTrans.
 * GetSystemDefinedColumns appends row heights, two header groups and a Products body tab to the
 * passed FTransFeaturesData and returns that same object. Functionality must run on that object
 * afterwards, because it emits its stock ledger mapping only when a body tab exists.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BrasaVio.Transactions
{
    public class FMCGShortagesDesign
    {
        #region Global Declaration

        /// <summary>
        /// As readonly fields, these three can be assigned only in a constructor or initializer.
        /// This one is null when the host object does not implement IFContextMenu, and both body
        /// menu items are built with it.
        /// </summary>
        readonly IFContextMenu _icontextMenu;
        /// <summary>
        /// Only Functionality reads this, to look up barcode types.
        /// </summary>
        readonly FusilMenuItemData _fmData;
        readonly ZRAHelper _zraHelp;
        #endregion

        #region Constructor
        /// <summary>
        /// Both casts use as, so an argument of any type is accepted without an exception.
        /// </summary>
        public FMCGShortagesDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;

            var baseTrans = obj as FusilBaseTrans;
            if (baseTrans != null)
                _fmData = baseTrans.FMData;
            else
                _fmData = new FusilMenuItemData();
        }
        #endregion

        #region Functions
        /// <summary>
        /// The top group (H0) is filled before H1 here, the reverse of the adjustment screen. The
        /// two groups also keep separate counters, so each one starts at index 1.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // DefaultVS
            configData.DefaultVS = "SH";
            // Design
            ///////////////////////////////////// Design /////////////////////////////////////
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });     //H0
            // The row heights add up to 100 (20 + 15 + 65). The first row is used by the H0
            // group.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });     //RedLineArea
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 65 });     //Tabcontrol
            ///////////////////////////////////// Design /////////////////////////////////////

            ////////////////////////////////////// HEADER 1 //////////////////////////////////////
            HFD headerTab1 = new HFD(0);
            // This group sits on H0 and holds only the document-level switches. It sets no GBName,
            // so only the H1 group is named "Header".
            headerTab1.address = FTabs.H0.ToString();
            // With DocumentStatus true, DocumentAttachment takes 1 and DonotAllowNegativeStock
            // takes 2; otherwise DonotAllowNegativeStock takes 1.
            int headerIndex1 = 0;

            #region Header Minor

            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++headerIndex1, headerTab1.address).colData);
            configData.HeaderColsList.Add(new FMCGDonotAllowNegativeStock(++headerIndex1, headerTab1.address).colData);
            #endregion

            configData.HfdList.Add(headerTab1);
            ////////////////////////////////////// HEADER 1 //////////////////////////////////////



            ////////////////////////////////////// HEADER //////////////////////////////////////
            HFD headerTab = new HFD(0);
            headerTab.GBName = "Header";
            // RowDefinitions is 0 here, against 1 on the adjustment screen's header group, and no
            // ColSpan is set.
            headerTab.RowDefinitions = 0;
            headerTab.address = FTabs.H1.ToString();
            int headerIndex = 0;

            #region Header Major

            configData.HeaderColsList.Add(new FIDate(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FITime(++headerIndex, headerTab.address).colData);

            // Branch comes from FMCGBranch here, not FIBranch as on the adjustment screen.
            configData.HeaderColsList.Add(new FMCGBranch(++headerIndex, headerTab.address).colData);
            #region ExchangeRate

            if (_zraHelp.IntegrationTypeValidation())
            {
                // headerIndex is 3 when it goes to the helper and is still 3 afterwards, so
                // Location takes 4 either way.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerTab.address, headerIndex));
            }

            #endregion
            configData.HeaderColsList.Add(new FMCGLocation(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++headerIndex, headerTab.address).colData);


            // PriceList takes 6 between StorageBin and VoucherType, so VoucherType takes 7 and
            // Executive 8.
            configData.HeaderColsList.Add(new FMCGPriceList(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++headerIndex, headerTab.address).colData);

            configData.HeaderColsList.Add(new FMCGOtherInfo1(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++headerIndex, headerTab.address).colData);
            // The OtherInfo columns take 9 to 13, so RefBillNo starts at 14.
            configData.HeaderColsList.Add(new FIRefBillNo(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++headerIndex, headerTab.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++headerIndex, headerTab.address).colData);
            // ProductGroupId is the last header column, at 19.
            configData.HeaderColsList.Add(new FMCGProductGroupId(++headerIndex, headerTab.address).colData);
            #endregion

            configData.HfdList.Add(headerTab);

            ////////////////////////////////////// HEADER //////////////////////////////////////

            ////////////////////////////////////// BODY //////////////////////////////////////
            BFD bodyTab = new BFD(1);
            bodyTab.TabName = "Products";
            bodyTab.RequiredFooter = 1;
            bodyTab.address = FTabs.Body.ToString();
            // This body sets neither ColSpan nor EnableCopyPasteRows, unlike the adjustment
            // screen's body.
            bodyTab.RowDefinitions = 2;

            #region Menu Items

            CustomMenuItem deleteItem = new CustomMenuItem(_icontextMenu, "Delete") { address = bodyTab.address };
            CustomMenuItem invalidRow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bodyTab.address, Header = "Delete Invalid Rows" };

            // The array holds exactly two entries, so a new menu item needs a larger array as well
            // as a new slot.
            bodyTab._menuItemsList = new CustomMenuItem[2];
            bodyTab._menuItemsList[0] = deleteItem;
            bodyTab._menuItemsList[1] = invalidRow;

            #endregion
            int bodyIndex = 0;

            bodyTab.RequiredDefaultRow = 1;
            bodyTab.bodyColsList.Add(new FMCGFIProduct(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGBatchNo(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGBatchBalQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FIBaseUnit(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FIProductHSN(++bodyIndex, bodyTab.address, false).colData);

            bodyTab.bodyColsList.Add(new FMCGProductCF(++bodyIndex, bodyTab.address).colData);
            // CaseQty and PieceQty (7 and 8) are the columns Functionality maps as output
            // quantity.
            bodyTab.bodyColsList.Add(new FMCGCQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPQty(++bodyIndex, bodyTab.address).colData);
            // QtyInBu is visible on this screen at 9; the adjustment screen hides its copy of this
            // column.
            bodyTab.bodyColsList.Add(new FMCGQtyInBu(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGCPTotalQty(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGCRate(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGPRate(++bodyIndex, bodyTab.address, false).colData);
            // Gross takes 13, after the two rates at 11 and 12.
            bodyTab.bodyColsList.Add(new FMCGGross(++bodyIndex, bodyTab.address).colData);

            bodyTab.bodyColsList.Add(new FMCGMRP(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGMRPAmount(++bodyIndex, bodyTab.address).colData);
            // The three discount columns take 16 to 18, after MRP and MRPAmount at 14 and 15.
            bodyTab.bodyColsList.Add(new DiscRate(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new DiscPerPiece(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new Disc(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGTransMFGDate(++bodyIndex, bodyTab.address).colData);
            bodyTab.bodyColsList.Add(new FMCGTransExpDate(++bodyIndex, bodyTab.address).colData);
            // Narration ends the fixed columns at 21.
            bodyTab.bodyColsList.Add(new FMCGFINarration(++bodyIndex, bodyTab.address).colData);

            #region ZRA Columns
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list as built so far, and whatever it returns is
                // appended after Narration.
                bodyTab.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyTab.address, bodyTab.bodyColsList));
            }
            #endregion
            ////////////////////////////////////// BODY //////////////////////////////////////


            configData.BfdList.Add(bodyTab);

            return configData;
        }

        /// <summary>
        /// Builds at most one screen-level entry, addressed to the Body tab. It runs only when
        /// BfdList holds at least one tab, whatever that tab is.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData barcodeProduct = new ScreenLevelFunctionalityData(0);
                barcodeProduct.address = FTabs.Body.ToString();

                // Only output quantities are mapped, so saving a shortage always reduces stock.
                // CaseQty and PieceQty are valued at CaseRate and PieceRate. BinId reads the
                // header's storage bin; BarcodeList points at the Barcode column, which the
                // adjustment mapping does not set.
                FTransStockLedgerData transStockLedger = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData),
                    BinId = FMCGCols.BinId.ToString(),
                    BarcodeList = FCols.Barcode.ToString(),
                    Key = FMCGCols.TotalQty.ToString(),
                    BarcodeId = FMCGCols.BatchId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),

                    OutputQty = FMCGCols.CaseQty.ToString(),
                    OutputQtyTabName = FTabs.Body.ToString(),
                    OutputPieceQty = FMCGCols.PieceQty.ToString(),
                    OutputPieceQtyTabName = FTabs.Body.ToString(),

                    Rate = FMCGCols.CaseRate.ToString(),
                    RateTabName = FTabs.Body.ToString(),
                    PieceRate = FMCGCols.PieceRate.ToString(),
                    PieceRateTabName = FTabs.Body.ToString(),

                    TabId = StockLedgerTabIds.Body.ToString()
                };
                // The screen-level entry carries this single stock ledger mapping.
                barcodeProduct._screenLevelStockLedgerList.Add(transStockLedger);

                screenLevelFunctionalityDatas.Add(barcodeProduct);

            }
            // Returns an empty list, not null, when configData has no body tab.
            return screenLevelFunctionalityDatas;
        }
        #endregion
    }
}
