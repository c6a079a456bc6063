using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using SyvoDex.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The accounting ERP sales invoice's Add (AccSIAddProcess, as the screen's Add button calls it)
    /// and the row calculation it runs (AccERPCalculationHelper), on a product strip and a grid that
    /// hold only the design's columns (SIDesign: the strip's AccHeaderProduct, FHQty and
    /// AccERPWOPRate; the grid's FIProduct, FIQty, FIRate, AccGross ... AccNet). Both sources are
    /// compiled into the tests against the stand-in GetDataBaseResultHelper below (the real one sets
    /// WPF's wait cursor, which Mono lacks, and reads SQL Server, which is not here): it answers the
    /// product's properties with its tax rate, which the session's tax rates hold. The grid's
    /// product as row adding makes it editable goes through the save's required check and row
    /// insert (BodyFieldsValidationForSave, BodyQueryPreparation).
    /// </summary>
    [Collection("Cluster session")]
    public class AccERPSalesInvoiceAddTests : IDisposable
    {
        private readonly List<TaxRatesData> taxRates = LoginUserSession._taxRatesDataList;

        public void Dispose()
        {
            LoginUserSession._taxRatesDataList = taxRates;
            GetDataBaseResultHelper.Result = null;
        }

        [Fact]
        public void Add_puts_the_strips_product_quantity_and_rate_on_a_new_row_whose_gross_and_taxes_are_worked_out()
        {
            LoginUserSession._taxRatesDataList = new List<TaxRatesData> { new TaxRatesData { BaseData = new CommonMstData { Id = 5 }, STRate = 9, VATRate = 9 } };
            GetDataBaseResultHelper.Result = new DataTable();
            GetDataBaseResultHelper.Result.Columns.Add("TaxRateId", typeof(long));
            GetDataBaseResultHelper.Result.Rows.Add(5L);
            var columns = new List<TransColumnPropertiesData>
            {
                new global::TellaDex.Helpers.FIProduct(0, "Body").colData, new global::TellaDex.Helpers.FIQty(1, "Body").colData,
                new global::TellaDex.Helpers.FIRate(2, "Body").colData, new AccGross(3, "Body").colData,
                new global::TellaDex.Helpers.FIDiscRate(4, "Body").colData, new global::TellaDex.Helpers.FIDisc(5, "Body").colData,
                new AccGMD(6, "Body").colData, new global::TellaDex.Helpers.FIAV(7, "Body").colData,
                new global::TellaDex.Helpers.FICGSTRate(8, "Body").colData, new AccCGST(9, "Body").colData,
                new global::TellaDex.Helpers.FISGSTRate(10, "Body").colData, new AccSGST(11, "Body").colData, new AccNet(12, "Body").colData,
            };
            BFD grid = Grid(FTabs.Body.ToString(), columns);
            grid.dgBody._bodyDict = columns.ToDictionary(x => x.ColumnName, x => new FTransValuesData { DataType = x.DataType });
            grid.dgFooter = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            grid.dgFooter._footerData = Row();
            FTransFeaturesData screen = default(FTransFeaturesData);
            screen._headerData = Row(Master(new AccHeaderProduct(1, "H1").colData.ColumnName, 11), Amount(new global::TellaDex.Helpers.FHQty(2, "H1").colData.ColumnName, 2),
                Amount(new AccERPWOPRate(3, "H1").colData.ColumnName, 50));
            screen.HeaderColsList = new List<TransColumnPropertiesData>();
            screen.BfdList = new List<BFD> { grid };

            FTransDynamicData row = new AccSIAddProcess().AddButtonClickProcess(screen._headerData, new List<FTransDynamicData>(), screen);

            Assert.Same(row, grid.dgBody._bodyDataSource.Single());
            decimal Value(TransColumnPropertiesData column) => row.GetDecimalTValue(column.ColumnName);
            Assert.Equal(11L, row.GetLongTValue(columns[0].ColumnName));
            Assert.Equal((2m, 50m, 100m), (Value(columns[1]), Value(columns[2]), Value(columns[3])));
            Assert.Equal((100m, 9m, 9m, 118m), (Value(columns[7]), Value(columns[9]), Value(columns[11]), Value(columns[12])));
        }

        /// <summary>
        /// With row adding on, SIDesign makes the grid's product (FIProduct) editable under the kind
        /// Product, and the product's id typed in the cell is what the row calculation reads
        /// (GetLongTValue): the insert posted an empty value, and the required check refused it
        /// whatever it held.
        /// </summary>
        [Fact]
        public void A_product_id_typed_in_the_grid_under_row_adding_posts_and_passes_the_required_check()
        {
            TransColumnPropertiesData product = new global::TellaDex.Helpers.FIProduct(0, FTabs.Body.ToString()).colData;
            product.DataType = FDataTypes.Product.ToString();
            FTransDynamicData row = Row((product.ColumnName, product.DataType, string.Empty), (FCols.LTRNo.ToString(), "Int", 1));
            row.AssignKeyValue(product.ColumnName, "11");
            BFD grid = Grid(product.Address, new List<TransColumnPropertiesData> { product }, row);
            var invoice = default(FTransFeaturesData) with { BfdList = new List<BFD> { grid } };

            Assert.Equal("Insert into dbo.FProducts(TransId,RNo,ProductId) Values(15,1,11)", new LandevelQueryHelper().BodyQueryPreparation(15, invoice).Trim());
            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, invoice));
        }
    }
}

namespace SyvoDex.Transactions
{
    /// <summary>
    /// The database reads of AccERPCalculationHelper's source as compiled into the tests: each
    /// query gets Result.
    /// </summary>
    public class GetDataBaseResultHelper
    {
        public static DataTable Result;

        public DataTable GetDataTableByQuery(string query)
        {
            return Result;
        }

        public string GetResultFromDB(string query)
        {
            return string.Empty;
        }
    }
}
