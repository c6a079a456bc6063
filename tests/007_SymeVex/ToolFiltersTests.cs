/*
 * Tests ReportFilterHelper.GetStringFilterList. Its first argument picks the kind of match, the
 * list holds rows as objects, the third argument names the property to read and the fourth is the
 * text to match. The results keep the input order. It also checks the stored procedure each
 * user-rights grid design names, and the column types of the gift voucher issue report. Menus
 * builds MenuConfigurationData rows, all in the "Inventory" module, and Names reads their names
 * back in the returned order.
 */
using System.Collections.Generic;
using System.Linq;
using global::CalveRel.Constants;
using global::RalsaZa.ToolModels;
using global::SymeVex.Helpers;
using global::SymeVex.ToolReports;
using global::SymeVex.Views;
using Xunit;

namespace Tests.SymeVex
{
    /// <summary>
    /// The header filters of the tool screens (ReportFilterHelper, as the hide-menu screen uses
    /// it) and the grids the user rights are grouped in.
    /// </summary>
    public class ToolFiltersTests
    {
        private static List<object> Menus(params string[] names)
        {
            return names.Select(n => (object)new MenuConfigurationData { Name = n, Module = "Inventory" }).ToList();
        }

        private static IEnumerable<string> Names(IEnumerable<object> rows)
        {
            return rows.Cast<MenuConfigurationData>().Select(x => x.Name);
        }

        [Fact]
        public void Filter_criteria_starts_ends_does_not_contain_and_else_contains_ignoring_the_rows_case()
        {
            var rows = Menus("Sales Invoice", "Purchase Return", "Sales Return", "Stock Transfer");
            var helper = new ReportFilterHelper();

            // "S" is starts-with, and the match ignores case: "sales" keeps "Sales Invoice" and
            // "Sales Return".
            Assert.Equal(new[] { "Sales Invoice", "Sales Return" }, Names(helper.GetStringFilterList("S", rows, "Name", "sales")));
            // "E" is ends-with: "return" keeps the two rows ending in "Return".
            Assert.Equal(new[] { "Purchase Return", "Sales Return" }, Names(helper.GetStringFilterList("E", rows, "Name", "return")));
            // "D" keeps the rows that do not contain "sales".
            Assert.Equal(new[] { "Purchase Return", "Stock Transfer" }, Names(helper.GetStringFilterList("D", rows, "Name", "sales")));
            // "C" is contains: "re" matches the "Re" of "Return" only, because "Transfer" and
            // "Invoice" have no "re".
            Assert.Equal(new[] { "Purchase Return", "Sales Return" }, Names(helper.GetStringFilterList("C", rows, "Name", "re")));
        }

        [Fact]
        public void A_master_valued_column_is_filtered_by_the_masters_name()
        {
            var rows = new List<object>
            {
                new TransactionConfigurationBodyData { ColumnName = "A", CommonMst = new CommonMstData(1, "Cash") },
                new TransactionConfigurationBodyData { ColumnName = "B", CommonMst = new CommonMstData(2, "Bank") },
            };

            // The column holds a CommonMstData, so its name is matched: "ca" starts "Cash" but not
            // "Bank".
            var picked = new ReportFilterHelper().GetStringFilterList("S", rows, "CommonMst", "ca");

            Assert.Equal(new[] { "A" }, picked.Cast<TransactionConfigurationBodyData>().Select(x => x.ColumnName));
        }

        [Fact]
        public void User_rights_are_grouped_in_one_grid_a_menu_kind_and_the_masters_group_right_is_saved_as_reprint()
        {
            var procedures = new[]
            {
                new GetMastersGridControlDesignUC().ReportDesign(0).SPName,
                new GetTransactionsGridControlDesignUC().ReportDesign(0).SPName,
                new GetReportsGridControlDesignUC().ReportDesign(0).SPName,
                new GetSettingsGridControlDesignUC().ReportDesign(0).SPName,
                new GetToolsGridControlDesignUC().ReportDesign(0).SPName,
            };
            // Each grid design's ReportDesign(0) names one procedure, in the order Masters,
            // Transactions, Reports, Settings, Tools.
            Assert.Equal(new[] { "USP_GetMasters_Report", "USP_GetTransactions_Report", "USP_GetReports_Report", "USP_GetSettings_Report", "USP_GetTools_Report" }, procedures);

            var group = new GetMastersGridControlDesignUC().ReportDesign(0).reportColumnsList.Single(x => x.Caption == "Group");
            // The masters grid's "Group" caption is bound to CanReprint.
            Assert.Equal("CanReprint", group.ColumnName);
        }

        [Fact]
        public void Gift_voucher_issue_report_types_its_text_and_value_columns_as_text_and_amount()
        {
            var columns = new GiftVouchersIssueReportDesign().GetReportColumnsList();

            // DataType is compared as the plain strings "String" and "Amount".
            Assert.Equal("String", columns.Single(c => c.Caption == "Voucher No").DataType);
            Assert.Equal("Amount", columns.Single(c => c.Caption == "Value").DataType);
        }
    }
}
