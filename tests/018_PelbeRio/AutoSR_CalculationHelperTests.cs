/*
 * Runs AutoSR_CalculationHelper on rows built in memory from named amount members. It sets the
 * static login user, the user's maximum discount rate and the loyalty-point option that the
 * helper's results depend on. Because those statics are shared across the process, the class joins
 * the "Cluster session" collection so it does not run in parallel with other tests in that
 * collection. It captures the statics' values when constructed and restores them in Dispose.
 * Calculate chains the gross, discount, additional-discount and net steps in the order in which
 * each step reads the previous one's output.
 */
using System;
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::PelbeRio.ShowRoom;
using global::PelbeRio.ShowRoom.SRHelper;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The row amounts of a showroom vehicle sale (AutoSR_CalculationHelper): gross, the discount and
    /// the additional discount, the amount net of both, the discount rate, and the assessable value and
    /// net of a tax-inclusive and a tax-exclusive row. Whole amounts throughout.
    /// </summary>
    [Collection("Cluster session")]
    public class AutoSR_CalculationHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so these fields hold whatever the session had
        /// before that fact changed it.
        /// </summary>
        private readonly long userId = LoginUserSessionForDataLib._userId;
        private readonly decimal maxDiscRate = LoginUserSession._userMaxDiscRate;
        private readonly bool loyalityPoints = LoginUserOptions.EnableLoyalityPoints;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
            LoginUserSession._userMaxDiscRate = maxDiscRate;
            LoginUserOptions.EnableLoyalityPoints = loyalityPoints;
        }

        /// <summary>
        /// Every value is added with the Amounts data type, so the helper and the assertions read
        /// it back through GetDecimalTValue.
        /// </summary>
        private static FTransDynamicData Row(params (string name, decimal value)[] amounts)
        {
            var row = new FTransDynamicData(new Dictionary<string, FTransValuesData>());
            foreach (var (name, value) in amounts)
            {
                row.AddMemberToDict(name, FDataTypes.Amounts.ToString(), value);
            }
            return row;
        }

        /// <summary>
        /// Qty 2 at Rate 5000 gives a gross of 10000 in every sale row; Gross, Disc, AddlDisc and
        /// Net start at 0, so each asserted amount comes from the helper.
        /// </summary>
        private static FTransDynamicData SaleRow(decimal discRate, decimal addlDiscRate)
        {
            return Row(("Qty", 2), ("Rate", 5000), ("Gross", 0), ("DiscRate", discRate), ("Disc", 0),
                ("AddlDiscRate", addlDiscRate), ("AddlDisc", 0), ("Net", 0));
        }

        /// <summary>
        /// The order matters: the discount reads Gross, the additional discount reads Gross and
        /// Disc, and the net reads all three, so a step run earlier would read the zeros SaleRow
        /// starts with.
        /// </summary>
        private static void Calculate(FTransDynamicData row)
        {
            var helper = new AutoSR_CalculationHelper();
            helper.GetGrossValue(row, "Qty", "Rate", "Gross");
            helper.GetDiscValue(row, row, "DiscRate", "Disc", "Gross");
            helper.GetAddlDiscValue(row, row, "AddlDiscRate", "AddlDisc", "Gross", "Disc");
            helper.GetGMDLessAddlDiscValue(row, "Net", "AddlDisc", "Gross", "Disc");
        }

        [Fact]
        public void A_sale_row_takes_its_discount_then_the_additional_discount_on_what_is_left()
        {
            // With user 1 the entered rates are kept: 10% of 10000 is 1000, then 5% of the
            // remaining 9000 is 450, leaving 8550.
            LoginUserSessionForDataLib._userId = 1;
            var row = SaleRow(10, 5);

            Calculate(row);

            Assert.Equal(10000m, row.GetDecimalTValue("Gross"));
            Assert.Equal(1000m, row.GetDecimalTValue("Disc"));
            Assert.Equal(450m, row.GetDecimalTValue("AddlDisc"));
            Assert.Equal(8550m, row.GetDecimalTValue("Net"));
        }

        [Fact]
        public void Another_user_loses_the_discount_and_keeps_the_additional_one_only_within_the_limit()
        {
            // With user 7 and a limit of 5, the discount rate of 10 is cleared to 0 while an
            // additional rate of 5 stays, giving 500 off 10000 and a net of 9500; an additional
            // rate of 6 exceeds the limit and is cleared, so the net stays at the gross.
            LoginUserSessionForDataLib._userId = 7;
            LoginUserSession._userMaxDiscRate = 5;
            var within = SaleRow(10, 5);
            var beyond = SaleRow(0, 6);

            Calculate(within);
            Calculate(beyond);

            Assert.Equal(0m, within.GetDecimalTValue("DiscRate"));
            Assert.Equal(0m, within.GetDecimalTValue("Disc"));
            Assert.Equal(500m, within.GetDecimalTValue("AddlDisc"));
            Assert.Equal(9500m, within.GetDecimalTValue("Net"));
            Assert.Equal(0m, beyond.GetDecimalTValue("AddlDiscRate"));
            Assert.Equal(10000m, beyond.GetDecimalTValue("Net"));
        }

        [Fact]
        public void The_discount_rate_is_the_share_of_the_value_and_zero_when_the_discount_exceeds_it()
        {
            var helper = new AutoSR_CalculationHelper();

            // 250 of 1000 is 25 percent; a discount of 1200 on 1000 yields 0 rather than a rate
            // above 100.
            Assert.Equal(25m, helper.DiscRateCalculation(250, 1000));
            Assert.Equal(0m, helper.DiscRateCalculation(1200, 1000));
        }

        [Fact]
        public void An_inclusive_row_keeps_the_remainder_in_the_assessable_value_an_exclusive_one_adds_the_taxes()
        {
            // Both rows share a local assessable value of 10000 with 900 SGST and 900 CGST, so the
            // taxes total 1800; AV and Net start at 0.
            var taxes = new[] { (FCols.LocalAV.ToString(), 10000m), (FCols.SGST.ToString(), 900m), (FCols.CGST.ToString(), 900m),
                (FCols.IGST.ToString(), 0m), (FCols.ASECess.ToString(), 0m), (FCols.AV.ToString(), 0m), (FCols.Net.ToString(), 0m) };
            var inclusive = Row(taxes);
            inclusive.AddMemberToDict(FCols.GMD.ToString(), FDataTypes.Amounts.ToString(), 11801m);
            var exclusive = Row(taxes);
            exclusive.AddMemberToDict(FCols.GMD.ToString(), FDataTypes.Amounts.ToString(), 10000m);

            // Inclusive: the GMD of 11801 becomes the net, and the assessable value is what
            // remains after the 1800 of tax, 10001. Exclusive: the assessable value stays 10000
            // and the taxes are added for a net of 11800.
            new AutoSR_CalculationHelper().GetAssasbleValue(inclusive, true);
            new AutoSR_CalculationHelper().GetAssasbleValue(exclusive, false);

            Assert.Equal(10001m, inclusive.GetDecimalTValue(FCols.AV.ToString()));
            Assert.Equal(11801m, inclusive.GetDecimalTValue(FCols.Net.ToString()));
            Assert.Equal(10000m, exclusive.GetDecimalTValue(FCols.AV.ToString()));
            Assert.Equal(11800m, exclusive.GetDecimalTValue(FCols.Net.ToString()));
        }

        [Fact]
        public void A_reopened_bill_of_zero_keeps_its_balance_however_often_it_is_worked_out()
        {
            LoginUserOptions.EnableLoyalityPoints = false;
            // The body holds one row with no discounts, and the header holds a cash amount of 500
            // against a bill of 0, so the stored balance is -500.
            BFD body = TransRows.Grid(FTabs.Body.ToString(), null, SaleRow(0, 0));
            var screen = default(FTransFeaturesData) with { _headerData = Row((FCols.BvBfrRoundoff.ToString(), 0m), (FCols.Roundoff.ToString(), 0m), (FCols.BillValue.ToString(), 0m),
                (FCols.CA_Amt.ToString(), 500m), (FCols.BA_Amt.ToString(), 0m), (AutoSR_TransCols.FinancerAmount.ToString(), 0m), (AutoSR_TransCols.Balance.ToString(), -500m)) };

            new AutoSR_CalculationHelper().BillValueAndBalanceCalculationInEditMode(body, screen);
            // A second pass over the same screen must leave the balance at -500, so the cash
            // amount is not taken off again each time the edit-mode calculation runs.
            new AutoSR_CalculationHelper().BillValueAndBalanceCalculationInEditMode(body, screen);

            Assert.Equal(-500m, screen._headerData.GetDecimalTValue(AutoSR_TransCols.Balance.ToString()));
        }
    }
}
