using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The societies' member pickers list the members that 'Members Creation' (menu row 6001)
    /// saves: a master is saved under its screen's menu row as its type.
    /// </summary>
    public class SocietiesMemberPickerTests
    {
        [Fact]
        public void The_deposits_member_ship_no_column_lists_the_members_creation_type()
        {
            TransColumnPropertiesData column = new Soc_MemberNo(0, FTabs.BodyTab.ToString()).colData;

            Assert.Equal(6001, column.MstTypeGroup.Id);
        }
    }
}
