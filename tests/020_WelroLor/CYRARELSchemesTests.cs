using System.Collections.Generic;
using System.Linq;
using global::WelroLor.Transactions;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// A CYRAREL scheme keeps only the slabs that set something, in the slab table of its kind,
    /// where the point of sale's scheme apply reads them.
    /// </summary>
    public class CYRARELSchemesTests
    {
        [Fact]
        public void Filled_quantity_slabs_are_saved_in_order_and_value_slabs_apart()
        {
            var qty = CYRARELSchemesUC.FilledSlabs(new List<SchemeBuyData> { new SchemeBuyData { FromQty = 2, GetQty = 1 }, new SchemeBuyData { FromQty = 5 }, new SchemeBuyData { FromQty = 10, DiscRate = 10 } }, false);
            Assert.Equal(new decimal[] { 2, 10 }, qty.ConvertAll(x => x.FromQty).ToArray());
            Assert.Equal(new[] { "1", "2" }, CYRARELSchemesUC.Slabs(7, qty, false).Elements("Slab").Select(x => (string)x.Attribute("RNo")).ToArray());
            Assert.Equal("10", (string)CYRARELSchemesUC.Slabs(7, qty, false).Elements("Slab").Last().Attribute("FromQty"));
            string query = CYRARELSchemesUC.SlabsQuery(7, qty, false);
            Assert.Equal(2, query.Split('\n').Count(x => x.StartsWith("Insert into dbo.FISchemesBuy ") && x.Contains("@batchValues")));
            Assert.DoesNotContain("FISchemesValueBased", query);

            var value = CYRARELSchemesUC.FilledSlabs(new List<SchemeBuyData> { new SchemeBuyData { FromValue = 1000, ToValue = 1999, Disc = 100 }, new SchemeBuyData { FromValue = 2000 } }, true);
            Assert.Single(value);
            Assert.Equal("1999", (string)CYRARELSchemesUC.Slabs(7, value, true).Element("Slab").Attribute("ToValue"));
            query = CYRARELSchemesUC.SlabsQuery(7, value, true);
            Assert.Contains("FISchemesValueBased", query);
            Assert.DoesNotContain("1999", query);
        }
    }
}
