/*
 * Fills a caller-supplied FTransFeaturesData with the layout of one transaction screen, then
 * describes how that screen posts stock. GetSystemDefinedColumns first sets the default code and
 * the grid sizing. It then adds three header groups (H0, H1, H2) with their columns and one
 * product grid at B1 with a three-item context menu and its columns, and returns the same object
 * it was given. Functionality reads the filled configuration. When it holds a grid, it returns one
 * stock-ledger mapping for B1 that posts the grid's main-unit quantity as an input. Both methods
 * depend on the two fields set once in the constructor: the context menu for the grid's menu items
 * and the menu data for the barcode types.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class ERPSRFBDesignUC
    {
        /// <summary>
        /// Handed to each of the three grid menu items built in GetSystemDefinedColumns; null when
        /// the constructor's argument did not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Passed to GetERPTransBarcodeTypes in Functionality to choose the barcode types of the
        /// ledger mapping.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// The same object can supply both the transaction data and the context menu. If it is not
        /// a LandevelBaseTrans, an empty LandevelMenuItemData is used, so _fmData is never null
        /// when Functionality reads barcode types. _icontextMenu stays null if obj does not
        /// implement IFContextMenu.
        /// </summary>
        public ERPSRFBDesignUC(object obj)
        {
            LandevelBaseTrans fsblobj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fsblobj != null)
                _fmData = fsblobj.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }
        /// <summary>
        /// Writes into configData and returns the same instance. Nothing is cleared first: entries
        /// are added to the lists configData already holds. configData and its DesignList,
        /// HeaderColsList, HfdList and BfdList must be non-null, or a NullReferenceException
        /// escapes to the caller.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SRB";
            // Two row entries (heights 40 and 60) and two column entries (widths 70 and 30); the
            // grid's ColSpan of 2 further down spans both of these columns.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40});
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            //Master Tab
            HFD hfdTabMaster = new HFD(0);
            hfdTabMaster.address = FTabs.H0.ToString();
            // Each group numbers its columns with its own counter, starting at 0 with a prefix
            // increment, so the first column of a group gets index 1: FIInclusive gets 1 and
            // ERPDoNotAppendQty gets 2.
            int cIndex = 0;
            configData.HeaderColsList.Add(new FIInclusive(++cIndex, hfdTabMaster.address).colData);
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++cIndex, hfdTabMaster.address).colData);
            // FIDocumentAttachment takes index 3 only when the session's DocumentStatus is true;
            // otherwise no index is used and the master group holds two columns.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++cIndex, hfdTabMaster.address).colData);
           
            //Other Tab
            HFD hfdTabOther = new HFD(0);
            // This header group sets its row and column definitions to 0, while the summary group
            // below uses ColumnDefinitions 1.
            hfdTabOther.GBName = "Header";
            hfdTabOther.RowDefinitions = 0;
            hfdTabOther.ColumnDefinitions = 0;
            hfdTabOther.address = FTabs.H1.ToString();
            // A fresh counter for this group, so its sixteen columns run from FIDate at 1 to
            // FCopyVNoFill at 16. Indexes repeat across groups and are told apart by the address
            // string each column receives.
            int cotindex = 0;
            configData.HeaderColsList.Add(new FIDate(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FITime(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new ERPToBranch(++cotindex,hfdTabOther.address,"From Branch").colData);

            // The contra account column is tied to the group whose id is
            // MstTypeGroups.PurchaseAccount converted to int with Convert.ToInt32.
            configData.HeaderColsList.Add(new FIContraAccount(++cotindex, hfdTabOther.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccount)).colData);
            configData.HeaderColsList.Add(new FITaxClass(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++cotindex, hfdTabOther.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++cotindex, hfdTabOther.address).colData);
        

            //Summary Tab
            HFD hfdTabSummary = new HFD(0);
            hfdTabSummary.RowDefinitions = 0;
            hfdTabSummary.ColumnDefinitions = 1;
            hfdTabSummary.GBName = "Summary";
            hfdTabSummary.address = FTabs.H2.ToString();
            // Summary columns take indexes 1 to 4: FIBVBfrRoundoff 1, FIRoundoffType 2, FIRoundoff
            // 3, FIBillValue 4.
            int cSummarybIndex = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cSummarybIndex, hfdTabSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++cSummarybIndex, hfdTabSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++cSummarybIndex, hfdTabSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++cSummarybIndex, hfdTabSummary.address).colData);
            // Groups are registered only after all header columns are added, in the order H0, H1,
            // H2; each column already carries its group's address from the moment it was built.
            configData.HfdList.Add(hfdTabMaster);
            configData.HfdList.Add(hfdTabOther);
            configData.HfdList.Add(hfdTabSummary);

            //Body Table Tab
            BFD bfdTabProducts = new BFD(1);
            bfdTabProducts.TabName = "Products";
            bfdTabProducts.RequiredFooter = 1;
            bfdTabProducts.address = FTabs.B1.ToString();
            bfdTabProducts.ColSpan = 2;


            // Each menu item gets the shared _icontextMenu and the grid's address B1, which is why
            // the grid's address is assigned above before the items are built.
            CustomMenuItem menuItemModify = new CustomMenuItem(_icontextMenu, "Modify");
            menuItemModify.address = bfdTabProducts.address;

            CustomMenuItem menuItemDelete = new CustomMenuItem(_icontextMenu, "Delete");
            menuItemDelete.address = bfdTabProducts.address;

            CustomMenuItem menuItemDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menuItemDeleteInvalidRows.address = bfdTabProducts.address;
            // Only this item gets an explicit Header; the Modify and Delete items keep whatever
            // Header their constructor sets.
            menuItemDeleteInvalidRows.Header = "Delete Invalid Rows";
            // The array is sized exactly for the three items stored at positions 0 to 2.
            bfdTabProducts._menuItemsList = new CustomMenuItem[3];
            bfdTabProducts._menuItemsList[0] = menuItemModify;
            bfdTabProducts._menuItemsList[1] = menuItemDelete;
            bfdTabProducts._menuItemsList[2] = menuItemDeleteInvalidRows;

            bfdTabProducts.RowDefinitions = 1;

            // Grid columns are numbered in the order added: FIProduct 1, FIBaseUnit 2, the pending
            // columns 12 to 14, FIQty 15, and so on up to FINarration at 33.
            int cIndexbfdTabProducts = 0;          
            bfdTabProducts.bodyColsList.Add(new FIProduct(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
               bfdTabProducts.bodyColsList.Add(new FIBaseUnit(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIProductHSN(++cIndexbfdTabProducts, bfdTabProducts.address,false).colData);
            bfdTabProducts.bodyColsList.Add(new FIRackReadOnly(++cIndexbfdTabProducts, bfdTabProducts.address, true, false).colData);
            bfdTabProducts.bodyColsList.Add(new FIBrand(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FICategory(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FISubCategory(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIType(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIColour(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FISize(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIPartNo(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FPendingVNo(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FPendingQty(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FPendingBalanceQty(++cIndexbfdTabProducts, bfdTabProducts.address).colData);

            bfdTabProducts.bodyColsList.Add(new FIQty(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIGross(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
             bfdTabProducts.bodyColsList.Add(new FIMRP(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIDiscRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIDisc(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIAddlDiscRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIAddlDisc(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIGMD(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIAV(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            // CGST, SGST and IGST each get a rate column placed directly before its amount column,
            // at indexes 25 to 30.
            bfdTabProducts.bodyColsList.Add(new FICGSTRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FICGST(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FISGSTRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FISGST(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIIGSTRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIIGST(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FINet(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FIBarcodes(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            bfdTabProducts.bodyColsList.Add(new FINarration(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
            
            // Adding the grid is what makes BfdList non-empty, and Functionality checks that
            // before it builds any ledger mapping.
            configData.BfdList.Add(bfdTabProducts);

            return configData;
        }
        /// <summary>
        /// Returns an empty list when configData has no grid; otherwise it returns one entry for B1
        /// that holds one stock-ledger mapping. Columns and tabs are referenced by the names of
        /// enum members, obtained through ToString.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            int cnt = configData.HfdList.Count();

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData products = new ScreenLevelFunctionalityData(0);
                products.address = FTabs.B1.ToString();

                // The grid's main-unit quantity is posted as InputQty. Rack, product id, quantity
                // and rate are read from tab B1, while no tab name is set for BinId.
                FTransStockLedgerData fsrc = new FTransStockLedgerData(0);
                // A new TransConfigHelper is built on every call; when the constructor received no
                // LandevelBaseTrans, _fmData is an empty LandevelMenuItemData rather than null.
                fsrc.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                fsrc.BinId = ERPTransCols.BinId.ToString();
                // Key names the same main-unit quantity column that InputQty uses below.
                fsrc.Key = FCols.MainUnitQty.ToString();
                fsrc.BinId = ERPTransCols.BinId.ToString();
                fsrc.RackId = ERPTransCols.RackId.ToString();
                fsrc.RackIdTabName = FTabs.B1.ToString();
                fsrc.BarcodeId = FCols.ProductId.ToString();
                fsrc.BarcodeIdTabName = FTabs.B1.ToString();
                fsrc.InputQty = FCols.MainUnitQty.ToString();
                fsrc.InputQtyTabName = FTabs.B1.ToString();
                fsrc.Rate = FCols.RATE.ToString();
                fsrc.RateTabName = FTabs.B1.ToString();
                // TabId uses the Products member of StockLedgerTabIds rather than an FTabs
                // address.
                fsrc.TabId = StockLedgerTabIds.Products.ToString();
                products._screenLevelStockLedgerList.Add(fsrc);

                list.Add(products);
            }
            return list;
        }
    }
}
