/*
 * Drives FMCGCalculationHelper over one sales line in the order the body calculation runs its
 * steps. The steps convert cases and pieces to base units, build gross from case and piece rates,
 * and then apply the discount, the additional discount and the scheme discount, checking that the
 * last two are taken on what the earlier discounts leave or on gross. The tests change static
 * session values (user id and maximum discount rate). The class takes a copy of those values when
 * it is built and writes them back in Dispose. The xUnit collection keeps it from running in
 * parallel with other classes in the same collection.
 */
using System;
using global::BrasaVio.Transactions;
using global::BrasaVio.Transactions.Helpers;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The FMCG sales line (FMCGCalculationHelper, in the order its body calculation runs them):
    /// cases and pieces to base units, gross from case and piece rates, then the discount, the
    /// additional and the scheme discount, each on what the earlier ones leave or on gross, and the
    /// discount cap.
    /// </summary>
    [Collection("Cluster session")]
    public class FMCGCalculationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these copies hold the values as they were
        /// before that test changed them.
        /// </summary>
        private readonly long userId = LoginUserSessionForDataLib._userId;
        private readonly decimal maxDiscRate = LoginUserSession._userMaxDiscRate;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
            LoginUserSession._userMaxDiscRate = maxDiscRate;
        }

        /// <summary>
        /// Fixed inputs are CF 12, 2 cases, 5 pieces, 1 free piece, case rate 120, piece rate 10,
        /// additional rate 5 and scheme rate 2; every result column starts at 0.
        /// </summary>
        private static FTransDynamicData SalesLine(decimal discRate)
        {
            return Row(Amount(FMCGCols.CF, 12), Amount(FMCGCols.CaseQty, 2), Amount(FMCGCols.PieceQty, 5), Amount(FMCGCols.QtyInBU, 0),
                Amount(FMCGCols.CaseFreeQty, 0), Amount(FMCGCols.PieceFreeQty, 1), Amount(FMCGCols.FreeQtyInBU, 0), Amount(FMCGCols.TotalQty, 0),
                Amount(FMCGCols.CaseRate, 120), Amount(FMCGCols.PieceRate, 10), Amount(FMCGCols.Gross, 0), Amount(FMCGCols.DiscPerPiece, 0),
                Amount(FCols.DiscRate, discRate), Amount(FCols.Disc, 0), Amount(FCols.AddlDiscRate, 5), Amount(FCols.AddlDisc, 0),
                Amount(FMCGCols.SchDiscRate, 2), Amount(FMCGCols.SchDisc, 0), Amount(FCols.GMD, 0));
        }

        /// <summary>
        /// Order matters: each step reads columns written by the steps before it, from base-unit
        /// quantity through gross to each discount.
        /// </summary>
        private static void Calculate(FTransDynamicData line, FTransDynamicData header)
        {
            var helper = new FMCGCalculationHelper();
            helper.QtyInBuProcess(line);
            helper.QtyInBuForFreeQtyProcess(line);
            helper.CaseAndPieceTotalQty(line);
            helper.GetGrossValue(line, FMCGCols.CaseQty.ToString(), FMCGCols.CaseRate.ToString(), FMCGCols.Gross.ToString(), FMCGCols.PieceQty.ToString(), FMCGCols.PieceRate.ToString());
            helper.GetDiscValue(line, header, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FMCGCols.Gross.ToString());
            helper.GetAddlDiscValue(line, FCols.AddlDiscRate.ToString(), FCols.AddlDisc.ToString(), FMCGCols.Gross.ToString(), FCols.Disc.ToString(), header);
            helper.GetSplDiscValue(line, FMCGCols.SchDiscRate.ToString(), FMCGCols.SchDisc.ToString(), FMCGCols.Gross.ToString(), FCols.Disc.ToString(), FCols.AddlDisc.ToString(), header);
            helper.GetGMDLessAddlDiscValue(line, FCols.GMD.ToString(), FCols.AddlDisc.ToString(), FCols.Gross.ToString(), FCols.Disc.ToString(), FMCGCols.SchDisc.ToString());
        }

        private static decimal Value(FTransDynamicData row, object col) => row.GetDecimalTValue(col.ToString());

        [Fact]
        public void Each_discount_is_taken_on_what_the_earlier_ones_leave()
        {
            LoginUserSessionForDataLib._userId = 1;
            FTransDynamicData line = SalesLine(10);

            Calculate(line, Row(Flag(FMCGCols.CalcAllDiscByGross, false)));

            // Traced: 2 cases × 12 + 5 pieces = 29 base units, and adding 1 free piece gives a
            // total of 30; gross is 2 × 120 + 5 × 10 = 290.
            Assert.Equal(29m, Value(line, FMCGCols.QtyInBU));
            Assert.Equal(30m, Value(line, FMCGCols.TotalQty));
            Assert.Equal(290m, Value(line, FMCGCols.Gross));
            // Discount is 10% of 290 = 29, which is 1 per piece over 29 units; additional is 5% of
            // 261 = 13.05; scheme is 2% of 247.95 = 4.959; GMD is 290 − 29 − 13.05 − 4.959 =
            // 242.991.
            Assert.Equal(29m, Value(line, FCols.Disc));
            Assert.Equal(1m, Value(line, FMCGCols.DiscPerPiece));
            Assert.Equal(13.05m, Value(line, FCols.AddlDisc));
            Assert.Equal(4.959m, Value(line, FMCGCols.SchDisc));
            Assert.Equal(242.991m, Value(line, FCols.GMD));
        }

        [Fact]
        public void With_all_discounts_on_gross_each_is_a_share_of_the_gross()
        {
            LoginUserSessionForDataLib._userId = 1;
            FTransDynamicData line = SalesLine(10);

            Calculate(line, Row(Flag(FMCGCols.CalcAllDiscByGross, true)));

            // On gross: additional is 5% of 290 = 14.5, scheme is 2% of 290 = 5.8, and GMD is 290
            // − 29 − 14.5 − 5.8 = 240.7.
            Assert.Equal(14.5m, Value(line, FCols.AddlDisc));
            Assert.Equal(5.8m, Value(line, FMCGCols.SchDisc));
            Assert.Equal(240.7m, Value(line, FCols.GMD));
        }

        [Fact]
        public void A_discount_rate_above_the_users_limit_clears_the_rate_the_amount_and_the_per_piece_discount()
        {
            // User 5 with a limit of 10 enters a rate of 12, which is above the limit.
            LoginUserSessionForDataLib._userId = 5;
            LoginUserSession._userMaxDiscRate = 10;
            FTransDynamicData line = SalesLine(12);

            Calculate(line, Row(Flag(FMCGCols.CalcAllDiscByGross, false)));

            Assert.Equal(0m, Value(line, FCols.DiscRate));
            Assert.Equal(0m, Value(line, FCols.Disc));
            Assert.Equal(0m, Value(line, FMCGCols.DiscPerPiece));
            // With the discount cleared to 0, the additional discount is 5% of the full 290, which
            // is 14.5.
            Assert.Equal(14.5m, Value(line, FCols.AddlDisc));
        }
    }
}
