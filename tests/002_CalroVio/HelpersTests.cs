/*
 * Checks two CalroVio helpers. The first is the comparer that decides when two bulk-delete rows
 * count as the same. The second is the lookup between module enum values and their captions, in
 * both directions, including what each direction returns for input it doesn't know.
 */
using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::CalroVio.Helpers;
using Xunit;

namespace Tests.CalroVio
{
    public class HelpersTests
    {
        [Fact]
        public void BulkDeleteListKeepsOneRowPerTransaction()
        {
            // The first two rows match in every field, and the third differs only in MenuItemId,
            // so the comparer has to take MenuItemId into account and not just TransId.
            var rows = new List<BulkDeleteData>
            {
                new BulkDeleteData { TransId = "7", MenuItemId = "6201", VoucherNo = "1" },
                new BulkDeleteData { TransId = "7", MenuItemId = "6201", VoucherNo = "1" },
                new BulkDeleteData { TransId = "7", MenuItemId = "6202", VoucherNo = "1" },
            };
            // Distinct keeps the first row of each equal group in source order, which is why the
            // ids come out as 6201 then 6202.
            var distinct = rows.Distinct(new BulkDeleteDataEqualityComparer()).ToList();
            Assert.Equal(2, distinct.Count);
            Assert.Equal(new[] { "6201", "6202" }, distinct.Select(x => x.MenuItemId));
        }

        [Fact]
        public void ModuleIsFoundByItsCaption()
        {
            var helper = new EnumsDescHelper();
            // The caption lookup has to ignore surrounding spaces and letter case: " fi accounting
            // " still finds FIAccounting.
            Assert.Equal(GALBEVIKModule.FIAccounting, helper.GetFIModuleEnumByDescription(" fi accounting "));
            Assert.Equal("FI Finance", helper.GetFIModuleEnumDescription((int)GALBEVIKModule.FIFinance));
        }

        [Fact]
        public void UnknownModuleCaptionOrCodeGivesNoModule()
        {
            var helper = new EnumsDescHelper();
            // An unknown caption falls back to the enum's default value, and an unknown code such
            // as -5 gives an empty string, with no exception in either case.
            Assert.Equal(default(GALBEVIKModule), helper.GetFIModuleEnumByDescription("no such module"));
            Assert.Equal(string.Empty, helper.GetFIModuleEnumDescription(-5));
        }
    }
}
