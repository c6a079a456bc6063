using System.Collections.Generic;
using System.Reflection;
using global::CalroVio.Enums;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// A buy-X-get-Y scheme's free units on the bill's rows (BOGOApplyScheme): the slab's
    /// discount goes to the free units only.
    /// </summary>
    public class ApplySchemesHelperTests
    {
        [Fact]
        public void A_fixed_rate_slab_discounts_only_the_free_units_of_a_row_it_covers_in_part()
        {
            // Buy 2 get 1 at a fixed rate of 100: a row of 3 at 120 has 1 free unit, 20 off.
            var slab = new SchemeBuyData { FromQty = 2, GetQty = 1, FixedRate = 100 };
            FTransDynamicData row = Row(Amount(FCols.Qty, 3), Amount(FCols.Rate, 120), Amount(FCols.DiscAmt, 0));

            typeof(ApplySchemesHelper).GetMethod("BOGOApplyScheme", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new ApplySchemesHelper(), new object[] { slab, new BFD(1), null, new List<FTransDynamicData> { row } });

            Assert.Equal(20m, row.GetDecimalTValue(FCols.DiscAmt.ToString()));
        }
    }
}
