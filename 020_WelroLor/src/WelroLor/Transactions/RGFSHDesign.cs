/*
 * Builds the layout and column configuration for a transaction screen whose product grid carries
 * unit, quantity, rate, discount and price columns, then maps that grid onto an outward stock
 * ledger entry. The constructor keeps the host's context-menu interface and menu data.
 * GetSystemDefinedColumns fills the supplied FTransFeaturesData with three layout rows, three
 * header groups and one grid, and adds extra header and grid columns from _zraHelp when its
 * integration check passes. Functionality reads the same object back and returns a ledger mapping
 * only if a grid was added, so GetSystemDefinedColumns has to run first.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;


namespace WelroLor.Transactions
{
    public class RGFSHDesign
    {
        /// <summary>
        /// Given to all three body context-menu items.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Used only by Functionality, to pick the ledger's barcode type.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns: once for the header exchange-rate columns
        /// and once for the grid's ZRA columns.
        /// </summary>
        ZRAHelper _zraHelp;


        /// <summary>
        /// Same host handling as the adjustment design. Menu data falls back to an empty
        /// LandevelMenuItemData, and the context-menu host is null when obj does not implement
        /// IFContextMenu.
        /// </summary>
        public RGFSHDesign(object obj)
        {
            var ftbObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;

            if (ftbObj != null)
                _fmData = ftbObj.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Mutates configData and returns it with the product grid added. Nothing is cleared first,
        /// so a second call on the same object appends a second set of rows, columns and grids.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Main:
            configData.DefaultVS = "SH";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 65 });

            //Header
            HFD HFDHeader = new HFD(0);
            HFDHeader.GBName = "Header";
            HFDHeader.RowDefinitions = 0;
            // Addresses on this screen run menu strip H0, products H1 and main header H2. Columns
            // follow their group's address, not the group's position in HfdList.
            HFDHeader.address = FTabs.H2.ToString();

            // One counter numbers all header groups: Date 1, Time 2, Branch 3, Location 4 through
            // Remarks 13, products 14 to 19, and DoNotAppendQty 20.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, HFDHeader.address).colData);
            // Exchange-rate columns sit between Branch and Location, and only when the helper's
            // integration check passes. Whatever list the helper returns is appended as it stands.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(HFDHeader.address, i));
            configData.HeaderColsList.Add(new CYRARELLocation(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, HFDHeader.address).colData);

            //Select first Product:
            HFD HFDFirstProduct = new HFD(0);
            HFDFirstProduct.GBName = "Products";
            HFDFirstProduct.address = FTabs.H1.ToString();
            // Validation is off for the products strip only. The main header keeps the HFD
            // default.
            HFDFirstProduct.RequiredValidation = false;
            HFDFirstProduct.RowDefinitions = 1;

            configData.HeaderColsList.Add(new RGFHStorageBin(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new FIWOPRate(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++i, HFDFirstProduct.address).colData);


            //Menu Items:
            HFD HFDMenuStrip = new HFD(0);
            // Only the address is set, so the menu strip keeps the default group name and row
            // definitions.
            HFDMenuStrip.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++i, HFDMenuStrip.address).colData);

            // The optional attachment entry takes an id when present. SearchPanel is 22 with it
            // and 21 without it, and the copy entries after it shift the same way.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, HFDMenuStrip.address).colData);

            configData.HeaderColsList.Add(new CYRARELSearchPanel(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++i, HFDMenuStrip.address).colData);

            //Add to HeaderGridList
            configData.HfdList.Add(HFDMenuStrip);
            configData.HfdList.Add(HFDHeader);
            configData.HfdList.Add(HFDFirstProduct);

            //=========================Body======================
            FTransFeaturesData data = configData;

            //================================Body=================
            BFD BFDDetails = new BFD(1);
            BFDDetails.TabName = "Products";
            BFDDetails.RequiredFooter = 1;
            BFDDetails.address = FTabs.B1.ToString();
            

            //==========ContextMenu==============
            CustomMenuItem _modify = new CustomMenuItem(_icontextMenu, "Modify");
            _modify.address = BFDDetails.address;

            CustomMenuItem _delete = new CustomMenuItem(_icontextMenu, "Delete");
            _delete.address = BFDDetails.address;

            CustomMenuItem _deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            _deleteInvalidRows.address = BFDDetails.address;
            _deleteInvalidRows.Header = "Delete Invalid Rows";

            // The array is sized to exactly three, so adding an item means enlarging it first, or
            // the assignment throws IndexOutOfRangeException.
            BFDDetails._menuItemsList = new CustomMenuItem[3];
            BFDDetails._menuItemsList[0] = _modify;
            BFDDetails._menuItemsList[1] = _delete;
            BFDDetails._menuItemsList[2] = _deleteInvalidRows;


            //====================================
            int k = 0;
            BFDDetails.RowDefinitions = 2;
            BFDDetails.bodyColsList.Add(new FENLATROProduct(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new VELTERELArticleFormulaColumn(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new FIBaseUnit(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new FIProductHSN(++k, BFDDetails.address, false).colData);
            BFDDetails.bodyColsList.Add(new FIBrand(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FICategory(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FISubCategory(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIType(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIColour(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FISize(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FISubType(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIFit(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIFashion(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIPattern(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIStyleNo(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIDesignNo(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new FIPartNo(++k, BFDDetails.address, true, true).colData);
            
            if (LoginUserFeatures.EnableExpiryDate)
                BFDDetails.bodyColsList.Add(new CYRARELExpiryDate(++k, BFDDetails.address, true).colData);
            
            // Functionality keys the ledger on QtyInBU and posts it as the outward quantity, so
            // that column's name has to stay in step with the mapping.
            BFDDetails.bodyColsList.Add(new CYRARELUnitId(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new RGFCF(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new FENLATROQty(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELQtyInBU(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new RGFBOMAdd(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new FENLATRORateInBU(++k, BFDDetails.address).colData);
            // Rate is left with its built flags here, and Functionality maps it as the ledger
            // rate.
            BFDDetails.bodyColsList.Add(new FENLATRORate(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELGross(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELWinPRate(++k, BFDDetails.address,true,true).colData);
            BFDDetails.bodyColsList.Add(new RGFPCost(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new RGFRSP(++k, BFDDetails.address, true, true).colData);

            // WSP and OSP appear only when their feature flags are true, and each takes the next k
            // only when present.
            if (LoginUserFeatures.EnableWSP == true)
                BFDDetails.bodyColsList.Add(new RGFWSP(++k, BFDDetails.address, true).colData);

            if (LoginUserFeatures.EnableOSP == true)
                BFDDetails.bodyColsList.Add(new RGFOSP(++k, BFDDetails.address, true).colData);

            BFDDetails.bodyColsList.Add(new FENLATRODiscRate(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new FENLATRODisc(++k, BFDDetails.address).colData);

            BFDDetails.bodyColsList.Add(new RGFFIMRP(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new FENLATROBarcodes(++k, BFDDetails.address).colData);
            // The body storage bin is added with the FTbInvisible data type. The ledger's BinId
            // names BBinId on this same B1 grid.
            BFDDetails.bodyColsList.Add(new RGFBStorageBin(++k, BFDDetails.address, FDataTypes.FTbInvisible.ToString(), true).colData);
            BFDDetails.bodyColsList.Add(new FENLATRONarration(++k, BFDDetails.address).colData);
            // ZRA columns come last, after Narration. The helper receives the grid's current
            // column list, and its result is appended to that same list.
            if (_zraHelp.IntegrationTypeValidation())
                BFDDetails.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(BFDDetails.address, BFDDetails.bodyColsList));//ZRA Columns

            data.BfdList.Add(BFDDetails);

            return data;
        }
        /// <summary>
        /// Produces at most one entry, and only when a grid exists. The mapping names B1 and its
        /// columns directly rather than reading them from the grid.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionList = new List<ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData BFDMaster = new ScreenLevelFunctionalityData(0);
                BFDMaster.address = FTabs.B1.ToString();

                //Stock Ledger
                FTransStockLedgerData stockLedgerData = new FTransStockLedgerData(0);

                // The barcode type comes from the host's menu data, or from the empty fallback
                // when the host was not a LandevelBaseTrans.
                var tca = new TransConfigHelper();
                stockLedgerData.TransBarcodeType = tca.GetCYRARELTransBarcodeTypes(_fmData);
                stockLedgerData.BinId = CYRARELColNames.BBinId.ToString();
                stockLedgerData.BinIdTabName = FTabs.B1.ToString();
                // Key and OutputQty both name QtyInBU, and no InputQty is set, so each row posts
                // outward only. For example, a row with QtyInBU 24 and Rate 5 posts 24 out at rate
                // 5.
                stockLedgerData.Key = CYRARELColNames.QtyInBU.ToString();
                // The product is identified by ProductId, and no BarcodeList is set for this
                // screen.
                stockLedgerData.BarcodeId = FCols.ProductId.ToString();
                stockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
                stockLedgerData.OutputQty = CYRARELColNames.QtyInBU.ToString();
                stockLedgerData.OutputQtyTabName = FTabs.B1.ToString();
                // TabId uses the ledger's own tab ids, so it stays FTbDetails while the grid
                // address is B1.
                stockLedgerData.TabId = StockLedgerTabIds.FTbDetails.ToString();

                // Unlike the difference-based screen, this one maps a rate: the grid's Rate column
                // on B1.
                stockLedgerData.Rate = FCols.Rate.ToString();
                stockLedgerData.RateTabName = FTabs.B1.ToString();

                BFDMaster._screenLevelStockLedgerList.Add(stockLedgerData);

                functionList.Add(BFDMaster);
            }
            return functionList;
        }
    }
}
