/*
 * Sets up the issues-to-production screen: its layout and its stock postings. The constructor
 * keeps the owner's context menu and menu-item data. GetSystemDefinedColumns fills a passed-in
 * FTransFeaturesData with four row heights, three header groups and one body grid. Functionality
 * returns two functionality entries that hold four stock-ledger mappings in all. The header
 * mapping takes the BOM finished good out as output, and the three body mappings split each issued
 * product across three bins. Functionality reads _fmData for every barcode type, so the
 * constructor must run first.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    public class CYRARELIssuesToProductionDesignUC
    {

        #region Decalarations

        /// <summary>
        /// Null when the constructor's object does not implement IFContextMenu; the body's Delete
        /// item is built with it.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction: a new FusilMenuItemData is used when the object is not a
        /// FusilBaseTrans. All four stock-ledger mappings take their barcode type from it.
        /// </summary>
        FusilMenuItemData _fmData;

        #endregion

        #region Constructor
        public CYRARELIssuesToProductionDesignUC(object obj)
        {
            var ifusilBaseTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (ifusilBaseTrans != null)
                _fmData = ifusilBaseTrans.FMData;
            else
                _fmData = new FusilMenuItemData();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills configData in place and returns it. All three header groups add to the shared
        /// configData.HeaderColsList and are told apart by address: HeaderTab, H0 and H2. Their
        /// RowDefinitions 0, 1 and 2, plus the body's 3, cover every Row in DesignList. Each
        /// counter restarts at 0 and pre-increments, so positions start at 1.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Replaces any DefaultVS already on configData with the literal SPI.
            configData.DefaultVS = "SPI";

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 3, RowHeight = 40 });

            #region Header
            // This group has 11 columns, positions 1 to 11, with the storage bins at 4, 5 and 6.
            TransData.HFD headerHfBase = new TransData.HFD(0);
            headerHfBase.GBName = "Header";
            headerHfBase.RowDefinitions = 0;
            headerHfBase.address = FTabs.HeaderTab.ToString();
            int column = 0;
            configData.HeaderColsList.Add(new FIDate(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++column, headerHfBase.address).colData);
            // The WIP and excess bins are header fields because the body postings read
            // CYRARELProductionColNames.WIPBinId and ExcessBinId as their bins.
            configData.HeaderColsList.Add(new RGFWIPStorageBin(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELExcessStorageBin(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++column, headerHfBase.address).colData);
            configData.HfdList.Add(headerHfBase);
            #endregion

            #region Production Details
            TransData.HFD productionDetailsHfBase = new TransData.HFD(0);
            productionDetailsHfBase.GBName = "Planning Details";
            productionDetailsHfBase.RowDefinitions = 1;
            productionDetailsHfBase.address = FTabs.H0.ToString();
            int pcolumn = 0;
            configData.HeaderColsList.Add(new PPlanningVNo(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new PHPlanningTransId(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new PPlanningPQty(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalGoodId(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalStage(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HfdList.Add(productionDetailsHfBase);
            #endregion

            #region Issues
            // Positions here are mixed. The counter gives 1 to 8 up to PIssQty. The semi
            // finished-good columns take fixed positions 20 to 25 without moving the counter. The
            // last two columns then resume the counter at 9 and 10. So ProIsNonInventory is added
            // after TotalQty in the list but numbered 9, below TotalQty's 25.
            TransData.HFD issuesToProductionHfBase = new TransData.HFD(0);
            issuesToProductionHfBase.GBName = "Issues To Production";
            issuesToProductionHfBase.RowDefinitions = 2;
            issuesToProductionHfBase.address = FTabs.H2.ToString();
            int production1column = 0;
            configData.HeaderColsList.Add(new ProductionSectionId(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionBOMId(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new BOMFinishedGood(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new HProUtilizeQty(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new HRecIssuedQty(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new BOMReceivedQty(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new PHBalQty(++production1column, issuesToProductionHfBase.address).colData);
            // PIssQty is the only counted column in this group built with an extra argument,
            // false.
            configData.HeaderColsList.Add(new PIssQty(++production1column, issuesToProductionHfBase.address, false).colData);
            //Semi FG Stage
            configData.HeaderColsList.Add(new SemiFGAvlQty(20, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new SemiFGQty(21, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new IssuesHRack(22, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new IssuesHBarcodes(23, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new ERPBOMHAdd(24, issuesToProductionHfBase.address).colData);
            //Semi FGStage
            configData.HeaderColsList.Add(new TotalQty(25, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new ProIsNonInventory(++production1column, issuesToProductionHfBase.address).colData);
            configData.HeaderColsList.Add(new ProIsSerailNo(++production1column, issuesToProductionHfBase.address).colData);
            configData.HfdList.Add(issuesToProductionHfBase);
            #endregion

            #region Body Details
            TransData.BFD bodyHfBase = new TransData.BFD(1);
            bodyHfBase.TabName = "Products";
            bodyHfBase.RequiredFooter = 1;
            bodyHfBase.address = FTabs.B1.ToString();
            bodyHfBase.RowDefinitions = 3;
            bodyHfBase.CheckBody = false;
            // The body grid's single context item is Delete, tied to the B1 address.
            var conMenu = new CustomMenuItem(_icontextMenu, "Delete") { address = bodyHfBase.address };
            bodyHfBase._menuItemsList = new CustomMenuItem[1];
            bodyHfBase._menuItemsList[0] = conMenu;


            int bcolumn = 0;
            // The column data is taken out so Width can be set to 230 before it is added; its
            // position, 1, was fixed when ++bcolumn ran in the constructor call.
            var prodBodyCol = new FIProduct(++bcolumn, bodyHfBase.address).colData;
            prodBodyCol.Width = 230;
            bodyHfBase.bodyColsList.Add(prodBodyCol);
            bodyHfBase.bodyColsList.Add(new BProductClass(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new BRAddlExcessQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new BRMQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new BRReqQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingVNo(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingVNoDate(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingRefBillNo(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingRefBillDate(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingBalanceQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FIQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new RGFBOMHMBAdd(++bcolumn, bodyHfBase.address, true).colData);
            bodyHfBase.bodyColsList.Add(new ProExcessQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new CYRARELRackReadOnly(++bcolumn, bodyHfBase.address, true, false).colData);
            bodyHfBase.bodyColsList.Add(new FIBarcodes(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FINarration(++bcolumn, bodyHfBase.address).colData);
            configData.BfdList.Add(bodyHfBase);
            #endregion
            return configData;
        }

        /// <summary>
        /// Returns a new list: the header entry first, then the B1 body entry. Every assigned
        /// property is a column name produced by ToString on an enum member, not a value, so
        /// renaming one of those members changes which column a mapping reads.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            #region Production HSD
            var productHSDData = new ScreenLevelFunctionalityData(0);
            productHSDData.address = FTabs.HeaderTab.ToString();

            // Header mapping: BOMFGQty is both key and output quantity, the barcode is
            // FinishedGoodId, bin and rack are BinId and HRackId, and barcodes come from
            // HBarcodesList on the header tab. Only the barcode list gets a tab name here, and no
            // Rate is set; each body mapping sets tab names for barcode, quantity, rack and rate.
            var proStockLedgerData = new FTransStockLedgerData(0);
            proStockLedgerData.Key = CYRARELProductionColNames.BOMFGQty.ToString();

            // Each of the four mappings builds its barcode type with a new TransConfigHelper from
            // the same _fmData.
            proStockLedgerData.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            proStockLedgerData.BinId = CYRARELColNames.BinId.ToString();

            proStockLedgerData.BarcodeId = CYRARELProductionColNames.FinishedGoodId.ToString();
            proStockLedgerData.OutputQty = CYRARELProductionColNames.BOMFGQty.ToString();
            // The header mapping uses StockLedgerTab, while every body mapping uses
            // ProductDetailsStockLedgerTab.
            proStockLedgerData.TabId = StockLedgerTabIds.StockLedgerTab.ToString();
            proStockLedgerData.RackId = CYRARELColNames.HRackId.ToString();
            proStockLedgerData.BarcodeList = CYRARELColNames.HBarcodesList.ToString();
            proStockLedgerData.BarcodeListTabName = FTabs.HeaderTab.ToString();
            productHSDData._screenLevelStockLedgerList.Add(proStockLedgerData);
            screenLevelFunctionalityList.Add(productHSDData);
            #endregion

            #region Body Details
            // Each issued product produces three ledger entries. It leaves the main bin as
            // MainUnitQty, enters the WIP bin as ReqQty, and enters the excess bin as ExcessQty.
            // All three share the same barcode, rack and rate columns.
            var productHSandHSVData = new ScreenLevelFunctionalityData(0);
            // Example: for a row with MainUnitQty 10, ReqQty 8 and ExcessQty 2, the three mappings
            // below name 10 as output against BinId, 8 as input against WIPBinId and 2 as input
            // against ExcessBinId, all at the row's RPRate.
            productHSandHSVData.address = FTabs.B1.ToString();
            #region Product Stock Ledger
            // This is the outgoing side: MainUnitQty is removed from the header storage bin at the
            // RPRate rate.
            var bodyProproductStockLedgerData = new FTransStockLedgerData(0);
            bodyProproductStockLedgerData.Key = FCols.MainUnitQty.ToString();
            bodyProproductStockLedgerData.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            bodyProproductStockLedgerData.BinId = CYRARELColNames.BinId.ToString();
            bodyProproductStockLedgerData.BarcodeId = FCols.Barcode.ToString();
            bodyProproductStockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
            bodyProproductStockLedgerData.OutputQty = FCols.MainUnitQty.ToString();
            bodyProproductStockLedgerData.OutputQtyTabName = FTabs.B1.ToString();
            bodyProproductStockLedgerData.TabId = StockLedgerTabIds.ProductDetailsStockLedgerTab.ToString();
            bodyProproductStockLedgerData.RackId = CYRARELColNames.RackId.ToString();
            bodyProproductStockLedgerData.RackIdTabName = FTabs.B1.ToString();
            bodyProproductStockLedgerData.Rate = FCols.RPRate.ToString();
            bodyProproductStockLedgerData.RateTabName = FTabs.B1.ToString();


            productHSandHSVData._screenLevelStockLedgerList.Add(bodyProproductStockLedgerData);
            #endregion

            #region Qty From Production Account Persistance Data
            var productstockLedgerData = new FTransStockLedgerData(0);
            // Apart from Key, bin and quantity, every property here matches the outgoing mapping
            // above. A change to the barcode, rack or rate columns has to be made in all three
            // body mappings.
            productstockLedgerData.Key = CYRARELProductionColNames.ReqQty.ToString();

            productstockLedgerData.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            productstockLedgerData.BinId = CYRARELProductionColNames.WIPBinId.ToString();

            productstockLedgerData.BarcodeId = FCols.Barcode.ToString();
            productstockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
            productstockLedgerData.InputQty = CYRARELProductionColNames.ReqQty.ToString();
            productstockLedgerData.InputQtyTabName = FTabs.B1.ToString();
            productstockLedgerData.TabId = StockLedgerTabIds.ProductDetailsStockLedgerTab.ToString();
            productstockLedgerData.RackId = CYRARELColNames.RackId.ToString();
            productstockLedgerData.RackIdTabName = FTabs.B1.ToString();
            productstockLedgerData.Rate = FCols.RPRate.ToString();
            productstockLedgerData.RateTabName = FTabs.B1.ToString();
            productHSandHSVData._screenLevelStockLedgerList.Add(productstockLedgerData);
            #endregion

            #region Qty From Production Account Persistance Data
            var productstockLedgerExcessData = new FTransStockLedgerData(0);
            // Same shape as the WIP mapping, with ExcessQty as key and input quantity and
            // ExcessBinId as the bin; the mapping is configured whatever a row's ExcessQty holds,
            // including 0.
            productstockLedgerExcessData.Key = CYRARELProductionColNames.ExcessQty.ToString();

            productstockLedgerExcessData.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            productstockLedgerExcessData.BinId = CYRARELProductionColNames.ExcessBinId.ToString();

            productstockLedgerExcessData.BarcodeId = FCols.Barcode.ToString();
            productstockLedgerExcessData.BarcodeIdTabName = FTabs.B1.ToString();
            productstockLedgerExcessData.InputQty = CYRARELProductionColNames.ExcessQty.ToString();
            productstockLedgerExcessData.InputQtyTabName = FTabs.B1.ToString();
            productstockLedgerExcessData.TabId = StockLedgerTabIds.ProductDetailsStockLedgerTab.ToString();
            productstockLedgerExcessData.RackId = CYRARELColNames.RackId.ToString();
            productstockLedgerExcessData.RackIdTabName = FTabs.B1.ToString();
            productstockLedgerExcessData.Rate = FCols.RPRate.ToString();
            productstockLedgerExcessData.RateTabName = FTabs.B1.ToString();
            productHSandHSVData._screenLevelStockLedgerList.Add(productstockLedgerExcessData);
            #endregion
            // All three body mappings sit in this one B1 entry, which is added after the header
            // entry.
            screenLevelFunctionalityList.Add(productHSandHSVData);
            #endregion

            return screenLevelFunctionalityList;
        }

        #endregion
    }
}
