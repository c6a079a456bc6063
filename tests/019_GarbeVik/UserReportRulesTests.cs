/*
 * Exercises the user-defined report rules: summary grouping by key columns, merging formula
 * columns into a column list, default pivot areas, and the date-range option. It also checks how a
 * report's option values turn into a parameterised query or a procedure call, and which option
 * controls and buttons the options builder draws for several report designs. The database helper's
 * Answer delegate is set per test to return chosen tables for matching query text. Dispose clears
 * it so one test's answers never reach the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using global::CalroVio.Enums;
using global::GarbeVik.Helpers;
using global::GarbeVik.Models;
using Xunit;

namespace Tests.GarbeVik
{
    /// <summary>
    /// The rules of the user-defined reports (LandevelUserReportsHelper): the summary view's
    /// grouping, the formula columns, the default pivot area of a column and the date range
    /// option; and the rows a report's View reads (DynamicUserReports.GetReportData) from the
    /// stand-in database.
    /// </summary>
    [Collection("Cluster session")]
    public class UserReportRulesTests : IDisposable
    {
        /// <summary>
        /// Resets the shared Answer delegate after each test, because every test in the collection
        /// shares the same static helper.
        /// </summary>
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        /// <summary>
        /// Four rows: B1/Tea 10 and 30, B2/Tea 5, B1/Milk 7. The grouping tests below derive their
        /// expected totals from these.
        /// </summary>
        private static DataTable Sales()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Branch", typeof(string));
            dt.Columns.Add("Product", typeof(string));
            dt.Columns.Add("Amount", typeof(decimal));
            dt.Rows.Add("B1", "Tea", 10m);
            dt.Rows.Add("B1", "Tea", 30m);
            dt.Rows.Add("B2", "Tea", 5m);
            dt.Rows.Add("B1", "Milk", 7m);
            return dt;
        }

        [Fact]
        public void Summary_groups_by_the_key_columns_and_applies_the_operation_named_after_the_underscore()
        {
            // "Missing" is not a column of the table and "Other_Sum" names a base column that does
            // not exist, so both are left out of the result.
            DataTable result = new LandevelUserReportsHelper().ReportGroupByProcessByCondition(Sales(),
                new List<string> { "Branch", "Missing" }, new List<string> { "Amount", "Amount_Max", "Amount_Min", "Amount_Avg", "Other_Sum" });

            Assert.Equal(new[] { "Branch", "Amount", "Amount_Max", "Amount_Min", "Amount_Avg" }, result.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            DataRow b1 = result.Rows.Cast<DataRow>().Single(r => (string)r["Branch"] == "B1");
            // B1 has 10, 30 and 7, so the sum is 47, the max 30, the min 7 and the average 47/3.
            // An unsuffixed column is summed.
            Assert.Equal(47m, b1["Amount"]);
            Assert.Equal(30m, b1["Amount_Max"]);
            Assert.Equal(7m, b1["Amount_Min"]);
            Assert.Equal(47m / 3, b1["Amount_Avg"]);
            // Only the branch is a real key, so the rows fold into B1 and B2.
            Assert.Equal(2, result.Rows.Count);
        }

        [Fact]
        public void Plain_grouping_sums_every_value_column_per_key_combination()
        {
            DataTable result = new LandevelUserReportsHelper().ReportGroupByProcess(Sales(), new List<string> { "Branch", "Product" }, new List<string> { "Amount" });

            // Groups appear in order of first appearance: B1/Tea (10 + 30 = 40), B2/Tea 5, B1/Milk
            // 7.
            Assert.Equal(new[] { "B1,Tea,40", "B2,Tea,5", "B1,Milk,7" },
                result.Rows.Cast<DataRow>().Select(r => r["Branch"] + "," + r["Product"] + "," + Convert.ToDecimal(r["Amount"]).ToString("0")));
        }

        [Fact]
        public void Distinct_key_grouping_gives_back_the_rows_unchanged_when_a_value_is_empty()
        {
            DataTable sales = Sales();
            sales.Rows[3]["Amount"] = DBNull.Value;

            // Assert.Same requires the very same table instance back, not an equal copy, once an
            // Amount is DBNull.
            Assert.Same(sales, new LandevelUserReportsHelper().ReportGroupByProcess1(sales, new List<string> { "Branch" }, new List<string> { "Amount" }));
        }

        [Fact]
        public void Formula_columns_are_added_unless_named_already_and_number_or_text_formulas_get_a_total()
        {
            List<LandevelReportColumnsData> columns = new List<LandevelReportColumnsData> { new LandevelReportColumnsData { ColumnName = "Net", Caption = "Net amount" } };
            XElement formulas = new XElement("Formulas",
                Formula("Net", LandevelDataTypes.DoubleFormulaCol),
                Formula("Margin", LandevelDataTypes.DoubleFormulaCol),
                Formula("Remark", LandevelDataTypes.String));

            // "Net" already exists, so it keeps its "Net amount" caption and is not added twice.
            // "Margin" and "Remark" are appended in formula order.
            new LandevelUserReportsHelper().AssignFormulaColsToReportColsList(formulas, columns);

            Assert.Equal(new[] { "Net", "Margin", "Remark" }, columns.Select(c => c.ColumnName));
            Assert.Equal("Net amount", columns[0].Caption);
            Assert.True(columns[1].TotalSum && columns[1].isFormulaCol);
            // The String-typed formula column ends up without a total, unlike the DoubleFormulaCol
            // one.
            Assert.False(columns[2].TotalSum);
        }

        /// <summary>
        /// Builds one Formula element carrying every attribute the merge reads. All formulas share
        /// the same expression, width and position, so only the name and data type vary.
        /// </summary>
        private static XElement Formula(string name, LandevelDataTypes dataType)
        {
            return new XElement("Formula", new XAttribute("ColumnName", name), new XAttribute("Caption", name),
                new XAttribute("Formula", "[Gross]-[Disc]"), new XAttribute("Width", "120"),
                new XAttribute("DataType", dataType.ToString()), new XAttribute("Position", "9"));
        }

        [Fact]
        public void A_column_goes_to_its_default_pivot_area_by_name()
        {
            LandevelUserReportsHelper helper = new LandevelUserReportsHelper();

            // The pivot area is chosen from the column name alone: BranchId gives Row Fields,
            // Product gives the area with Id 1, Qty gives Summary Fields, and a ProductId_Code
            // column gives Filter Fields.
            Assert.Equal("Row Fields", helper.SetReportsDefaultPivotType("BranchId").Name);
            Assert.Equal(1, helper.SetReportsDefaultPivotType("Product").Id);
            Assert.Equal("Summary Fields", helper.SetReportsDefaultPivotType("Qty").Name);
            Assert.Equal("Filter Fields", helper.SetReportsDefaultPivotType("ProductId_Code").Name);
        }

        [Fact]
        public void A_user_report_binds_its_option_values_as_parameters_and_a_quote_stays_a_value()
        {
            // The @@#Name@@# markers are the placeholders the query builder replaces. They appear
            // bare, inside quotes, and inside a quoted LIKE pattern.
            LandevelUserReportData report = new LandevelUserReportData
            {
                Query = "select * from dbo.Mst where Name = '@@#Name@@#' and Code like 'A@@#Name@@#%' and BranchId in(@@#BranchId@@#) and TypeId = @@#TypeId@@#",
                _reportOptData = new DynamicReportDataObject(new Dictionary<string, object>
                {
                    { "Name", "O'Brien'; drop table dbo.Mst --" },
                    { "BranchId", new List<ReportSelectionCMD> { new ReportSelectionCMD { Id = 4, Selected = true }, new ReportSelectionCMD { Id = 5 }, new ReportSelectionCMD { Id = 6, Selected = true } } },
                }),
            };
            // A parameter set before the build has to survive it unchanged, as the last assertion
            // checks.
            report.QueryParameters["@SubModuleId"] = 2;

            CalveRel.Constants.ParameterizedQuery query = global::GarbeVik.DynamicUserReports.GetReportQuery(report);

            // The quoted marker becomes a bare @Name, the pattern 'A@@#Name@@#%' becomes 'A' +
            // @Name + '%', and the list marker gets one parameter per selected item. Item 5 is
            // unselected, so only @BranchId (4) and @BranchId_1 (6) appear. The quote-laden text
            // therefore travels only as a parameter value.
            Assert.Equal("select * from dbo.Mst where Name = @Name and Code like 'A' + @Name + '%' and BranchId in(@BranchId,@BranchId_1) and TypeId = @TypeId", query.Text);
            Assert.Equal("O'Brien'; drop table dbo.Mst --", query.Parameters["@Name"]);
            // Selection ids come back as long values, so the expected value is 4L rather than an
            // int.
            Assert.Equal(4L, query.Parameters["@BranchId"]);
            Assert.Equal(6L, query.Parameters["@BranchId_1"]);
            // TypeId has no option value, so its parameter is bound as DBNull.
            Assert.Equal(DBNull.Value, query.Parameters["@TypeId"]);
            Assert.Equal(2, query.Parameters["@SubModuleId"]);
        }

        [Fact]
        public void The_cancelled_vouchers_report_runs_its_procedure_with_its_dates_and_shows_its_rows()
        {
            LandevelUserReportData report = new global::SymeVex.ToolReports.Views.CancelledVouchersDesign().ReportDesign(9913);
            report._reportOptData = new DynamicReportDataObject(new Dictionary<string, object> { { "FromDate", new DateTime(2026, 3, 1) }, { "ToDate", new DateTime(2026, 3, 31) } });
            DataTable parameters = new DataTable();
            parameters.Columns.Add("Parameter_name");
            parameters.Rows.Add("@FromDate");
            parameters.Rows.Add("@ToDate");
            parameters.Rows.Add("@BranchId");
            DataTable rows = new DataTable();
            rows.Columns.Add("VoucherNo");
            rows.Rows.Add("SI/7");
            // The first query asks the catalogue for CancelledVouchers' parameter names and gets
            // three rows. Any exec of the procedure gets the result rows; everything else gets
            // null.
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = q => q.Contains("sys.parameters") && q.Contains("object_id('CancelledVouchers')") ? parameters : q.StartsWith("exec CancelledVouchers ") ? rows : null;

            Assert.Same(rows, global::GarbeVik.DynamicUserReports.GetReportData(report));
            // @BranchId is a parameter of the procedure but has no option value here, so the exec
            // names only @FromDate and @ToDate.
            Assert.Equal("exec CancelledVouchers @FromDate = @FromDate, @ToDate = @ToDate", global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery);
            Assert.Equal(new DateTime(2026, 3, 1), global::BelveLin.Helpers.GetDataBaseResultHelper.LastParameters["@FromDate"]);
            Assert.Equal(new DateTime(2026, 3, 31), global::BelveLin.Helpers.GetDataBaseResultHelper.LastParameters["@ToDate"]);
        }

        [Fact]
        public void Bulk_delete_draws_its_dates_menu_and_buttons_and_its_View_runs_its_procedure_with_the_dates()
        {
            LandevelUserReportData report = new global::GarbeVik.BulkDeleteDesignUC().ReportDesign();
            global::GarbeVik.ReportOptionsPanelUC panel = new global::GarbeVik.ReportOptionsPanelUC();
            // The options builder fills the report's option data and adds its controls to the
            // panel's spOptions, which the assertions below inspect.
            new ReportDesignerHelper().ReportOptionsDesignProcessNew(report, panel, null, 9911, null);
            report._reportOptData.AssignKeyValue("FromDate", new DateTime(2026, 3, 1));
            report._reportOptData.AssignKeyValue("ToDate", new DateTime(2026, 3, 31));
            DataTable parameters = new DataTable();
            parameters.Columns.Add("Parameter_name");
            parameters.Rows.Add("@FromDate");
            parameters.Rows.Add("@ToDate");
            parameters.Rows.Add("@MenuItemId");
            DataTable rows = new DataTable();
            // The catalogue answer is matched by the procedure name inside object_id(...).
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = q => q.Contains("object_id('GetBulkDeleteData')") ? parameters : q.StartsWith("exec GetBulkDeleteData ") ? rows : null;

            // The builder itself stores a ReportCMD under MenuItemId, which is why @MenuItemId is
            // included in the exec below, unlike @BranchId in the cancelled-vouchers case.
            Assert.IsType<ReportCMD>(report._reportOptData.GetResultOfMember("MenuItemId"));
            // Button captions are collected across every StackPanel the builder added, in the
            // order drawn.
            Assert.Equal(new[] { "View", "Bulk Delete", "Refresh" }, panel.spOptions.Children.Cast<System.Windows.Controls.StackPanel>()
                .SelectMany(x => x.Children.OfType<ReportButton>()).Select(x => x.Content));
            Assert.Same(rows, global::GarbeVik.DynamicUserReports.GetReportData(report));
            Assert.Equal("exec GetBulkDeleteData @FromDate = @FromDate, @ToDate = @ToDate, @MenuItemId = @MenuItemId", global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery);
            Assert.Equal(new DateTime(2026, 3, 1), global::BelveLin.Helpers.GetDataBaseResultHelper.LastParameters["@FromDate"]);
            Assert.Equal(new DateTime(2026, 3, 31), global::BelveLin.Helpers.GetDataBaseResultHelper.LastParameters["@ToDate"]);
        }

        [Fact]
        public void The_online_stock_search_keeps_the_picked_product_and_its_View_sends_the_stock_query_for_it()
        {
            LandevelUserReportData report = new global::SyvoDex.Reports.OnlineStockSearchReportDesignUC().ReportDesign();
            new ReportDesignerHelper().ReportOptionsDesignProcessNew(report, new global::GarbeVik.ReportOptionsPanelUC(), null, 9952, null);
            report._reportOptData.AssignKeyValue("ProductId", new ReportCMD { Id = 11 });
            // GetUninitializedObject creates the screen and its design object without running
            // their constructors. Only the fields the View handler reads are then set by hand.
            var screen = (global::SyvoDex.Reports.OnlineStockSearchReportUC)FormatterServices.GetUninitializedObject(typeof(global::SyvoDex.Reports.OnlineStockSearchReportUC));
            screen.reportData = report;
            screen._design = (global::GarbeVik.GetDynamicUserReportDesign)FormatterServices.GetUninitializedObject(typeof(global::GarbeVik.GetDynamicUserReportDesign));
            DataTable stock = new DataTable();
            stock.Columns.Add("Product");
            stock.Rows.Add("Tea");
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = q => q.Contains("from dbo.FStockLedger") ? stock : null;

            // The View option from the report's own option list is passed as the clicked button,
            // so the handler takes its View branch.
            screen.HeaderButtonProcess(null, null, report.reportOptionsList.Single(x => x.ColumnName == "View"), null);

            // Carriage returns are stripped so the check holds regardless of the query text's line
            // endings; the picked product's id 11 must appear as the BarcodeId filter.
            Assert.Contains("where sl.BarcodeId = 11\n", global::BelveLin.Helpers.GetDataBaseResultHelper.LastQuery.Replace("\r", ""));
        }

        [Fact]
        public void With_the_report_combo_box_option_the_online_stock_search_product_list_lists_the_products()
        {
            LandevelUserReportData report = new global::SyvoDex.Reports.OnlineStockSearchReportDesignUC().ReportDesign();
            DataTable types = new DataTable();
            types.Columns.Add("TypeId", typeof(long));
            types.Rows.Add(1119L);
            DataTable products = new DataTable();
            products.Columns.Add("MstId", typeof(long));
            products.Columns.Add("Name");
            products.Rows.Add(11L, "Tea");
            // The type lookup returns type 1119, and the product query for that type returns a
            // single product, 11 Tea.
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = q => q.Contains("dbo.MstType where TypeId = 1119") ? types : q.Contains("from dbo.Mst where TypeId IN ( 1119)") ? products : null;
            // The combo box option is a static setting, so it is switched back in finally to keep
            // other tests on the default.
            global::FI_SessionLib.Constants.LoginUserOptions.EnableReportComboBox = true;
            try
            {
                new ReportDesignerHelper().ReportOptionsDesignProcessNew(report, new global::GarbeVik.ReportOptionsPanelUC(), null, 9952, null);
            }
            finally
            {
                global::FI_SessionLib.Constants.LoginUserOptions.EnableReportComboBox = false;
            }

            // With the option on, the ProductId control is a ReportComboBox whose items are the
            // ReportCMD rows read from the product query.
            var list = (IEnumerable<ReportCMD>)((ReportComboBox)report.reportOptionsList.Single(x => x.ColumnName == "ProductId").UIElement).ItemsSource;
            Assert.Equal(new[] { "11 Tea" }, list.Select(x => x.Id + " " + x.Name));
        }

        [Fact]
        public void The_authorisation_pendings_dates_and_the_batches_and_reposting_buttons_are_drawn()
        {
            LandevelUserReportData pendings = new global::GarbeVik.DynamicAddedReports.AuthorizationPendingsReportDesign().ReportDesign(0);
            new ReportDesignerHelper().ReportOptionsDesignProcessNew(pendings, new global::GarbeVik.ReportOptionsPanelUC(), null, 0, null);
            // Building the pendings report's options stores DateTime values for both dates before
            // the user enters anything.
            Assert.IsType<DateTime>(pendings._reportOptData.GetResultOfMember("FromDate"));
            Assert.IsType<DateTime>(pendings._reportOptData.GetResultOfMember("ToDate"));
            // Each pair is a report design and the button captions its panel must show, in order.
            foreach (var (report, buttons) in new[] { (new global::BrasaVio.Masters.FMCG_BatchMstReportDesign().ReportDesign(), new[] { "Find", "Clear" }),
                (new global::GarbeVik.PendingsRepostingDesignUC().ReportDesign(), new[] { "View", "Repost" }) })
            {
                global::GarbeVik.ReportOptionsPanelUC panel = new global::GarbeVik.ReportOptionsPanelUC();
                new ReportDesignerHelper().ReportOptionsDesignProcessNew(report, panel, null, 0, null);
                Assert.Equal(buttons, panel.spOptions.Children.Cast<System.Windows.Controls.StackPanel>().SelectMany(x => x.Children.OfType<ReportButton>()).Select(x => x.Content));
            }
        }

        [Fact]
        public void The_trial_balance_draws_its_branch_list_and_View_reads_the_ticked_branch()
        {
            LandevelUserReportData report = new global::GarbeVik.FITrialBalanceDesign().ReportDesign(13051);
            global::GarbeVik.ReportOptionsPanelUC panel = new global::GarbeVik.ReportOptionsPanelUC();
            new ReportDesignerHelper().ReportOptionsDesignProcessNew(report, panel, null, 13051, null);
            // Ticked as the branch list's OK keeps the ticked rows.
            report.reportOptionsList.Single(x => x.ColumnName == "BranchId").combocheckBoxList = new List<ReportSelectionCMD> { new ReportSelectionCMD(3, "Branch 3") { Selected = true } };

            Assert.Contains(panel.spOptions.Children.Cast<System.Windows.Controls.StackPanel>().SelectMany(x => x.Children.OfType<System.Windows.Controls.TextBox>()), x => x.Name == "BranchId");
            // The ticked branch id 3 is what the value lookup returns as text.
            Assert.Equal("3", new ReportListHelper().GetValueByType("BranchId", report));
        }

        /// <summary>
        /// The finance statement the menu item opens, its design through the options builder.
        /// </summary>
        private static LandevelUserReportData Statement(int menuItemId)
        {
            LandevelUserReportData report = menuItemId == 13061 ? new global::GarbeVik.DynamicAddedReports.ProfitAndLossReportDesign().ReportDesign(menuItemId)
                : menuItemId == 13071 ? new global::GarbeVik.DynamicAddedReports.BalanceSheetReportDesign().ReportDesign()
                : menuItemId == 13062 ? new global::GarbeVik.FIProfitAndLossDesign().ReportDesign()
                : menuItemId == 13065 ? new global::GarbeVik.FITradingAndProfitAndLossDesign().ReportDesign(menuItemId) : new global::GarbeVik.FIBalanceSheetDesign().ReportDesign(menuItemId);
            new ReportDesignerHelper().ReportOptionsDesignProcessNew(report, new global::GarbeVik.ReportOptionsPanelUC(), null, menuItemId, null);
            return report;
        }

        [Theory]
        [InlineData(13062, "FinancialYearId")]
        [InlineData(13065, "FinancialYearId")]
        [InlineData(13072, "FYearId")]
        public void The_statements_build_their_year_and_branch_lists_under_the_names_View_reads(int menuItemId, string yearName)
        {
            // Each statement must store its year under the name given in the InlineData, since
            // that is the name the value is read back under.
            LandevelUserReportData report = Statement(menuItemId);
            // Picked as the year list's OK stores the picked row; ticked as the branch list's OK keeps the ticked rows.
            report._reportOptData.AssignKeyValue(yearName, new ReportCMD { Id = 7 });
            report.reportOptionsList.Single(x => x.ColumnName == "BranchId").combocheckBoxList = new List<ReportSelectionCMD> { new ReportSelectionCMD(3, "Branch 3") { Selected = true } };

            Assert.Equal(7, report._reportOptData.GetCommonMstDataResultOfMember(yearName).Id);
            Assert.Equal("3", new ReportListHelper().GetValueByType("BranchId", report));
        }

        [Theory]
        [InlineData(13061)]
        [InlineData(13071)]
        [InlineData(13062)]
        [InlineData(13065)]
        [InlineData(13072)]
        public void The_statements_hidden_branch_lists_give_View_the_users_branches(int menuItemId)
        {
            LandevelUserReportData report = Statement(menuItemId);
            DataTable branches = new DataTable();
            branches.Columns.Add("MstId", typeof(long));
            branches.Rows.Add(3L);
            branches.Rows.Add(5L);
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.Contains("GetApplicableBranches(") ? branches : null;

            // Branches 3 and 5 from GetApplicableBranches are joined as 3, Environment.NewLine,
            // then ",5", so the expected text depends on the platform's newline.
            Assert.Equal("3" + Environment.NewLine + ",5", new ReportListHelper().GetValueByType("BranchId", report));
        }

        [Fact]
        public void A_date_range_option_comes_first_once_both_dates_are_options()
        {
            LandevelUserReportsHelper helper = new LandevelUserReportsHelper();
            List<LandevelReportColumnsData> options = new List<LandevelReportColumnsData> { new LandevelReportColumnsData { ColumnName = FCols.FromDate.ToString() } };

            // With only FromDate present, no range option is added and the list still holds a
            // single item.
            Assert.Single(helper.AddDateRangeColumn(options));
            options.Add(new LandevelReportColumnsData { ColumnName = FCols.ToDate.ToString() });
            helper.AddDateRangeColumn(options);
            // The second call must not add a second range, or the Single below would throw.
            helper.AddDateRangeColumn(options);

            LandevelReportColumnsData range = options.Single(c => c.ColumnName == FCols.DateRange.ToString());
            // Position -1 places the range ahead of every other option.
            Assert.Equal(-1, range.Position);
            Assert.Equal(FDataTypes.DateRange.ToString(), range.DataType);
        }
    }
}
