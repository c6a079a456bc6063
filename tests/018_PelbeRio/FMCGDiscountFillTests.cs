using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using global::BrasaVio.Transactions;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The purchase screens' discount Fill buttons (FMCGPurchaseMasterTransaction.ButtonProcess),
    /// on a header and grid holding the purchase voucher design's names: the header's discount
    /// rate goes to every row, and the header's discount amount is spread over the rows by their
    /// Gross, each row's rate being its share of its Gross, before the rows and the bill are worked
    /// out again. Mono can't build the screen or its grids, so only their fields are set.
    /// </summary>
    [Collection("Cluster session")]
    public class FMCGDiscountFillTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
        }

        private static FTransDynamicData Line(decimal rate)
        {
            return Row((FCols.FIProductId.ToString(), "Combo", new CommonMstData()), Amount(FMCGCols.CF, 1), Amount(FMCGCols.CaseQty, 2),
                Amount(FMCGCols.CaseRate, rate), Amount(FMCGCols.Gross, 0), Amount(FCols.DiscRate, 0), Amount(FCols.Disc, 0), Amount(FCols.GMD, 0),
                Amount(FCols.AV, 0), Amount(FCols.NET, 0));
        }

        [Fact]
        public void The_header_discount_rate_and_amount_fill_the_purchase_rows()
        {
            LoginUserSessionForDataLib._userId = 1;
            var columns = new List<TransColumnPropertiesData>
            {
                new FMCGCQty(1, "Body").colData, new FMCGCRate(2, "Body").colData, new FMCGGross(3, "Body").colData, new DiscRate(4, "Body").colData,
                new Disc(5, "Body").colData, new FIGMD(6, "Body").colData, new AV(7, "Body").colData, new FINet(8, "Body").colData,
            };
            FTransDynamicData first = Line(50), second = Line(150);
            var footer = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            footer._footerData = Row();
            var screen = (FMCGPurchaseMasterTransaction)FormatterServices.GetUninitializedObject(typeof(FMCGPurchaseMasterTransaction));
            screen._configData = default(FTransFeaturesData) with
            {
                BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), columns, first, second) with { dgFooter = footer } },
                _headerData = Row(Amount(FCols.DiscPercentage, 10), Amount(FCols.DiscAmount, 0), Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.BillValue, 0)),
            };

            screen.ButtonProcess(null, new FIDiscPersFill(1, "H0").colData, screen._configData._headerData);

            Assert.Equal(new[] { 10m, 10m, 30m, 360m }, new[] { first.GetDecimalTValue(FCols.DiscRate.ToString()), first.GetDecimalTValue(FCols.Disc.ToString()), second.GetDecimalTValue(FCols.Disc.ToString()), screen._configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) });

            screen._configData._headerData.AssignKeyValue(FCols.DiscAmount.ToString(), 60m);
            screen.ButtonProcess(null, new FIDiscAmountFill(2, "H0").colData, screen._configData._headerData);

            Assert.Equal(new[] { 15m, 15m, 45m, 15m, 340m }, new[] { first.GetDecimalTValue(FCols.Disc.ToString()), first.GetDecimalTValue(FCols.DiscRate.ToString()), second.GetDecimalTValue(FCols.Disc.ToString()), second.GetDecimalTValue(FCols.DiscRate.ToString()), screen._configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) });
        }
    }
}
