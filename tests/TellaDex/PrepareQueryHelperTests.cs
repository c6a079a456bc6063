using System;
using System.Collections.Generic;
using System.Linq;
using global::TellaDex.Helpers;
using Xunit;

namespace Tests.TellaDex
{
    /// <summary>
    /// The insert of a row collection (PrepareInsertQueryForCollection, which the voucher saves,
    /// the gift voucher issue and the imports use) puts every row in an INSERT of at most 1000
    /// rows, SQL Server's limit for one VALUES list.
    /// </summary>
    public class PrepareQueryHelperTests
    {
        private static void AssertEveryRowOnceInInsertsOfAtMost1000(string query, int rowCount)
        {
            string[] inserts = query.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            List<int[]> rows = inserts.Select(q => q.Substring(q.IndexOf("Values(") + 7).TrimEnd(')').Split(new[] { "),(" }, StringSplitOptions.None).Select(int.Parse).ToArray()).ToList();

            Assert.All(rows, r => Assert.InRange(r.Length, 1, 1000));
            Assert.Equal(Enumerable.Range(1, rowCount), rows.SelectMany(r => r));
        }

        [Fact]
        public void A_collection_of_7000_rows_is_inserted_in_statements_of_at_most_1000_rows()
        {
            var objectRows = Enumerable.Range(1, 7000).Select(i => new Dictionary<string, object> { { "Id", i } }).ToList();
            var stringRows = Enumerable.Range(1, 7000).Select(i => new Dictionary<string, string> { { "Id", i.ToString() } }).ToList();

            AssertEveryRowOnceInInsertsOfAtMost1000(new PrepareQueryHelper().PrepareInsertQueryForCollection("GiftVoucherNo", objectRows), 7000);
            AssertEveryRowOnceInInsertsOfAtMost1000(new PrepareQueryHelper().PrepareInsertQueryForCollection("GiftVoucherNo", stringRows), 7000);
        }
    }
}
