/*
 * Pins down the menu rules over the static login session. The constructor replaces the session's
 * menu list with six hand-made items, and Dispose restores both snapshotted lists, so each test
 * starts from the same data and leaves the session as it found it. The MenuListHelper tests read
 * that list. The preparation tests build a login-shaped DataTable with LoginTable and LoginRow and
 * set the configured modules. They then check both the preparation's own list and the transactions
 * the preparation puts into the session's menu list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using global::FI_SessionLib.Constants;
using global::GarbeVik.Helpers;
using global::TellaDex.Helpers;
using Xunit;

namespace Tests.GarbeVik
{
    /// <summary>
    /// The menu rows of the login as the menus use them: how MenuListPreparation turns the login
    /// procedure's rows into the menu list and its module groups, then (MenuListHelper over the
    /// session's menu list) the start-up screen's item and a module's group of transactions, which
    /// the configuration screens offer.
    /// </summary>
    public class MenuListRulesTests : System.IDisposable
    {
        /// <summary>
        /// The snapshots are taken in field initializers, which run before the constructor below
        /// overwrites the menu list.
        /// </summary>
        private readonly List<LandevelMenuItemData> saved = LoginUserSession._FusilMenuItemDataList.ToList();
        private readonly List<string> savedModules = LoginUserSession._AppConfigModulesList.ToList();

        public MenuListRulesTests()
        {
            LoginUserSession._FusilMenuItemDataList.Clear();
            // Id 2016 appears twice, first under ERP and then as a POS copy, so the first-match
            // rule of the start-up lookup can be seen. The MenuItemOrder values do not follow list
            // order, and the module lookup still returns ERP's items in list order.
            LoginUserSession._FusilMenuItemDataList.AddRange(new[]
            {
                Item(2001, "Sales", 0, 0, "ERP", "ERP", 0),
                Item(2016, "Journal Entries", 2001, 2, "ERP", "Accounts", 3),
                Item(2010, "Sales Invoices", 2001, 2, "ERP", "Sales", 1),
                Item(2012, "Sales Returns", 2001, 2, "ERP", "Sales", 2),
                Item(3016, "Journal Report", 2001, 3, "ERP", "Accounts", 4),
                Item(2016, "Journal Entries (copy)", 0, 2, "POS", "POS", 0),
            });
        }

        public void Dispose()
        {
            LoginUserSession._FusilMenuItemDataList.Clear();
            LoginUserSession._FusilMenuItemDataList.AddRange(saved);
            LoginUserSession._AppConfigModulesList.Clear();
            LoginUserSession._AppConfigModulesList.AddRange(savedModules);
        }

        private static LandevelMenuItemData Item(int id, string name, int parentId, int typeId, string module, string subModule, int order)
        {
            return new LandevelMenuItemData
            {
                MenuItemId = id, MenuItemName = name, MenuItemParentId = parentId, MenuItemTypeId = typeId,
                Module = module, SubModule = subModule, MenuItemOrder = order
            };
        }

        [Fact]
        public void Start_up_screen_is_the_first_item_of_its_id_and_an_unset_or_unknown_id_gives_an_empty_item()
        {
            MenuListHelper helper = new MenuListHelper();

            // Two items have id 2016, and the ERP item listed first is the one returned.
            Assert.Equal("Journal Entries", helper.GetLandevelMenuItemData(2016).MenuItemName);
            // Zero, negative and missing ids all give an empty item whose MenuItemId is 0, not
            // null.
            Assert.Equal(0, helper.GetLandevelMenuItemData(0).MenuItemId);
            Assert.Equal(0, helper.GetLandevelMenuItemData(-5).MenuItemId);
            Assert.Equal(0, helper.GetLandevelMenuItemData(9999).MenuItemId);
        }

        [Fact]
        public void A_module_offers_its_transactions_by_module_and_only_without_those_by_submodule()
        {
            MenuListHelper helper = new MenuListHelper();

            // For module "ERP" with type 2, the result is the three ERP transactions in list
            // order. Item 3016 is type 3, and the 2016 copy belongs to POS, so both are left out.
            Assert.Equal(new[] { 2016, 2010, 2012 }, helper.GetMenuListBasedOnModuleAndMenuItemTypeId("ERP", 2).Select(x => x.MenuItemId));
            // No item has Module "Sales", so the match falls to SubModule and gives 2010 and 2012
            // only.
            Assert.Equal(new[] { 2010, 2012 }, helper.GetMenuListBasedOnModuleAndMenuItemTypeId("Sales", 2).Select(x => x.MenuItemId));
            // Item 2016 is also in submodule Accounts, but it is type 2, so type 3 leaves only
            // 3016.
            Assert.Equal(new[] { 3016 }, helper.GetMenuListBasedOnModuleAndMenuItemTypeId("Accounts", 3).Select(x => x.MenuItemId));
            // An empty module name matches nothing and gives an empty list.
            Assert.Empty(helper.GetMenuListBasedOnModuleAndMenuItemTypeId(string.Empty, 2));
        }

        /// <summary>A menu row of the login (GettingMenusHelper.PrepareMenus), with the rights columns it returns.</summary>
        private static void LoginRow(DataTable rows, int id, string name, int typeId, int parentId, string module, string subModule, int hide = 0)
        {
            // The values follow the 25 columns of LoginTable. The caption is empty and
            // MenuItemOrder is 0. The nine rights from CanSave to CanCancel are 1, LockDays is 0,
            // and CanExport and CanEmail are 1. CanEditAuth and CanDeleteAuth are DBNull, and
            // Import and EditDays are 0. Hide defaults to 0, which means shown.
            rows.Rows.Add(id, name, string.Empty, typeId, parentId, module, subModule, hide, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1, System.DBNull.Value, System.DBNull.Value, 0, 0);
        }

        private static DataTable LoginTable()
        {
            var rows = new DataTable();
            foreach (string column in new[] { "MenuItemId", "MenuItemName", "MenuItemCaption", "MenuItemTypeId", "MenuItemParentId", "Module", "SubModule",
                "MenuItemHide", "MenuItemOrder", "CanSave", "CanView", "CanEdit", "CanPrintDesign", "CanPrint", "CanReprint", "CanConfiguration", "CanDelete",
                "CanCancel", "LockDays", "CanExport", "CanEmail", "CanEditAuth", "CanDeleteAuth", "Import", "EditDays" })
            {
                // Same typing rule as ScriptRows in the login tests, plus a MenuItemOrder column,
                // which becomes int.
                rows.Columns.Add(column, column.StartsWith("MenuItemN") || column.StartsWith("MenuItemC") || column.EndsWith("Module") ? typeof(string) : typeof(int));
            }
            return rows;
        }

        [Fact]
        public void The_login_rows_of_the_configured_modules_become_the_menu_list_module_groups_first_and_a_submodule_brings_its_module()
        {
            DataTable rows = LoginTable();
            LoginRow(rows, 2010, "SalesInvoices", 2, 20, "ERP", "Sales");
            LoginRow(rows, 2011, "SalesOrders", 2, 20, "ERP", "Sales", hide: 1);
            LoginRow(rows, 1, "ERP", 0, 0, "ERP", "ERP");
            LoginRow(rows, 20, "Sales", 0, 1, "ERP", "Sales");
            LoginRow(rows, 2, "POS", 0, 0, "POS", "POS");
            LoginRow(rows, 30, "Billing", 0, 2, "POS", "Billing");
            LoginRow(rows, 3010, "POSBills", 2, 30, "POS", "Billing");
            LoginRow(rows, 4, "Payroll", 0, 0, "Payroll", "Payroll");
            LoginRow(rows, 4010, "Salaries", 2, 4, "Payroll", "Payroll");
            LoginUserSession._AppConfigModulesList.Clear();
            // "ERP " has a trailing space and "billing" is lower case, and the match has to ignore
            // both. "billing" names a SubModule, not a Module.
            LoginUserSession._AppConfigModulesList.AddRange(new[] { "ERP ", "billing" });
            LoginUserSession._FusilMenuItemDataList.Clear();
            var preparation = new MenuListPreparation { landevelMenuItemList = new List<LandevelMenuItem>() };

            preparation.PrepareLandevelMenuItemListByLoginMenuXElement(rows, false);

            // Group rows (type 0) come first in their input order, followed by the transactions.
            // POS (id 2) is kept only because its SubModule, Billing, is configured. The hidden
            // 2011 is dropped, and nothing from Payroll remains.
            Assert.Equal(new[] { 1, 20, 2, 30, 2010, 3010 }, preparation.landevelMenuItemList.Select(x => x._Data.MenuItemId));
            // The session list gets the transactions of the configured modules, including the
            // hidden 2011, and it holds no group rows.
            Assert.Equal(new[] { 2010, 2011, 3010 }, LoginUserSession._FusilMenuItemDataList.Select(x => x.MenuItemId));
        }

        [Fact]
        public void A_login_row_whose_MenuItemHide_is_null_stays_in_the_menu()
        {
            DataTable rows = LoginTable();
            LoginRow(rows, 1, "ERP", 0, 0, "ERP", "ERP");
            LoginRow(rows, 2010, "SalesInvoices", 2, 1, "ERP", "ERP");
            // Row 1 is 2010. A DBNull in MenuItemHide has to count as not hidden.
            rows.Rows[1]["MenuItemHide"] = System.DBNull.Value;
            LoginUserSession._AppConfigModulesList.Clear();
            LoginUserSession._AppConfigModulesList.Add("ERP");
            var preparation = new MenuListPreparation { landevelMenuItemList = new List<LandevelMenuItem>() };

            preparation.PrepareLandevelMenuItemListByLoginMenuXElement(rows, false);

            Assert.Equal(new[] { 1, 2010 }, preparation.landevelMenuItemList.Select(x => x._Data.MenuItemId));
        }
    }
}
