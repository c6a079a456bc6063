using InfinitySetup;
using Xunit;

namespace Tests.InfinitySetup
{
    public class SetupProgramTests
    {
        [Fact]
        public void ReleaseValuesComeFromTheReleaseUpdateLibrary()
        {
            var tables = new TablesScript(0, 0);

            Assert.Contains("Update dbo.Mst Set RoleId=101 Where TypeId < 1100", tables.GetTableValuesUpdationScript(151, "before", 151));
            Assert.Equal("before", tables.GetTableValuesUpdationScript(150, "before", 150));
        }
    }
}
