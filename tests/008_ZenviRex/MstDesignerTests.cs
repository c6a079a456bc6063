using CalveRel.Constants;
using LanvaTo.Masters;
using Xunit;
using ZenviRex.Helpers;
using ZenviRex.Views.MastersProperties;

namespace Tests.ZenviRex
{
    /// <summary>
    /// The rule by which the masters' designer picks a header control for a column's data type,
    /// and the value a cleared header field of that type gets back (the controls themselves are
    /// WPF and can't be built under Mono).
    /// </summary>
    public class MstDesignerTests
    {
        [Fact]
        public void PropertiesScreenColumnsGetTheControlsTheScreensCastAndClearToTheirEmptyValue()
        {
            Assert.Equal(MstControlKind.Button, LandevelMstDesignerHelper.GetControlKind(new FIMstSave(1, "H1").colData.DataType));
            Assert.Equal(MstControlKind.CheckBox, LandevelMstDesignerHelper.GetControlKind(new FIMstManualTypeId(2, "H1").colData.DataType));
            Assert.Equal(MstControlKind.Combo, LandevelMstDesignerHelper.GetControlKind(new FIMstEventType(3, "H1").colData.DataType));
            Assert.Equal(MstControlKind.Number, LandevelMstDesignerHelper.GetControlKind(new FIMstHTypeId(4, "H1", true).colData.DataType));
            Assert.Equal(MstControlKind.Text, LandevelMstDesignerHelper.GetControlKind(new FIMstHTypeName(5, "H1").colData.DataType));
            Assert.Equal(MstControlKind.Combo, LandevelMstDesignerHelper.GetControlKind("Combo"));

            LandevelMstDesignerHelper helper = new LandevelMstDesignerHelper();
            Assert.Equal(false, helper.GetDefaultValue(null, new FIMstSysTable(1, "H1").colData.DataType));
            CommonMstData defaultMst = new CommonMstData { Id = 7 };
            Assert.Same(defaultMst, helper.GetDefaultValue(defaultMst, new FIMstHMstType(1, "H1").colData.DataType));
            Assert.Equal(decimal.Zero, helper.GetDefaultValue(null, new FIMstHPosition(1, "H1").colData.DataType));
            Assert.Equal(string.Empty, helper.GetDefaultValue(null, new FIMstColumnName(1, "H1").colData.DataType));
        }

        [Fact]
        public void A_masters_column_named_under_another_name_is_laid_out_as_the_member_it_means()
        {
            // ButtonEdit (the EFRIS search cell) means Button, Entry (the party's price list) Combo.
            Assert.Equal(MstControlKind.Button, LandevelMstDesignerHelper.GetControlKind(new EFRISSearch(1, "B1").colData.DataType));
            Assert.Equal(MstControlKind.Combo, LandevelMstDesignerHelper.GetControlKind(new MstPriceList(2, "H1").colData.DataType));
        }
    }
}
