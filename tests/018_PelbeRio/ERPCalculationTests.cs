/*
 * The line tests run ERPHeaderCalculations on one row of product-strip columns, with a header row
 * holding only the Inclusive flag. The bill tests build a screen whose header holds the bill
 * columns and whose one grid holds lines of quantity 1, each with a given NET. WorkOutBill runs
 * CalculateBVBfrRoundoff before CalculateBillValueAndBalance, because the second step reads what
 * the first writes. The user id, the maximum discount rate and the loyalty option are static, so
 * each instance saves them and Dispose restores them.
 */
using System;
using global::BelveRel.ERPTransactions;
using global::CalveRel.Constants;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP screens' line amounts (ERPCalculationHelper.ERPHeaderCalculations, the chain of the
    /// header's product strip, FIWOPQty ... FIWOPNet): gross, line discount, the additional
    /// discount on what is left, the assessable value and the taxes, tax-exclusive and
    /// tax-inclusive, and the discount cap; then the header's bill value as the screens work it
    /// out once the lines change (CalculateBVBfrRoundoff, then CalculateBillValueAndBalance): the
    /// bill discount on the net with charges less deductions, the value before round off
    /// (BvBfrRoundoff), the round off, the bill value and the balance.
    /// </summary>
    [Collection("Cluster session")]
    public class ERPCalculationTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;
        private readonly decimal maxDiscRate = LoginUserSession._userMaxDiscRate;
        /// <summary>
        /// The bill tests switch loyalty points off, and this copy lets Dispose put the option
        /// back.
        /// </summary>
        private readonly bool loyalityPoints = LoginUserOptions.EnableLoyalityPoints;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
            LoginUserSession._userMaxDiscRate = maxDiscRate;
            LoginUserOptions.EnableLoyalityPoints = loyalityPoints;
        }

        /// <summary>
        /// The one gstRate goes to both SGST and CGST, with the IGST rate at 0; every computed
        /// column starts at 0.
        /// </summary>
        private static FTransDynamicData Line(decimal qty, decimal rate, decimal discRate, decimal addlDiscRate, decimal gstRate)
        {
            return Row(Amount(FCols.WOPQTY, qty), Amount(FCols.WOPRATE, rate), Amount(FCols.WOPGROSS, 0), Amount(FCols.WOPDISCRATE, discRate),
                Amount(FCols.WOPDISC, 0), Amount(FCols.WOPADDLDISCRATE, addlDiscRate), Amount(FCols.WOPADDLDISC, 0), Amount(FCols.WOPGMD, 0),
                Amount(FCols.WOPSGSTRATE, gstRate), Amount(FCols.WOPCGSTRATE, gstRate), Amount(FCols.WOPIGSTRATE, 0),
                Amount(FCols.WOPSGST, 0), Amount(FCols.WOPCGST, 0), Amount(FCols.WOPIGST, 0), Amount(FCols.WOPAV, 0), Amount(FCols.WOPNET, 0));
        }

        /// <summary>
        /// Takes object so that both FCols and ERPTransCols names can be passed; the column is
        /// found by its ToString text.
        /// </summary>
        private static decimal Value(FTransDynamicData row, object col) => row.GetDecimalTValue(col.ToString());

        [Fact]
        public void A_line_takes_its_discount_then_the_additional_discount_and_adds_the_taxes_to_the_assessable_value()
        {
            LoginUserSessionForDataLib._userId = 1;
            // Worked through: gross is 4 × 250 = 1000, and 10% of it is 100. 5% of the 900 left is
            // 45, so GMD is 855, which is also the AV because the rate is exclusive. Each tax is
            // 9% of 855 = 76.95, and the net is 855 + 153.90 = 1008.90.
            FTransDynamicData line = Line(4, 250, 10, 5, 9);

            new ERPCalculationHelper().ERPHeaderCalculations(line, Row(Flag(FCols.Inclusive, false)), false, false, false);

            Assert.Equal(1000m, Value(line, FCols.WOPGROSS));
            Assert.Equal(100m, Value(line, FCols.WOPDISC));
            Assert.Equal(45m, Value(line, FCols.WOPADDLDISC));
            Assert.Equal(855m, Value(line, FCols.WOPGMD));
            Assert.Equal(855m, Value(line, FCols.WOPAV));
            Assert.Equal(76.95m, Value(line, FCols.WOPSGST));
            Assert.Equal(76.95m, Value(line, FCols.WOPCGST));
            Assert.Equal(1008.90m, Value(line, FCols.WOPNET));
        }

        [Fact]
        public void A_tax_inclusive_rate_is_split_so_the_assessable_value_and_taxes_add_back_to_it()
        {
            LoginUserSessionForDataLib._userId = 1;
            // The 1000 holds the AV plus 18% in taxes. 1000 / 1.18 = 847.457… rounds to 847.46,
            // each tax is 9% of that, 76.27, and 847.46 + 76.27 + 76.27 = 1000.
            FTransDynamicData line = Line(1, 1000, 0, 0, 9);

            new ERPCalculationHelper().ERPHeaderCalculations(line, Row(Flag(FCols.Inclusive, true)), false, false, false);

            Assert.Equal(76.27m, Value(line, FCols.WOPSGST));
            Assert.Equal(76.27m, Value(line, FCols.WOPCGST));
            Assert.Equal(847.46m, Value(line, FCols.WOPAV));
            Assert.Equal(1000m, Value(line, FCols.WOPNET));
        }

        [Fact]
        public void The_sales_return_strip_takes_its_quantity_as_HQty()
        {
            LoginUserSessionForDataLib._userId = 1;
            // ERPSRDesign's strip: HQty (FHQty), WOPRATE, WOPGROSS, WOPDISCRATE and WOPDISC.
            FTransDynamicData strip = Row(Amount(FCols.HQty, 2), Amount(FCols.WOPRATE, 50), Amount(FCols.WOPGROSS, 0), Amount(FCols.WOPDISCRATE, 10), Amount(FCols.WOPDISC, 0));

            // There is no WOPQTY column here, yet the gross is 2 × 50 = 100 and the 10% discount
            // is 10, so the quantity comes from HQty.
            new ERPCalculationHelper().ERPHeaderCalculations(strip, Row(Flag(FCols.Inclusive, false)), false, false, false);

            Assert.Equal((100m, 10m), (Value(strip, FCols.WOPGROSS), Value(strip, FCols.WOPDISC)));
        }

        [Fact]
        public void A_discount_rate_above_the_users_limit_is_cleared_with_its_amount()
        {
            // User 5 has a limit of 10. The rate of 15 is over it, so the rate and the discount
            // clear, and the gross of 2 × 500 = 1000 passes unchanged to GMD and, with no tax, to
            // the net.
            LoginUserSessionForDataLib._userId = 5;
            LoginUserSession._userMaxDiscRate = 10;
            FTransDynamicData line = Line(2, 500, 15, 0, 0);

            new ERPCalculationHelper().ERPHeaderCalculations(line, Row(Flag(FCols.Inclusive, false)), false, false, false);

            Assert.Equal(0m, Value(line, FCols.WOPDISCRATE));
            Assert.Equal(0m, Value(line, FCols.WOPDISC));
            Assert.Equal(1000m, Value(line, FCols.WOPGMD));
            Assert.Equal(1000m, Value(line, FCols.WOPNET));
        }
    
        /// <summary>
        /// A sales screen with its lines in the body grid (the designer's entry grid, which
        /// Mono can't build: only its rows are set) and the header's bill columns.
        /// </summary>
        private static FTransFeaturesData Bill(long roundoffType, decimal billDiscRate, decimal billDisc, params decimal[] lineNetValues)
        {
            // The header holds charges of 50, deductions of 30, cash of 500 and card of 200. The
            // round-off type is a combo value whose CommonMstData Id picks the rule. Each line is
            // quantity 1 with its NET, in a grid with no address and no columns.
            return default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(FCols.CDCharges, 50), Amount(FCols.CDDeductions, 30), Amount(ERPTransCols.BillDiscRate, billDiscRate),
                    Amount(ERPTransCols.BillDisc, billDisc), Amount(FCols.BvBfrRoundoff, 0), Amount(FCols.TotalValue, 0),
                    (FCols.RoundoffType.ToString(), "Combo", new CommonMstData { Id = roundoffType }), Amount(FCols.Roundoff, 0),
                    Amount(FCols.BillValue, 0), Amount(ERPTransCols.CashAmt, 500), Amount(ERPTransCols.CVAmount, 0), Amount(ERPTransCols.CardAmt, 200),
                    Amount(FCols.ChequeAmount, 0), Amount(FCols.OnAccount, 0), Amount(FCols.Balance, 0),
                    Flag(ERPTransCols.AmountReturn, false)),
                BfdList = new System.Collections.Generic.List<BFD> { Grid(null, null, Array.ConvertAll(lineNetValues, net => Row(Amount(FCols.MainUnitQty, 1), Amount(FCols.NET, net)))) },
            };
        }

        private static void WorkOutBill(FTransFeaturesData bill)
        {
            LoginUserOptions.EnableLoyalityPoints = false;
            var helper = new ERPCalculationHelper();
            // Must run first, because the bill value and the balance are worked out from the
            // BvBfrRoundoff this step writes.
            helper.CalculateBVBfrRoundoff(bill.BfdList[0], bill);
            helper.CalculateBillValueAndBalance(bill, null);
        }

        [Fact]
        public void The_bill_discount_is_taken_on_the_net_with_charges_less_deductions_and_the_bill_rounds_to_the_nearest_rupee()
        {
            FTransFeaturesData bill = Bill(Convert.ToInt64(MstIdsEnum.NearestRupee), 5, 0, 600.20m, 400m);

            WorkOutBill(bill);

            FTransDynamicData header = bill._headerData;
            // 1,000.20 + 50 charges - 30 deductions = 1,020.20; 5% of it is 51.01.
            Assert.Equal(51.01m, Value(header, ERPTransCols.BillDisc));
            // 969.19 is the 1020.20 less the 51.01 discount. TotalValue holds only the lines'
            // 600.20 + 400 = 1000.20, without charges or deductions.
            Assert.Equal(969.19m, Value(header, FCols.BvBfrRoundoff));
            Assert.Equal(1000.20m, Value(header, FCols.TotalValue));
            // The nearest rupee takes 969.19 down to 969, so the round off is −0.19.
            Assert.Equal(-0.19m, Value(header, FCols.Roundoff));
            Assert.Equal(969m, Value(header, FCols.BillValue));
            // The balance: the bill less the cash and the card.
            Assert.Equal(269m, Value(header, FCols.Balance));
        }

        [Fact]
        public void A_bill_discount_given_as_an_amount_without_a_rate_stays_and_the_round_off_may_add()
        {
            // One line of 1000.20, with 20.50 off as an amount and a rate of 0. 1000.20 + 50 − 30
            // − 20.50 = 999.70, which the next-rupee rule lifts to 1000 with a round off of 0.30.
            FTransFeaturesData bill = Bill(Convert.ToInt64(MstIdsEnum.NearestNextRupee), 0, 20.50m, 1000.20m);

            WorkOutBill(bill);

            FTransDynamicData header = bill._headerData;
            Assert.Equal(20.50m, Value(header, ERPTransCols.BillDisc));
            Assert.Equal(999.70m, Value(header, FCols.BvBfrRoundoff));
            Assert.Equal(0.30m, Value(header, FCols.Roundoff));
            Assert.Equal(1000m, Value(header, FCols.BillValue));
        }

        [Fact]
        public void Cash_paid_over_the_bill_with_the_refund_ticked_is_the_bills_refund()
        {
            LoginUserOptions.EnableLoyalityPoints = false;
            // A bill of 950 paid with 1000 cash and RF ticked: the 50 over goes to Refund, and the
            // balance is 0.
            var bill = default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(FCols.BillValue, 950), Amount(ERPTransCols.CashAmt, 1000), Amount(ERPTransCols.CardAmt, 0), Amount(ERPTransCols.CVAmount, 0),
                    Flag(ERPTransCols.RF, true), Amount(ERPTransCols.Refund, 0), Amount(FCols.Balance, 0)),
                BfdList = new System.Collections.Generic.List<BFD> { Grid(FTabs.B1.ToString(), null, Row(Amount(FCols.MainUnitQty, 1), Amount(FCols.NET, 950))) },
            };

            // As the sales invoice does once the charges window closes.
            new ERPCalculationHelper().AssignCashCardValues(bill, null);

            // The refund ledger posts the header's Refund against the cash account.
            Assert.Equal(50m, Value(bill._headerData, ERPTransCols.Refund));
            Assert.Equal(0m, Value(bill._headerData, FCols.Balance));
        }

        [Fact]
        public void A_voucher_opened_for_edit_keeps_its_stored_round_off()
        {
            LoginUserOptions.EnableLoyalityPoints = false;
            // This header holds no round-off type. The stored −0.19 applied to 969.19 gives 969,
            // and the balance is 969 − 500 − 200 = 269.
            var bill = default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(FCols.BvBfrRoundoff, 969.19m), Amount(FCols.Roundoff, -0.19m), Amount(FCols.BillValue, 0),
                    Amount(ERPTransCols.CashAmt, 500), Amount(ERPTransCols.CardAmt, 200), Amount(FCols.Balance, 0), Flag(ERPTransCols.AmountReturn, false)),
            };

            new ERPCalculationHelper().BillValueAndBalanceCalculationInEditMode(bill);

            Assert.Equal(969m, Value(bill._headerData, FCols.BillValue));
            Assert.Equal(269m, Value(bill._headerData, FCols.Balance));
        }
    }
}
