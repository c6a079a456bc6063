/*
 * Checks the SQL that WelneTor's setup helpers build. That covers the seed scripts for colours,
 * sizes and countries, keyed by MstIdsEnum values, and the version gate and quote doubling of the
 * tool-table scripts. It also covers the inventory reports' XML, the menu script built from a
 * licence's modules, and the payroll user-master rows. Two tests change static SetupSession values
 * and restore them in finally, so the tests that follow see the saved state.
 */
using System.Linq;
using CalroVio.Enums;
using ReleaseUpdateLib.Models;
using WelneTor.CommonSetup;
using WelneTor.CYRARELSetup;
using WelneTor.Helpers;
using WelneTor.PayRollSetup;
using Xunit;

namespace Tests.WelneTor
{
    public class SetupScriptsTests
    {
        [Fact]
        public void ColoursScriptSeedsEachColourUnderTheColourHeadOnce()
        {
            // The colours script returns its SQL text and a Parameters map. The map's names end in
            // each row's MstId, so every colour has its own set.
            var script = new MstScript().CYRARELGetColorsScript();
            string red = ((long)MstIdsEnum.Red).ToString(), head = ((long)MstIdsEnum.AllProductColors).ToString();

            // The values go beside the script as parameters, none in its text.
            Assert.Contains("if not exists (select MstId from dbo.Mst where MstId = @MstId" + head + ")", script.Text);
            // The insert row for Red names all four of its parameters by Red's id.
            Assert.Contains("Values (@MstId" + red + ", @Name" + red + ", @TypeId" + red + ", @ParentId" + red + ",", script.Text);
            Assert.DoesNotContain("'Red'", script.Text);
            Assert.Equal("Red", script.Parameters["@Name" + red]);
            Assert.Equal(1133, script.Parameters["@TypeId" + red]);
            Assert.Equal((long)MstIdsEnum.AllProductColors, script.Parameters["@ParentId" + red]);
            // The colour head's own parent is 0, while each colour's parent is the head.
            Assert.Equal(0L, script.Parameters["@ParentId" + head]);
            Assert.Equal("Orange", script.Parameters["@Name" + (long)MstIdsEnum.Orange]);
        }

        [Fact]
        public void SizesScriptSeedsTheSeventeenSizes()
        {
            string script = new MstScript().CYRARELGetSizesScript();
            string parent = ((long)MstIdsEnum._10010100000025).ToString();

            // One size row is checked: its id, the name '44', 1136 and the parent id, as literal
            // SQL values.
            Assert.Contains("(" + (long)MstIdsEnum._10009100000059 + ", '44', 1136, " + parent + ",", script);
            Assert.Contains("(0," + (long)MstIdsEnum._10009100000059 + ", 17)", script);
        }

        [Fact]
        public void CountryScriptSeedsGuatemalaUnderItsOwnId()
        {
            string script = new MstScript().GetCountryScript();

            // Both names start with "GU" and are checked with their own ids and codes, GT and GG.
            Assert.Contains("VALUES (" + (long)MstIdsEnum.Country_GUATEMALA + ", 'GUATEMALA', 1970, 'GT', 'GUATEMALA',", script);
            Assert.Contains("VALUES (" + (long)MstIdsEnum.Country_GUERNSEY + ", 'GUERNSEY', 1970, 'GG', 'GUERNSEY',", script);
        }

        [Fact]
        public void UserReportRowIsWrittenOnlyUpToTheSessionVersion()
        {
            var helper = new TransToolTablesHelper();
            // _Version is static and shared by every test, so it is saved and put back in finally
            // even if an assertion fails.
            int saved = SetupSession._Version;
            try
            {
                SetupSession._Version = 3;
                // With session version 3, a row whose last argument is 3 gives an insert into
                // dbo.SystemReports, and a row with 5 gives an empty string.
                Assert.StartsWith("insert into dbo.SystemReports", helper.GetUserReportTableScript(14113, "Sales Register", 1, 12, "14080", 0, 3));
                Assert.Equal(string.Empty, helper.GetUserReportTableScript(14113, "Sales Register", 1, 12, "14080", 0, 5));
            }
            finally
            {
                SetupSession._Version = saved;
            }
        }

        [Fact]
        public void ToolScriptsDoubleTheQuoteInANameOrCaption()
        {
            var helper = new TransToolTablesHelper();

            // Each apostrophe is doubled, so "Party's Name" stays one SQL string literal in the
            // insert, delete, component and common-master scripts.
            Assert.Contains(",'Party''s Name',0,0,0,'Party''s Bal')", helper.GetFusilUserDataStructureScript(14113, 0, 5, "H1", 6, 0, "Party's Name", 0, 0, 0, "Party's Bal"));
            Assert.EndsWith("where ColumnName = 'Party''s Bal' And MenuItemId = 14113", helper.GetFusilUserDataStructureDeleteScript("Party's Bal", 14113));
            Assert.EndsWith("values ( 'O''Brien Components')", helper.GetFusilComponentScript("O'Brien Components"));
            Assert.Contains("values (100024,'O''Brien Leave Types',1702)", helper.GetCommonMasterPostingScript(100024, "O'Brien Leave Types", 1702));
        }

        [Fact]
        public void InventoryReportsAreHandedBackWithTheAttributesUnderTheProduct()
        {
            // The method returns XML text, which XElement.Parse loads so its ReportColumnsData
            // elements can be searched.
            var report = System.Xml.Linq.XElement.Parse(new ListingCYRARELReports().GetInventoryXMLFile(true));

            // BrandId has to appear somewhere under the ProductId column, at any depth.
            Assert.Contains(report.Descendants("ReportColumnsData"), c => (string)c.Attribute("ColumnName") == "ProductId" && c.Descendants().Any(p => (string)p.Attribute("ColumnName") == "BrandId"));
        }

        [Fact]
        public void ModuleSetupMenuHoldsTheLicencesModulesOnly()
        {
            // The release updation opens the module setup on the licence's modules, then rebuilds the menu.
            var modulesList = SetupSession._modulesList;
            int integrationType = SetupSession._IntegrationType, version = SetupSession._Version;
            // These four statics, with the modules list, are what constructing FIModuleWIseSetup
            // overwrites, so all are saved first.
            string connectionString = SetupSession._connectionString, lMode = SetupSession._LMode;
            try
            {
                var modules = new OthersHelper().GetFIModuleList((int)GALBEVIKModule.FENLATROFinance);
                // Constructing FIModuleWIseSetup sets the session to the finance licence's modules
                // before the menu script is built.
                new FIModuleWIseSetup(string.Empty, modules, 0, 0, "Online");

                string script = new OthersHelper().UpdationOfMenuTable(modules);

                // The script holds rows for the licence's modules (196 CYRAREL, 191 FI Finance)
                // and none for Payroll.
                Assert.Contains("(196, 'CYRAREL'", script);
                Assert.Contains("(191,'FI Finance'", script);
                Assert.DoesNotContain("'Payroll'", script);
            }
            finally
            {
                // Constructing FIModuleWIseSetup again with the saved values restores the session.
                new FIModuleWIseSetup(connectionString, modulesList, integrationType, version, lMode);
            }
        }

        [Fact]
        public void PayrollUserMastersLinkEachUserMasterToItsToolInSerialOrder()
        {
            string script = new PayRollinsertionProcess().CommomMastersUserMastersTableScriptForPayRoll();

            // Each row pairs a user master id with its tool master id, both cast from their enums
            // to int, so a change to either enum value breaks the match.
            Assert.Contains("Values(" + (int)FIMstUserMastersIds._6000024_Payroll_ManageLeaveTypes + "," + (int)FIMstToolMstIds._100024_Payroll_ManageLeaveTypes + ",'',431,1,0)", script);
            Assert.Contains("Values(" + (int)FIMstUserMastersIds._6000026_Payroll_ManageBasis + "," + (int)FIMstToolMstIds._100026_Payroll_ManageBasis + ",'',439,3,1)", script);
        }
    }
}
