using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL line and bill (CYRARELCalculationHelper) on rows and headers that hold only
    /// names of the designs' column classes (Mono can't build the designs' grids).
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELLineAndBillTests
    {
        /// <summary>
        /// A screen of one grid row, whose first column (the product) is empty and the columns at
        /// the typed indexes hold their values, and a header of the totals, the first of them (the
        /// Inclusive tick) unticked.
        /// </summary>
        private static FTransFeaturesData Screen(List<TransColumnPropertiesData> columns, List<TransColumnPropertiesData> totals, params (int column, decimal value)[] typed)
        {
            FTransDynamicData row = Row(columns.Select(x => (x.ColumnName, x.DataType, x == columns[0] ? null : (object)typed.Where(t => columns[t.column] == x).Select(t => t.value).FirstOrDefault())).ToArray());
            return default(FTransFeaturesData) with
            {
                _headerData = Row(totals.Select(x => (x.ColumnName, x.DataType, x == totals[0] ? (object)false : 0m)).ToArray()),
                HeaderColsList = totals,
                BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), columns, row) },
            };
        }

        private static decimal Value(FTransDynamicData data, TransColumnPropertiesData column) => data.GetDecimalTValue(column.ColumnName);

        /// <summary>
        /// The purchase voucher (RGFPVDesign): a row as the purchase screen works out a line it
        /// fills with its rates and taxes (the invoice fill: CYRARELCalculations without rate or tax
        /// lookup, which read the database, then CalculateBVBfrRoundoff and
        /// CalculateBillValueAndBalance), and the grid's totals as the designer carries them to the
        /// header, whose AV, CGST and SGST the ledger rules post.
        /// </summary>
        [Fact]
        public void A_row_of_2_at_50_with_9_and_9_percent_gives_gross_AV_taxes_net_and_the_bill_value()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new CYRARELUnitId(1, "B1").colData, new RGFCF(2, "B1").colData,
                new FENLATROQty(3, "B1").colData, new CYRARELQtyInBU(4, "B1").colData, new FENLATRORateInBU(5, "B1").colData,
                new FENLATRORate(6, "B1").colData, new CYRARELGross(7, "B1").colData, new FENLATRODiscRate(8, "B1").colData,
                new FENLATRODisc(9, "B1").colData, new FENLATROAddlDiscRate(10, "B1").colData, new FENLATROAddlDisc(11, "B1").colData,
                new RGFGMD(12, "B1").colData, new RGFFIAV(13, "B1").colData, new RGFFICGSTRate(14, "B1").colData,
                new RGFCGST(15, "B1").colData, new RGFFISGSTRate(16, "B1").colData, new RGFSGST(17, "B1").colData,
                new RGFFIIGSTRate(18, "B1").colData, new RGFIGST(19, "B1").colData, new CYRARELNet(20, "B1").colData,
                new RGFLWC(21, "B1").colData, new RGFLC(22, "B1").colData, new RGFLCPU(23, "B1").colData, new RGFLCPBU(24, "B1").colData,
            };
            var totals = new List<TransColumnPropertiesData>
            {
                new FIInclusive(0, "H0").colData, new FICDTotalCharges(1, "H3").colData, new FIBVBfrRoundoff(2, "H3").colData,
                new FIRoundoff(3, "H3").colData, new FIBillValue(4, "H3").colData, new FIBalance(5, "H3").colData,
                new FINPAV(6, "H3").colData, new FINPCGST(7, "H3").colData, new FINPSGST(8, "H3").colData,
            };
            FTransFeaturesData screen = Screen(columns, totals, (3, 2), (6, 50), (14, 9), (16, 9));
            FTransDynamicData row = screen.BfdList[0].dgBody._bodyDataSource[0];
            var helper = new CYRARELCalculationHelper();

            helper.CYRARELCalculations(screen.BfdList[0], row, screen._headerData, false, false, false, false, new LandevelMenuItemData());
            helper.CalculateBVBfrRoundoff(screen.BfdList[0], screen);
            helper.CalculateBillValueAndBalance(screen, null);
            new LandevelFormulaAndFunctionProcess().CarryForwardAllBodyTotalsToHeader(screen);

            Assert.Equal((100m, 100m, 100m), (Value(row, columns[7]), Value(row, columns[12]), Value(row, columns[13])));
            Assert.Equal((9m, 9m, 118m), (Value(row, columns[15]), Value(row, columns[17]), Value(row, columns[20])));
            FTransDynamicData header = screen._headerData;
            Assert.Equal((118m, 118m, 118m), (Value(header, totals[2]), Value(header, totals[4]), Value(header, totals[5])));
            Assert.Equal((100m, 9m, 9m), (Value(header, totals[6]), Value(header, totals[7]), Value(header, totals[8])));
        }

        /// <summary>
        /// The bill's round-off (CalculateBillValueAndBalance): the value before round-off is
        /// rounded by the header's round-off type, the difference is the Roundoff the ledger rules
        /// post, and the bill value and balance are the rounded value.
        /// </summary>
        [Fact]
        public void The_bill_value_is_the_value_before_round_off_rounded_by_the_round_off_type()
        {
            var screen = default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(FCols.BvBfrRoundoff, 118.708m), Master(FCols.RoundoffType, (long)MstIdsEnum.NearestRupee), Amount(FCols.Roundoff, 0),
                    Amount(FCols.CDTotalCharges, 0), Amount(FCols.BillValue, 0), Amount(FCols.Balance, 0)),
            };

            new CYRARELCalculationHelper().CalculateBillValueAndBalance(screen, null);

            Assert.Equal((0.292m, 119m, 119m), (screen._headerData.GetDecimalTValue(FCols.Roundoff.ToString()),
                screen._headerData.GetDecimalTValue(FCols.BillValue.ToString()), screen._headerData.GetDecimalTValue(FCols.Balance.ToString())));
        }

        /// <summary>
        /// The purchase return (RGFPRDesign), whose grid holds the shared FI columns: a row as the
        /// screen works out its rows (CYRARELCalculationsForAllRows, as on an edit, then
        /// CalculateBVBfrRoundoff and CalculateBillValueAndBalance) on the grid's names.
        /// </summary>
        [Fact]
        public void A_purchase_return_row_of_2_at_50_with_9_and_9_percent_gives_gross_AV_taxes_net_and_the_bill_value()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new FIProduct(0, "B1").colData, new FIQty(1, "B1").colData, new FIRate(2, "B1").colData, new FIMRP(3, "B1").colData,
                new FIGross(4, "B1").colData, new FIDiscRate(5, "B1").colData, new FIDisc(6, "B1").colData, new FIAddlDiscRate(7, "B1").colData,
                new FIAddlDisc(8, "B1").colData, new FIGMD(9, "B1").colData, new FIAV(10, "B1").colData, new FICGSTRate(11, "B1").colData,
                new FICGST(12, "B1").colData, new FISGSTRate(13, "B1").colData, new FISGST(14, "B1").colData, new FIIGSTRate(15, "B1").colData,
                new FIIGST(16, "B1").colData, new FINet(17, "B1").colData,
            };
            var totals = new List<TransColumnPropertiesData>
            {
                new FIInclusive(0, "H0").colData, new FICDTotalCharges(1, "H3").colData, new FIBVBfrRoundoff(2, "H3").colData,
                new FIRoundoff(3, "H3").colData, new FIBillValue(4, "H3").colData, new FIBalance(5, "H3").colData,
            };
            FTransFeaturesData screen = Screen(columns, totals, (1, 2), (2, 50), (11, 9), (13, 9));
            FTransDynamicData row = screen.BfdList[0].dgBody._bodyDataSource[0];
            var helper = new CYRARELCalculationHelper();

            helper.CYRARELCalculationsForAllRows(screen.BfdList[0], screen._headerData, false, false, true, false, new LandevelMenuItemData());
            helper.CalculateBVBfrRoundoff(screen.BfdList[0], screen);
            helper.CalculateBillValueAndBalance(screen, null);

            Assert.Equal((100m, 100m, 100m), (Value(row, columns[4]), Value(row, columns[9]), Value(row, columns[10])));
            Assert.Equal((9m, 9m, 118m), (Value(row, columns[12]), Value(row, columns[14]), Value(row, columns[17])));
            FTransDynamicData header = screen._headerData;
            Assert.Equal((118m, 118m, 118m), (Value(header, totals[2]), Value(header, totals[4]), Value(header, totals[5])));
        }

        /// <summary>
        /// The sales invoice's product strip (RGFSIDesign: the product and the wholesale-pack
        /// columns WOPQTY ... WOPNET), worked out by the strip's calculation without rate or tax
        /// lookup (CYRARELHeaderCalculations, which the Inclusive tick also runs): 2 at 50 with 9%
        /// CGST and SGST, then 2 at 59 with the tax included.
        /// </summary>
        [Fact]
        public void The_product_strip_works_out_its_line_exclusive_and_inclusive_of_tax()
        {
            var strip = new List<TransColumnPropertiesData>
            {
                new FHeaderProduct(0, "H1").colData, new FIWOPQty(1, "H1").colData, new FIWOPNLC(2, "H1").colData, new FIWOPRate(3, "H1").colData,
                new FIWOPGross(4, "H1").colData, new FIWOPMRP(5, "H1").colData, new FIWOPDiscRate(6, "H1").colData, new FIWOPDisc(7, "H1").colData,
                new FIWOPAddlDiscRate(8, "H1").colData, new FIWOPAddlDisc(9, "H1").colData, new FIWOPCGSTRate(10, "H1").colData,
                new FIWOPCGST(11, "H1").colData, new FIWOPSGSTRate(12, "H1").colData, new FIWOPSGST(13, "H1").colData,
                new FIWOPIGSTRate(14, "H1").colData, new FIWOPIGST(15, "H1").colData, new FIWOPGMD(16, "H1").colData,
                new FIWOPAV(17, "H1").colData, new FIWOPNet(18, "H1").colData, new CYRARELInclusive(19, "HeaderFooter").colData,
            };
            var typed = new Dictionary<TransColumnPropertiesData, object> { [strip[0]] = null, [strip[1]] = 2m, [strip[3]] = 50m, [strip[10]] = 9m, [strip[12]] = 9m, [strip[19]] = false };
            FTransDynamicData header = Row(strip.Select(x => (x.ColumnName, x.DataType, typed.TryGetValue(x, out object v) ? v : 0m)).ToArray());
            decimal Value(int column) => header.GetDecimalTValue(strip[column].ColumnName);

            new CYRARELCalculationHelper().CYRARELHeaderCalculations(header, header, false, false, false, new LandevelMenuItemData());
            Assert.Equal((100m, 100m, 100m), (Value(4), Value(16), Value(17)));
            Assert.Equal((9m, 9m, 118m), (Value(11), Value(13), Value(18)));

            header.AssignKeyValue(strip[3].ColumnName, 59m);
            header.AssignKeyValue(strip[19].ColumnName, true);
            new CYRARELCalculationHelper().CYRARELHeaderCalculations(header, header, false, false, false, new LandevelMenuItemData());
            Assert.Equal((118m, 100m, 9m, 9m, 118m), (Value(4), Value(17), Value(11), Value(13), Value(18)));
        }

        /// <summary>
        /// The sales invoice's collection (RGFSIDesign), as its tender ticks set it
        /// (AssignCashCardValues): the bill goes to the ticked tender, else to cash, whose amounts
        /// the invoice's ledger rules post.
        /// </summary>
        [Fact]
        public void A_sales_bill_is_taken_on_the_ticked_tender_else_in_cash()
        {
            var collection = new List<TransColumnPropertiesData>
            {
                new FIBillValue(0, "H2").colData, new CYRARELCash(1, "H2").colData, new CYRARELCard(2, "H2").colData,
                new RGFUPI(3, "H2").colData, new CYRARELRefund(4, "H2").colData, new FIBalance(5, "H2").colData,
                new FIByCard(6, "H0").colData, new FIByUPI(7, "H0").colData,
            };
            var screen = default(FTransFeaturesData) with
            {
                _headerData = Row(collection.Select(x => (x.ColumnName, x.DataType, x == collection[0] ? 118m : x == collection[7] ? (object)true : 0m)).ToArray()),
                BfdList = new List<BFD> { Grid(FTabs.B1.ToString(), null, Row(Amount(new CYRARELNet(0, "B1").colData.ColumnName, 118))) },
            };
            decimal Value(int column) => screen._headerData.GetDecimalTValue(collection[column].ColumnName);

            new CYRARELCalculationHelper().AssignCashCardValues(screen, null);
            Assert.Equal((0m, 0m, 118m, 0m), (Value(1), Value(2), Value(3), Value(5)));

            screen._headerData.AssignKeyValue(collection[7].ColumnName, false);
            new CYRARELCalculationHelper().AssignCashCardValues(screen, null);
            Assert.Equal((118m, 0m, 0m, 0m), (Value(1), Value(2), Value(3), Value(5)));
        }
    }
}
