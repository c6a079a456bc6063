/*
 * Sets up the finished-good receipt screen: its layout and its one stock posting. The constructor
 * keeps the owner's context menu and menu-item data. GetSystemDefinedColumns fills a passed-in
 * FTransFeaturesData with four row heights, two header groups and one body grid. Functionality
 * returns the stock-ledger mapping that the receipt screen passes to validation, save, update,
 * cancel and delete. The two methods do not call each other, but Functionality reads _fmData, so
 * the constructor must run first.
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
    public class CYRARELFinishedGoodReceiptsDesignUC
    {

        #region Decalarations

        /// <summary>
        /// Null when the constructor's object does not implement IFContextMenu, because of the
        /// as-cast; it goes unchanged into the body grid's context-menu item.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction: when the object is not a FusilBaseTrans, or is null, a
        /// new FusilMenuItemData is used instead; the barcode type of the stock-ledger mapping
        /// comes from it.
        /// </summary>
        FusilMenuItemData _fmData;

        #endregion

        #region Constructor
        public CYRARELFinishedGoodReceiptsDesignUC(object obj)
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
        /// Fills configData in place and returns the same instance. Header and planning columns
        /// both go into configData.HeaderColsList and are told apart only by group address
        /// (HeaderTab or H0); body columns go into the BFD's own list. Each group restarts its
        /// counter at 0 and pre-increments it, so positions start at 1: header 1 to 10, planning 1
        /// to 11, body 1 to 17.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Replaces any DefaultVS already on configData with the literal FGR.
            configData.DefaultVS = "FGR";

            // Four design rows, Row 0 to 3; the groups below set RowDefinitions 0, 1 and 3, so no
            // group in this method uses Row 2.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 3, RowHeight = 40 });


            #region Header
            TransData.HFD headerHfBase = new TransData.HFD(0);
            headerHfBase.GBName = "Header";
            headerHfBase.RowDefinitions = 0;
            headerHfBase.address = FTabs.HeaderTab.ToString();
            int column = 0;
            // ++column is evaluated before each constructor runs, so FIDate gets position 1 and
            // FIRemarks position 10.
            configData.HeaderColsList.Add(new FIDate(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++column, headerHfBase.address).colData);
            configData.HeaderColsList.Add(new CYRARELBarcodePolicy(++column, headerHfBase.address).colData);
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
            configData.HeaderColsList.Add(new FGRFinalGoodId(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionWIPFGQty(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProductionRack(++pcolumn, productionDetailsHfBase.address).colData);
            // RGFHMBAdd is the only column here built with an extra true argument.
            configData.HeaderColsList.Add(new RGFHMBAdd(++pcolumn, productionDetailsHfBase.address, true).colData);
            configData.HeaderColsList.Add(new ProHIsUnique(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new PHBarcodes(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProIsNonInventory(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HeaderColsList.Add(new ProIsSerailNo(++pcolumn, productionDetailsHfBase.address).colData);
            configData.HfdList.Add(productionDetailsHfBase);
            #endregion

            #region Body Details
            TransData.BFD bodyHfBase = new TransData.BFD(1);
            bodyHfBase.TabName = "Products";
            bodyHfBase.RequiredFooter = 1;
            bodyHfBase.address = FTabs.B1.ToString();
            bodyHfBase.RowDefinitions = 3;
            bodyHfBase.CheckBody = false;
            // The body grid gets a single Modify item tied to the B1 address.
            var conMenu = new CustomMenuItem(_icontextMenu, "Modify") { address = bodyHfBase.address };
            bodyHfBase._menuItemsList = new CustomMenuItem[1];
            bodyHfBase._menuItemsList[0] = conMenu;


            int bcolumn = 0;
            bodyHfBase.bodyColsList.Add(new BRBOMId(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new BRSectionId(++bcolumn, bodyHfBase.address).colData);
            // The column data is taken out before it is added so its Width can be set to 230; its
            // position, 3, was already fixed when ++bcolumn ran in the constructor call.
            var prodBodyCol = new FGRRMProduct(++bcolumn, bodyHfBase.address).colData;
            prodBodyCol.Width = 230;   
            bodyHfBase.bodyColsList.Add(prodBodyCol);
            bodyHfBase.bodyColsList.Add(new BProductClass(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FGRRMQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FGRReqQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FGRIssuedQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingVNo(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingVNoDate(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingRefBillNo(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingRefBillDate(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FPendingBalanceQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FGRExcessQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FGRMDMQty(++bcolumn, bodyHfBase.address).colData);
            bodyHfBase.bodyColsList.Add(new FGRRackId(++bcolumn, bodyHfBase.address, true, false).colData);
            bodyHfBase.bodyColsList.Add(new FGRNarration(++bcolumn, bodyHfBase.address).colData);
            configData.BfdList.Add(bodyHfBase);
            #endregion
            return configData;
        }

        /// <summary>
        /// Returns a new list with one entry at the header address, holding one stock-ledger
        /// mapping. Each property holds a column name, not a value: key FGQty from the production
        /// names, input quantity CYRARELColNames.FGQty, barcode FinalGoodId on B1, and bin and rack
        /// BinId and RackId. Only InputQty is set, with no OutputQty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            #region Product HSD
            var productHSDData = new ScreenLevelFunctionalityData(0);
            productHSDData.address = FTabs.HeaderTab.ToString();

            #region Receipt Qty From Production Persistance Data
            var proReceiFromProdStockLedgerData = new FTransStockLedgerData(0);
            proReceiFromProdStockLedgerData.Key = CYRARELProductionColNames.FGQty.ToString();
            // The barcode type is derived from _fmData, so it follows the menu item of the object
            // that built this design class.
            proReceiFromProdStockLedgerData.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
            proReceiFromProdStockLedgerData.BinId = CYRARELColNames.BinId.ToString();
            proReceiFromProdStockLedgerData.BarcodeId = CYRARELProductionColNames.FinalGoodId.ToString();
            proReceiFromProdStockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
            proReceiFromProdStockLedgerData.InputQty = CYRARELColNames.FGQty.ToString();
            // TabId is the literal "1" here, not a StockLedgerTabIds name.
            proReceiFromProdStockLedgerData.TabId = "1";
            proReceiFromProdStockLedgerData.RackId = CYRARELColNames.RackId.ToString();
            productHSDData._screenLevelStockLedgerList.Add(proReceiFromProdStockLedgerData);
            screenLevelFunctionalityList.Add(productHSDData);
            #endregion
            #endregion
            return screenLevelFunctionalityList;
        }

        #endregion
    }
}
