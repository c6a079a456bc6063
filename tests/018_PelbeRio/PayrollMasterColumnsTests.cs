/*
 * Tests that MstScreenConfigData.GetMastersColumns returns each payroll master screen's column
 * design. One test gives a menu item 9001 based on 1703 and expects 1703's six columns in order,
 * on a single General tab. The other test checks the shift screen's attendance-type columns and
 * the control they get.
 */
using System.Linq;
using global::EvnoVel.Masters;
using global::FI_SessionLib.Constants;
using global::ZenviRex.Helpers;
using global::ZenviRex.MastersData;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The payroll masters' columns by menu item (MstScreenConfigData, as each payroll master
    /// screen asks for its design): a menu item derived from a base screen takes the base
    /// screen's columns.
    /// </summary>
    public class PayrollMasterColumnsTests
    {
        [Fact]
        public void A_menu_item_derived_from_the_pay_locations_screen_takes_its_columns_on_the_general_tab()
        {
            var derived = new LandevelMenuItemData { MenuItemId = 9001, BaseMenuItemId = 1703 };

            FMstFeaturesData config = new MstScreenConfigData().GetMastersColumns(derived, new FMstFeaturesData(0), null, 1703);

            Assert.Equal(new[] { "Name", "ParentId", "Code", "Description", "PayRollLocationTypeId", "BranchId" },
                config.HeaderColsList.Select(x => x.ColumnName));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, config.HeaderColsList.Select(x => x.Position));
            // ParentId, the second column, carries the base id 1703 in its type group, not the
            // derived 9001.
            Assert.Equal(1703, config.HeaderColsList[1].MstTypeGroup.Id);
            Assert.Equal("General", Assert.Single(config.HfdList).TabItemName);
        }

        [Fact]
        public void The_shifts_attendance_types_are_picked_from_the_attendance_types_on_every_tab()
        {
            FMstFeaturesData config = new MstScreenConfigData().GetMastersColumns(new LandevelMenuItemData { MenuItemId = 1713 }, new FMstFeaturesData(0), null, 1713);

            var types = config.HeaderColsList.Where(x => x.ColumnName == "AttendanceType").ToList();
            // Exactly three AttendanceType columns, in tab order, none on the first tab.
            Assert.Equal(new[] { "Tab2", "Tab3", "Tab4" }, types.Select(x => x.Address));
            // Combo is read through the designer helper's mapping of each column's data type.
            Assert.All(types, x => Assert.Equal(MstControlKind.Combo, LandevelMstDesignerHelper.GetControlKind(x.DataType)));
        }
    }
}
