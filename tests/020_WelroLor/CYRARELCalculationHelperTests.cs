/*
 * Drives the line-amount steps of CYRARELCalculationHelper on rows built from decimal members and
 * checks the worked results. The discount steps run in a fixed order because each one reads the
 * amounts the earlier steps wrote into the same row. Other tests cover base-unit conversion,
 * assessable value with inclusive or exclusive tax, and the header-driven rounding of barcode
 * rates.
 */
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL line amounts: gross, the three discounts on what the earlier ones leave, GMD,
    /// the base-unit quantity and rate, the assessable value with inclusive tax, and the rounding
    /// of barcode rates by the header's round-off type.
    /// </summary>
    public class CYRARELCalculationHelperTests
    {
        private readonly CYRARELCalculationHelper helper = new CYRARELCalculationHelper();

        /// <summary>
        /// Every member is added as a decimal, so the helper reads and writes plain decimal values.
        /// </summary>
        private static FTransDynamicData Row(params (string name, decimal value)[] values)
        {
            var row = new FTransDynamicData(new Dictionary<string, FTransValuesData>());
            foreach (var (name, value) in values)
                row.AddMemberToDict(name, FDataTypes.Decimal.ToString(), value);
            return row;
        }

        /// <summary>
        /// Quantity 10 at rate 100 makes a gross of 1000, and the special discount rate is always
        /// 2%.
        /// </summary>
        private static FTransDynamicData LineRow(decimal discRate, decimal disc, decimal addlDiscRate, decimal addlDisc)
        {
            return Row((FCols.Qty.ToString(), 10m), (FCols.Rate.ToString(), 100m), (FCols.Gross.ToString(), 0m),
                (FCols.DiscRate.ToString(), discRate), (FCols.Disc.ToString(), disc),
                (FCols.AdditionalDiscRate.ToString(), addlDiscRate), (FCols.AdditionalDisc.ToString(), addlDisc),
                (CYRARELColNames.SplDiscRate.ToString(), 2m), (CYRARELColNames.SplDisc.ToString(), 0m), (FCols.Gmd.ToString(), 0m));
        }

        /// <summary>
        /// The header carries no members, and the calls must stay in this order: gross, discount,
        /// additional, special, then GMD. Each step is computed from the results written by the
        /// ones before it.
        /// </summary>
        private void Discounts(FTransDynamicData row)
        {
            FTransDynamicData header = Row();
            helper.GetGrossValue(row, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
            helper.GetDiscValue(row, header, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FCols.Gross.ToString());
            helper.GetAddlDiscValue(row, header, FCols.AdditionalDiscRate.ToString(), FCols.AdditionalDisc.ToString(),
                FCols.Gross.ToString(), FCols.Disc.ToString());
            helper.GetSplDiscValue(row, header, CYRARELColNames.SplDiscRate.ToString(), CYRARELColNames.SplDisc.ToString(),
                FCols.Gross.ToString(), FCols.Disc.ToString(), FCols.AdditionalDisc.ToString());
            helper.GetGMDLessAddlDiscValue(row, FCols.Gmd.ToString(), FCols.AdditionalDisc.ToString(), FCols.Gross.ToString(),
                FCols.Disc.ToString(), CYRARELColNames.SplDisc.ToString());
        }

        [Fact]
        public void Each_discount_is_taken_on_what_the_earlier_ones_leave()
        {
            FTransDynamicData row = LineRow(10m, 0m, 5m, 0m);
            Discounts(row);

            // 10 × 100 = 1000; 10% gives 100; 5% of the remaining 900 gives 45; 2% of 855 gives
            // 17.1. GMD is 1000 − 100 − 45 − 17.1 = 837.9.
            Assert.Equal(1000m, row.GetDecimalTValue(FCols.Gross.ToString()));
            Assert.Equal(100m, row.GetDecimalTValue(FCols.Disc.ToString()));
            Assert.Equal(45m, row.GetDecimalTValue(FCols.AdditionalDisc.ToString()));
            Assert.Equal(17.1m, row.GetDecimalTValue(CYRARELColNames.SplDisc.ToString()));
            Assert.Equal(837.9m, row.GetDecimalTValue(FCols.Gmd.ToString()));
        }

        [Fact]
        public void A_discount_typed_as_an_amount_is_kept_as_its_rate()
        {
            FTransDynamicData row = LineRow(0m, 50m, 0m, 95m);
            Discounts(row);

            // A 50 discount on a 1000 gross is written back as a 5% rate.
            Assert.Equal(5m, row.GetDecimalTValue(FCols.DiscRate.ToString()));
            Assert.Equal(50m, row.GetDecimalTValue(FCols.Disc.ToString()));
            // The additional discount's rate is worked out on gross less the first discount (950).
            Assert.Equal(10m, row.GetDecimalTValue(FCols.AdditionalDiscRate.ToString()));
            Assert.Equal(95m, row.GetDecimalTValue(FCols.AdditionalDisc.ToString()));
        }

        [Fact]
        public void An_amount_above_the_gross_gives_no_rate_and_no_discount()
        {
            // 1500 is more than the 1000 gross, so both the rate and the amount become zero.
            FTransDynamicData row = LineRow(0m, 1500m, 0m, 0m);
            Discounts(row);

            Assert.Equal(0m, row.GetDecimalTValue(FCols.DiscRate.ToString()));
            Assert.Equal(0m, row.GetDecimalTValue(FCols.Disc.ToString()));
        }

        [Fact]
        public void Base_unit_quantity_and_rate_follow_the_conversion_factor_zero_counting_as_one()
        {
            FTransDynamicData row = Row((CYRARELColNames.CF.ToString(), 12m), (FCols.Qty.ToString(), 2m),
                (CYRARELColNames.QtyInBU.ToString(), 0m), (FCols.Rate.ToString(), 120m), (CYRARELColNames.RateInBU.ToString(), 0m));
            helper.GetQtyInBUValue(row);
            helper.CalRateInBUByRate(row);
            // A CF of 12 turns 2 units into 24 base units, and a rate of 120 into 10 per base
            // unit.
            Assert.Equal(24m, row.GetDecimalTValue(CYRARELColNames.QtyInBU.ToString()));
            Assert.Equal(10m, row.GetDecimalTValue(CYRARELColNames.RateInBU.ToString()));

            // With CF set to zero it counts as one, so the quantity stays 2 and the rate is
            // rebuilt from the base-unit rate of 10 unchanged.
            row.AssignKeyValue(CYRARELColNames.CF.ToString(), 0m);
            helper.GetQtyInBUValue(row);
            helper.CalRateByRateInBU(row);
            Assert.Equal(2m, row.GetDecimalTValue(CYRARELColNames.QtyInBU.ToString()));
            Assert.Equal(10m, row.GetDecimalTValue(FCols.Rate.ToString()));
        }

        [Fact]
        public void Inclusive_tax_makes_assessable_value_and_taxes_add_up_to_GMD()
        {
            FTransDynamicData row = Row((FCols.BatchDiscount.ToString(), 118m), (FCols.SGST.ToString(), 9.000001m),
                (FCols.CGST.ToString(), 9.000001m), (FCols.IGST.ToString(), 0m), (FCols.LocalAV.ToString(), 100m),
                (FCols.AV.ToString(), 0m), (FCols.Nett.ToString(), 0m));

            helper.GetAssasbleValue(row, true);
            // Inclusive: 118 is divided by 1.18000002 (SGST + CGST at 9.000001% each), giving
            // 99.999998 to six places, and Nett stays at 118.
            Assert.Equal(99.999998m, row.GetDecimalTValue(FCols.AV.ToString()));
            Assert.Equal(118m, row.GetDecimalTValue(FCols.Nett.ToString()));

            helper.GetAssasbleValue(row, false);
            // Exclusive: AV is the local AV of 100, and Nett adds 18.000002% on top to make
            // 118.000002.
            Assert.Equal(100m, row.GetDecimalTValue(FCols.AV.ToString()));
            Assert.Equal(118.000002m, row.GetDecimalTValue(FCols.Nett.ToString()));
        }

        /// <summary>
        /// Type 1 takes 125 to 130; type 2 takes 123 and 127 to 125; type 3 takes 120 to 119; type
        /// 4 takes 123.5 to 124; type 5 leaves 123.45 as it is.
        /// </summary>
        [Theory]
        [InlineData(1, 125, 130)]
        [InlineData(2, 123, 125)]
        [InlineData(2, 127, 125)]
        [InlineData(3, 120, 119)]
        [InlineData(4, 123.5, 124)]
        [InlineData(5, 123.45, 123.45)]
        public void Barcode_rates_round_by_the_header_round_off_type(int type, double rate, double expected)
        {
            FTransDynamicData header = Row();
            // The round-off type is read from the header row as an Int member, not from the line
            // row.
            header.AddMemberToDict(CYRARELColNames.RSPMRPRoundoffType.ToString(), FDataTypes.Int.ToString(), type);
            FTransDynamicData row = Row((FCols.RSP.ToString(), 0m));

            helper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), (decimal)rate, header, row);

            Assert.Equal((decimal)expected, row.GetDecimalTValue(FCols.RSP.ToString()));
        }
    }
}
