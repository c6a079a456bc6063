/*
 * Builds small cash-book tables of dated vouchers with a running balance written as text, then
 * checks BooksHelper's two day-wise layouts. DayWiseOpeningAndClosing frames each day with
 * opening, closing, TOTAL and a blank row, and carries the closing balance into the next day's
 * opening. BroughtForwardForTotal keeps the original rows and adds only a TOTAL and a blank row
 * after each day. Both return the input table itself when it lacks the expected columns.
 */
using System;
using System.Data;
using System.Linq;
using global::GarbeVik.Helpers;
using Xunit;

namespace Tests.Cluster
{
    /// <summary>
    /// The day-wise layout of the cash and bank books (BooksHelper): each day between its opening
    /// and closing rows with a TOTAL, the closing balance carried to the next day's opening.
    /// </summary>
    public class BooksHelperTests
    {
        /// <summary>
        /// Balance is text with a Dr or Cr suffix, not a number.
        /// </summary>
        private static DataTable Book()
        {
            var dt = new DataTable();
            dt.Columns.Add("Date", typeof(string));
            dt.Columns.Add("VoucherNo", typeof(string));
            dt.Columns.Add("Debit", typeof(decimal));
            dt.Columns.Add("Credit", typeof(decimal));
            dt.Columns.Add("Balance", typeof(string));
            return dt;
        }

        /// <summary>
        /// A null amount becomes DBNull, as an empty cell does in a table read from a database.
        /// </summary>
        private static object Amount(decimal? value)
        {
            return value.HasValue ? (object)value.Value : DBNull.Value;
        }

        private static void Add(DataTable dt, string date, string voucherNo, decimal? debit, decimal? credit, string balance)
        {
            dt.Rows.Add(date, voucherNo, Amount(debit), Amount(credit), balance);
        }

        [Fact]
        public void Each_day_is_framed_by_opening_closing_and_total_and_the_closing_balance_opens_the_next_day()
        {
            var dt = Book();
            // The BROUGHT FORWARD row becomes the first day's OPENING BALANCE.
            Add(dt, "01-04-2024", "BROUGHT FORWARD", 100m, null, "100.00 Dr");
            Add(dt, "01-04-2024", "CR/1", 20m, null, "120.00 Dr");
            Add(dt, "01-04-2024", "CP/1", null, 50m, "70.00 Dr");
            Add(dt, "02-04-2024", "CP/2", null, 100m, "30.00 Cr");
            Add(dt, "02-04-2024", "CR/2", 10m, null, "20.00 Cr");

            DataTable result = new BooksHelper().DayWiseOpeningAndClosing(dt);

            // Each day gives opening, its vouchers, closing, TOTAL and a row with no voucher
            // number.
            Assert.Equal(new object[]
            {
                "OPENING BALANCE", "CR/1", "CP/1", "CLOSING BALANCE", "TOTAL", DBNull.Value,
                "OPENING BALANCE", "CP/2", "CR/2", "CLOSING BALANCE", "TOTAL", DBNull.Value,
            }, result.Rows.Cast<DataRow>().Select(r => r["VoucherNo"]));
            // The second day's opening is day one's closing: 100 + 20 - 50 = 70 Dr, on the debit
            // side.
            DataRow secondOpening = result.Rows[6];
            Assert.Equal("02-04-2024", secondOpening["Date"]);
            Assert.Equal(70m, secondOpening["Debit"]);
            Assert.Equal(DBNull.Value, secondOpening["Credit"]);
            DataRow secondTotal = result.Rows[10];
            // Second-day total debit is the 70 opening plus the 10 receipt, 80; the credit is the
            // 100 payment.
            Assert.Equal(80m, secondTotal["Debit"]);
            Assert.Equal(100m, secondTotal["Credit"]);
            // The result gains an IsBold column, which is true on TOTAL rows.
            Assert.Equal(true, secondTotal["IsBold"]);
        }

        [Fact]
        public void A_credit_closing_balance_opens_the_next_day_on_the_credit_side()
        {
            var dt = Book();
            // A zero balance with no Dr or Cr suffix opens the book.
            Add(dt, "01-04-2024", "BROUGHT FORWARD", null, null, "0.00");
            Add(dt, "01-04-2024", "CP/1", null, 40m, "40.00 Cr");
            Add(dt, "02-04-2024", "CR/1", 5m, null, "35.00 Cr");

            DataTable result = new BooksHelper().DayWiseOpeningAndClosing(dt);

            DataRow secondOpening = result.Rows.Cast<DataRow>().Where(r => "OPENING BALANCE".Equals(r["VoucherNo"])).ElementAt(1);
            // Day one closes at 40 Cr, so day two's opening puts 40 on the credit side and leaves
            // debit empty.
            Assert.Equal(40m, secondOpening["Credit"]);
            Assert.Equal(DBNull.Value, secondOpening["Debit"]);
        }

        [Fact]
        public void A_book_without_the_expected_columns_is_returned_as_given()
        {
            var dt = new DataTable();
            dt.Columns.Add("Date", typeof(string));
            dt.Rows.Add("01-04-2024");
            dt.Rows.Add("01-04-2024");

            // Assert.Same checks that the very same table object comes back, unchanged.
            Assert.Same(dt, new BooksHelper().DayWiseOpeningAndClosing(dt));
            Assert.Same(dt, new BooksHelper().BroughtForwardForTotal(dt));
        }

        [Fact]
        public void Brought_forward_totals_count_every_row_of_the_day()
        {
            var dt = Book();
            Add(dt, "01-04-2024", "BROUGHT FORWARD", 100m, null, "100.00 Dr");
            Add(dt, "01-04-2024", "CP/1", null, 30m, "70.00 Dr");
            Add(dt, "02-04-2024", "CR/1", 5m, null, "75.00 Dr");

            DataTable result = new BooksHelper().BroughtForwardForTotal(dt);

            // No opening or closing rows are added here; a TOTAL and a blank row follow each day.
            Assert.Equal(new object[] { "BROUGHT FORWARD", "CP/1", "TOTAL", DBNull.Value, "CR/1", "TOTAL", DBNull.Value },
                result.Rows.Cast<DataRow>().Select(r => r["VoucherNo"]));
            // Day one's totals include the BROUGHT FORWARD debit 100 and CP/1's credit 30.
            Assert.Equal(100m, result.Rows[2]["Debit"]);
            Assert.Equal(30m, result.Rows[2]["Credit"]);
            // A day with no credits totals 0 on that side, not DBNull.
            Assert.Equal(0m, result.Rows[5]["Credit"]);
        }
    }
}
