using System;
using System.Collections.Generic;
using CalroVio.Enums;
using ReleaseUpdateLib.Helpers;
using ReleaseUpdateLib.Models;
using Xunit;

namespace Tests.ReleaseUpdateLib
{
    public class ReleaseRulesTests
    {
        [Fact]
        public void ModuleListSplitsTheLicenceModulesInOrder()
        {
            var modules = new OthersHelper().GetFIModuleList((int)GALBEVIKModule.SocietiesERPFIFinance);

            Assert.Equal(new List<string> { "Societies ERP", "FI Finance" }, modules);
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
        public void ModuleProceduresOfAReleaseFollowTheModuleList()
        {
            var helper = new ModuleWiseProceduresHelper();

            Assert.Contains("Get Stock Pre Req Data", helper.ModuleWiseTablesUpdation(2252, new List<string> { "CYRAREL", "Inventory" }));
            Assert.DoesNotContain("Get Stock Pre Req Data", helper.ModuleWiseTablesUpdation(2252, new List<string> { "CYRAREL" }));
            Assert.Equal(string.Empty, helper.ModuleWiseTablesUpdation(2214, new List<string> { "Inventory" }));
        }

        [Fact]
        public void ReleaseValuesScriptAppendsTheReleasesUpdates()
        {
            string script = new TableValuesUpdationScriptProcess().GetTableValuesUpdationScript(151, "before", 151);

            Assert.StartsWith("before" + Environment.NewLine, script);
            Assert.Contains("Update dbo.Mst Set RoleId=101 Where TypeId < 1100", script);
        }
    }
}
