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
    /// The CYRAREL strip Adds, each on a strip and grid that hold only its design's columns: the
    /// purchase voucher's garments Add (RGFPVAddProductsProcess), the stock audit's, the audit
    /// execution's, the excess's and the purchase return's Add (RGFSIAddProcess, as the screens'
    /// OutAdd call them; the execution's and the excess's then the save's required check of their
    /// grid, the excess's also its row insert, the purchase return's then the bill level the
    /// screen runs after it). RGFSIAddProcess, RGFPVAddProductsProcess and CYRARELCalculationHelper
    /// are compiled into the tests against ERPSalesInvoiceAddTests' stand-ins
    /// GetDataBaseResultHelper and TransParameterQueryHelper (the real database helper sets WPF's
    /// wait cursor, which Mono lacks): the Adds ask them for the product's properties, rates, tax
    /// rate and recorded stock, and they answer only what a test gives (the voucher's rate 50, the
    /// audit's recorded 10, the excess product's base unit 3).
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELStripAddTests : IDisposable
    {
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery = null;
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        /// <summary>
        /// The stock audit's and the audit execution's strip (RGFHStorageBin, FHeaderProduct,
        /// FIWOPQty) holding 7 of product 11 in bin 6, and their grid (FENLATROProduct,
        /// CYRARELSystemQty, CYRARELPhysicalQty, CYRARELDiffQty, CYRARELDiffAdd, CYRARELDiffLess,
        /// RGFBStorageBin of the kind the design gives it).
        /// </summary>
        private static FTransFeaturesData StockAuditScreen(string stripAddress, FDataTypes binKind, out List<TransColumnPropertiesData> columns)
        {
            columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new CYRARELSystemQty(1, "B1").colData, new CYRARELPhysicalQty(2, "B1").colData,
                new CYRARELDiffQty(3, "B1").colData, new CYRARELDiffAdd(4, "B1").colData, new CYRARELDiffLess(5, "B1").colData,
                new RGFBStorageBin(6, "B1", binKind.ToString(), true).colData,
            };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            var strip = new List<TransColumnPropertiesData>
            {
                new TH.FHeaderProduct(1, stripAddress).colData, new TH.FIWOPQty(2, stripAddress).colData, new RGFHStorageBin(0, stripAddress).colData,
            };
            FTransDynamicData header = Row(Master(strip[0].ColumnName, 11), Amount(strip[1].ColumnName, 7), Master(strip[2].ColumnName, 6));
            return default(FTransFeaturesData) with { _headerData = header, HeaderColsList = strip, BfdList = new List<BFD> { grid } };
        }

        /// <summary>
        /// The purchase voucher's garments Add (RGFPVAddProductsProcess, as its GarmentsAdd calls
        /// it) on RGFPVDesign's strip (FHeaderProduct, FIWOPQty) and grid (FENLATROProduct,
        /// FENLATROQty, FENLATRORate, CYRARELGross, RGFFIMRP): the row's rate is the product's
        /// price-list rate, which the database answers 50; the strip is cleared for the next product.
        /// </summary>
        [Fact]
        public void The_purchase_vouchers_Add_gives_one_row_of_the_strips_product_and_quantity_at_gross_100()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData, new FENLATRORate(2, "B1").colData,
                new CYRARELGross(3, "B1").colData, new RGFFIMRP(4, "B1").colData,
            };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            var strip = new List<TransColumnPropertiesData> { new TH.FHeaderProduct(1, "H1").colData, new TH.FIWOPQty(2, "H1").colData };
            FTransDynamicData header = Row(Master(strip[0].ColumnName, 11), Amount(strip[1].ColumnName, 2),
                Master(new CYRARELPriceList(1, "H2").colData.ColumnName, 5));
            var screen = default(FTransFeaturesData) with { _headerData = header, HeaderColsList = strip, BfdList = new List<BFD> { grid } };
            var rates = new DataTable();
            foreach (string column in new[] { "NLC", "MRP", "Rate", "DiscRate", "TaxRateId" })
            {
                rates.Columns.Add(column);
            }
            rates.Rows.Add(0, 0, 50, 0, 0);
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.Contains("set @productId=11") ? rates : null;

            new RGFPVAddProductsProcess().GarmentsAddProductsButtonProcess(screen, new LandevelMenuItemData());

            FTransDynamicData row = grid.dgBody._bodyDataSource.Single();
            decimal Value(int column) => row.GetDecimalTValue(columns[column].ColumnName);
            Assert.Equal(11L, row.GetLongTValue(columns[0].ColumnName));
            Assert.Equal((2m, 50m, 100m), (Value(1), Value(2), Value(3)));
            Assert.Equal(0L, header.GetCMDTValue(strip[0].ColumnName).Id);
        }

        /// <summary>
        /// The stock audit's Add (RGFSIAddProcess, as the audit's OutAdd calls it) on
        /// CYRARELStockAuditDesign's strip (RGFHStorageBin, FHeaderProduct, FIWOPQty) and grid
        /// (FENLATROProduct, CYRARELSystemQty, CYRARELPhysicalQty, CYRARELDiffQty, CYRARELDiffAdd,
        /// CYRARELDiffLess, RGFBStorageBin): 7 counted of product 11 in the strip's bin 6, whose
        /// recorded stock the ledger answers 10, give one row 3 short in bin 6, which the audit's
        /// stock rule posts out of product 11 in bin 6, as the save's CYRAREL stock builder posts a
        /// row of a product without barcodes.
        /// </summary>
        [Fact]
        public void The_stock_audits_Add_counts_a_product_3_short_and_its_stock_line_posts_3_out_of_it_in_the_strips_bin()
        {
            FTransFeaturesData screen = StockAuditScreen("HProducts", FDataTypes.Combo, out List<TransColumnPropertiesData> columns);
            BFD grid = screen.BfdList[0];
            FTransDynamicData header = screen._headerData;
            var recorded = new DataTable();
            recorded.Columns.Add("SystemQty");
            recorded.Rows.Add(10);
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.EndsWith("where BarcodeId =11") ? recorded : null;

            bool added = new RGFSIAddProcess().AddButtonClickProcessForStockAudit(header, screen, new LandevelMenuItemData());

            FTransDynamicData row = grid.dgBody._bodyDataSource.Single();
            decimal Value(int column) => row.GetDecimalTValue(columns[column].ColumnName);
            Assert.True(added);
            Assert.Equal(11L, row.GetLongTValue(columns[0].ColumnName));
            Assert.Equal((10m, 7m, -3m, 0m, 3m), (Value(1), Value(2), Value(3), Value(4), Value(5)));
            FTransStockLedgerData stock = new CYRARELStockAuditDesign(null).Functionality(screen).SelectMany(x => x._screenLevelStockLedgerList).Single();
            string stockLines = new CYRARELStockLederBarcodeQuery().GetStockLedgerQueryWithBarcodeGeneration(7, stock, 1, row, screen, true, new List<FTransDynamicData> { row });
            Assert.Contains($"Values(7,1,1,11,11,0,3,{(int)StockLedgerTabIds.Branch},6)", stockLines);
        }

        /// <summary>
        /// The stock audit execution's Add (RGFSIAddProcess, as the execution's OutAdd calls it) on
        /// RGFSAEDesign's strip (RGFHStorageBin, FHeaderProduct, FIWOPQty) and grid (FENLATROProduct,
        /// CYRARELSystemQty, CYRARELPhysicalQty, CYRARELDiffQty, CYRARELDiffAdd, CYRARELDiffLess and
        /// the required bin RGFBStorageBin of kind FTbInvisible): the row of product 11 in the strip's
        /// bin 6 passes the save's required check of the grid, which refused its bin whatever it held.
        /// </summary>
        [Fact]
        public void The_stock_audit_executions_Add_gives_a_row_whose_bin_passes_the_saves_required_check()
        {
            FTransFeaturesData screen = StockAuditScreen("H2", FDataTypes.FTbInvisible, out _);
            BFD grid = screen.BfdList[0];
            FTransDynamicData header = screen._headerData;

            Assert.True(new RGFSIAddProcess().AddButtonClickProcessForStockAudit(header, screen, new LandevelMenuItemData()));

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
        }

        /// <summary>
        /// CYRARELExcessDesign's strip (RGFHStorageBin, FHeaderProduct, FIWOPQty, FIWOPRate) holding 2
        /// of product 11 at 50 in bin 6, and its grid of these columns.
        /// </summary>
        private static FTransFeaturesData ExcessScreen(List<TransColumnPropertiesData> columns)
        {
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            var strip = new List<TransColumnPropertiesData>
            {
                new TH.FHeaderProduct(1, "HeaderParticular").colData, new TH.FIWOPQty(2, "HeaderParticular").colData,
                new TH.FIWOPRate(3, "HeaderParticular").colData, new RGFHStorageBin(0, "HeaderParticular").colData,
            };
            FTransDynamicData header = Row(Master(strip[0].ColumnName, 11), Amount(strip[1].ColumnName, 2), Amount(strip[2].ColumnName, 50),
                Master(strip[3].ColumnName, 6));
            return default(FTransFeaturesData) with { _headerData = header, HeaderColsList = strip, BfdList = new List<BFD> { grid } };
        }

        /// <summary>
        /// The excess's strip Add (RGFSIAddProcess, as the purchase master's OutAdd calls it) on
        /// CYRARELExcessDesign's strip and grid (FENLATROProduct, FENLATROQty, FENLATRORate,
        /// CYRARELGross and the required bin RGFBStorageBin of kind Storage): the row of product 11
        /// in the strip's bin 6 passes the save's required check of the grid, which refused its bin
        /// whatever it held.
        /// </summary>
        [Fact]
        public void The_excess_strips_Add_gives_a_row_whose_bin_passes_the_saves_required_check()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new FENLATROQty(1, "B1").colData, new FENLATRORate(2, "B1").colData,
                new CYRARELGross(3, "B1").colData, new RGFBStorageBin(4, "B1", FDataTypes.Storage.ToString(), true).colData,
            };
            FTransFeaturesData screen = ExcessScreen(columns);
            BFD grid = screen.BfdList[0];

            Assert.True(new RGFSIAddProcess().AddButtonClickProcess(screen._headerData, screen, new LandevelMenuItemData(), null, false, out bool valid));

            Assert.Equal(6L, grid.dgBody._bodyDataSource.Single().GetCMDTValue(columns[4].ColumnName).Id);
            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
        }

        /// <summary>
        /// The excess's strip Add on its grid with the required unit CYRARELUnitId: the row
        /// calculation gives the row product 11's base unit, which the database answers 3; the row
        /// passes the save's required check and the row insert (RowWisePrepareQuery) posts UnitId 3.
        /// The unit's kind, Master, posted nothing and failed the check whatever the row held.
        /// </summary>
        [Fact]
        public void The_excess_strips_Add_gives_a_row_whose_unit_passes_the_saves_required_check_and_posts_unit_3()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new CYRARELUnitId(1, "B1").colData, new FENLATROQty(2, "B1").colData,
                new FENLATRORate(3, "B1").colData, new CYRARELGross(4, "B1").colData,
            };
            FTransFeaturesData screen = ExcessScreen(columns);
            BFD grid = screen.BfdList[0];
            var product = new DataTable();
            foreach (string column in new[] { "BaseUnitId", "BaseUnitName", "TaxRateId" })
            {
                product.Columns.Add(column);
            }
            product.Rows.Add(3, "Nos", 0);
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.Contains("set @productId=11") ? product : null;

            Assert.True(new RGFSIAddProcess().AddButtonClickProcess(screen._headerData, screen, new LandevelMenuItemData(), null, false, out bool valid));

            FTransDynamicData row = grid.dgBody._bodyDataSource.Single();
            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
            Dictionary<string, object> insert = new LandevelQueryHelper().RowWisePrepareQuery(7, columns, 1, row, FTables.FI_Trans_CYRAREL_Products.ToString());
            Assert.Equal(3L, insert[columns[1].TableColumnName]);
        }

        [Fact]
        public void The_purchase_return_strips_Add_gives_a_row_of_its_product_quantity_and_rate_and_gross_100()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new TH.FIProduct(0, "B1").colData, new TH.FIQty(1, "B1").colData, new TH.FIRate(2, "B1").colData, new TH.FIMRP(3, "B1").colData,
                new TH.FIGross(4, "B1").colData, new TH.FIDiscRate(5, "B1").colData, new TH.FIDisc(6, "B1").colData, new TH.FIAddlDiscRate(7, "B1").colData,
                new TH.FIAddlDisc(8, "B1").colData, new TH.FIGMD(9, "B1").colData, new TH.FIAV(10, "B1").colData, new TH.FICGSTRate(11, "B1").colData,
                new TH.FICGST(12, "B1").colData, new TH.FISGSTRate(13, "B1").colData, new TH.FISGST(14, "B1").colData, new TH.FIIGSTRate(15, "B1").colData,
                new TH.FIIGST(16, "B1").colData, new TH.FINet(17, "B1").colData,
            };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            FTransDynamicData header = Row(Master(new TH.FHeaderProduct(1, "H1").colData.ColumnName, 11), Amount(new TH.FIWOPQty(2, "H1").colData.ColumnName, 2),
                Amount(new TH.FIWOPRate(3, "H1").colData.ColumnName, 50), Flag(new TH.FIInclusive(1, "H0").colData.ColumnName, false),
                Amount(new TH.FICDTotalCharges(1, "H3").colData.ColumnName, 0), Amount(new TH.FIBVBfrRoundoff(2, "H3").colData.ColumnName, 0),
                Amount(new TH.FIRoundoff(3, "H3").colData.ColumnName, 0), Amount(new TH.FIBillValue(4, "H3").colData.ColumnName, 0),
                Amount(new TH.FIBalance(5, "H3").colData.ColumnName, 0));
            var screen = default(FTransFeaturesData) with { _headerData = header, HeaderColsList = new List<TransColumnPropertiesData>(), BfdList = new List<BFD> { grid } };
            var helper = new CYRARELCalculationHelper();

            bool added = new RGFSIAddProcess().AddButtonClickProcess(header, screen, new LandevelMenuItemData(), null, false, out bool valid);
            helper.CalculateBVBfrRoundoff(grid, screen);
            helper.CalculateBillValueAndBalance(screen, null);
            helper.CalculateLineWiseCosts(header, grid, true);

            FTransDynamicData row = grid.dgBody._bodyDataSource.Single();
            decimal Value(int column) => row.GetDecimalTValue(columns[column].ColumnName);
            Assert.True(added);
            Assert.Equal(11L, row.GetLongTValue(columns[0].ColumnName));
            Assert.Contains("set @productId=11", global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery);
            Assert.Equal((2m, 50m, 100m, 100m), (Value(1), Value(2), Value(4), Value(17)));
            Assert.Equal(100m, header.GetDecimalTValue(new TH.FIBillValue(4, "H3").colData.ColumnName));
        }
    }
}
