using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using TH = global::TellaDex.Helpers;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The stock (and pending) of CYRAREL rows added from the strip, on the sales invoice, delivery
    /// return, transfer to branch and material return, from their designs' rules, read the way the
    /// save's builders read them: body rules by an address starting with "B", their grid by that address,
    /// then each row's bin, barcode, quantity and rate. Mono can't build the design's groups and grid
    /// (WPF tab item, flyout and DevExpress grid), so the screen holds the grid at the name the
    /// sales screens read it by (B1), with the design's grid columns the row needs, and the row is
    /// added by the strip's Add (RGFSIAddProcess, as the screen's OutAdd calls it) from
    /// RGFSIDesign's strip (RGFHStorageBin, FHeaderProduct, FIWOPQty, FIWOPRate), against
    /// ERPSalesInvoiceAddTests' stand-in database, which answers none. The grid's bin (RGFBStorageBin)
    /// is of the design's kind, Combo: on a new row, with no editor, it keeps a copy of the master
    /// written (GetValuesOfDict.GetCommonMstDataValue). The delivery return's row is added the same
    /// way from RGFDLRDesign's strip (RGFHStorageBin, FHeaderProduct, FHQty, FHeaderRate), and the
    /// transfer to branch's from RGFSTTBDesign's (FHeaderProduct, FIWOPQty, FHeaderRate) onto its grid
    /// of FI columns, out of the header's bin, whose pending the save's builder reads too, as the material
    /// return's from RGFMRTDesign's (FHeaderProduct, FIWOPQty, FIWOPRate) onto the same columns. The
    /// transfers' Browse (CYRARELHelper, compiled into the tests as RGFSIAddProcess is) adds a row
    /// onto the transfer to branch's and the stock transfer's grids from a barcode the stand-in database answers,
    /// and the sales search panel's OK (RGFSPReportUC, compiled into the tests the same way) onto the sales invoice's.
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELTabAddressTests : IDisposable
    {
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        [Fact]
        public void A_sales_invoice_row_added_from_the_strip_passes_the_inventory_check_and_goes_out_of_the_strip_bin_under_its_product_at_its_rate()
        {
            var (screen, rules, row, stock) = AddFromStrip(false, new TH.FIWOPQty(3, "H1").colData.ColumnName, new TH.FIWOPRate(4, "H1").colData.ColumnName,
                x => new RGFSIDesign(new object(), new LandevelMenuItemData()).Functionality(x));
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().InventoryPostingsValidation(screen, rules));
            Assert.Equal((6L, 11L, 2m, 50m), (queries.GetBinId(stock, screen._headerData, row), queries.GetBarcodeId(stock, screen._headerData, row),
                queries.GetOutputQty(stock, screen._headerData, row), queries.GetRate(stock, screen._headerData, row)));
        }

        [Fact]
        public void A_delivery_return_row_added_from_the_strip_passes_the_inventory_check_and_comes_into_the_strip_bin_under_its_product_at_its_rate()
        {
            var (screen, rules, row, stock) = AddFromStrip(true, new TH.FHQty(3, "H1").colData.ColumnName, new TH.FHeaderRate(4, "H1").colData.ColumnName,
                x => new RGFDLRDesign(new object()).Functionality(x));
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().InventoryPostingsValidation(screen, rules));
            Assert.Equal((6L, 11L, 2m, 50m), (queries.GetBinId(stock, screen._headerData, row), queries.GetBarcodeId(stock, screen._headerData, row),
                queries.GetInputQty(stock, screen._headerData, row), queries.GetRate(stock, screen._headerData, row)));
        }

        /// <summary>
        /// The strip's Add of product 11, 2 x 50, in the strip's bin 6, then the design's rules on
        /// the screen: its body rule, the row that rule's grid holds and the rule's stock line.
        /// </summary>
        private static (FTransFeaturesData, List<ScreenLevelFunctionalityData>, FTransDynamicData, FTransStockLedgerData) AddFromStrip(bool binRequired,
            string stripQty, string stripRate, System.Func<FTransFeaturesData, List<ScreenLevelFunctionalityData>> functionality)
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData, new CYRARELQtyInBU(2, "B1").colData,
                new FENLATRORate(3, "B1").colData, new CYRARELGross(4, "B1").colData,
                new RGFBStorageBin(5, "B1", FDataTypes.Combo.ToString(), binRequired).colData,
            };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            FTransDynamicData header = Row(Master(new RGFHStorageBin(1, "H1").colData.ColumnName, 6), Master(new TH.FHeaderProduct(2, "H1").colData.ColumnName, 11),
                Amount(stripQty, 2), Amount(stripRate, 50));
            var screen = default(FTransFeaturesData) with
            {
                _headerData = header, HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD> { grid }
            };

            Assert.True(new RGFSIAddProcess().AddButtonClickProcess(header, screen, new LandevelMenuItemData(), null, false, out _));

            List<ScreenLevelFunctionalityData> rules = functionality(screen);
            ScreenLevelFunctionalityData body = Assert.Single(rules, x => x.address.StartsWith("B"));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(new LandevelDesignerHelper().GetBFD(body.address, screen)));
            return (screen, rules, row, Assert.Single(body._screenLevelStockLedgerList));
        }

        [Fact]
        public void A_transfer_to_branch_row_added_from_the_strip_passes_the_inventory_check_and_goes_out_of_the_bin_and_is_pending_under_its_product()
        {
            FTransDynamicData header = Row(Master(new TH.FIBranch(1, "H1").colData.ColumnName, 3), Master(new CYRARELToBranch(2, "H1", "To Branch", false, true).colData.ColumnName, 5),
                Master(new CYRARELStorageBin(3, "H1").colData.ColumnName, 6), Master(new TH.FHeaderProduct(4, "H1").colData.ColumnName, 11),
                Amount(new TH.FIWOPQty(5, "H1").colData.ColumnName, 2), Amount(new TH.FHeaderRate(6, "H1").colData.ColumnName, 50));
            var (screen, grid) = AddToProductGrid(header);

            ScreenLevelFunctionalityData body = Assert.Single(new RGFSTTBDesign(new object()).Functionality(screen));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            FTransStockLedgerData stock = Assert.Single(body._screenLevelStockLedgerList);
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().InventoryPostingsValidation(screen, new List<ScreenLevelFunctionalityData> { body }));
            Assert.Equal((6L, 11L, 2m, 50m), (queries.GetBinId(stock, header, row), queries.GetBarcodeId(stock, header, row), queries.GetOutputQty(stock, header, row), queries.GetRate(stock, header, row)));
            Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.ERPStockTransfer},5,3,11,2,5)", Pending(Assert.Single(body._screenLevelPendingsList), row, header, 7, 41));
        }

        [Fact]
        public void A_material_return_row_added_from_the_strip_passes_the_inventory_check_and_goes_out_of_the_bin_and_is_pending_under_its_product()
        {
            FTransDynamicData header = Row(Master(new TH.FIBranch(1, "H1").colData.ColumnName, 3), Master(new TH.FIAccount(2, "H1", true, 0).colData.ColumnName, 4),
                Master(new CYRARELStorageBin(3, "H1").colData.ColumnName, 6), Master(new TH.FHeaderProduct(4, "H1").colData.ColumnName, 11),
                Amount(new TH.FIWOPQty(5, "H1").colData.ColumnName, 2), Amount(new TH.FIWOPRate(6, "H1").colData.ColumnName, 50));
            var (screen, grid) = AddToProductGrid(header);

            List<ScreenLevelFunctionalityData> rules = new RGFMRTDesign(new object()).Functionality(screen);
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            FTransStockLedgerData stock = Assert.Single(rules, x => x._screenLevelStockLedgerList.Count > 0)._screenLevelStockLedgerList.Single();
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().InventoryPostingsValidation(screen, rules));
            Assert.Equal((6L, 11L, 2m, 50m), (queries.GetBinId(stock, header, row), queries.GetBarcodeId(stock, header, row), queries.GetOutputQty(stock, header, row), queries.GetRate(stock, header, row)));
            Assert.EndsWith($"Values(7,1,0,41,{(int)PendingType.Item},3,4,11,2,0)", Pending(Assert.Single(rules, x => x._screenLevelPendingsList.Count > 0)._screenLevelPendingsList.Single(), row, header, 7, 41));
        }

        /// <summary>
        /// The transfers' Browse (CYRARELHelper.ProductBarcodeAddingToBodyProcess, as BBrowse calls
        /// it for each line of the file) of barcode B11, which the database finds in the header's
        /// bin 6 as product 11, quantity 1, rate 50, onto the transfer to branch's grid of FI columns:
        /// the row passes the save's required check (its rate, RATE) and goes out at its rate.
        /// </summary>
        [Fact]
        public void A_transfer_to_branch_row_browsed_from_a_barcode_file_passes_the_required_and_inventory_checks_and_goes_out_of_the_bin_under_its_product_at_its_rate()
        {
            FTransDynamicData header = Row(Master(new CYRARELStorageBin(1, "H1").colData.ColumnName, 6));
            var (screen, grid) = ProductGrid(header);
            Browse(screen);

            ScreenLevelFunctionalityData body = Assert.Single(new RGFSTTBDesign(new object()).Functionality(screen));
            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            FTransStockLedgerData stock = Assert.Single(body._screenLevelStockLedgerList);
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
            Assert.True(new LandevelTransValidationHelper().InventoryPostingsValidation(screen, new List<ScreenLevelFunctionalityData> { body }));
            Assert.Equal((6L, 11L, 1m, 50m), (queries.GetBinId(stock, header, row), queries.GetBarcodeId(stock, header, row), queries.GetOutputQty(stock, header, row), queries.GetRate(stock, header, row)));
        }

        /// <summary>
        /// The same Browse onto the stock transfer's grid (RGFSTDesign's FENLATROProduct, FENLATROQty,
        /// CYRARELQtyInBU and the required, hidden bin RGFBStorageBin): the row passes the save's
        /// required check and goes out of the header's bin 6, which its stock rule reads on the row.
        /// </summary>
        [Fact]
        public void A_stock_transfer_row_browsed_from_a_barcode_file_passes_the_required_check_and_goes_out_of_the_headers_bin()
        {
            FTransDynamicData header = Row(Master(new CYRARELStorageBin(1, "H1").colData.ColumnName, 6));
            var (screen, grid) = ProductGrid(header, new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData,
                new CYRARELQtyInBU(2, "B1").colData, new RGFBStorageBin(3, "B1", FDataTypes.Combo.ToString(), true).colData);
            Browse(screen);

            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            FTransStockLedgerData stock = new RGFSTDesign(new object()).Functionality(screen).Single()._screenLevelStockLedgerList.First();
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
            Assert.Equal((6L, 11L, 1m), (queries.GetBinId(stock, header, row), queries.GetBarcodeId(stock, header, row), queries.GetOutputQty(stock, header, row)));
        }

        /// <summary>
        /// The sales search panel's OK (RGFSPReportUC.AddAllProductsToBody, as the CYRAREL sales
        /// invoice's BtnSearchPanel calls it for each ticked row) of a row of the panel's columns
        /// (RGFSPReportDesignUC; its procedure gives ExpiryDate and the rate Dynamic15 too), product
        /// 11, quantity 2, onto the sales invoice's grid (RGFSIDesign's B1).
        /// </summary>
        [Fact]
        public void A_sales_search_panel_row_after_OK_stands_in_the_sales_invoices_grid_with_its_product_and_quantity()
        {
            var (screen, grid) = ProductGrid(Row(), new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData,
                new CYRARELQtyInBU(2, "B1").colData, new FENLATRORate(3, "B1").colData);
            var found = new DataTable();
            foreach (string column in new RGFSPReportDesignUC().GetReportColumnsList().Select(x => x.ColumnName).Union(new[] { "ExpiryDate", "Dynamic15" }))
            {
                found.Columns.Add(column);
            }
            DataRow picked = found.Rows.Add();
            (picked["Select"], picked["ProductId"], picked["Barcodes"], picked["SPAvlQty"], picked["Qty"]) = (true, 11, "B11,", 5, 2);

            ((RGFSPReportUC)FormatterServices.GetUninitializedObject(typeof(RGFSPReportUC))).AddAllProductsToBody(picked, screen, new LandevelMenuItemData());

            FTransDynamicData row = Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid));
            Assert.Equal((11L, 2m), (row.GetLongTValue(FCols.Product.ToString()), row.GetDecimalTValue(FCols.Qty.ToString())));
        }

        /// <summary>
        /// The sales search panel's OK of 4 of batch 31 (5 available) onto a line of that batch
        /// holding 3 (as a scan leaves it: barcode details and the batch's barcode): the line would
        /// hold 7, above the 5 available, so the merge is refused (its message is a WPF box Mono
        /// can't show) and the line keeps 3.
        /// </summary>
        [Fact]
        public void A_sales_search_panel_row_whose_quantity_would_take_its_batchs_line_past_the_available_stock_is_refused()
        {
            var (screen, grid) = ProductGrid(Row(), new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData,
                new CYRARELQtyInBU(2, "B1").colData, new FENLATRORate(3, "B1").colData);
            FTransDynamicData line = Row(Master(FCols.Product, 11), Amount(FCols.Qty, 3m), (FCols.BarCodeDetails.ToString(), "Button", null),
                (FCols.BarcodeList.ToString(), FDataTypes.CommonMasterListData.ToString(), new List<CommonMstData> { new CommonMstData { Id = 21, ParentId = 31 } }));
            new FIDevExpHelper().AddItemsToSource(grid, line);
            var found = new DataTable();
            foreach (string column in new RGFSPReportDesignUC().GetReportColumnsList().Select(x => x.ColumnName).Union(new[] { "ExpiryDate", "Dynamic15" }))
            {
                found.Columns.Add(column);
            }
            DataRow picked = found.Rows.Add();
            (picked["Select"], picked["ProductId"], picked["Barcodes"], picked["BId"], picked["SPAvlQty"], picked["Qty"]) = (true, 11, "B11,", 31, 5, 4);

            Exception refused = Assert.ThrowsAny<Exception>(() => ((RGFSPReportUC)FormatterServices.GetUninitializedObject(typeof(RGFSPReportUC))).AddAllProductsToBody(picked, screen, new LandevelMenuItemData()));

            Assert.Contains("MSGHelper.MessageBox", refused.StackTrace);
            Assert.Equal(3m, Assert.Single(new FIDevExpHelper().GetBodyDataSource(grid)).GetDecimalTValue(FCols.Qty.ToString()));
        }

        /// <summary>
        /// The transfers' Browse of a file holding barcode B11, which the stand-in database finds in
        /// bin 6 as product 11, quantity 1, rate 50 (as Rate, as the Browse's query names it).
        /// </summary>
        private static void Browse(FTransFeaturesData screen)
        {
            var found = new DataTable();
            foreach (string column in new[] { "ProductId", "Qty", "BarcodeId", "Barcodes", "Rate" })
            {
                found.Columns.Add(column);
            }
            found.Rows.Add(11, 1, 21, "B11,", 50);
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.Contains("Where Barcode = 'B11' and e.BinId = 6") ? found : null;

            new CYRARELHelper().ProductBarcodeAddingToBodyProcess("B11", screen, new LandevelMenuItemData());
        }

        /// <summary>
        /// The strip's Add (RGFSIAddProcess, as the screen's OutAdd calls it) from the given header
        /// onto the product grid.
        /// </summary>
        private static (FTransFeaturesData, BFD) AddToProductGrid(FTransDynamicData header)
        {
            var (screen, grid) = ProductGrid(header);
            Assert.True(new RGFSIAddProcess().AddButtonClickProcess(header, screen, new LandevelMenuItemData(), null, false, out _));
            return (screen, grid);
        }

        /// <summary>
        /// The screen of the given header and a grid (B1) of the given columns, else of FIProduct,
        /// FIQty and FIRate.
        /// </summary>
        private static (FTransFeaturesData, BFD) ProductGrid(FTransDynamicData header, params TransColumnPropertiesData[] given)
        {
            var columns = given.Length > 0 ? given.ToList() : new List<TransColumnPropertiesData>
            {
                new TH.FIProduct(0, "B1").colData, new TH.FIQty(1, "B1").colData, new TH.FIRate(2, "B1").colData,
            };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            var screen = default(FTransFeaturesData) with
            {
                _headerData = header, HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD> { grid }
            };
            return (screen, grid);
        }
    }
}
