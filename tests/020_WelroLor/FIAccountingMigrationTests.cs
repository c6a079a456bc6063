/*
 * Checks that VoucherScreens keeps, from the user's menu items, only the screens the accounting
 * migration can import into. An item passes only when its module is "FI Finance", its type id is 2
 * and CanImport is 1.
 */
using System.Collections.Generic;
using System.Linq;
using global::FI_SessionLib.Constants;
using global::GalveFen.Migration;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// The accounting migration offers the user's FI Finance voucher screens that may import.
    /// </summary>
    public class FIAccountingMigrationTests
    {
        /// <summary>
        /// Builds a menu item from just the four fields the filter looks at.
        /// </summary>
        private static LandevelMenuItemData Menu(string name, string module, int type, int canImport) =>
            new LandevelMenuItemData { MenuItemName = name, Module = module, MenuItemTypeId = type, CanImport = canImport };

        [Fact]
        public void Only_finance_vouchers_that_may_import_are_offered()
        {
            // Each rejected item fails exactly one condition: Journal Entries has CanImport 0,
            // Trial Balance has type 3, and Sales belongs to another module.
            var menu = new List<LandevelMenuItemData>
            {
                Menu("Party Receipts", "FI Finance", 2, 1), Menu("Journal Entries", "FI Finance", 2, 0),
                Menu("Trial Balance", "FI Finance", 3, 1), Menu("Sales", "CYRAREL", 2, 1)
            };
            // The result is compared as an ordered array of names, so an extra item or a different
            // order also fails the test.
            Assert.Equal(new[] { "Party Receipts" }, FIAccountingMigrationUC.VoucherScreens(menu).Select(x => x.MenuItemName).ToArray());
        }
    }
}
