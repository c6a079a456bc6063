/*
 * Builds the layout and column configuration for a transaction screen whose product grid carries
 * system, physical and difference quantity columns, then maps that grid onto a stock ledger entry.
 * The constructor keeps the host's context-menu interface and menu data. GetSystemDefinedColumns
 * writes the row heights, four header groups and one product grid into the supplied
 * FTransFeaturesData. Functionality reads that same object back and builds the ledger mapping from
 * the grid's difference columns. GetSystemDefinedColumns has to run first, because on a
 * configuration with no body grid Functionality returns an empty list.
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
    public class RGFSAEDesign
    {
        /// <summary>
        /// Given to all three body context-menu items. It is null when the constructor's argument
        /// does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only in Functionality, where it selects the ledger's barcode type.
        /// </summary>
        LandevelMenuItemData _fmData;

        /// <summary>
        /// Accepts any host object. Menu data comes from a LandevelBaseTrans host, otherwise an
        /// empty LandevelMenuItemData is used so Functionality always has a non-null value to pass
        /// on.
        /// </summary>
        public RGFSAEDesign(object obj)
        {
            var ftbObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;


            if (ftbObj != null)
                _fmData = ftbObj.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Mutates configData in place and returns it with the product grid added. Header column
        /// ids come from one counter i shared by all four header groups, and body ids come from a
        /// separate counter k, so each conditional column shifts the ids of the columns after it.
        /// Nothing is cleared first, so a second call on the same object appends a second set of
        /// rows, columns and grids.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Main:
            configData.DefaultVS = "SAE";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });

            //Header
            HFD HFDHeader = new HFD(0);
            HFDHeader.GBName = "Header";
            HFDHeader.RowDefinitions = 0;
            // Every column in this group is built with this address, which is how the columns are
            // tied to the group.
            HFDHeader.address = FTabs.H0.ToString();

            // The counter is pre-incremented, so ids start at 1 and run on across groups: Date 1
            // to Remarks 7, planning 8 to 11, products 12 to 16, Hold 17 and UnHold 18.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++i, HFDHeader.address).colData);
            configData.HeaderColsList.Add(new FIBBrowse(++i, HFDHeader.address, true).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, HFDHeader.address).colData);

            //Get Prepared Plannings
            HFD HFDPlanningProduct = new HFD(0);
            HFDPlanningProduct.GBName = "Get Prepared Plannings";
            HFDPlanningProduct.address = FTabs.H1.ToString();
            // Validation is switched off for this group and for the products group. The main
            // header group keeps the HFD default.
            HFDPlanningProduct.RequiredValidation = false;
            HFDPlanningProduct.RowDefinitions = 1;

            configData.HeaderColsList.Add(new CYRARELPlaningData(++i, HFDPlanningProduct.address).colData);
            configData.HeaderColsList.Add(new CYRARELGetPlanningDataData(++i, HFDPlanningProduct.address).colData);
            configData.HeaderColsList.Add(new RGFHPhQtyData(++i, HFDPlanningProduct.address).colData);
            configData.HeaderColsList.Add(new CYRARELPhQtyFillData(++i, HFDPlanningProduct.address).colData);

            //Select first Product:
            HFD HFDFirstProduct = new HFD(0);
            HFDFirstProduct.GBName = "Products";
            HFDFirstProduct.address = FTabs.H2.ToString();
            HFDFirstProduct.RequiredValidation = false;
            HFDFirstProduct.RowDefinitions = 2;

            configData.HeaderColsList.Add(new RGFHStorageBin(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new FProductBarcode(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++i, HFDFirstProduct.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++i, HFDFirstProduct.address).colData);

            configData.HeaderColsList.Add(new CYRARELOutAdd(++i, HFDFirstProduct.address).colData);


            //Menu Items:
            HFD HFDMenuStrip = new HFD(0);
            // Only the address is set, so the menu strip keeps the HFD defaults for its group name
            // and row definitions.
            HFDMenuStrip.address = FTabs.H3.ToString();

            configData.HeaderColsList.Add(new FIHold(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new FIUnHold(++i, HFDMenuStrip.address).colData);

            // The attachment entry exists only when the session flag is on, and it takes an id.
            // With it, DoNotAppendQty is 20; without it, 19. Each later menu entry moves by one
            // the same way.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, HFDMenuStrip.address).colData);

            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyWSPToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPRateToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyMRPToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyPCostToRate(++i, HFDMenuStrip.address).colData);
            configData.HeaderColsList.Add(new CYRARELCopyOSPToRate(++i, HFDMenuStrip.address).colData);

            //Add to HeaderGridList
            configData.HfdList.Add(HFDMenuStrip);
            configData.HfdList.Add(HFDHeader);
            configData.HfdList.Add(HFDPlanningProduct);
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
            // Only this item is given a display Header. Modify and Delete keep whatever header
            // their constructor gives them.
            _deleteInvalidRows.Header = "Delete Invalid Rows";

            // The array is sized to exactly three. Adding a fourth item means enlarging it first,
            // or the assignment throws IndexOutOfRangeException.
            BFDDetails._menuItemsList = new CustomMenuItem[3];
            BFDDetails._menuItemsList[0] = _modify;
            BFDDetails._menuItemsList[1] = _delete;
            BFDDetails._menuItemsList[2] = _deleteInvalidRows;

            //====================================
            int k = 0;
            BFDDetails.RowDefinitions = 3;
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
                       
            // When expiry is enabled, ExpiryDate takes id 18 and Barcodes moves from 18 to 19.
            // Every column after it shifts the same way.
            if (LoginUserFeatures.EnableExpiryDate)
                BFDDetails.bodyColsList.Add(new CYRARELExpiryDate(++k, BFDDetails.address, true).colData);

            BFDDetails.bodyColsList.Add(new RGFSAEBarcodes(++k, BFDDetails.address).colData);
            // The ledger mapping in Functionality names DiffQty, DiffAdd and DiffLess, so any
            // change to these columns needs a matching change there.
            BFDDetails.bodyColsList.Add(new CYRARELSystemQty(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELPhysicalQty(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELDiffQty(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELDiffAdd(++k, BFDDetails.address).colData);
            BFDDetails.bodyColsList.Add(new CYRARELDiffLess(++k, BFDDetails.address).colData);

            // The column's flags are overridden after construction, making rate read-only and not
            // marked required.
            TransColumnPropertiesData fenlaTroRateColsData = new FENLATRORate(++k, BFDDetails.address).colData;
            fenlaTroRateColsData.IsReadOnly = true;
            fenlaTroRateColsData.IsRequired = false;
            BFDDetails.bodyColsList.Add(fenlaTroRateColsData);

            BFDDetails.bodyColsList.Add(new RGFPCost(++k, BFDDetails.address, true, true).colData);
            BFDDetails.bodyColsList.Add(new RGFRSP(++k, BFDDetails.address, true, true).colData);

            // WSP and OSP appear only when their feature flags are true, and each takes the next k
            // only when present.
            if (LoginUserFeatures.EnableWSP == true)
                BFDDetails.bodyColsList.Add(new RGFWSP(++k, BFDDetails.address, true).colData);

            if (LoginUserFeatures.EnableOSP == true)
                BFDDetails.bodyColsList.Add(new RGFOSP(++k, BFDDetails.address, true).colData);

            BFDDetails.bodyColsList.Add(new RGFFIMRP(++k, BFDDetails.address).colData);

            // Discount rate and discount are also forced read-only. Unlike the rate column, their
            // required flag is left as built.
            TransColumnPropertiesData fenlaTroDiscRateColData = new FENLATRODiscRate(++k, BFDDetails.address).colData;
            fenlaTroDiscRateColData.IsReadOnly = true;
            BFDDetails.bodyColsList.Add(fenlaTroDiscRateColData);

            TransColumnPropertiesData fenlaTroDiscColData = new FENLATRODisc(++k, BFDDetails.address).colData;
            fenlaTroDiscColData.IsReadOnly = true;
            BFDDetails.bodyColsList.Add(fenlaTroDiscColData);

            // The body storage bin is added with the FTbInvisible data type. The ledger's BinId
            // names BBinId on this same B1 grid.
            BFDDetails.bodyColsList.Add(new RGFBStorageBin(++k, BFDDetails.address,FDataTypes.FTbInvisible.ToString(),true).colData);

            data.BfdList.Add(BFDDetails);

            return data;
        }

        /// <summary>
        /// Produces at most one entry. Only BfdList's count is checked; the grid's address and
        /// columns are not read back, and the mapping below names B1 and its columns directly.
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
                var tca = new TransConfigHelper();
                // The barcode type is taken from the host's menu data, or from the empty fallback
                // when the host was not a LandevelBaseTrans.
                stockLedgerData.TransBarcodeType = tca.GetCYRARELTransBarcodeTypes(_fmData);
                // Unlike the bin, barcode and quantity fields, BarcodeList is given no tab name.
                stockLedgerData.BarcodeList = FCols.Barcodes.ToString();
                stockLedgerData.BinId = CYRARELColNames.BBinId.ToString();
                stockLedgerData.BinIdTabName = FTabs.B1.ToString();
                // The ledger keys on the difference quantity. Its inward quantity is DiffAdd and
                // its outward quantity is DiffLess, all from the product grid, against the row's
                // product (Product, as the strip's Add and the planning fill write it). Example: a
                // row with DiffAdd 3 and DiffLess 0 posts 3 units in and none out. No rate column
                // is mapped for this screen.
                stockLedgerData.Key = CYRARELColNames.DiffQty.ToString();
                stockLedgerData.BarcodeId = FCols.Product.ToString();
                stockLedgerData.BarcodeIdTabName = FTabs.B1.ToString();
                stockLedgerData.InputQty = CYRARELColNames.DiffAdd.ToString();
                stockLedgerData.InputQtyTabName = FTabs.B1.ToString();
                stockLedgerData.OutputQty = CYRARELColNames.DiffLess.ToString();
                stockLedgerData.OutputQtyTabName = FTabs.B1.ToString();
                // TabId uses the stock ledger's own tab ids rather than FTabs, so it stays
                // FTbDetails even though the grid address is B1.
                stockLedgerData.TabId = StockLedgerTabIds.FTbDetails.ToString();

                BFDMaster._screenLevelStockLedgerList.Add(stockLedgerData);
                functionList.Add(BFDMaster);



            }
            return functionList;
        }

    }
}
