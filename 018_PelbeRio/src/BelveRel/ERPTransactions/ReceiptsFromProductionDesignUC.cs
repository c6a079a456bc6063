/*
 * Builds the receipts-from-production screen and the stock-ledger postings it drives.
 * GetSystemDefinedColumns lays out a 13-column header that includes several bin fields and a
 * barcode-policy field. It also adds a Planning Details group on H0, a Receipts To Productions
 * group on H1 and an 18-column Products grid on B1. Functionality reads only the stored menu-item
 * data, not configData, and returns two entries: one on the Header address with the finished-good
 * posting, then one on B1 with four raw-material postings.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ReceiptsFromProductionDesignUC
    {
        /// <summary>
        /// Context-menu host from the constructor argument, handed to the grid's Delete item; it is
        /// null when the argument is not an IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Menu-item data that Functionality passes to GetERPTransBarcodeTypes once for each of its
        /// five postings.
        /// </summary>
        LandevelMenuItemData _fmData;

        /// <summary>
        /// Without a LandevelBaseTrans, _fmData is empty, and that empty item is what
        /// GetERPTransBarcodeTypes receives below.
        /// </summary>
        public ReceiptsFromProductionDesignUC(object obj)
        {
            LandevelBaseTrans fiBase = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fiBase != null)
            {
                _fmData = fiBase.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        /// <summary>
        /// Adds to configData's existing lists and returns the same instance. DefaultVS here is
        /// "SPR".
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SPR";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 40 });
            #region Header

            HFD hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = FTabs.Header.ToString();
            // Positions 1 to 13. Date, Branch, Location and StorageBin come first, then the WIP,
            // DM and excess bins at 5, 6 and 7 and the barcode policy at 8. The voucher,
            // executive, reference and remarks columns follow at 9 to 13.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPWIPStorageBin(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPDMStorageBin(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPExcessStorageBin(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new ERPBarcodePolicy(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hfdHeader.address).colData);
            configData.HfdList.Add(hfdHeader);
            #endregion

            #region Production Details
            HFD hfdProdDetails = new HFD(0);
            hfdProdDetails.GBName = "Planning Details";
            hfdProdDetails.RowDefinitions = 1;
            hfdProdDetails.address = FTabs.H0.ToString();
            int j = 0;
            // Same H0 layout as the indent screen except for the planning transaction column,
            // which is PHPlanningTransId instead of ProIndentPlanningTransId.
            configData.HeaderColsList.Add(new PPlanningVNo(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new PHPlanningTransId(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new PPlanningPQty(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalGoodId(++j, hfdProdDetails.address).colData);
            configData.HeaderColsList.Add(new ProductionFinalStage(++j, hfdProdDetails.address).colData);
            configData.HfdList.Add(hfdProdDetails);
            #endregion

            #region Production Issues
            HFD hfdCMTProduction = new HFD(0);
            hfdCMTProduction.GBName = "Receipts To Productions";
            hfdCMTProduction.RowDefinitions = 2;
            hfdCMTProduction.address = FTabs.H1.ToString();
            // Fourteen columns at positions 1 to 14. BOMFinishedGood at 3 carries the
            // FinishedGoodId column that the header posting names as its barcode id. PRecQty at 8
            // is the only one built with two extra arguments.
            int h = 0;
            configData.HeaderColsList.Add(new ProductionHSectionId(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new ProductionBOMId(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new BOMFinishedGood(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new HProUtilizeQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new HRecIssuedQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new BOMReceivedQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new PHBalQty(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new PRecQty(++h, hfdCMTProduction.address, true, true).colData);
            configData.HeaderColsList.Add(new ProductionRack(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new ERPHMBAdd(++h, hfdCMTProduction.address, true).colData);
            configData.HeaderColsList.Add(new ProHIsUnique(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new PHBarcodes(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new ProIsNonInventory(++h, hfdCMTProduction.address).colData);
            configData.HeaderColsList.Add(new ProIsSerailNo(++h,hfdCMTProduction.address).colData);
                      
            configData.HfdList.Add(hfdCMTProduction);
            #endregion
                       
            #region Grid Columns
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            // RowDefinitions 3 matches the 40-high row 3 added at the top.
            bfd.RowDefinitions = 3;
            // CheckBody is set only on this screen's grid; the indent grid does not assign it.
            bfd.CheckBody=false;

            // Only Delete is offered, in a one-element array, whereas the indent grid also has
            // Modify.
            CustomMenuItem deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            deleteMenuItem.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[1] { deleteMenuItem };

            int a = 0;
            // ITPVNO takes position 1, so the product column, widened to 230, is at 2 and
            // Narration ends at 18.
            bfd.bodyColsList.Add(new ITPVNO(++a, bfd.address).colData);
            TransColumnPropertiesData proDetails = new FIProduct(++a, bfd.address).colData;
            proDetails.Width = 230;
            bfd.bodyColsList.Add(proDetails);
            bfd.bodyColsList.Add(new BProductClass(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new BRAddlExcessQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new BRRecRMQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new BRRecReqQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new BRRMIssuedQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new BRRMExcessQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new BRRMDMQty(++a, bfd.address).colData);
            // The pending-reference columns fill positions 10 to 15, followed by the read-only
            // rack column at 16 and Barcodes at 17.
            bfd.bodyColsList.Add(new FPendingVNo(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FIRackReadOnly(++a, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIBarcodes(++a, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(++a, bfd.address).colData);
            configData.BfdList.Add(bfd);
            #endregion

            return configData;
        }

        /// <summary>
        /// Builds its result only from _fmData and constants. configData is never read, so the same
        /// two entries come back whatever layout was built.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> scrLvlSLList = new List<ScreenLevelFunctionalityData>();

            ScreenLevelFunctionalityData screenLevelFunc = new ScreenLevelFunctionalityData(0);
            // The finished-good entry is attached to the Header address even though its
            // BarcodeIdTabName names B1.
            screenLevelFunc.address = FTabs.Header.ToString();
            // The finished good is posted as input (stock in) of FGQty into the header bin
            // BinId. The barcode comes from the finished-good id, and tab id "1" is used.
            FTransStockLedgerData transStockLedger = new FTransStockLedgerData(0);
            // Key and InputQty both name FGQty, but Key comes from ProductionColNames and InputQty
            // from ERPTransCols.
            transStockLedger.Key = ProductionColNames.FGQty.ToString();
            // Each posting builds its own TransConfigHelper and makes this call with the same
            // _fmData.
            transStockLedger.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            transStockLedger.BinId = ERPTransCols.BinId.ToString();
            transStockLedger.BarcodeId = ProductionColNames.FinishedGoodId.ToString();
            transStockLedger.BarcodeIdTabName = FTabs.B1.ToString();
            transStockLedger.InputQty = ERPTransCols.FGQty.ToString();
            // The tab id is the literal "1" here, while every body posting below uses
            // StockLedgerTabIds.ProductWise.
            transStockLedger.TabId = "1";
            transStockLedger.RackId = ERPTransCols.RackId.ToString();
            screenLevelFunc._screenLevelStockLedgerList.Add(transStockLedger);
            scrLvlSLList.Add(screenLevelFunc);

            // The second entry, on B1, collects four postings in the order added. Each names B1 as
            // the tab for its barcode, quantity and rack columns and reads its barcode list from
            // Barcodes.
            ScreenLevelFunctionalityData screenLevelFuncBody = new ScreenLevelFunctionalityData(0);
            screenLevelFuncBody.address = FTabs.B1.ToString();

            FTransStockLedgerData transStockLedgerDM = new FTransStockLedgerData(0);
            // Posts RecReqQty as output from the bin in WIPBinId. This is the only body posting
            // without a Rate.
            transStockLedgerDM.Key = ProductionColNames.RecReqQty.ToString();
            transStockLedgerDM.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            transStockLedgerDM.BinId = ProductionColNames.WIPBinId.ToString();
            transStockLedgerDM.BarcodeId = FCols.ProductName.ToString();
            transStockLedgerDM.BarcodeIdTabName = FTabs.B1.ToString();
            transStockLedgerDM.OutputQty = ProductionColNames.RecReqQty.ToString();            
            transStockLedgerDM.OutputQtyTabName = FTabs.B1.ToString();            
            transStockLedgerDM.TabId = StockLedgerTabIds.ProductWise.ToString();
            transStockLedgerDM.RackId = ERPTransCols.RackId.ToString();
            transStockLedgerDM.RackIdTabName = FTabs.B1.ToString();
            transStockLedgerDM.BarcodeList = FCols.Barcodes.ToString();
            screenLevelFuncBody._screenLevelStockLedgerList.Add(transStockLedgerDM);

            // Posts RMExcessQty as output from the bin in ExcessBinId, with its rate taken from
            // BRecRate on B1.
            FTransStockLedgerData transStockLedgerRMExcess = new FTransStockLedgerData(0);
            transStockLedgerRMExcess.Key = ProductionColNames.RMExcessQty.ToString();
            transStockLedgerRMExcess.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            transStockLedgerRMExcess.BinId = ProductionColNames.ExcessBinId.ToString();
            transStockLedgerRMExcess.BarcodeId = FCols.ProductName.ToString();
            transStockLedgerRMExcess.BarcodeIdTabName = FTabs.B1.ToString();
            transStockLedgerRMExcess.OutputQty = ProductionColNames.RMExcessQty.ToString();            
            transStockLedgerRMExcess.OutputQtyTabName = FTabs.B1.ToString();
            transStockLedgerRMExcess.TabId = StockLedgerTabIds.ProductWise.ToString();
            transStockLedgerRMExcess.RackId = ERPTransCols.RackId.ToString();
            transStockLedgerRMExcess.RackIdTabName = FTabs.B1.ToString();
            transStockLedgerRMExcess.BarcodeList = FCols.Barcodes.ToString();
            transStockLedgerRMExcess.Rate = FCols.BRecRate.ToString();
            transStockLedgerRMExcess.RateTabName = FTabs.B1.ToString();
            screenLevelFuncBody._screenLevelStockLedgerList.Add(transStockLedgerRMExcess);

            // Posts RMDMQty as output from ExcessBinId; the next entry takes the same quantity as
            // input into DMBinId. For a row with RMDMQty 4, the two entries set an output of 4
            // from ExcessBinId and an input of 4 to DMBinId.
            FTransStockLedgerData transStockLedgerRMDM = new FTransStockLedgerData(0);
            transStockLedgerRMDM.Key = ProductionColNames.RMDMQty.ToString();
            transStockLedgerRMDM.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            transStockLedgerRMDM.BinId = ProductionColNames.ExcessBinId.ToString();
            transStockLedgerRMDM.BarcodeId = FCols.ProductName.ToString();
            transStockLedgerRMDM.BarcodeIdTabName = FTabs.B1.ToString();
            transStockLedgerRMDM.OutputQty = ProductionColNames.RMDMQty.ToString();            
            transStockLedgerRMDM.OutputQtyTabName = FTabs.B1.ToString();
            transStockLedgerRMDM.TabId = StockLedgerTabIds.ProductWise.ToString();
            transStockLedgerRMDM.RackId = ERPTransCols.RackId.ToString();
            transStockLedgerRMDM.RackIdTabName = FTabs.B1.ToString();
            transStockLedgerRMDM.BarcodeList = FCols.Barcodes.ToString();
            transStockLedgerRMDM.Rate = FCols.BRecRate.ToString();
            transStockLedgerRMDM.RateTabName = FTabs.B1.ToString();
            screenLevelFuncBody._screenLevelStockLedgerList.Add(transStockLedgerRMDM);

            // Uses the same key as the previous entry, RMDMQty, so two postings share one key.
            // This one fills InputQty and InputQtyTabName instead of the output fields.
            FTransStockLedgerData transStockLedgerDM2 = new FTransStockLedgerData(0);
            transStockLedgerDM2.Key = ProductionColNames.RMDMQty.ToString();
            transStockLedgerDM2.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            transStockLedgerDM2.BinId = ProductionColNames.DMBinId.ToString();
            transStockLedgerDM2.BarcodeId = FCols.ProductName.ToString();
            transStockLedgerDM2.BarcodeIdTabName = FTabs.B1.ToString();
            transStockLedgerDM2.InputQty = ProductionColNames.RMDMQty.ToString();
            transStockLedgerDM2.InputQtyTabName = FTabs.B1.ToString();
            transStockLedgerDM2.TabId = StockLedgerTabIds.ProductWise.ToString();
            transStockLedgerDM2.RackId = ERPTransCols.RackId.ToString();
            transStockLedgerDM2.RackIdTabName = FTabs.B1.ToString();
            transStockLedgerDM2.BarcodeList = FCols.Barcodes.ToString();
            transStockLedgerDM2.Rate = FCols.BRecRate.ToString();
            transStockLedgerDM2.RateTabName = FTabs.B1.ToString();
            screenLevelFuncBody._screenLevelStockLedgerList.Add(transStockLedgerDM2);

            // The body entry is added after the header entry, so the returned list holds Header
            // first, then B1.
            scrLvlSLList.Add(screenLevelFuncBody);

            return scrLvlSLList;
        }

    }
}
