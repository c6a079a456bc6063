/*
 * Calls App.Start with lists of keywords and values and reads the results from the static
 * RelUpdaterSession. The constructor resets every field the tests check. xUnit builds a new
 * instance for each test, and the static values would otherwise carry over from one test to the
 * next.
 */
using System.Collections.Generic;
using GarriRex;
using Xunit;

namespace Tests.GarriRex
{
    /// <summary>
    /// App's command-line keywords, as ReleaseUpdationUC passes them, read into RelUpdaterSession.
    /// </summary>
    public class AppArgsTests
    {
        public AppArgsTests()
        {
            RelUpdaterSession.ModuleName = string.Empty;
            RelUpdaterSession.Lmode = string.Empty;
            // The list is replaced with a new instance rather than cleared.
            RelUpdaterSession.ReplaceLibsList = new List<string>();
            RelUpdaterSession.MainRelNo = 0;
            RelUpdaterSession.SubRelNo = 0;
            RelUpdaterSession.ClientRelNo = 0;
            RelUpdaterSession.ClientSubRelNo = 0;
        }

        [Fact]
        public void Startup_ReadsEveryKeywordSection()
        {
            // Each keyword takes the values after it, up to the next keyword. ProjectName takes
            // both library names, while "Accounts" after ModuleName goes to the module and not to
            // the library list.
            new App().Start("ProjectName", "FI_DataLib", "TellaDex", "ModuleName", "Accounts", "LMode", "Client",
                "MainRelNo", "12", "SubRelNo", "3", "ClientRelNo", "4", "ClientSubRelNo", "5");

            Assert.Contains("FI_DataLib", RelUpdaterSession.ReplaceLibsList);
            Assert.Contains("TellaDex", RelUpdaterSession.ReplaceLibsList);
            Assert.DoesNotContain("Accounts", RelUpdaterSession.ReplaceLibsList);
            Assert.Equal("Accounts", RelUpdaterSession.ModuleName);
            Assert.Equal("Client", RelUpdaterSession.Lmode);
            // The release numbers arrive as text and are read back as ints.
            Assert.Equal(12, RelUpdaterSession.MainRelNo);
            Assert.Equal(3, RelUpdaterSession.SubRelNo);
            Assert.Equal(4, RelUpdaterSession.ClientRelNo);
            Assert.Equal(5, RelUpdaterSession.ClientSubRelNo);
        }

        [Fact]
        public void Startup_WithoutArgs_KeepsTheSession()
        {
            RelUpdaterSession.ModuleName = "Accounts";
            RelUpdaterSession.ReplaceLibsList.Add("TellaDex");

            // With no arguments, nothing in the session changes, so the values set just before
            // remain, and the library list keeps its one entry without duplicates.
            new App().Start();

            Assert.Equal("Accounts", RelUpdaterSession.ModuleName);
            Assert.Equal(new[] { "TellaDex" }, RelUpdaterSession.ReplaceLibsList);
        }
    }
}
