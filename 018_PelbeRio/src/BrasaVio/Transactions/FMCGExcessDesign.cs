/*
 * Builds the screen layout and stock-ledger mapping for an excess-stock transaction. The
 * constructor captures the context-menu target and the owner's menu data. GetSystemDefinedColumns
 * fills a caller-supplied FTransFeaturesData with the voucher series, three row heights, two
 * header groups and a Products grid that has Delete and Delete Invalid Rows items. Functionality
 * runs after it and maps the Body grid's columns onto one Sales stock-ledger entry, taking barcode
 * types from the stored menu data.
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
using TransConfigHelper = TellaDex.Helpers.TransConfigHelper;


namespace BrasaVio.Transactions
{
    /// <summary>
    /// Nothing is cached between calls. GetSystemDefinedColumns appends to the lists of whatever
    /// configData it receives.
    /// </summary>
    public class FMCGExcessDesign
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu. It is passed
        /// straight to both grid menu items.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only by Functionality, to look up the transaction barcode types.
        /// </summary>
        private readonly LandevelMenuItemData _fmData;
        /// <summary>
        /// Checked once for header columns and once for grid columns. A true result inserts
        /// helper-built columns at each point.
        /// </summary>
        private readonly TellaDex.Helpers.ZRAHelper _zraHelp;
        /// <summary>
        /// Takes the voucher's menu data from the owning transaction when obj is a
        /// LandevelBaseTrans. Otherwise it uses an empty LandevelMenuItemData, so _fmData is never
        /// null.
        /// </summary>
        public FMCGExcessDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
            LandevelBaseTrans ft = obj as LandevelBaseTrans;
            if (ft != null)
            {
                _fmData = ft.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }
        /// <summary>
        /// Every list on configData is used without null checks and must exist before the call. The
        /// same instance is returned after filling.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Three rows of heights 20, 15 and 65, which add to 100.
            configData.DefaultVS = "Ex";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 65 });

            // H0 group with its own counter. Its only possible column is the document attachment,
            // so when DocumentStatus is off the group is still added to HfdList but holds no
            // columns.
            HFD headerGroup1 = new HFD();
            headerGroup1.address = FTabs.H0.ToString();
            int headerOneIndex = 0;

            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++headerOneIndex, headerGroup1.address).colData);
            }

            // Main header group at HeaderOne. Its counter starts at 1 regardless of the H0 group:
            // Date 1, Time 2, Branch 3 ... ProductGroupId 19.
            HFD headerGroup2 = new HFD();
            headerGroup2.GBName = GroupBoxNames.Header.ToString();
            headerGroup2.RowDefinitions = 0;
            headerGroup2.address = FTabs.HeaderOne.ToString();
            int headerTwoIndex = 0;

            configData.HeaderColsList.Add(new FIDate(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FITime(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++headerTwoIndex, headerGroup2.address).colData);
            // headerTwoIndex is passed by value and is not changed by this call, so Location is
            // numbered 4 either way.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerGroup2.address, headerTwoIndex));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++headerTwoIndex, headerGroup2.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++headerTwoIndex, headerGroup2.address).colData);


            // Groups are registered after their columns, H0 first and then HeaderOne.
            configData.HfdList.Add(headerGroup1);
            configData.HfdList.Add(headerGroup2);

            // The Products grid. RowDefinitions 2 equals the Row value of the 65-height DesignList
            // entry.
            BFD bodyGroup1 = new BFD();

            bodyGroup1.TabName = "Products";
            bodyGroup1.RequiredFooter = 1;
            bodyGroup1.address = FTabs.Body.ToString();
            bodyGroup1.RequiredDefaultRow = 1;
            // The object initializer sets address just as the separate assignment does for the
            // second item.
            CustomMenuItem deleteRow = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = bodyGroup1.address
            };
            CustomMenuItem deleteInvalidRow = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRow.address = bodyGroup1.address;
            deleteInvalidRow.Header = "Delete Invalid Rows";

            bodyGroup1._menuItemsList = new CustomMenuItem[] { deleteRow, deleteInvalidRow };
            bodyGroup1.RowDefinitions = 2;
            int BodyIndex = 0;

            // Grid columns are numbered 1 to 21 in this order: CaseQty 7, PieceQty 8, TotalQty 10,
            // CaseRate 11, PieceRate 12, Narration 21.
            bodyGroup1.bodyColsList.Add(new FMCGFIProduct(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGBatchNo(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGBatchBalQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FIBaseUnit(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FIProductHSN(++BodyIndex, bodyGroup1.address, false).colData);
            bodyGroup1.bodyColsList.Add(new FMCGProductCF(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGPQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGQtyInBu(++BodyIndex, bodyGroup1.address).colData);
            // Total-quantity column; Functionality uses it as the stock-ledger key.
            bodyGroup1.bodyColsList.Add(new FMCGCPTotalQty(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGCRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGPRate(++BodyIndex, bodyGroup1.address, false).colData);
            bodyGroup1.bodyColsList.Add(new FMCGTransMFGDate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGTransExpDate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGGross(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGMRP(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGMRPAmount(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new DiscRate(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new DiscPerPiece(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new Disc(++BodyIndex, bodyGroup1.address).colData);
            bodyGroup1.bodyColsList.Add(new FMCGFINarration(++BodyIndex, bodyGroup1.address).colData);

            // ZRA grid columns go after Narration, and the helper sees the list built so far.
            if (_zraHelp.IntegrationTypeValidation())
            {
                bodyGroup1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bodyGroup1.address,bodyGroup1.bodyColsList));
            }

            configData.BfdList.Add(bodyGroup1);
            return configData;
        }
        /// <summary>
        /// Returns an empty list when there is no grid. Otherwise it returns one stock-ledger
        /// mapping for the Body grid.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                // Returns nothing unless GetSystemDefinedColumns has already added the grid to
                // BfdList.
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                obj.address = FTabs.Body.ToString();
                FTransStockLedgerData ObjSLData = new FTransStockLedgerData();
                // A new helper on each call turns the stored menu data into barcode types. When
                // the owner was not a LandevelBaseTrans, the helper gets an empty
                // LandevelMenuItemData.
                TransConfigHelper TH = new TransConfigHelper();
                ObjSLData.TransBarcodeType = TH.GetCYRARELTransBarcodeTypes(_fmData);
                // Bin id column name comes from FCols, not FMCGCols.
                ObjSLData.BinId = FCols.BinId.ToString();

                // Keyed on total quantity, while case and piece quantities are still mapped as the
                // inputs.
                ObjSLData.Key = FMCGCols.TotalQty.ToString();
                ObjSLData.BarcodeId = FMCGCols.BatchId.ToString();
                ObjSLData.BarcodeIdTabName = FTabs.Body.ToString();
                ObjSLData.InputQty = FMCGCols.CaseQty.ToString();
                ObjSLData.InputQtyTabName = FTabs.Body.ToString();
                ObjSLData.InputPieceQty = FMCGCols.PieceQty.ToString();
                ObjSLData.InputPieceQtyTabName = FTabs.Body.ToString();
                // Same Sales stock-ledger tab as the other entries on the Body grid.
                ObjSLData.TabId = StockLedgerTabIds.Sales.ToString();
                ObjSLData.Rate = FMCGCols.CaseRate.ToString();
                ObjSLData.RateTabName = FTabs.Body.ToString();
                ObjSLData.PieceRate = FMCGCols.PieceRate.ToString();
                ObjSLData.PieceRateTabName = FTabs.Body.ToString();
                obj._screenLevelStockLedgerList.Add(ObjSLData);
                list.Add(obj);
            }
            return list;
        }

    }
}
