using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using global::BrasaVio.Transactions;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// A discount typed on a row of the FMCG sales screens (FMCGSalesMasterTransaction: sales
    /// orders, deliveries and their returns, sales returns), on a grid holding the sales order
    /// design's names: the cell switch works the rate out from the amount against the row's
    /// Gross, and a rate set to 0 clears the amount, before the row is worked out again. Mono
    /// can't build the screen or its grids, so only their fields are set.
    /// </summary>
    [Collection("Cluster session")]
    public class FMCGSalesDiscountTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
        }

        [Fact]
        public void A_typed_discount_replaces_the_rows_earlier_rate_and_a_zero_rate_clears_it()
        {
            LoginUserSessionForDataLib._userId = 1;
            var columns = new List<TransColumnPropertiesData>
            {
                new FMCGCQty(1, "Body").colData, new FMCGCRate(2, "Body").colData, new FMCGGross(3, "Body").colData, new DiscRate(4, "Body").colData,
                new Disc(5, "Body").colData, new global::TellaDex.Helpers.FIGMD(6, "Body").colData, new AV(7, "Body").colData, new global::TellaDex.Helpers.FINet(8, "Body").colData,
            };
            FTransDynamicData line = Row((FCols.FIProductId.ToString(), "Combo", new CommonMstData()), Amount(FMCGCols.CF, 1), Amount(FMCGCols.CaseQty, 2),
                Amount(FMCGCols.CaseRate, 50), Amount(FMCGCols.Gross, 100), Amount(FCols.DiscRate, 20), Amount(FCols.Disc, 20), Amount(FCols.GMD, 80),
                Amount(FCols.AV, 80), Amount(FCols.NET, 80));
            var footer = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            footer._footerData = Row();
            var screen = (FMCGSalesMasterTransaction)FormatterServices.GetUninitializedObject(typeof(FMCGSalesMasterTransaction));
            screen._configData = default(FTransFeaturesData) with
            {
                HeaderColsList = new List<TransColumnPropertiesData>(),
                BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), columns, line) with { dgFooter = footer } },
                _headerData = Row(Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.BillValue, 0)),
            };

            line.AssignKeyValue(FCols.Disc.ToString(), 5m);
            screen.LostKeyboardFocus(null, columns[4], line);

            Assert.Equal(new[] { 5m, 5m, 95m, 95m }, new[] { line.GetDecimalTValue(FCols.DiscRate.ToString()), line.GetDecimalTValue(FCols.Disc.ToString()), line.GetDecimalTValue(FCols.NET.ToString()), screen._configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) });

            line.AssignKeyValue(FCols.DiscRate.ToString(), 0m);
            screen.LostKeyboardFocus(null, columns[3], line);

            Assert.Equal(new[] { 0m, 0m, 100m }, new[] { line.GetDecimalTValue(FCols.DiscRate.ToString()), line.GetDecimalTValue(FCols.Disc.ToString()), line.GetDecimalTValue(FCols.NET.ToString()) });
        }
    }
}
