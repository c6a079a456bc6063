/*
 * Builds the screen layout and stock-ledger mapping for a transaction whose body compares system,
 * physical and difference quantities. The constructor captures the host's context menu and menu
 * data. GetSystemDefinedColumns then appends to a caller-supplied FTransFeaturesData: four layout
 * rows, four header groups and one body grid at address B1. Functionality reads that same object
 * back to describe how B1 rows post to the stock ledger. It yields an entry only once BfdList
 * holds a grid, so the columns have to be built into the object before functionality is asked for.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class ERPSAEDesignUC
    {
        /// <summary>
        /// Null when the host does not implement IFContextMenu; the same reference is handed to
        /// each of the three body menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction; read only by Functionality, where it selects the barcode
        /// types for the stock ledger mapping.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// The host is accepted as object and probed by type, so one host may supply the context
        /// menu, the menu data, both or neither; when it is not a LandevelBaseTrans, an empty
        /// LandevelMenuItemData stands in so later calls still get a non-null value.
        /// </summary>
        public ERPSAEDesignUC(object obj)
        {
            LandevelBaseTrans baseObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;

            if (baseObj != null)
            {
                _fmData = baseObj.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Fills configData in place and returns the same instance. Entries are appended to
        /// whatever it already holds and nothing is cleared first, so calling this twice on one
        /// object duplicates the rows, groups and columns. A null configData throws on the first
        /// assignment.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = FITransVS.SAE.ToString();
            // The heights 20, 15, 15 and 50 total 100. The header, planning, products and body
            // groups below select rows 0 to 3 through their RowDefinitions values; the voucher
            // group sets none.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 15 });
            // Row 2 holds the products group and row 3 the body grid, which takes the larger
            // height.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 50 });

            HFD hfd1 = new HFD();
            hfd1.address = FTabs.HeaderVoucher.ToString();
            // Each group keeps its own counter, and the pre-increment makes positions start at 1.
            // With DocumentStatus on, Hold, UnHold, DocumentAttachment and DoNotAppendQty take 1
            // to 4; with it off, DoNotAppendQty takes 3.
            int df1 = 0;
            configData.HeaderColsList.Add(new FIHold(++df1, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIUnHold(++df1, hfd1.address).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++df1, hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++df1, hfd1.address).colData);

            HFD hfd = new HFD();
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.HeaderDetails.ToString();
            // Seven header columns take positions 1 to 7, from FIDate to FIBBrowse.
            int df = 0;
            configData.HeaderColsList.Add(new FIDate(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBBrowse(++df, hfd.address, true, "BBrowse").colData);

            HFD hfd2 = new HFD();
            hfd2.GBName = "Get Prepared Plannings";
            hfd2.address = FTabs.HeaderFields3.ToString();
            // The planning group has validation off and holds only two columns, at positions 1 and
            // 2.
            hfd2.RequiredValidation = false;
            hfd2.RowDefinitions = 1;
            int df2 = 0;
            configData.HeaderColsList.Add(new ERPPlaningData(++df2, hfd2.address).colData);
            configData.HeaderColsList.Add(new ERPGetPlanningDataData(++df2, hfd2.address).colData);


            HFD hfdd = new HFD();
            hfdd.GBName = "Products";
            hfdd.address = FTabs.HeaderFields1.ToString();
            hfdd.RequiredValidation = false;
            hfdd.RowDefinitions = 2;
            int df3 = 0;
            // The counter is advanced before the helper can return null. When no alias column is
            // added, position 1 stays empty and the barcode column still gets 2, with product,
            // quantity and ERPOutAdd following as 3, 4 and 5.
            var aliasColumn = new ERPTransHelper().AddProductAliasColumn(++df3, hfdd.address);
            if (aliasColumn != null)
            {
                configData.HeaderColsList.Add(aliasColumn);
            }
            configData.HeaderColsList.Add(new FProductBarcode(++df3, hfdd.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++df3, hfdd.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++df3, hfdd.address).colData);

            configData.HeaderColsList.Add(new ERPOutAdd(++df3, hfdd.address).colData);

            // Columns name their group only by its address string; the groups are registered here
            // in the order voucher, header, planning, products.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfdd);

            BFD bfd = new BFD();
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();

            // All three items take the body grid's address and the same context menu reference,
            // which may be null; only the third is given an explicit Header.
            var modifyBtn = new CustomMenuItem(_icontextMenu, FContextMenu.Modify.ToString());
            modifyBtn.address = bfd.address;
            var deleteBtn = new CustomMenuItem(_icontextMenu, FContextMenu.Delete.ToString());
            deleteBtn.address = bfd.address;
            var deleteInvalidBtn = new CustomMenuItem(_icontextMenu, FContextMenu.DeleteInvalidRows.ToString());
            deleteInvalidBtn.address = bfd.address;
            deleteInvalidBtn.Header = "Delete Invalid Rows";

            bfd._menuItemsList = new CustomMenuItem[] { modifyBtn, deleteBtn, deleteInvalidBtn, };


            bfd.RowDefinitions = 3;
            int bf = 0;
            // Eleven body columns take positions 1 to 11. ERPDiffQty, ERPDiffAdd and ERPDiffLess
            // sit at 9 to 11, beside the DiffQty, DiffAdd and DiffLess names that Functionality
            // maps into the stock ledger.
            bfd.bodyColsList.Add(new FIProduct(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++bf, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FIBrand(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new ERPSAEBarcodes(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPSystemQty(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPPhysicalQty(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPDiffQty(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPDiffAdd(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPDiffLess(++bf, bfd.address).colData);


            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Returns an empty list when configData has no body grid. Otherwise it returns exactly one
        /// entry for address B1 with a single stock ledger mapping. Only the count of BfdList is
        /// checked, not which grid it holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _scrnFuncList = new List<ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData scrnFunc = new ScreenLevelFunctionalityData();
                scrnFunc.address = FTabs.B1.ToString();

                #region STOCK LEDGER

                FTransStockLedgerData stock = new FTransStockLedgerData();
                // The barcode types come from the host's menu data, or from the empty
                // LandevelMenuItemData created by the constructor.
                stock.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                stock.BarcodeList = FCols.Barcodes.ToString();
                stock.BarcodeListTabName = FTabs.B1.ToString();
                // Rows are keyed on the DiffQty column, with DiffAdd mapped as the input quantity
                // and DiffLess as the output quantity. Every tab name here is B1, the same address
                // given to the body grid.
                stock.Key = ERPTransCols.DiffQty.ToString();
                stock.BarcodeId = FCols.BarcodeId.ToString();
                stock.BarcodeIdTabName = FTabs.B1.ToString();
                stock.InputQty = ERPTransCols.DiffAdd.ToString();
                stock.InputQtyTabName = FTabs.B1.ToString();
                stock.OutputQty = ERPTransCols.DiffLess.ToString();
                stock.OutputQtyTabName = FTabs.B1.ToString();
                stock.TabId = StockLedgerTabIds.FBConfigBarcodes.ToString();
                scrnFunc._screenLevelStockLedgerList.Add(stock);
                #endregion

                _scrnFuncList.Add(scrnFunc);
            }

            return _scrnFuncList;
        }
    }
}
