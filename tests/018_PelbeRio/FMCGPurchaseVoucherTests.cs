/*
 * Takes one FMCG purchase voucher line from the grid to its postings. AccERPCalculations works out
 * the line from the rates it already holds. CarryForwardBodyTotalsToHeader copies the grid totals
 * into the header columns with the same names, and CalculateBVBfrRoundoff and
 * CalculateBillValueAndBalance then fill the bill value and balance. FMCGPVDesign.Functionality
 * supplies the rules that LedgerQueryPreparation and Pendings turn into ledger and pending tuples.
 * The grid definition and the line are both built from the one Columns list, so every name the
 * steps read exists in the row.
 */
using System.Collections.Generic;
using System.Linq;
using global::BrasaVio.Transactions;
using global::BrasaVio.Transactions.Helpers;
using global::CalroVio.Enums;
using global::CalroVio.Helpers;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// An FMCG purchase voucher line from the screen to the save (FMCGPurchaseMasterTransaction):
    /// a line brought onto the grid with its tax rates is worked out by AccERPCalculations without
    /// looking its rates up (BodyValuesFilling), the designer carries the grid's totals to the
    /// header's same-named columns (CarryForwardBodyTotalsToHeader), the bill value follows
    /// (BillValueCalculation: CalculateBVBfrRoundoff, CalculateBillValueAndBalance) and the
    /// design's header rules post it (FMCGPVDesign.Functionality). The grid and header hold only
    /// the names of FMCGPVDesign's column classes; Mono can't build the design's groups.
    /// </summary>
    [Collection("Cluster session")]
    public class FMCGPurchaseVoucherTests
    {
        /// <summary>
        /// One list of FMCGPVDesign's body column classes serves both the grid definition and the
        /// line builder, which keeps their column names identical.
        /// </summary>
        private static readonly List<TransColumnPropertiesData> Columns = new List<TransColumnPropertiesData>
        {
            new FMCGFIProduct(1, "Body").colData, new FMCGProductCF(2, "Body").colData, new FMCGCQty(3, "Body").colData, new FMCGPQty(4, "Body").colData,
            new FMCGQtyInBu(5, "Body").colData, new FMCGCFreeQty(6, "Body", false).colData, new FMCGPFreeQty(7, "Body", false).colData,
            new FMCGFreeQtyInBu(8, "Body").colData, new FMCGCPTotalQty(9, "Body").colData, new FMCGCRate(10, "Body").colData,
            new FMCGPRate(11, "Body", false).colData, new FMCGGross(12, "Body").colData, new DiscRate(13, "Body").colData,
            new DiscPerPiece(14, "Body").colData, new Disc(15, "Body").colData, new AddlDiscRate(16, "Body").colData, new AddlDisc(17, "Body").colData,
            new FMCGSplDiscRate(18, "Body").colData, new FMCGSplDisc(19, "Body").colData, new global::TellaDex.Helpers.FIGMD(20, "Body").colData,
            new AV(21, "Body").colData, new CGSTRate(22, "Body").colData, new global::TellaDex.Helpers.FICGST(23, "Body").colData,
            new SGSTRate(24, "Body").colData, new global::TellaDex.Helpers.FISGST(25, "Body").colData, new IGSTRate(26, "Body").colData,
            new global::TellaDex.Helpers.FIIGST(27, "Body").colData, new FMCGCessRate(28, "Body").colData, new FMCGCess(29, "Body").colData,
            new FMCGCessPer1KQty(30, "Body").colData, new FMCGCessPer1KAmount(31, "Body").colData, new global::TellaDex.Helpers.FINet(32, "Body").colData,
        };

        /// <summary>
        /// Sets CF 1, 2 cases, the given case rate and 9% CGST and SGST; every other column is set
        /// to 0m.
        /// </summary>
        private static FTransDynamicData Line(decimal rate)
        {
            var values = new Dictionary<string, object>
            {
                [FCols.FIProductId.ToString()] = new CommonMstData(), [FMCGCols.CF.ToString()] = 1m, [FMCGCols.CaseQty.ToString()] = 2m,
                [FMCGCols.CaseRate.ToString()] = rate, [FCols.CGSTRate.ToString()] = 9m, [FCols.SGSTRate.ToString()] = 9m,
            };
            // Each cell takes the column's own DataType, so combo and amount columns keep the
            // types the design gives them.
            return Row(Columns.Select(x => (x.ColumnName, x.DataType, values.TryGetValue(x.ColumnName, out object value) ? value : 0m)).ToArray());
        }

        private static FTransDynamicData Header(bool inclusive)
        {
            // Ids are branch 3, party 5, contra 31 and CGST In 32; all header totals start at 0,
            // and the Inclusive flag is set from the argument.
            return Row(Master(new FMCGBranch(1, "H0").colData.ColumnName, 3), Master(new global::TellaDex.Helpers.FIAccount(2, "H0", true, 0).colData.ColumnName, 5),
                Master(new FMCGContraAccount(3, "H0", true, "Purchase A/C", 0).colData.ColumnName, 31), Master(new FMCGCGSTInAccount(4, "H0").colData.ColumnName, 32),
                Amount(new global::TellaDex.Helpers.FIBVBfrRoundoff(5, "H1").colData.ColumnName, 0), Amount(new global::TellaDex.Helpers.FIRoundoff(6, "H1").colData.ColumnName, 0),
                Amount(new global::TellaDex.Helpers.FIBillValue(7, "H1").colData.ColumnName, 0), Amount(new global::TellaDex.Helpers.FIBalance(8, "H1").colData.ColumnName, 0),
                Amount(new global::TellaDex.Helpers.FINPAV(9, "H1").colData.ColumnName, 0), Amount(new global::TellaDex.Helpers.FINPCGST(10, "H1").colData.ColumnName, 0),
                Amount(new global::TellaDex.Helpers.FINPSGST(11, "H1").colData.ColumnName, 0), Flag(new global::TellaDex.Helpers.FIInclusive(12, "H2").colData.ColumnName, inclusive));
        }

        private static FTransFeaturesData Screen(FTransDynamicData header, FTransDynamicData line)
        {
            // One H0 header group and one Body grid that holds the single line, with the header
            // attached as _headerData.
            return default(FTransFeaturesData) with
            {
                HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } },
                BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), Columns, line) },
                _headerData = header,
            };
        }

        private static void Calculate(FTransFeaturesData screen)
        {
            var helper = new FMCGCalculationHelper();
            BFD grid = screen.BfdList[0];
            // Index [0] takes the grid's first and only row.
            helper.AccERPCalculations(grid, new FIDevExpHelper().GetBodyDataSource(grid)[0], screen._headerData, true, false, false);
            // Must run after the line is calculated and before the bill value steps, because those
            // steps read the carried header totals.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(screen);
            helper.CalculateBVBfrRoundoff(grid, screen);
            helper.CalculateBillValueAndBalance(screen);
        }

        private static decimal Value(FTransDynamicData row, object col) => row.GetDecimalTValue(col.ToString());

        [Fact]
        public void A_purchase_line_of_2_at_50_with_9_and_9_percent_GST_bills_118_and_credits_its_party_the_assessable_value_and_the_tax()
        {
            // Traced: 2 × 50 = 100 gross and assessable value, 9% of 100 = 9 for each tax, and 100
            // + 9 + 9 = 118 net.
            FTransDynamicData header = Header(false), line = Line(50);
            FTransFeaturesData screen = Screen(header, line);
            // The menu item's Module is set to the FMCG enum description, and the same object is
            // passed to both the design and the ledger query.
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FMCG) };

            Calculate(screen);

            Assert.Equal(new[] { 100m, 100m, 9m, 9m, 118m }, new[] { Value(line, FCols.Gross), Value(line, FCols.AV), Value(line, FCols.CGST), Value(line, FCols.SGST), Value(line, FCols.NET) });
            Assert.Equal(new[] { 100m, 9m, 9m, 118m, 118m }, new[] { Value(header, FCols.AV), Value(header, FCols.CGST), Value(header, FCols.SGST), Value(header, FCols.BillValue), Value(header, FCols.Balance) });

            List<ScreenLevelFunctionalityData> rules = new FMCGPVDesign(null, fmData).Functionality(screen);
            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, fmData, rules);

            // The party 5 is paired with contra 31 for 100 in the second amount slot, followed by
            // a REV tuple that swaps the two ids and the amount slots.
            Assert.Contains($"(7,0,5,31,31,0,100,{(int)LedgerTabIds.PartyCreditor},'PRY'),(7,0,31,5,5,100,0,{(int)LedgerTabIds.PartyCreditor},'REV')", ledgers);
            // CGST In 32 carries 9 with the same PRY/REV pairing.
            Assert.Contains($"(7,0,5,32,31,0,9,{(int)LedgerTabIds.CgstCreditor},'PRY'),(7,0,32,5,5,9,0,{(int)LedgerTabIds.CgstCreditor},'REV')", ledgers);
            // The pending carries the balance of 118 in three-decimal form under Credit, with
            // branch 3 and party 5.
            Assert.EndsWith($"Values(7,1,0,40,{(int)PendingType.Credit},3,5,0,118.000,0)", Assert.Single(Pendings(screen, rules, 7, 39)));
        }

        [Fact]
        public void With_Inclusive_ticked_a_line_of_2_at_59_is_split_into_its_assessable_value_and_taxes()
        {
            // Inclusive: 2 × 59 = 118 GMD, assessable value 118 / 1.18 = 100, and taxes of 9 each,
            // so net stays 118.
            FTransDynamicData header = Header(true), line = Line(59);

            Calculate(Screen(header, line));

            Assert.Equal(new[] { 118m, 100m, 9m, 9m, 118m }, new[] { Value(line, FCols.GMD), Value(line, FCols.AV), Value(line, FCols.CGST), Value(line, FCols.SGST), Value(line, FCols.NET) });
            Assert.Equal(118m, Value(header, FCols.BillValue));
        }
    }
}
