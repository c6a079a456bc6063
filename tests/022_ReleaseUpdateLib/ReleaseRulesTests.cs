/*
 * Checks the release-update script builders at fixed release numbers: the module list from a
 * licence value, per-release table scripts, module-specific procedures and per-release value
 * updates. Several tests concatenate the scripts of a range of releases starting at 2203. They
 * then assert which text appears and, for the CCLedger column, the order in which it appears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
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
            // SocietiesERPFIFinance yields two modules, in this order.
            var modules = new OthersHelper().GetFIModuleList((int)GALBEVIKModule.SocietiesERPFIFinance);

            Assert.Equal(new List<string> { "Societies ERP", "FI Finance" }, modules);
        }

        [Fact]
        public void UnknownLicenceModuleGivesNoModules()
        {
            // An unknown licence value gives an empty list; Assert.Empty also shows the result is
            // not null.
            Assert.Empty(new OthersHelper().GetFIModuleList(-1));
        }

        [Fact]
        public void ReleaseWithSchemaChangesAppendsItsTables()
        {
            // Release 2253 has schema changes, so its tables follow the passed prefix and a
            // newline.
            string script = new TablesScriptHelper(0, 0).GetTablesScript(2253, "before");

            Assert.StartsWith("before" + Environment.NewLine, script);
            Assert.Contains("[dbo].[FusilReportingDB]", script);
        }

        [Fact]
        public void ReleaseStepsAddThePostingSaveLedgerColumnsGuarded()
        {
            var ts = new TablesScriptHelper(0, 0);
            var sb = new StringBuilder();
            // Collects every release's table script from 2203 to 2253 inclusive, so a column added
            // in any of those releases is found.
            for (int version = 2203; version <= 2253; version++)
            {
                sb.AppendLine(ts.GetTablesScript(version, string.Empty));
            }
            string script = sb.ToString();

            // The decimal type is written as a regex, so its parentheses are escaped.
            foreach (var (table, column, type) in new[] { ("FLedger", "PryContraAccId", "bigint"), ("FStockLedger", "Rate", @"decimal\(18,6\)"), ("FStockLedger", "RackId", "bigint") })
            {
                // Each add is guarded by an if not exists check on sys.all_columns for that column
                // with a non-zero default_object_id. Inside Begin...End the column is added as not
                // null with default 0.
                Assert.Matches(new Regex(@"if not exists \(select default_object_id from sys\.all_columns where object_id=\(SELECT object_id FROM sys\.objects WHERE object_id = OBJECT_ID\(N'\[dbo\]\.\[" + table +
                    @"\]'\) AND type in \(N'U'\)\) and\s+name ='" + column + @"' and default_object_id != 0\)\s+Begin\s+Alter table dbo\." + table + " add " + column + " " + type +
                    @" default\(0\) not null\s+End", RegexOptions.IgnoreCase), script);
            }
        }

        [Fact]
        public void ReleaseStepsAddTheCCLedgerContraColumnBetweenItsCreateAndThe2232Update()
        {
            var ts = new TablesScriptHelper(0, 0);
            var sb = new StringBuilder();
            // Per release the order is table script, then sub-release procedure script, then
            // values script, so text positions follow that order across releases.
            for (int version = 2203; version <= 2232; version++)
            {
                sb.AppendLine(ts.GetTablesScript(version, string.Empty));
                sb.AppendLine(new SubReleaseUpdationSPChanges().GetSubVersionScriptBySubRelNo(version, 0, 20, new List<string>()));
                sb.AppendLine(new TableValuesUpdationScriptProcess().GetTableValuesUpdationScript(version, string.Empty, 2203));
            }
            string script = sb.ToString();

            int create = script.IndexOf("CREATE TABLE [dbo].[FI_Trans_CCLedger]");
            Match add = Regex.Match(script, @"OBJECT_ID\(N'\[dbo\]\.\[FI_Trans_CCLedger\]'\) AND type in \(N'U'\)\) and\s+name ='PryContraAccId' and default_object_id != 0\)\s+Begin\s+Alter table dbo\.FI_Trans_CCLedger add PryContraAccId bigint default\(0\) not null\s+End");
            // The expected text includes a CR LF pair, so the match relies on the script using
            // Windows line breaks.
            int update = script.IndexOf("UPDATE dbo.FI_Trans_CCLedger \r\nSET PryContraAccId");
            // If the update were missing, IndexOf would give -1 and add.Index < update would fail.
            Assert.True(create >= 0 && add.Success && create < add.Index && add.Index < update);
        }

        [Fact]
        public void ModuleProceduresOfAReleaseFollowTheModuleList()
        {
            var helper = new ModuleWiseProceduresHelper();

            // Get Stock Pre Req Data appears for release 2252 only when Inventory is in the module
            // list.
            Assert.Contains("Get Stock Pre Req Data", helper.ModuleWiseTablesUpdation(2252, new List<string> { "CYRAREL", "Inventory" }));
            Assert.DoesNotContain("Get Stock Pre Req Data", helper.ModuleWiseTablesUpdation(2252, new List<string> { "CYRAREL" }));
            // Release 2214 yields empty text even with Inventory listed.
            Assert.Equal(string.Empty, helper.ModuleWiseTablesUpdation(2214, new List<string> { "Inventory" }));
        }

        [Fact]
        public void ReleaseValuesScriptAppendsTheReleasesUpdates()
        {
            // Release 151, with 151 also as the third argument.
            string script = new TableValuesUpdationScriptProcess().GetTableValuesUpdationScript(151, "before", 151);

            Assert.StartsWith("before" + Environment.NewLine, script);
            Assert.Contains("Update dbo.Mst Set RoleId=101 Where TypeId < 1100", script);
        }
    }
}
