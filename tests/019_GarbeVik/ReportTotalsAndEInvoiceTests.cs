/*
 * Checks four output helpers: a report footer's column sum, the number writer of the JSON files,
 * the rate text of a report in the US format, and the insert statement a bill without an IRN
 * leaves behind. Two tests change process-wide state, the thread culture and the static session
 * fields, and put it back in finally. The xUnit collection keeps these tests from running in
 * parallel with the other tests of the same collection, which share that state and the last stored
 * statement.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using global::CalroVio.Enums;
using global::GarbeVik.Converters;
using global::GarbeVik.Helpers;
using global::GarbeVik.TaxReports;
using global::ZalnoLix.Helpers;
using Newtonsoft.Json;
using Xunit;

namespace Tests.GarbeVik
{
    /// <summary>
    /// The footer total of an exported report (FooterValue), the numbers of the GSTR JSON files
    /// (TrimNumberConverter) and the transport row of a bill saved without an IRN (GSPInsertHelper,
    /// built against tests/018_PelbeRio/ERPSalesInvoiceAddTests.cs's GetDataBaseResultHelper, which
    /// keeps the last statement run).
    /// </summary>
    [Collection("Cluster session")]
    public class ReportTotalsAndEInvoiceTests
    {
        [Fact]
        public void A_footer_total_counts_an_empty_value_as_zero()
        {
            // The values mix a decimal, a null and a string, so the sum 10.5 + 0 + 4 = 14.5 only
            // holds if null counts as zero and "4" is parsed.
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "Amount", 10.5m } },
                new Dictionary<string, object> { { "Amount", null } },
                new Dictionary<string, object> { { "Amount", "4" } },
            };

            Assert.Equal(14.5m, new FooterValue().ReturnSumValue(rows, "Amount"));
        }

        [Fact]
        public void A_negative_whole_amount_is_written_with_a_plain_minus_whatever_the_culture()
        {
            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            // The Unicode minus sign takes the place of the ASCII hyphen, so a writer that formats
            // with the current culture would give a different text from the expected "-".
            culture.NumberFormat.NegativeSign = "\u2212";
            // The culture belongs to the test thread, so it is saved here and restored in finally,
            // and later tests on that thread still see their own culture.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Assert.Equal("[-5,-2.5]", JsonConvert.SerializeObject(new[] { -5m, -2.5m }, new TrimNumberConverter()));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void A_report_rate_in_the_US_format_keeps_the_rate_decimal_places()
        {
            // These session fields are static, so they are saved before the test and restored
            // afterwards, whatever the outcome.
            int ratePlaces = LoginUserSessionForDataLib._rateDecimalPlaces;
            int amountPlaces = LoginUserSessionForDataLib._amountDecimalPlaces;
            string format = LoginUserSessionForDataLib._amountFormat;
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                LoginUserSessionForDataLib._rateDecimalPlaces = 4;
                LoginUserSessionForDataLib._amountDecimalPlaces = 2;
                LoginUserSessionForDataLib._amountFormat = "US";

                // With 4 rate places, 1234.56789 rounds to 1234.5679, and US grouping adds the
                // comma. The amount places are set to 2, so the text must come from the rate
                // places.
                Assert.Equal("1,234.5679", new ReportRateConverter().Convert(1234.56789m, typeof(string), null, CultureInfo.InvariantCulture));
            }
            finally
            {
                LoginUserSessionForDataLib._rateDecimalPlaces = ratePlaces;
                LoginUserSessionForDataLib._amountDecimalPlaces = amountPlaces;
                LoginUserSessionForDataLib._amountFormat = format;
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void A_bill_without_a_transport_date_still_stores_its_transport_row()
        {
            // Only the transporter's document number is given, so the row is written for bill id 7
            // with empty text in every other column.
            new GSPInsertHelper().SaveGSPTransEwbDetailsWithoutIRN(7, new Dictionary<string, object> { { "TransporterDocNumber", "LR-12" } });

            // The statement is read from the helper's static LastQuery, which holds the last
            // statement run, so nothing else may run a statement between the call and this check.
            Assert.Equal("Insert into dbo.GSP_TransEWBDetails Values(7,'','','','','LR-12','','','')", global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery);
        }
    }
}
