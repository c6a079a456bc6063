/*
 * Checks the rule PickError applies to the barcodes chosen for a serial-number row. A null result
 * means the choice is accepted; any other value is a refusal. Only ticked rows count: their
 * quantities must add up to the row's quantity, and each must stay within its available stock
 * unless negative stock is allowed.
 */
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The out barcodes of a serial-number row: the ticked barcodes go out only within their stock
    /// (unless negative stock is allowed) and together make the row's quantity.
    /// </summary>
    public class CYRARELOutBarcodesTests
    {
        /// <summary>
        /// Each barcode row carries the tick, the quantity taken, the available stock and a barcode
        /// string. The barcode string is the same for every row, so these tests do not depend on
        /// it.
        /// </summary>
        private static FTransDynamicData Barcode(bool ticked, decimal qty, decimal available) =>
            Row(Flag(FCols.Select, ticked), Amount(FCols.SPLQty, qty), Amount(CYRARELColNames.SPAvlQty, available), (FCols.BARCODE.ToString(), "String", "B1"));

        [Fact]
        public void Ticked_barcodes_within_stock_that_make_the_row_qty_go_out()
        {
            // The ticked rows take 2 of 5 and 1 of 1, for a total of 3. The unticked third row
            // adds nothing even though it has stock of 4.
            var rows = new List<FTransDynamicData> { Barcode(true, 2m, 5m), Barcode(true, 1m, 1m), Barcode(false, 0m, 4m) };
            // A total of 3 matches the quantity, and taking exactly the available 1 still counts
            // as within stock.
            Assert.Null(CYRARELOutBarcodesAddUC.PickError(rows, 3m, false));
            // The same rows against a quantity of 4 leave a shortfall of 1, so they are refused.
            Assert.NotNull(CYRARELOutBarcodesAddUC.PickError(rows, 4m, false));
        }

        [Fact]
        public void More_than_the_stock_goes_out_only_with_negative_stock_allowed()
        {
            // A single row that takes 3 while only 2 are in stock; its total still matches the
            // quantity 3.
            var rows = new List<FTransDynamicData> { Barcode(true, 3m, 2m) };
            Assert.NotNull(CYRARELOutBarcodesAddUC.PickError(rows, 3m, false));
            Assert.Null(CYRARELOutBarcodesAddUC.PickError(rows, 3m, true));
        }

        [Fact]
        public void Nothing_ticked_is_refused()
        {
            // With no row ticked the total is 0, which cannot make the quantity of 1.
            Assert.NotNull(CYRARELOutBarcodesAddUC.PickError(new List<FTransDynamicData> { Barcode(false, 0m, 1m) }, 1m, false));
        }
    }
}
