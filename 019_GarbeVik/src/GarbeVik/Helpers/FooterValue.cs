/*
 * Computes a footer total for one column across rows held as dictionaries. Rows without the key
 * are skipped, and values that are null or not decimal text count as zero.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik.Helpers
{
    public class FooterValue
    {
        public decimal ReturnSumValue(
            List<Dictionary<string, object>> reportcollection,
            string colName)
        {
            return reportcollection.Where(y => y.ContainsKey(colName))
                .Sum(z => SumDecimalValue(z[colName]?.ToString()));
        }

        public decimal SumDecimalValue(string value)
        {
            decimal _result = new decimal();
            // TryParse uses the current culture; on failure it leaves zero, so "abc" adds 0 while
            // "12.50" adds 12.50.
            decimal.TryParse(value, out _result);
            return _result;


        }
    }
}
