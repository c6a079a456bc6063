/*
 * Checks how StockValuationFIFOHelper cuts a stock valuation's receipt rows down to what is still
 * in stock. Receipts come in oldest first. The summed balance Qty is used up from the last receipt
 * backwards, per product and bin, or per product alone in the company-wise method. Receipts are
 * taken whole or trimmed by lowering InputQty, and older ones are dropped. Stock the receipts
 * cannot explain is kept as its balance row, with InputQty set from the leftover. The helper
 * changes the rows it is given, so the tests assert on the same objects they built.
 */
using System.Collections.Generic;
using global::GarbeVik.DynamicAddedReports;
using Xunit;

namespace Tests.Cluster
{
    /// <summary>
    /// The stock valuation report's FIFO step (StockValuationFIFOHelper): the closing balance is
    /// used up against the newest receipts, older receipts drop out.
    /// </summary>
    public class StockValuationFIFOTests
    {
        /// <summary>
        /// Only Product, StorageBin and InputQty are set, so Qty stays 0.
        /// </summary>
        private static StockValuationReportData Receipt(string product, string bin, decimal inputQty)
        {
            return new StockValuationReportData { Product = product, StorageBin = bin, InputQty = inputQty };
        }

        /// <summary>
        /// InputQty stays 0 here; the tests expect the helper to fill it when it keeps a balance
        /// row.
        /// </summary>
        private static StockValuationReportData Balance(string product, string bin, decimal qty)
        {
            return new StockValuationReportData { Product = product, StorageBin = bin, Qty = qty };
        }

        [Fact]
        public void Balance_is_taken_from_the_newest_receipts_and_the_oldest_used_one_is_trimmed()
        {
            var oldest = Receipt("P", "B1", 15);
            var older = Receipt("P", "B1", 25);
            var newest = Receipt("P", "B1", 20);
            var inputs = new List<StockValuationReportData> { oldest, older, newest };
            var balances = new List<StockValuationReportData> { Balance("P", "B1", 18), Balance("P", "B1", 12) };

            // The balance is 18 + 12 = 30. The newest receipt takes 20 whole, leaving 10, so the
            // older receipt's 25 is cut to 10 and the oldest is never reached. The result lists
            // the kept receipts newest first.
            var result = new StockValuationFIFOHelper().GetFinalListDataByBalance(inputs, balances);

            Assert.Equal(new[] { newest, older }, result);
            Assert.Equal(20m, newest.InputQty);
            Assert.Equal(10m, older.InputQty);
        }

        [Fact]
        public void Stock_without_receipts_is_valued_at_its_own_balance()
        {
            // Q has a balance in B1 but no receipt there; R has a balance and no receipts at all.
            var inputs = new List<StockValuationReportData> { Receipt("P", "B1", 5) };
            var qBalance = Balance("Q", "B1", 7);
            var rBalance = Balance("R", "B1", 3);
            var balances = new List<StockValuationReportData> { Balance("P", "B1", 5), qBalance, rBalance };

            // P's receipt of 5 covers its balance of 5. Q and R have nothing to draw from, so each
            // balance row is returned with InputQty copied from its Qty.
            var result = new StockValuationFIFOHelper().GetFinalListDataByBalance(inputs, balances);

            Assert.Equal(3, result.Count);
            Assert.Contains(qBalance, result);
            Assert.Equal(7m, qBalance.InputQty);
            Assert.Contains(rBalance, result);
            Assert.Equal(3m, rBalance.InputQty);
        }

        [Fact]
        public void Balance_beyond_all_receipts_keeps_the_remainder_on_a_balance_row()
        {
            // 25 in stock against receipts of only 10 and 5: the other 10 came from an opening balance.
            var older = Receipt("P", "B1", 10);
            var newest = Receipt("P", "B1", 5);
            var balance = Balance("P", "B1", 25);
            var inputs = new List<StockValuationReportData> { older, newest };

            // The receipts cover 5 + 10 = 15 of the 25 and are both kept whole. The balance row is
            // appended last, with the 10 left over as its InputQty.
            var result = new StockValuationFIFOHelper().GetFinalListDataByBalance(inputs, new List<StockValuationReportData> { balance });

            Assert.Equal(new[] { newest, older, balance }, result);
            Assert.Equal(10m, balance.InputQty);
        }

        [Fact]
        public void Every_balance_row_in_a_bin_without_receipts_is_kept()
        {
            // B2 appears in no receipt at all, and P has two balance rows there.
            var inputs = new List<StockValuationReportData> { Receipt("P", "B1", 5) };
            var first = Balance("P", "B2", 4);
            var second = Balance("P", "B2", 6);
            var balances = new List<StockValuationReportData> { Balance("P", "B1", 5), first, second };

            // Both B2 rows stay separate, each with its own Qty as InputQty, rather than being
            // summed into one row.
            var result = new StockValuationFIFOHelper().GetFinalListDataByBalance(inputs, balances);

            Assert.Equal(3, result.Count);
            Assert.Contains(first, result);
            Assert.Equal(4m, first.InputQty);
            Assert.Contains(second, result);
            Assert.Equal(6m, second.InputQty);
        }

        [Fact]
        public void Company_wise_keeps_every_balance_row_of_a_product_without_receipts()
        {
            var inputs = new List<StockValuationReportData> { Receipt("P", "B1", 5) };
            var inB1 = Balance("Q", "B1", 3);
            var inB2 = Balance("Q", "B2", 7);
            var balances = new List<StockValuationReportData> { Balance("P", "B1", 5), inB1, inB2 };

            // Company-wise, Q has no receipt anywhere, so both its balance rows, in B1 and B2, are
            // returned with their own quantities.
            var result = new StockValuationFIFOHelper().GetCompanyWiseFinalListDataByBalance(inputs, balances);

            Assert.Contains(inB1, result);
            Assert.Equal(3m, inB1.InputQty);
            Assert.Contains(inB2, result);
            Assert.Equal(7m, inB2.InputQty);
        }

        [Fact]
        public void Zero_balance_leaves_the_product_out_and_a_negative_balance_is_kept_as_it_is()
        {
            var inputs = new List<StockValuationReportData> { Receipt("P", "B1", 5), Receipt("N", "B1", 5) };
            var negative = Balance("N", "B1", -4);
            var balances = new List<StockValuationReportData> { Balance("P", "B1", 0), negative };

            // P's zero balance uses up nothing, so its receipt drops out. N's negative balance is
            // not drawn against receipts at all: its balance row comes back with InputQty and
            // InputBalQty both −4, and N's receipt of 5 is left out.
            var result = new StockValuationFIFOHelper().GetFinalListDataByBalance(inputs, balances);

            Assert.Equal(new[] { negative }, result);
            Assert.Equal(-4m, negative.InputQty);
            Assert.Equal(-4m, negative.InputBalQty);
        }

        [Fact]
        public void Without_balance_rows_the_receipts_are_returned_untrimmed()
        {
            var inputs = new List<StockValuationReportData> { Receipt("P", "B1", 5), Receipt("P", "B1", 6) };

            var helper = new StockValuationFIFOHelper();

            // With no balance rows, both methods return the very list passed in, not a copy, and
            // nothing in it is trimmed.
            Assert.Same(inputs, helper.GetFinalListDataByBalance(inputs, new List<StockValuationReportData>()));
            Assert.Same(inputs, helper.GetCompanyWiseFinalListDataByBalance(inputs, new List<StockValuationReportData>()));
        }

        [Fact]
        public void Company_wise_valuation_pools_the_bins_of_a_product()
        {
            var inB1 = Receipt("P", "B1", 10);
            var inB2 = Receipt("P", "B2", 10);
            var inputs = new List<StockValuationReportData> { inB1, inB2 };
            // 4 left in B1 and 8 in B2: 12 in all, against the newest receipt (B2) first.
            var balances = new List<StockValuationReportData> { Balance("P", "B1", 4), Balance("P", "B2", 8) };

            // The bins are pooled to 4 + 8 = 12. The last receipt, inB2, takes all 10, which
            // leaves 2 for inB1. Pooling is what lets the B2 receipt take more than the 8 held in
            // B2 itself.
            var result = new StockValuationFIFOHelper().GetCompanyWiseFinalListDataByBalance(inputs, balances);

            Assert.Equal(new[] { inB2, inB1 }, result);
            Assert.Equal(10m, inB2.InputQty);
            Assert.Equal(2m, inB1.InputQty);
        }
    }
}
