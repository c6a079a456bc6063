/*
 * Fills a caller-supplied FTransFeaturesData with the layout of a screen that moves stock from a
 * source to a destination, then describes how that screen posts stock. GetSystemDefinedColumns
 * adds three row and two column sizing entries and four header groups (H0 to H3). H1 holds both
 * source and destination branch, location and bin, and H3 holds a product-entry strip. It then
 * adds one product grid at B1 with a three-item context menu and from/to rack columns. The whole
 * build runs inside a try block, so a failure returns configData holding only what was added
 * before it. Functionality returns, when a grid is present, one B1 entry with two ledger mappings
 * over the same quantity column: one posts it out of the source bin and rack, the other posts it
 * into the destination bin and rack.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CalveRel.Constants;

namespace BelveRel.ERPTransactions
{
    public class ERPSTDesignUC
    {
        /// <summary>
        /// Shared by the three grid menu items; null when the constructor's argument did not
        /// implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Read twice in Functionality, once for each ledger mapping's barcode types.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// The same object can supply both the transaction data and the context menu. Without a
        /// LandevelBaseTrans, an empty LandevelMenuItemData keeps _fmData non-null for the
        /// barcode-type lookup. _icontextMenu is null when obj does not implement IFContextMenu.
        /// </summary>
        public ERPSTDesignUC(object obj)
        {
            LandevelBaseTrans fsblobj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fsblobj != null)
                _fmData = fsblobj.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }
        /// <summary>
        /// Appends to configData's existing lists and returns the same instance. configData and its
        /// DesignList, HeaderColsList, HfdList and BfdList must be non-null, though a null member
        /// inside is caught below instead of reaching the caller.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Any exception in the build is caught and discarded, and execution continues at the
            // return. The caller then gets configData holding only the entries added before the
            // failure, with no sign that the build stopped early.
            try
            {
                configData.DefaultVS = "ST";
                // Three row entries with heights 30, 15 and 50, and two column entries with widths
                // 70 and 30; the H3 group and the grid each set ColSpan 2 to span both columns.
                configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
                configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
                configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });
                configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
                configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

                //Master Tab
                HFD hfdTabMaster = new HFD(0);
                hfdTabMaster.address = FTabs.H0.ToString();
                int cIndex = 0;
                configData.HeaderColsList.Add(new FIInclusive(++cIndex, hfdTabMaster.address).colData);
                configData.HeaderColsList.Add(new ERPDoNotAppendQty(++cIndex, hfdTabMaster.address).colData);
                // FIDocumentAttachment takes index 3 only when DocumentStatus is true; otherwise
                // the master group ends at index 2.
                if (LoginUserSession.DocumentStatus)
                    configData.HeaderColsList.Add(new FIDocumentAttachment(++cIndex, hfdTabMaster.address).colData);

                //Other Tab
                HFD hfdTabOther = new HFD(0);
                hfdTabOther.GBName = "Header";
                // Row and column definitions of 0 for this header group; the summary group sets
                // ColumnDefinitions to 1.
                hfdTabOther.RowDefinitions = 0;
                hfdTabOther.ColumnDefinitions = 0;
                hfdTabOther.address = FTabs.H1.ToString();
                int cotindex = 0;
                configData.HeaderColsList.Add(new FIDate(++cotindex, hfdTabOther.address).colData);
                // The source fields (branch, location, bin) come first, followed by their
                // destination counterparts. The ledger reads BinId and ToBinId from the header.
                configData.HeaderColsList.Add(new FIBranch(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new ERPLocation(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new ERPStorageBin(++cotindex, hfdTabOther.address).colData);
                // The destination trio takes indexes 5 to 7, right after FIDate at 1 and the
                // source trio at 2 to 4.
                configData.HeaderColsList.Add(new ERPSTToBranch(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new ERPToLocation(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new ERPToStorageBin(++cotindex, hfdTabOther.address).colData);

                // The contra account column is tied to the group id MstTypeGroups.SalesAccount,
                // converted to int.
                configData.HeaderColsList.Add(new FIContraAccount(++cotindex, hfdTabOther.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccount)).colData);
                configData.HeaderColsList.Add(new FITaxClass(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new ERPPriceList(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new FIVoucherType(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new FIExecutive(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new FIRefBillNo(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new FIRefBillDate(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new FIRemarks(++cotindex, hfdTabOther.address).colData);
                // FIBBrowse takes index 16, between FIRemarks and the two copy columns at 17 and
                // 18.
                configData.HeaderColsList.Add(new FIBBrowse(++cotindex, hfdTabOther.address, true, "BBrowse").colData);
                configData.HeaderColsList.Add(new FCopyVNo(++cotindex, hfdTabOther.address).colData);
                configData.HeaderColsList.Add(new FCopyVNoFill(++cotindex, hfdTabOther.address).colData);

                //Summary Tab
                HFD hfdTabSummary = new HFD(0);
                hfdTabSummary.RowDefinitions = 0;
                hfdTabSummary.ColumnDefinitions = 1;
                hfdTabSummary.GBName = "Summary";
                hfdTabSummary.address = FTabs.H2.ToString();
                int cSummarybIndex = 0;
                configData.HeaderColsList.Add(new FIBVBfrRoundoff(++cSummarybIndex, hfdTabSummary.address).colData);
                configData.HeaderColsList.Add(new FIRoundoffType(++cSummarybIndex, hfdTabSummary.address).colData);
                configData.HeaderColsList.Add(new FIRoundoff(++cSummarybIndex, hfdTabSummary.address).colData);
                configData.HeaderColsList.Add(new FIBillValue(++cSummarybIndex, hfdTabSummary.address).colData);

                //Address Tab
                HFD hfdAddress = new HFD(0);
                // The fourth header group, at address H3, is captioned "Products" through GBName.
                // It is the only group here that sets RequiredValidation, to false, and it spans
                // both layout columns with ColSpan 2.
                hfdAddress.GBName = "Products";
                hfdAddress.address = FTabs.H3.ToString();
                hfdAddress.RequiredValidation = false;
                hfdAddress.RowDefinitions = 1;
                hfdAddress.ColSpan = 2;

                int  cIndexbhfdAddress = 0;
               ERPTransHelper erpHelper = new  ERPTransHelper();
               // The index is incremented before the call, so slot 1 is used up even when
               // AddProductAliasColumn returns null and nothing is added. In that case
               // ERPProductOutBarcode still gets 2 and the group has no column at 1.
               TransColumnPropertiesData aliasProdMstCol= erpHelper.AddProductAliasColumn(++cIndexbhfdAddress,hfdAddress.address);
                if(aliasProdMstCol != null)
                    configData.HeaderColsList.Add(aliasProdMstCol);
                // The rest of the strip runs from ERPProductOutBarcode at 2 to ERPOutAdd at 6.
                configData.HeaderColsList.Add(new ERPProductOutBarcode(++cIndexbhfdAddress, hfdAddress.address).colData);
                configData.HeaderColsList.Add(new FHeaderProduct(++cIndexbhfdAddress, hfdAddress.address).colData);
                configData.HeaderColsList.Add(new FIWOPQty(++cIndexbhfdAddress, hfdAddress.address).colData);
                configData.HeaderColsList.Add(new FHeaderRate(++cIndexbhfdAddress, hfdAddress.address).colData);
                configData.HeaderColsList.Add(new ERPOutAdd(++cIndexbhfdAddress, hfdAddress.address).colData);

                // All four groups are registered after their columns, in the order H0, H1, H2, H3.
                configData.HfdList.Add(hfdTabMaster);
                configData.HfdList.Add(hfdTabOther);
                configData.HfdList.Add(hfdTabSummary);
                configData.HfdList.Add(hfdAddress);


                //Body Table Tab
                BFD bfdTabProducts = new BFD(1);
                bfdTabProducts.TabName = "Products";
                bfdTabProducts.RequiredFooter = 1;
                bfdTabProducts.address = FTabs.B1.ToString();
                bfdTabProducts.ColSpan = 2;


                // Each menu item gets the shared _icontextMenu and the grid's address B1, which is
                // assigned above before the items are built.
                CustomMenuItem menuItemModify = new CustomMenuItem(_icontextMenu, "Modify");
                menuItemModify.address = bfdTabProducts.address;

                CustomMenuItem menuItemDelete = new CustomMenuItem(_icontextMenu, "Delete");
                menuItemDelete.address = bfdTabProducts.address;

                CustomMenuItem menuItemDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
                menuItemDeleteInvalidRows.address = bfdTabProducts.address;
                // Only the third item gets an explicit Header; the other two keep what their
                // constructor sets.
                menuItemDeleteInvalidRows.Header = "Delete Invalid Rows";
                bfdTabProducts._menuItemsList = new CustomMenuItem[3];
                bfdTabProducts._menuItemsList[0] = menuItemModify;
                bfdTabProducts._menuItemsList[1] = menuItemDelete;
                bfdTabProducts._menuItemsList[2] = menuItemDeleteInvalidRows;

                bfdTabProducts.RowDefinitions = 2;

                int cIndexbfdTabProducts = 0;
                // Grid columns are numbered in the order added: FIProduct 1, FIBaseUnit 2,
                // FIProductHSN 3, FIFromRack 4, the relabelled FIRack 5, and so on up to
                // FINarration at 36.
                bfdTabProducts.bodyColsList.Add(new FIProduct(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIBaseUnit(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIProductHSN(++cIndexbfdTabProducts, bfdTabProducts.address, false).colData);
                
                    // The grid carries two rack columns, FIFromRack and an FIRack captioned "To
                    // Rack"; Functionality maps the out line to FromRackId and the in line to
                    // RackId, both on B1.
                    bfdTabProducts.bodyColsList.Add(new FIFromRack(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                    // The column data is held in tr so its Caption can be replaced before the
                    // column is added; the list receives the changed object.
                    TransColumnPropertiesData tr =new FIRack(++cIndexbfdTabProducts, bfdTabProducts.address,false,false).colData;
                    tr.Caption = "To Rack";
                    bfdTabProducts.bodyColsList.Add(tr);

                bfdTabProducts.bodyColsList.Add(new FIBrand(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FICategory(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FISubCategory(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIType(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIColour(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FISize(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIPartNo(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                // FIStyleNo and FIDesignNo take indexes 13 and 14, which moves the pending columns
                // to 15 to 17.
                bfdTabProducts.bodyColsList.Add(new FIStyleNo(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIDesignNo(++cIndexbfdTabProducts, bfdTabProducts.address).colData);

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

                // CGST, SGST and IGST each get a rate column directly before its amount column, at
                // indexes 28 to 33.
                bfdTabProducts.bodyColsList.Add(new FICGSTRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FICGST(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FISGSTRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FISGST(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIIGSTRate(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIIGST(++cIndexbfdTabProducts, bfdTabProducts.address).colData);

                bfdTabProducts.bodyColsList.Add(new FINet(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FIBarcodes(++cIndexbfdTabProducts, bfdTabProducts.address).colData);
                bfdTabProducts.bodyColsList.Add(new FINarration(++cIndexbfdTabProducts, bfdTabProducts.address).colData);

                // Adding the grid makes BfdList non-empty, which Functionality requires before it
                // builds any ledger mapping.
                configData.BfdList.Add(bfdTabProducts);
            }
            catch
            {

            }

            // Reached both after a full build and after a caught exception.
            return configData;
        }
        /// <summary>
        /// Returns an empty list when configData has no grid. Otherwise it returns a single B1
        /// entry whose stock-ledger list holds the out mapping first and the in mapping second.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            int cnt = configData.HfdList.Count();

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData products = new ScreenLevelFunctionalityData(0);
                products.address = FTabs.B1.ToString();

                // Out line: the grid quantity is posted as OutputQty from the source bin (the
                // header's) and the source rack (the grid).
                FTransStockLedgerData fsrc = new FTransStockLedgerData(0);
                // Each mapping builds its own TransConfigHelper, but both pass the same _fmData,
                // which is an empty LandevelMenuItemData when the constructor got no
                // LandevelBaseTrans.
                fsrc.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                fsrc.Key = FCols.MainUnitQty.ToString();
                fsrc.BarcodeId = FCols.ProductId.ToString();
                fsrc.BinId = ERPTransCols.BinId.ToString();
                fsrc.RackId = ERPTransCols.FromRackId.ToString();
                fsrc.RackIdTabName = FTabs.B1.ToString();
                fsrc.BarcodeIdTabName = FTabs.B1.ToString();
                // Both mappings read the same MainUnitQty column, here as OutputQty and below as
                // InputQty. For example, a grid row with quantity 5 posts 5 out of the header's
                // source bin and 5 into its destination bin.
                fsrc.OutputQty = FCols.MainUnitQty.ToString();
                fsrc.OutputQtyTabName = FTabs.B1.ToString();
                // Both mappings read the same RATE column, so the in side carries the same rate as
                // the out side.
                fsrc.Rate = FCols.RATE.ToString();
                fsrc.RateTabName = FTabs.B1.ToString();
                fsrc.TabId = StockLedgerTabIds.Products.ToString();
                products._screenLevelStockLedgerList.Add(fsrc);

                // In line: posts the grid quantity as input to the header's ToBinId and the grid's
                // RackId. As on the out line, BinId has no tab name set, while rack, product id,
                // quantity and rate all name B1.
                FTransStockLedgerData fsrc_ST = new FTransStockLedgerData(0);
                fsrc_ST.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                fsrc_ST.Key = FCols.MainUnitQty.ToString();
                fsrc_ST.BarcodeId = FCols.ProductId.ToString();
                fsrc_ST.BarcodeIdTabName = FTabs.B1.ToString();
                fsrc_ST.BinId = ERPTransCols.ToBinId.ToString();
                fsrc_ST.RackId = ERPTransCols.RackId.ToString();
                fsrc_ST.RackIdTabName = FTabs.B1.ToString();
                fsrc_ST.InputQty = FCols.MainUnitQty.ToString();
                fsrc_ST.InputQtyTabName = FTabs.B1.ToString();
                fsrc_ST.Rate = FCols.RATE.ToString();
                fsrc_ST.RateTabName = FTabs.B1.ToString();
                fsrc_ST.TabId = StockLedgerTabIds.Products.ToString();
                products._screenLevelStockLedgerList.Add(fsrc_ST);

                list.Add(products);
            }

            // Empty when BfdList was empty, for example when GetSystemDefinedColumns failed before
            // it added the grid.
            return list;
        }
    }
}
