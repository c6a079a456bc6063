/*
 * Loads a loyalty definition from a stubbed database answer and checks its parsed effective date
 * and its discount rate band. The test sets GetDataBaseResultHelper.Answer to return an in-memory
 * table, fixes the culture, and runs the loader for a bill date. Dispose clears the stub
 * afterwards.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using FI_TransDesigner.Loyalti;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The loyalty definitions a sales screen loads for its bill date (AssignLoyalityDefination):
    /// the latest of each card type, its effective date read as the dd-mm-yyyy text the query
    /// gives, and its sale value bands by discount rate.
    /// </summary>
    [Collection("Cluster session")]
    public class LoyalityDefinitionTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the class after each test, so the stubbed answer does not outlive this
        /// test.
        /// </summary>
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        [Fact]
        public void A_definition_with_discount_rate_bands_loads_with_its_date_and_bands()
        {
            var table = new DataTable();
            foreach (string column in new[] { "TransId", "EffectiveDate", "LCardType", "ForSaleValue", "Points", "PointValue", "MinRedimPoints", "MaxRedimPoints", "ByDiscRate", "SaleValuesByDiscRate" })
            {
                table.Columns.Add(column);
            }
            // The date is dd-mm-yyyy text, and the last column's JSON holds one band, from 0 to
            // 1000, at a 2.5 discount rate.
            table.Rows.Add(1, "25-12-2025", 4, 0, 0, 0, 0, 0, 1,
                "{\"col\":{\"LCardTypeId\":4},\"SaleValues\":{\"SaleValuesData\":[{\"FromSaleValue\":0.0,\"ToSaleValue\":1000.0,\"DiscRate\":2.5}]}}");
            // Every query gets this one table, whatever its text.
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => table;
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Fixed so parsing does not follow the machine's culture; the finally block
                // restores it.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                LoyalityCardsDefinationData definition = Assert.Single(new AssignLoyalityDefination().LoyaltiPointsValueProcess("20260101"));

                Assert.Equal(new DateTime(2025, 12, 25), definition.EffectiveDate);
                LoyalitySaleValuesByDiscRate band = Assert.Single(definition.SaleValuesByDiscRateList);
                Assert.Equal(1000m, band.ToSaleValue);
                Assert.Equal(2.5m, band.LDiscRate);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
