using System;
using System.Collections.Generic;
using System.IO;
using CalroVio.Enums;
using ReleaseUpdateLib.Helpers;
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.SetupDataLibProject;
using Xunit;

namespace Tests.ReleaseUpdateLib
{
    public class ReleaseRulesTests
    {
        [Fact]
        public void ModuleListSplitsTheLicenceModulesInOrder()
        {
            var modules = new OthersHelper().GetFIModuleList((int)GALBEVIKModule.FENLATROFinance);

            Assert.Equal(new List<string> { "CYRAREL", "DORBERIA Finance" }, modules);
        }

        [Fact]
        public void UnknownLicenceModuleGivesNoModules()
        {
            Assert.Empty(new OthersHelper().GetFIModuleList(-1));
        }

        [Fact]
        public void ReleaseWithSchemaChangesAppendsItsTables()
        {
            string script = new TablesScriptHelper(0, 0).GetTablesScript(2253, "before");

            Assert.StartsWith("before" + Environment.NewLine, script);
            Assert.Contains("[dbo].[FusilReportingDB]", script);
        }

        [Fact]
        public void ReleasesWithoutSchemaChangesLeaveTheScript()
        {
            var helper = new TablesScriptHelper(0, 0);

            Assert.Equal("before", helper.GetTablesScript(2209, "before"));
            Assert.Equal("before", helper.GetTablesScript(2244, "before"));
        }

        [Fact]
        public void ModuleProceduresOfAReleaseFollowTheModuleList()
        {
            var helper = new ModuleWiseProceduresHelper();

            Assert.Contains("Get Stock Pre Req Data", helper.ModuleWiseTablesUpdation(2252, new List<string> { "CYRAREL", "Inventory" }));
            Assert.DoesNotContain("Get Stock Pre Req Data", helper.ModuleWiseTablesUpdation(2252, new List<string> { "CYRAREL" }));
            Assert.Equal(string.Empty, helper.ModuleWiseTablesUpdation(2214, new List<string> { "Inventory" }));
        }

        [Fact]
        public void ReleaseInfoUpdateTakesAValidReleaseDateElseTodayAsParameters()
        {
            var helper = new MenuValuesUpdationHelper();

            string script = helper.UpdateVersionNosInReleaseInfoTable(2253, "2024-03-05", 2);
            Assert.Contains("set ReleaseNo = @UpdatedReleaseNo, MinorReleaseNo = @UpdatedMinorReleaseNo, ReleaseDate = isnull(@UpdatedReleaseDate, getdate())", script);
            Assert.DoesNotContain("2253", script);
            Assert.Equal("2253", FISetupSession.ScriptParameters["@UpdatedReleaseNo"]);
            Assert.Equal("2", FISetupSession.ScriptParameters["@UpdatedMinorReleaseNo"]);
            Assert.Equal(new DateTime(2024, 3, 5), FISetupSession.ScriptParameters["@UpdatedReleaseDate"]);

            string bad = helper.UpdateVersionNosInReleaseInfoTable(2253, "5'; drop table x", 2);
            Assert.DoesNotContain("drop table", bad);
            Assert.Equal(DBNull.Value, FISetupSession.ScriptParameters["@UpdatedReleaseDate"]);
        }

        [Fact]
        public void ReleaseBookkeepingScriptsNameTheirValuesAsParameters()
        {
            var helper = new TablesScriptHelper(0, 0);

            string history = helper.GetReleaseInfoHistoryQuery(2253, 0, "2024-03-05");
            string minor = helper.GetReleaseInfoMinorRelNoScriptBySubRelNo(2253, 4);
            Assert.Contains("values(@HistoryReleaseNo, isnull(@HistoryReleaseDate, getdate()), getdate(), convert(nvarchar(8), getdate(), 108), @HistoryMinorReleaseNo)", history);
            Assert.Contains("set MinorReleaseNo = @ReleaseInfoMinorReleaseNo where", minor);
            Assert.DoesNotContain("2253", history + minor + helper.GetAppVersionScriptBySubRelNo(2253, 4) + helper.GetOfflineReleaseCompatabilityQuery(2253));
            // The history row and the newest row's sub release keep their own values in one batch.
            Assert.Equal("0", FISetupSession.ScriptParameters["@HistoryMinorReleaseNo"]);
            Assert.Equal("4", FISetupSession.ScriptParameters["@ReleaseInfoMinorReleaseNo"]);
            Assert.Equal(2253, FISetupSession.ScriptParameters["@OfflineReleaseNo"]);
        }

        [Fact]
        public void ReleaseSqlFileIsReadFromTheInstallationFolderAndMissingGivesNothing()
        {
            string folder = Path.Combine(Path.GetTempPath(), "relsql-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            bool savedSetup = FISetupSession.InstallationFromSetup;
            string savedPath = FISetupSession.InstallationPath;
            try
            {
                FISetupSession.InstallationFromSetup = true;
                FISetupSession.InstallationPath = folder;
                Assert.Equal(string.Empty, new FileHelper().GetLandevelDataSqlFileScript());

                File.WriteAllText(Path.Combine(folder, "LandevelData.sql"), "Create function dbo.F() returns int as begin return 1 end");
                Assert.StartsWith("Create function", new FileHelper().GetLandevelDataSqlFileScript());
            }
            finally
            {
                FISetupSession.InstallationFromSetup = savedSetup;
                FISetupSession.InstallationPath = savedPath;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LicenceValuesCannotBeReadWithoutTheLicenceKey()
        {
            var alg = new TripleDESCryptorHelper();

            Assert.Throws<InvalidOperationException>(() => alg.Decrypt("AAAAAAAAAAA="));
            Assert.Throws<InvalidOperationException>(() => alg.Encrypt("1", true));
        }
    }
}
