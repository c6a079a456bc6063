using CalveRel.Constants;
using Xunit;

namespace Tests.CalroVio
{
    public class TransColumnPropertiesDataTests
    {
        [Fact]
        public void SettingGroupTakesItsNameFromTheGroupCaption()
        {
            var column = new TransColumnPropertiesData();
            column.MstTypeGroup = new MstType { Id = 101, Name = "old" };
            Assert.Equal("Bank Accounts Group", column.MstTypeGroup.Name);
        }

        [Fact]
        public void GroupWithoutCaptionOrIdKeepsItsNameAndNullBecomesEmptyGroup()
        {
            var column = new TransColumnPropertiesData();
            column.MstTypeGroup = new MstType { Id = 99999, Name = "kept" };
            Assert.Equal("kept", column.MstTypeGroup.Name);

            column.MstTypeGroup = null;
            Assert.NotNull(column.MstTypeGroup);
            Assert.Equal(0, column.MstTypeGroup.Id);
        }
    }
}
