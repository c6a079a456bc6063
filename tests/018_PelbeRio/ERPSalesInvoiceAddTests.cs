using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using TH = TellaDex.Helpers;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP sales invoice's Add from the product strip (ERPSIAddProcess, as the strip's Add
    /// button calls it) and the row and bill calculation it and the screen run
    /// (ERPCalculationHelper), on header groups and a product grid that hold the invoice design's
    /// (ERPSIDesign) column classes' names only (Mono can't build the design's groups and grid). ERPSIAddProcess,
    /// ERPCalculationHelper and the tax rate lookup they call (021's LandevelTransHelper) are
    /// compiled into the tests against the stand-in TransParameterQueryHelper below (the real
    /// database helper sets WPF's wait cursor, which Mono lacks, and reads SQL Server, which is not
    /// here): it answers the product's tax rate, which the session's tax rates hold.
    /// </summary>
    [Collection("Cluster session")]
    public class ERPSalesInvoiceAddTests : IDisposable
    {
        private readonly List<TaxRatesData> taxRates = LoginUserSession._taxRatesDataList;
        private readonly bool loyalityPoints = LoginUserOptions.EnableLoyalityPoints;

        public void Dispose()
        {
            LoginUserSession._taxRatesDataList = taxRates;
            LoginUserOptions.EnableLoyalityPoints = loyalityPoints;
            TransParameterQueryHelper.Result = null;
        }

        /// <summary>
        /// A header or grid dictionary of the columns, each with its data type and default value,
        /// as the screen builds them.
        /// </summary>
        private static FTransDynamicData Data(params TransColumnPropertiesData[] columns)
        {
            return new FTransDynamicData(columns.ToDictionary(x => x.ColumnName,
                x => new FTransValuesData { DataType = x.DataType, TValue = new FV2DesignerHelper().GetDefaultValue(new CommonMstData(), x.DataType, x.CustomDataType) }));
        }

        private static void Set(FTransDynamicData header, TransColumnPropertiesData column, object value) => header.AddMemberToDict(column.ColumnName, column.DataType, value);

        /// <summary>
        /// The invoice design's product grid (B1), empty, with the given columns after its own.
        /// </summary>
        private static BFD ProductGrid(params TransColumnPropertiesData[] more)
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new TH.FIProduct(1, "B1").colData, new TH.FIQty(2, "B1").colData, new TH.FINLC(3, "B1").colData, new TH.FIRate(4, "B1").colData,
                new TH.FIGross(5, "B1").colData, new TH.FIMRP(6, "B1").colData, new TH.FIDiscRate(7, "B1").colData, new TH.FIDisc(8, "B1").colData,
                new TH.FIAddlDiscRate(9, "B1").colData, new TH.FIAddlDisc(10, "B1").colData, new TH.FIGMD(11, "B1").colData, new TH.FIAV(12, "B1").colData,
                new TH.FICGSTRate(13, "B1").colData, new TH.FICGST(14, "B1").colData, new TH.FISGSTRate(15, "B1").colData, new TH.FISGST(16, "B1").colData,
                new TH.FIIGSTRate(17, "B1").colData, new TH.FIIGST(18, "B1").colData, new TH.FINet(19, "B1").colData, new TH.FIBarcodes(20, "B1").colData,
            };
            columns.AddRange(more);
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            return grid;
        }

        [Fact]
        public void A_product_added_from_the_strip_is_worked_out_and_its_totals_reach_the_header_and_post_the_sale()
        {
            LoginUserOptions.EnableLoyalityPoints = false;
            LoginUserSession._taxRatesDataList = new List<TaxRatesData> { new TaxRatesData { BaseData = new CommonMstData { Id = 5 }, STRate = 9, VATRate = 9 } };
            TransParameterQueryHelper.Result = new DataTable();
            TransParameterQueryHelper.Result.Columns.Add("TaxRateId", typeof(long));
            TransParameterQueryHelper.Result.Rows.Add(5L);
            // The design's product grid (B1) and, of its header groups, the product strip (H1:
            // FHeaderProduct, FIWOPQty ...), the party group's date, accounts and tax class (H2),
            // the configuration's inclusive tick (H0) and the collection's totals (H3).
            BFD grid = ProductGrid();
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H1").colData, new TH.FProductBarcode(2, "H1").colData, new TH.FIWOPQty(3, "H1").colData,
                new TH.FIWOPRate(4, "H1").colData, new TH.FIWOPMRP(5, "H1").colData, new TH.FIInclusive(1, "H0").colData,
                new TH.FIDate(1, "H2").colData, new TH.FIAccount(2, "H2", true, 0).colData, new TH.FIContraAccount(3, "H2", true, "Sales A/C", 0).colData,
                new TH.FICGSTOutAccount(4, "H2").colData, new TH.FISGSTOutAccount(5, "H2").colData, new TH.FIIGSTOutAccount(6, "H2").colData,
                new TH.FIRoundoffAccount(7, "H2").colData, new TH.FITaxClass(8, "H2").colData, new ERPCash(1, "H3").colData, new ERPCard(2, "H3").colData,
                new ERPBillDiscRate(3, "H3").colData, new ERPBillDisc(4, "H3").colData, new TH.FIBVBfrRoundoff(5, "H3").colData, new TH.FIRoundoffType(6, "H3").colData,
                new TH.FIRoundoff(7, "H3").colData, new TH.FIBillValue(8, "H3").colData, new TH.FIBalance(9, "H3").colData, new TH.FINPAV(10, "H3").colData,
                new TH.FINPCGST(11, "H3").colData, new TH.FINPSGST(12, "H3").colData, new TH.FINPIGST(13, "H3").colData);
            var screen = default(FTransFeaturesData) with
            {
                _headerData = header, HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD> { default(HFD) with { address = "H1" } }, BfdList = new List<BFD> { grid },
            };
            var menu = new LandevelMenuItemData();
            Set(header, new TH.FHeaderProduct(1, "H1").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FIWOPQty(3, "H1").colData, 2m);
            Set(header, new TH.FIWOPRate(4, "H1").colData, 50m);
            Set(header, new TH.FIAccount(2, "H2", true, 0).colData, new CommonMstData { Id = 5 });
            Set(header, new TH.FIContraAccount(3, "H2", true, "Sales A/C", 0).colData, new CommonMstData { Id = 50 });
            Set(header, new TH.FICGSTOutAccount(4, "H2").colData, new CommonMstData { Id = 21 });
            Set(header, new TH.FISGSTOutAccount(5, "H2").colData, new CommonMstData { Id = 22 });

            // As the strip's Add button does: the row, then (on the row add) the body totals to
            // the header, and the bill value and balance.
            FTransDynamicData row = new ERPSIAddProcess().AddButtonClickProcess(header, screen, menu, null);
            new LandevelFormulaAndFunctionProcess().CalculateSummaryValues(grid, header);
            new ERPCalculationHelper().CalculateBVBfrRoundoff(grid, screen);
            new ERPCalculationHelper().CalculateBillValueAndBalance(screen, null);

            Assert.Same(row, grid.dgBody._bodyDataSource.Single());
            decimal Value(FTransDynamicData data, object column) => data.GetDecimalTValue(column.ToString());
            Assert.Equal(11L, row.GetLongTValue(FCols.ProductName.ToString()));
            Assert.Equal(11L, row.GetCMDTValue(FCols.ProductId.ToString()).Id);
            Assert.Equal((2m, 50m, 100m, 100m), (Value(row, FCols.MainUnitQty), Value(row, FCols.RATE), Value(row, FCols.GROSS), Value(row, FCols.AV)));
            Assert.Equal((9m, 9m, 118m), (Value(row, FCols.CGST), Value(row, FCols.SGST), Value(row, FCols.NET)));
            Assert.Equal((100m, 9m, 9m), (Value(header, FCols.AV), Value(header, FCols.CGST), Value(header, FCols.SGST)));
            Assert.Equal((118m, 0m, 118m, 118m), (Value(header, FCols.BvBfrRoundoff), Value(header, FCols.Roundoff), Value(header, FCols.BillValue), Value(header, FCols.Balance)));

            var rules = new ERPSIDesign(null, menu).Functionality(screen with { BfdList = new List<BFD>() });
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, menu, rules);

            Assert.Contains($"Values(15,0,5,50,50,100,0,{(int)LedgerTabIds.TaxLedger},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,21,50,9,0,{(int)LedgerTabIds.CGSTLedger},'PRY')", ledgers);
            Assert.Contains($"Values(15,0,5,22,50,9,0,{(int)LedgerTabIds.SGSTLedger},'PRY')", ledgers);
        }
        /// <summary>
        /// The order, delivery and purchase order strips (ERPSODesign, ERPDLDesign, ERPPODesignUC)
        /// hold the quantity as HQty (FHQty) and the rate as Rate (FHeaderRate): their Add button
        /// adds a row of that quantity and rate (to a grid of the same product, quantity and
        /// amount columns as the invoice's).
        /// </summary>
        [Fact]
        public void A_strip_of_HQty_and_Rate_adds_a_row_of_its_quantity_and_rate()
        {
            LoginUserSession._taxRatesDataList = new List<TaxRatesData>();
            BFD grid = ProductGrid();
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H1").colData, new TH.FHQty(2, "H1").colData, new TH.FHeaderRate(3, "H1").colData,
                new TH.FIInclusive(1, "H0").colData, new TH.FIDate(1, "H2").colData, new TH.FITaxClass(2, "H2").colData);
            var screen = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { grid } };
            Set(header, new TH.FHeaderProduct(1, "H1").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FHQty(2, "H1").colData, 2m);
            Set(header, new TH.FHeaderRate(3, "H1").colData, 50m);

            FTransDynamicData row = new ERPSIAddProcess().AddButtonClickProcess(header, new List<FTransDynamicData>(), screen, 2);

            Assert.Same(row, grid.dgBody._bodyDataSource.Single());
            Assert.Equal((11L, 2m, 50m, 100m), (row.GetLongTValue(FCols.ProductName.ToString()), row.GetDecimalTValue(FCols.MainUnitQty.ToString()),
                row.GetDecimalTValue(FCols.RATE.ToString()), row.GetDecimalTValue(FCols.GROSS.ToString())));
        }

        /// <summary>
        /// A delivery note's row added from its strip (ERPDLDesign's H1, its Add button OutAdd) posts
        /// its delivery pending, by the design's rule, through the save's pending builder, for the
        /// header's branch and party by the row's product and quantity.
        /// </summary>
        [Fact]
        public void A_delivery_row_added_from_the_strip_is_posted_pending_by_its_product_and_quantity()
        {
            LoginUserSession._taxRatesDataList = new List<TaxRatesData>();
            BFD grid = ProductGrid();
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H1").colData, new TH.FHQty(2, "H1").colData, new TH.FHeaderRate(3, "H1").colData,
                new TH.FIInclusive(1, "H0").colData, new TH.FIDate(1, "H2").colData, new TH.FIBranch(2, "H2").colData, new TH.FIAccount(3, "H2", true, 0).colData, new TH.FITaxClass(4, "H2").colData);
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { grid }, _editTransDetails = new EditTransDetails() };
            Set(header, new TH.FHeaderProduct(1, "H1").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FHQty(2, "H1").colData, 2m);
            Set(header, new TH.FHeaderRate(3, "H1").colData, 50m);
            Set(header, new TH.FIBranch(2, "H2").colData, new CommonMstData { Id = 3 });
            Set(header, new TH.FIAccount(3, "H2", true, 0).colData, new CommonMstData { Id = 5 });

            new ERPSIAddProcess().AddButtonClickProcess(header, screen, new LandevelMenuItemData(), null);

            Assert.EndsWith($"Values(15,0,0,40,{(int)PendingType.DCPending},3,5,11,2,0)", Assert.Single(Pendings(screen, new ERPDLDesign(new object()).Functionality(screen), 15, 39)));
        }

        /// <summary>
        /// An invoice row added from the strip on a grid that holds the design's read-only rack
        /// (FIRackReadOnly, saved to FProducts' RackId): the row insert (RowWisePrepareQuery, as the
        /// save's BodyQueryPreparation calls it for each of the grid's tables) posts the strip's rack
        /// (7) as its id, and no empty value.
        /// </summary>
        [Fact]
        public void A_sales_invoice_row_added_from_the_strip_posts_its_rack_through_the_row_insert()
        {
            LoginUserSession._taxRatesDataList = new List<TaxRatesData>();
            TransColumnPropertiesData rack = new FIRackReadOnly(21, "B1", true, false).colData;
            BFD grid = ProductGrid(rack);
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H1").colData, new TH.FIWOPQty(2, "H1").colData, new TH.FIWOPRate(3, "H1").colData,
                new TH.FIInclusive(1, "H0").colData, new TH.FIDate(1, "H2").colData, new TH.FITaxClass(2, "H2").colData);
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { grid }, _editTransDetails = new EditTransDetails() };
            Set(header, new TH.FHeaderProduct(1, "H1").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FIWOPQty(2, "H1").colData, 2m);
            Set(header, new TH.FIWOPRate(3, "H1").colData, 50m);
            header.AddMemberToDict(rack.ColumnName, FDataTypes.Combo.ToString(), new CommonMstData { Id = 7 });

            FTransDynamicData row = new ERPSIAddProcess().AddButtonClickProcess(header, screen, new LandevelMenuItemData(), null);
            Dictionary<string, object> insert = new LandevelQueryHelper().RowWisePrepareQuery(15, grid.bodyColsList, 1, row, rack.TableName);

            Assert.Equal(7L, insert[rack.TableColumnName]);
            Assert.DoesNotContain(insert.Values, x => "".Equals(x));
        }

        /// <summary>
        /// A material receipt's row added from its strip (ERPMRDesignUC's H3: FHeaderProduct, FIWOPQty;
        /// its Add button, on a grid of its product and quantity columns) posts its purchase-bill
        /// pending, by the design's rule, through the save's pending builder, for the header's branch
        /// by the row's product and quantity, and its stock line takes the row's product.
        /// </summary>
        [Fact]
        public void A_material_receipt_row_added_from_the_strip_is_posted_pending_and_to_stock_by_its_product()
        {
            LoginUserSession._taxRatesDataList = new List<TaxRatesData>();
            var columns = new List<TransColumnPropertiesData> { new TH.FIProduct(1, "B1").colData, new ERPQty(2, "B1", true, "QtyInBase").colData, new TH.FIRate(3, "B1").colData, new TH.FIGross(4, "B1").colData };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H3").colData, new TH.FIWOPQty(2, "H3").colData, new TH.FIInclusive(1, "H0").colData,
                new TH.FIDate(1, "H1").colData, new TH.FIBranch(2, "H1").colData, new TH.FITaxClass(3, "H1").colData);
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { grid }, _editTransDetails = new EditTransDetails() };
            Set(header, new TH.FHeaderProduct(1, "H3").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FIWOPQty(2, "H3").colData, 2m);
            Set(header, new TH.FIBranch(2, "H1").colData, new CommonMstData { Id = 3 });

            FTransDynamicData row = new ERPSIAddProcess().AddButtonClickProcess(header, new List<FTransDynamicData>(), screen, 1);
            List<ScreenLevelFunctionalityData> rules = new ERPMRDesignUC(new object()).Functionality(screen);

            Assert.EndsWith($"Values(15,0,0,40,{(int)PendingType.PurchaseBill},3,0,11,2,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
            Assert.Equal(11L, new LandevelQueryHelper().GetBarcodeId(rules.SelectMany(x => x._screenLevelStockLedgerList).Single(), header, row));
        }

        /// <summary>
        /// A material return's row added from its strip (ERPMRTDesignUC's H3: FHeaderProduct,
        /// FIWOPQty, FIWOPRate; its Add button OutAdd) passes the save's inventory check
        /// (LandevelTransValidationHelper) by the design's rules, whose stock line takes the row's
        /// product out of the header's bin, and posts its pending for the header's branch and party
        /// by the row's product and quantity.
        /// </summary>
        [Fact]
        public void A_material_return_row_added_from_the_strip_passes_the_inventory_check_and_is_pending_by_its_product()
        {
            LoginUserSession._taxRatesDataList = new List<TaxRatesData>();
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences();
            BFD grid = ProductGrid();
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H3").colData, new TH.FIWOPQty(2, "H3").colData, new TH.FIWOPRate(3, "H3").colData,
                new TH.FIInclusive(1, "H0").colData, new TH.FIDate(1, "Header").colData, new TH.FIBranch(2, "Header").colData, new ERPStorageBin(3, "Header").colData,
                new TH.FIAccount(4, "Header", true, 0).colData, new TH.FITaxClass(5, "Header").colData);
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { grid }, _editTransDetails = new EditTransDetails() };
            Set(header, new TH.FHeaderProduct(1, "H3").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FIWOPQty(2, "H3").colData, 2m);
            Set(header, new TH.FIWOPRate(3, "H3").colData, 50m);
            Set(header, new TH.FIBranch(2, "Header").colData, new CommonMstData { Id = 3 });
            Set(header, new ERPStorageBin(3, "Header").colData, new CommonMstData { Id = 6 });
            Set(header, new TH.FIAccount(4, "Header", true, 0).colData, new CommonMstData { Id = 4 });

            FTransDynamicData row = new ERPSIAddProcess().AddButtonClickProcess(header, screen, new LandevelMenuItemData(), null);
            List<ScreenLevelFunctionalityData> rules = new ERPMRTDesignUC(new object()).Functionality(screen);
            FTransStockLedgerData stock = rules.SelectMany(x => x._screenLevelStockLedgerList).Single();
            var queries = new LandevelQueryHelper();

            Assert.True(new LandevelTransValidationHelper().InventoryPostingsValidation(screen, rules));
            Assert.Equal((6L, 11L, 2m), (queries.GetBinId(stock, header, row), queries.GetBarcodeId(stock, header, row), queries.GetOutputQty(stock, header, row)));
            Assert.EndsWith($"Values(15,0,0,40,{(int)PendingType.Item},3,4,11,2,0)", Assert.Single(Pendings(screen, rules, 15, 39)));
        }

        /// <summary>
        /// The stock audit's strip (ERPStockAuditDesignUC's H1: FHeaderProduct, FIWOPQty) and product
        /// grid (B1: FIProduct, the system, physical and difference quantities): its Add
        /// (AddButtonClickProcessForStockAudit, as the strip's Add button calls it) adds a row of the
        /// strip's product and quantity, counted against the system quantity (none in stock here).
        /// </summary>
        [Fact]
        public void The_stock_audits_Add_adds_a_row_of_the_strips_product_and_quantity()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new TH.FIProduct(1, "B1").colData, new ERPSystemQty(2, "B1").colData, new ERPPhysicalQty(3, "B1").colData,
                new ERPDiffQty(4, "B1").colData, new ERPDiffAdd(5, "B1").colData, new ERPDiffLess(6, "B1").colData,
            };
            BFD grid = Grid(FTabs.B1.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            FTransDynamicData header = Data(new TH.FHeaderProduct(1, "H1").colData, new TH.FIWOPQty(2, "H1").colData);
            var screen = default(FTransFeaturesData) with { _headerData = header, BfdList = new List<BFD> { grid } };
            Set(header, new TH.FHeaderProduct(1, "H1").colData, new CommonMstData { Id = 11 });
            Set(header, new TH.FIWOPQty(2, "H1").colData, 2m);

            FTransDynamicData row = new ERPSIAddProcess().AddButtonClickProcessForStockAudit(header, screen, new LandevelMenuItemData());

            Assert.Same(row, grid.dgBody._bodyDataSource.Single());
            Assert.Equal((11L, 11L, 2m, 2m), (row.GetLongTValue(FCols.ProductName.ToString()), row.GetCMDTValue(FCols.ProductId.ToString()).Id,
                row.GetDecimalTValue(FCols.PhysicalQty.ToString()), row.GetDecimalTValue(ERPTransCols.DiffQty.ToString())));
        }

        /// <summary>
        /// A count typed into an audit row's physical quantity: the grid's formula columns, as the
        /// screens run them on a cell change, give the difference (ERPDiffQty) against the system
        /// quantity.
        /// </summary>
        [Fact]
        public void An_audit_rows_difference_is_its_physical_less_its_system_quantity()
        {
            var columns = new List<TransColumnPropertiesData> { new ERPSystemQty(1, "B1").colData, new ERPPhysicalQty(2, "B1").colData, new ERPDiffQty(3, "B1").colData };
            var screen = default(FTransFeaturesData) with { _headerData = Row(), BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), columns) } };
            FTransDynamicData row = Row(Amount(ERPTransCols.SystemQty, 10), Amount(FCols.PhysicalQty, 7), Amount(ERPTransCols.DiffQty, 0));

            new LandevelFormulaAndFunctionProcess().AllFormulaColsCalculationForHeaderAndbody(screen, FTabs.B1.ToString(), row);

            Assert.Equal(-3m, row.GetDecimalTValue(ERPTransCols.DiffQty.ToString()));
        }
    }
}

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The parameterised reads of LandevelTransHelper's source as compiled into the tests: each
    /// query gets Result (none: an empty table), or, where ResultOfClass holds the tax class the
    /// query asks for (@Id), that class's table.
    /// </summary>
    internal static class TransParameterQueryHelper
    {
        public static DataTable Result;
        public static Dictionary<long, DataTable> ResultOfClass;

        public static DataTable GetDataTable(string query, Action<SqlCommand> addParameters)
        {
            if (ResultOfClass != null)
            {
                var command = new SqlCommand();
                addParameters(command);
                if (command.Parameters.Contains("@Id") && ResultOfClass.TryGetValue((long)command.Parameters["@Id"].Value, out DataTable ofClass))
                {
                    return ofClass;
                }
            }
            return Result ?? new DataTable();
        }
    }
}

namespace BelveLin.Helpers
{
    /// <summary>
    /// The database reads of the sources compiled into the tests that name 001's
    /// GetDataBaseResultHelper (ERPSIAddProcess, ERPCalculationHelper, RGFSIAddProcess,
    /// CYRARELCalculationHelper, RGFPVAddProductsProcess, DynamicUserReports, TransToolHelper,
    /// SetPricesUC, LandevelTransProcess, ReportListHelper, OnlineStockSearchReportUC, CYRARELMaterialReceiptsUC, EMICalculationsHelper, AssignLoyalityDefination; the real helper
    /// sets WPF's wait cursor and reads SQL
    /// Server): nothing found, unless Answer gives a table for the query (a single result is its
    /// first cell; a procedure's call reads as its name and parameters); the last query, and its
    /// parameters, are kept, and statements run do nothing.
    /// </summary>
    public class GetDataBaseResultHelper
    {
        public static string LastQuery;
        public static Dictionary<string, object> LastParameters;
        public static Func<string, DataTable> Answer;

        public string GetResultFromDB(string query)
        {
            LastQuery = query;
            return Answer?.Invoke(query) is { Rows.Count: > 0 } table ? table.Rows[0][0].ToString() : string.Empty;
        }

        public DataTable GetDataTableByQuery(string query)
        {
            LastQuery = query;
            return Answer?.Invoke(query) ?? new DataTable();
        }

        public DataTable GetDataTableByQueryForSync(string query)
        {
            return GetDataTableByQuery(query);
        }

        public DataTable GetDataTableByQuery(CalveRel.Constants.ParameterizedQuery query)
        {
            LastParameters = query.Parameters;
            return GetDataTableByQuery(query.Text);
        }

        public string ExecuteQueryFromDB(string query)
        {
            LastQuery = query;
            return string.Empty;
        }

        public DataTable GetDataTableBySPName(string spName, string parameters, Dictionary<string, string> paramsDict)
        {
            return GetDataTableByQuery(spName + " " + parameters);
        }

        public string TransactionSaveProcess(string query, long transId, int menuItemId, int voucherMethod)
        {
            return ExecuteQueryFromDB(query);
        }

        public string TransactionUpdateProcess(string query, long transId, int menuItemId)
        {
            return ExecuteQueryFromDB(query);
        }
    }
}
