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
    /// An additional or scheme discount typed as an amount on a row of the FMCG purchase screens
    /// (FMCGPurchaseMasterTransaction.LostKeyboardFocus), on a grid holding the purchase voucher
    /// design's names: the cell switch works the rate out against what the calculation takes it
    /// on (after the earlier discounts, or the gross with all discounts by gross), so the row is
    /// worked out again with the amount typed. Mono can't build the screen or its grids, so only
    /// their fields are set.
    /// </summary>
    [Collection("Cluster session")]
    public class FMCGTypedDiscountTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
        }

        [Fact]
        public void A_typed_scheme_or_additional_discount_keeps_its_amount()
        {
            LoginUserSessionForDataLib._userId = 1;
            var columns = new List<TransColumnPropertiesData>
            {
                new FMCGCQty(1, "Body").colData, new FMCGCRate(2, "Body").colData, new FMCGGross(3, "Body").colData, new DiscRate(4, "Body").colData,
                new Disc(5, "Body").colData, new AddlDiscRate(6, "Body").colData, new AddlDisc(7, "Body").colData, new FMCGSplDiscRate(8, "Body").colData,
                new FMCGSplDisc(9, "Body").colData, new FIGMD(10, "Body").colData, new AV(11, "Body").colData, new FINet(12, "Body").colData,
            };
            FTransDynamicData line = Row((FCols.FIProductId.ToString(), "Combo", new CommonMstData()), Amount(FMCGCols.CF, 1), Amount(FMCGCols.CaseQty, 2),
                Amount(FMCGCols.CaseRate, 50), Amount(FMCGCols.Gross, 100), Amount(FCols.DiscRate, 10), Amount(FCols.Disc, 10), Amount(FCols.AddlDiscRate, 10),
                Amount(FCols.AddlDisc, 9), Amount(FMCGCols.SchDiscRate, 0), Amount(FMCGCols.SchDisc, 0), Amount(FCols.GMD, 81), Amount(FCols.AV, 81), Amount(FCols.NET, 81));
            var footer = (FTransEntryFooterDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryFooterDataGrid));
            footer._footerData = Row();
            var screen = (FMCGPurchaseMasterTransaction)FormatterServices.GetUninitializedObject(typeof(FMCGPurchaseMasterTransaction));
            screen._configData = default(FTransFeaturesData) with
            {
                BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), columns, line) with { dgFooter = footer } },
                _headerData = Row(Flag(FMCGCols.CalcAllDiscByGross, false), Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.BillValue, 0)),
            };
            decimal Value(object column) => line.GetDecimalTValue(column.ToString());

            line.AssignKeyValue(FMCGCols.SchDisc.ToString(), 8.1m);
            screen.LostKeyboardFocus(null, columns[8], line);

            Assert.Equal(new[] { 10m, 8.1m, 72.9m }, new[] { Value(FMCGCols.SchDiscRate), Value(FMCGCols.SchDisc), Value(FCols.NET) });

            screen._configData._headerData.AssignKeyValue(FMCGCols.CalcAllDiscByGross.ToString(), true);
            line.AssignKeyValue(FCols.AddlDisc.ToString(), 5m);
            screen.LostKeyboardFocus(null, columns[6], line);

            Assert.Equal(new[] { 5m, 5m, 10m, 75m }, new[] { Value(FCols.AddlDiscRate), Value(FCols.AddlDisc), Value(FMCGCols.SchDisc), Value(FCols.NET) });
        }
    }
}
