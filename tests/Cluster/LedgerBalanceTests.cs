/*
 * Checks how CumlativeCalcuHelper fills a running Balance or BalanceQty column on the rows of a
 * DataTable, and how it turns a number into amount text. Each test builds a small table with
 * Ledger or by hand and passes its rows as a list to one Update method. It then reads back the
 * text the helper wrote, including Balance and IsBold columns that the table did not have before.
 * The helper reads static session settings, so the constructor pins them and Dispose puts back the
 * values the fields saved. xunit makes a new instance for every test, so each test starts from the
 * pinned values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::GarbeVik.Helpers;
using Xunit;

namespace Tests.Cluster
{
    /// <summary>
    /// The running Balance column of the ledgers and books (CumlativeCalcuHelper) and the amount
    /// text it writes. Runs with two decimal places, no amount format and no integration type.
    /// </summary>
    [Collection("Cluster session")]
    public class LedgerBalanceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these four capture the session
        /// values as they were before the constructor overwrites them.
        /// </summary>
        private readonly int places = LoginUserSessionForDataLib._amountDecimalPlaces;
        private readonly string format = LoginUserSessionForDataLib._amountFormat;
        private readonly int integrationType = LoginUserSession.IntegrationType;
        private readonly bool hideBroughtForward = LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks;

        public LedgerBalanceTests()
        {
            // Two places gives the '0.00'-style text every assertion expects, and an empty format
            // leaves amounts ungrouped, as the first assert of the grouping test shows.
            LoginUserSessionForDataLib._amountDecimalPlaces = 2;
            LoginUserSessionForDataLib._amountFormat = string.Empty;
            LoginUserSession.IntegrationType = 0;
            LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks = false;
        }

        /// <summary>
        /// xunit calls this after each test, even a failing one, so a changed option never reaches
        /// other classes of the same collection.
        /// </summary>
        public void Dispose()
        {
            LoginUserSessionForDataLib._amountDecimalPlaces = places;
            LoginUserSessionForDataLib._amountFormat = format;
            LoginUserSession.IntegrationType = integrationType;
            LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks = hideBroughtForward;
        }

        /// <summary>
        /// Each row is VoucherNo, Debit, Credit. A null amount is stored as DBNull, so the cell
        /// holds a database null rather than an amount.
        /// </summary>
        private static DataTable Ledger(params object[][] rows)
        {
            var dt = new DataTable();
            dt.Columns.Add("VoucherNo", typeof(string));
            dt.Columns.Add("Debit", typeof(decimal));
            dt.Columns.Add("Credit", typeof(decimal));
            foreach (var r in rows)
            {
                dt.Rows.Add(r[0], r[1] ?? DBNull.Value, r[2] ?? DBNull.Value);
            }
            return dt;
        }

        [Fact]
        public void Ledger_balance_runs_down_the_rows_and_brought_forward_shows_only_its_net_side()
        {
            var dt = Ledger(
                new object[] { "Brought Forward", 500m, 200m },
                new object[] { "JV/1", null, 500m },
                new object[] { "JV/2", 200m, null });
            // The helper must still write the netted amount into a read-only Debit column: the
            // assert below expects 300 there.
            dt.Columns["Debit"].ReadOnly = true;

            // The balance runs 500 − 200 = 300 Dr on the brought-forward row, then 300 − 500 =
            // −200, shown as 200.00 Cr, then −200 + 200 = 0, shown as 0.00 with no side. The
            // brought-forward row itself is rewritten to its net side, 300 Debit and 0 Credit, and
            // only that row is marked bold; the other rows' IsBold stays DBNull.
            new CumlativeCalcuHelper().UpdateLedgerBalances(dt.Rows.Cast<DataRow>().ToList());

            Assert.Equal(new[] { "300.00 Dr", "200.00 Cr", "0.00" }, dt.Rows.Cast<DataRow>().Select(r => r["Balance"]));
            Assert.Equal(300m, dt.Rows[0]["Debit"]);
            Assert.Equal(0m, dt.Rows[0]["Credit"]);
            Assert.Equal(true, dt.Rows[0]["IsBold"]);
            Assert.Equal(DBNull.Value, dt.Rows[1]["IsBold"]);
        }

        [Fact]
        public void Brought_forward_amounts_are_hidden_when_the_option_says_so()
        {
            LoginUserOptions.DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks = true;
            // The upper-case voucher text is still taken as brought forward, so the match does not
            // depend on case.
            var dt = Ledger(new object[] { "BROUGHT FORWARD", 100m, 400m }, new object[] { "JV/1", 100m, null });

            // The net 400 − 100 = 300 Cr still opens the running balance, and the 100 Dr below
            // brings it to 200 Cr; only the first row's shown Debit and Credit are zeroed.
            new CumlativeCalcuHelper().UpdateLedgerBalances(dt.Rows.Cast<DataRow>().ToList());

            Assert.Equal("300.00 Cr", dt.Rows[0]["Balance"]);
            Assert.Equal(0m, dt.Rows[0]["Debit"]);
            Assert.Equal(0m, dt.Rows[0]["Credit"]);
            Assert.Equal("200.00 Cr", dt.Rows[1]["Balance"]);
        }

        [Fact]
        public void Date_wise_balance_skips_totals_and_later_opening_rows_stand_alone()
        {
            var dt = Ledger(
                new object[] { "OPENING BALANCE", 100m, null },
                new object[] { "V/1", null, 150m },
                new object[] { "OPENING BALANCE", 70m, null },
                new object[] { "TOTAL", 170m, 150m },
                new object[] { "V/2", 50m, null });

            // The second OPENING BALANCE row shows its own 70 Dr instead of adding to the −50
            // above it. The TOTAL row gets no Balance at all and stays DBNull.
            new CumlativeCalcuHelper().UpdateBalancesForDateWise(dt.Rows.Cast<DataRow>().ToList());

            Assert.Equal(new object[] { "100.00 Dr", "50.00 Cr", "70.00 Dr", DBNull.Value, "0.00" },
                dt.Rows.Cast<DataRow>().Select(r => r["Balance"]));
        }

        [Fact]
        public void Stock_ledger_balance_quantity_keeps_its_minus_sign()
        {
            var dt = new DataTable();
            dt.Columns.Add("VoucherNo", typeof(string));
            dt.Columns.Add("InputQty", typeof(decimal));
            dt.Columns.Add("OutputQty", typeof(decimal));
            dt.Rows.Add("Opening", 10m, DBNull.Value);
            dt.Rows.Add("DC/1", DBNull.Value, 15m);
            dt.Rows.Add("GRN/1", 5m, DBNull.Value);

            // Quantities carry no Dr/Cr side: 10 in, then 10 − 15 = −5 written as -5.00, then −5 +
            // 5 = 0. The first row, the opening row, is made bold.
            new CumlativeCalcuHelper().UpdateBalancesForStockLedger(dt.Rows.Cast<DataRow>().ToList());

            Assert.Equal(new[] { "10.00", "-5.00", "0.00" }, dt.Rows.Cast<DataRow>().Select(r => r["BalanceQty"]));
            Assert.Equal(true, dt.Rows[0]["IsBold"]);
        }

        [Fact]
        public void Decimal_places_outside_zero_to_six_fall_back_to_two()
        {
            var helper = new CumlativeCalcuHelper();

            // Zero places gives a pattern with no decimal point. Values 0 to 6 are taken as they
            // are; anything else yields the two-place pattern.
            Assert.Equal("0", helper.GetUserPreferedNumericFormatString(0));
            Assert.Equal("0.000000", helper.GetUserPreferedNumericFormatString(6));
            Assert.Equal("0.00", helper.GetUserPreferedNumericFormatString(7));
            Assert.Equal("0.00", helper.GetUserPreferedNumericFormatString(-1));
        }

        [Fact]
        public void Amounts_are_grouped_the_US_or_the_Indian_way_or_left_plain()
        {
            var helper = new CumlativeCalcuHelper();

            // With no format the value is only rounded to the pattern, so .456 becomes .46.
            Assert.Equal("1234567.46", helper.ApplyCurrencyConverter("1234567.456", "0.00"));
            // US puts a comma after every three digits. India, below, groups the last three digits
            // and then pairs.
            LoginUserSessionForDataLib._amountFormat = "US";
            Assert.Equal("1,234,567.46", helper.ApplyCurrencyConverter("1234567.456", "0.00"));
            LoginUserSessionForDataLib._amountFormat = "India";
            // Lakh and crore grouping with the rupee sign blanked; the space the culture puts
            // beside its symbol differs between platforms.
            Assert.Equal("12,34,567.46", helper.ApplyCurrencyConverter("1234567.456", "0.00").Trim());
        }

        [Fact]
        public void Text_that_is_no_number_gives_back_the_pattern()
        {
            // Text that does not parse as a number is not an error: the helper returns the pattern
            // itself.
            Assert.Equal("0.00", new CumlativeCalcuHelper().ApplyCurrencyConverter("n/a", "0.00"));
        }
    }
}
