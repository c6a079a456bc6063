using System.Collections.Generic;
using global::BrasaVio.Transactions;
using global::BrasaVio.Transactions.Helpers;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.OtherWindows;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The FMCG bill level (FMCGCalculationHelper) on headers holding only their designs' columns:
    /// the charges window's totals, carried into the purchase voucher's header when it closes
    /// (CarryForwordTotals), join the rows' net in the bill value through the header's total
    /// charges (FICDTotalCharges; BillValueCalculation: CalculateBVBfrRoundoff,
    /// CalculateBillValueAndBalance), and on the
    /// sales invoice a cash tender (FMCGCash) above the bill gives its change as the Refund
    /// (CalculateRefund, run when the cash changes), which the design's rule posts back.
    /// </summary>
    [Collection("Cluster session")]
    public class FMCGBillLevelTests
    {
        private static (string, string, object) Column(TransColumnPropertiesData column, decimal value) => Amount(column.ColumnName, value);

        [Fact]
        public void The_charges_windows_total_joins_the_rows_net_in_the_purchase_bill_value()
        {
            BFD grid = Grid(FTabs.Body.ToString(), new List<TransColumnPropertiesData> { new FINet(1, "Body").colData }, Row(Amount(FCols.NET, 118)));
            BFD charges = Grid(FTabs.B1.ToString(), new List<TransColumnPropertiesData> { new CDCharges(1, "B1").colData, new CDDeductions(2, "B1").colData, new CDTotalCharges(3, "B1").colData },
                Row(Amount(FCols.CDCharges, 25), Amount(FCols.CDDeductions, 0), Amount(FCols.CDTotalCharges, 25)), Row(Amount(FCols.CDCharges, 0), Amount(FCols.CDDeductions, 5), Amount(FCols.CDTotalCharges, -5)));
            FTransDynamicData header = Row(Column(new FICDCharges(1, "H1").colData, 0), Column(new FICDDeductions(2, "H1").colData, 0), Column(new FICDTotalCharges(3, "H1").colData, 0),
                Column(new FIBVBfrRoundoff(4, "H1").colData, 0), Column(new FIRoundoff(5, "H1").colData, 0), Column(new FIBillValue(6, "H1").colData, 0), Column(new FIBalance(7, "H1").colData, 0));
            FTransFeaturesData screen = default(FTransFeaturesData) with { BfdList = new List<BFD> { grid }, _headerData = header };
            var helper = new FMCGCalculationHelper();

            new LandevelFormulaAndFunctionProcess().CarryForwordTotals(new[] { charges }, header);
            helper.CalculateBVBfrRoundoff(grid, screen);
            helper.CalculateBillValueAndBalance(screen);

            Assert.Equal(new[] { 138m, 138m, 138m }, new[] { header.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()), header.GetDecimalTValue(FCols.BillValue.ToString()), header.GetDecimalTValue(FCols.Balance.ToString()) });
        }

        [Fact]
        public void A_cash_tender_above_the_sales_bill_gives_its_change_as_the_refund()
        {
            FTransDynamicData header = Row(Column(new FIBillValue(1, "H1").colData, 118), Column(new FMCGCash(2, "H1").colData, 200),
                Column(new FMCGCard(3, "H1").colData, 0), Column(new FMCGRefund(4, "H1").colData, 0), Column(new FIBalance(5, "H1").colData, 118));

            new FMCGCalculationHelper().CalculateRefund(header);

            Assert.Equal(82m, header.GetDecimalTValue(FMCGCols.Refund.ToString()));
            Assert.Equal(0m, header.GetDecimalTValue(FCols.Balance.ToString()));
        }
    }
}
