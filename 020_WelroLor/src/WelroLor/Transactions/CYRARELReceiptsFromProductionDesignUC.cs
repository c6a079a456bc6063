/*
 * Lays out the receipts-from-production screen and defines the stock ledger postings it makes.
 * GetSystemDefinedColumns fills the given FTransFeaturesData with four layout rows, three header
 * groups (H0, H2 and H3) and one body tab, B1, with a Delete context menu item. Functionality
 * returns ledger rules that name columns on H0 and B1. Both methods depend on state captured by
 * the constructor: the menu item data used to choose barcode types and the context menu handed to
 * the Delete item.
 */
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    public class CYRARELReceiptsFromProductionDesignUC
    {
        #region variable declaration
        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu. It is passed unchanged to
        /// the Delete menu item.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Functionality hands this to GetERPTransBarcodeTypes once per ledger rule, so the value
        /// set at construction decides every rule's barcode type.
        /// </summary>
        LandevelMenuItemData _fmData = new LandevelMenuItemData();
        #endregion variable declaration

        #region Constructors

        /// <summary>
        /// A non-LandevelBaseTrans argument leaves _fmData as the fresh instance created in its
        /// field initialiser.
        /// </summary>
        public CYRARELReceiptsFromProductionDesignUC(object obj)
        {
            LandevelBaseTrans transObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (transObj != null) _fmData = transObj.FMData;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// DefaultVS is "SPR" whatever the menu item, and no column depends on session or menu
        /// state. Every call therefore appends the same rows, groups and columns to configData and
        /// returns that same object, and a second call on one object appends them all again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SPR";
            configData.DesignList.Add(new TransConfigDesignData  {Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData  {Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData  {Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData  {Row = 3, RowHeight = 40 });
            // Header group H0 holds thirteen columns, at positions 1 to 13 in the order below.
            var mDate = new HFD();
            mDate.GBName = "Header";
            mDate.RowDefinitions = 0;
            mDate.address = Enums.FTabs.H0.ToString();

            int mDateCount = 0;
            configData.HeaderColsList.Add(new FIDate(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++mDateCount, mDate.address).colData);
            
            configData.HeaderColsList.Add(new RGFWIPStorageBin(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new RGFDMStorageBin(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new CYRARELExcessStorageBin(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new CYRARELBarcodePolicy(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++mDateCount, mDate.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++mDateCount, mDate.address).colData);
            configData.HfdList.Add(mDate);
            // The Planning Details group at H2 has its own counter, giving positions 1 to 5.
            // RowDefinitions rises 0, 1, 2 across the header groups and reaches 3 for the body.
            var pDate = new HFD();
            pDate.GBName = "Planning Details";
            pDate.RowDefinitions = 1;
            pDate.address = Enums.FTabs.H2.ToString();
            int pDateCount = 0;
            configData.HeaderColsList.Add(new PPlanningVNo(++pDateCount, pDate.address).colData);
            configData.HeaderColsList.Add(new PHPlanningTransId(++pDateCount, pDate.address).colData);
            configData.HeaderColsList.Add(new PPlanningPQty(++pDateCount, pDate.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalGoodId(++pDateCount, pDate.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalStage(++pDateCount, pDate.address).colData);
            configData.HfdList.Add(pDate);
            // The H3 group holds fourteen columns. PRecQty is given (true, true), making the
            // received quantity read-only and required.
            var rDate = new HFD();
            rDate.GBName = "Receipts To Productions";
            rDate.RowDefinitions = 2;
            rDate.address = Enums.FTabs.H3.ToString();
            int rDateCount = 0;
            configData.HeaderColsList.Add(new ProductionHSectionId(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new ProductionBOMId(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new BOMFinishedGood(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new HProUtilizeQty(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new HRecIssuedQty(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new BOMReceivedQty(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new PHBalQty(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new PRecQty(++rDateCount, rDate.address, true, true).colData);
            configData.HeaderColsList.Add(new ProductionRack(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new RGFHMBAdd(++rDateCount, rDate.address, true).colData);
            configData.HeaderColsList.Add(new ProHIsUnique(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new PHBarcodes(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new ProIsNonInventory(++rDateCount, rDate.address).colData);
            configData.HeaderColsList.Add(new ProIsSerailNo(++rDateCount, rDate.address).colData);
            configData.HfdList.Add(rDate);
            #region BodyColumns
            // The body tab's address is B1, and the ledger entries in Functionality point
            // at it through their TabName properties. Changing one without the other breaks the
            // postings.
            var bfdCol = new BFD(1);
            bfdCol.TabName = "Products";
            // The body takes RequiredFooter 1 and CheckBody false, and bodyCount numbers its 18
            // columns from 1.
            bfdCol.RequiredFooter = 1;
            bfdCol.address = Enums.FTabs.B1.ToString();
            bfdCol.RowDefinitions = 3;
            bfdCol.CheckBody = false;
            // Delete shares the body's address B1 and is its only menu item. It receives
            // _icontextMenu as is, which may be null.
            var removeRow = new CustomMenuItem(_icontextMenu, "Delete");
            removeRow.address = bfdCol.address;
            bfdCol._menuItemsList = new CustomMenuItem[] { removeRow };
            int bodyCount = 0;
            bfdCol.bodyColsList.Add(new ITPVNO(++bodyCount, bfdCol.address).colData);
            // The product column is read into a local so its width can be set to 230 before it is
            // added.
            var product = new FENLATROProduct(++bodyCount, bfdCol.address).colData;
            product.Width = 230;
            bfdCol.bodyColsList.Add(product);
            bfdCol.bodyColsList.Add(new BProductClass(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new BRAddlExcessQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new BRRecRMQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new BRRecReqQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new BRRMIssuedQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new BRRMExcessQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new BRRMDMQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FPendingVNo(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FPendingVNoDate(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FPendingRefBillNo(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FPendingRefBillDate(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FPendingQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FPendingBalanceQty(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new CYRARELRackReadOnly(++bodyCount, bfdCol.address, true, false).colData);
            bfdCol.bodyColsList.Add(new FENLATROBarcodes(++bodyCount, bfdCol.address).colData);
            bfdCol.bodyColsList.Add(new FENLATRONarration(++bodyCount, bfdCol.address).colData);
            configData.BfdList.Add(bfdCol);
            #endregion BodyColumns
            return configData;
        }
        /// <summary>
        /// Builds its rules from enum names and _fmData only; configData is not read. The result
        /// holds two entries: s2 for H0 with one ledger rule, and s3 for B1 with four.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var s1 = new List<ScreenLevelFunctionalityData>();
            #region  Stock Ledger

            // This is the header-level entry. It posts FGQty as input into BinId, with the
            // finished good as the barcode item looked up on the body tab.
            var s2 = new ScreenLevelFunctionalityData(0);
            s2.address = Enums.FTabs.H0.ToString();

            var t2 = new FTransStockLedgerData(0);
            t2.Key = CYRARELProductionColNames.FGQty.ToString();
            // Each of the five rules calls GetERPTransBarcodeTypes separately, always with the
            // same _fmData.
            t2.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            t2.BinId = CYRARELColNames.BinId.ToString();
            t2.BarcodeId = CYRARELProductionColNames.FinishedGoodId.ToString();
            t2.BarcodeIdTabName = Enums.FTabs.B1.ToString();

            // Unlike the body rules, this one sets no tab names for quantity or rack. Its TabId is
            // the literal "1" rather than a StockLedgerTabIds value.
            t2.InputQty = CYRARELColNames.FGQty.ToString();
            t2.TabId = "1";
            t2.RackId = CYRARELColNames.RackId.ToString();
            s2._screenLevelStockLedgerList.Add(t2);
            s1.Add(s2);

            // Every body rule sets the barcode, quantity and rack tab names to B1, the body
            // address set in GetSystemDefinedColumns.
            var s3 = new ScreenLevelFunctionalityData(0);
            s3.address = Enums.FTabs.B1.ToString();

            // The required quantity leaves the WIP bin as output, with barcodes taken from
            // Barcodes on the body rows.
            var t4 = new FTransStockLedgerData(0);
            t4.Key = CYRARELProductionColNames.RecReqQty.ToString();
            t4.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            t4.BinId = CYRARELProductionColNames.WIPBinId.ToString();
            t4.BarcodeId = Enums.FCols.Barcode.ToString();
            t4.BarcodeIdTabName = Enums.FTabs.B1.ToString();

            // t4 sets no Rate, whereas t5 to t7 take StkRate from B1.
            t4.OutputQty = CYRARELProductionColNames.RecReqQty.ToString();
            t4.OutputQtyTabName = Enums.FTabs.B1.ToString();
            t4.TabId = Enums.StockLedgerTabIds.TabProduction.ToString();
            t4.RackId = CYRARELColNames.RackId.ToString();
            t4.RackIdTabName = Enums.FTabs.B1.ToString();
            t4.BarcodeList = Enums.FCols.Barcodes.ToString();
            s3._screenLevelStockLedgerList.Add(t4);

            // RMExcessQty leaves ExcessBinId as output, with the same barcode and rack sources as
            // t4.
            var t5 = new FTransStockLedgerData(0);
            t5.Key = CYRARELProductionColNames.RMExcessQty.ToString();
            t5.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            t5.BinId = CYRARELProductionColNames.ExcessBinId.ToString();
            t5.BarcodeId = Enums.FCols.Barcode.ToString();
            t5.BarcodeIdTabName = Enums.FTabs.B1.ToString();
            t5.OutputQty = CYRARELProductionColNames.RMExcessQty.ToString();
            t5.OutputQtyTabName = Enums.FTabs.B1.ToString();
            t5.TabId = Enums.StockLedgerTabIds.TabProduction.ToString();
            t5.RackId = CYRARELColNames.RackId.ToString();
            t5.RackIdTabName = Enums.FTabs.B1.ToString();
            t5.BarcodeList = Enums.FCols.Barcodes.ToString();
            t5.Rate = Enums.FCols.StkRate.ToString();
            t5.RateTabName = Enums.FTabs.B1.ToString();
            s3._screenLevelStockLedgerList.Add(t5);

            // t6 and t7 share Key RMDMQty and form a move: t6 takes the quantity out of
            // ExcessBinId and t7 puts it into DMBinId, both at StkRate. A row with RMExcessQty 3
            // and RMDMQty 2 therefore posts 5 out of the excess bin, 2 of which land in the DM
            // bin.
            var t6 = new FTransStockLedgerData(0);
            t6.Key = CYRARELProductionColNames.RMDMQty.ToString();
            t6.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            t6.BinId = CYRARELProductionColNames.ExcessBinId.ToString();
            t6.BarcodeId = Enums.FCols.Barcode.ToString();
            t6.BarcodeIdTabName = Enums.FTabs.B1.ToString();
            t6.OutputQty = CYRARELProductionColNames.RMDMQty.ToString();
            t6.OutputQtyTabName = Enums.FTabs.B1.ToString();

            t6.TabId = Enums.StockLedgerTabIds.TabProduction.ToString();
            t6.RackId = CYRARELColNames.RackId.ToString();
            t6.RackIdTabName = Enums.FTabs.B1.ToString();
            t6.BarcodeList = Enums.FCols.Barcodes.ToString();
            t6.Rate = Enums.FCols.StkRate.ToString();
            t6.RateTabName = Enums.FTabs.B1.ToString();
            s3._screenLevelStockLedgerList.Add(t6);


            // This is the input side of the RMDMQty move. Key alone does not tell t6 and t7 apart;
            // their bins and the InputQty versus OutputQty setting do.
            var t7 = new FTransStockLedgerData(0);
            t7.Key = CYRARELProductionColNames.RMDMQty.ToString();
            t7.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            t7.BinId = CYRARELProductionColNames.DMBinId.ToString();
            t7.BarcodeId = Enums.FCols.Barcode.ToString();
            t7.BarcodeIdTabName = Enums.FTabs.B1.ToString();

            t7.InputQty = CYRARELProductionColNames.RMDMQty.ToString();
            t7.InputQtyTabName = Enums.FTabs.B1.ToString();
            t7.TabId = Enums.StockLedgerTabIds.TabProduction.ToString();
            t7.RackId = CYRARELColNames.RackId.ToString();
            t7.RackIdTabName = Enums.FTabs.B1.ToString();
            t7.BarcodeList = Enums.FCols.Barcodes.ToString();
            t7.Rate = Enums.FCols.StkRate.ToString();
            t7.RateTabName = Enums.FTabs.B1.ToString();
            s3._screenLevelStockLedgerList.Add(t7);
            // s3 is added after s2, so the returned list holds the header entry first and the body
            // entry second.
            s1.Add(s3);
            #endregion Stock Ledger

            return s1;
        }
        #endregion Methods
    }
}
