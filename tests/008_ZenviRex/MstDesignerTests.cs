using LanvaTo.Masters;
using Xunit;
using ZenviRex.Helpers;
using ZenviRex.Views.MastersProperties;

namespace Tests.ZenviRex
{
    /// <summary>
    /// The masters' designer lays a column out by the member its data type's name means (the
    /// controls themselves are WPF and can't be built under Mono).
    /// </summary>
    public class MstDesignerTests
    {
        [Fact]
        public void A_masters_column_named_under_another_name_is_laid_out_as_the_member_it_means()
        {
            // ButtonEdit (the EFRIS search cell) means Button, Entry (the party's price list) Combo.
            Assert.Equal(MstControlKind.Button, LandevelMstDesignerHelper.GetControlKind(new EFRISSearch(1, "B1").colData.DataType));
            Assert.Equal(MstControlKind.Combo, LandevelMstDesignerHelper.GetControlKind(new MstPriceList(2, "H1").colData.DataType));
        }
    }
}
