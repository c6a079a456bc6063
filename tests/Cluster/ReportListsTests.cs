using System;
using System.Linq;
using global::GarbeVik.Helpers;
using global::GarbeVik.TaxReports;
using Xunit;

namespace Tests.Cluster
{
    /// <summary>
    /// Small lookups of the combined project: the tax return screens' month and year lists and the
    /// edition name the release updation shows.
    /// </summary>
    public class ReportListsTests
    {
        [Fact]
        public void Tax_return_periods_are_the_twelve_months_and_the_years_from_2017()
        {
            var helper = new TaxReportsHelper();

            var months = helper.GetMonthsTypeList();
            Assert.Equal(Enumerable.Range(1, 12).Select(m => (long)m), months.Select(m => m.Id));
            Assert.Equal("January", months[0].Name);
            Assert.Equal("December", months[11].Name);

            var years = helper.GetYerasList();
            Assert.Equal(2017L, years.First().Id);
            Assert.Equal(DateTime.Today.Year.ToString(), years.Last().Name);
            Assert.Equal(DateTime.Today.Year - 2017 + 1, years.Count);
        }

        [Fact]
        public void Module_name_is_the_edition_name_or_else_the_id()
        {
            var helper = new VersionHelper();

            Assert.Equal("InfinityERP", helper.GetModuleName(5));
            // The edition ids are 1, 3 and 5: 4 is no edition.
            Assert.Equal("4", helper.GetModuleName(4));
        }
    }
}
