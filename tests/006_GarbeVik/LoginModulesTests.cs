/*
 * Runs the login's module and menu path from end to end against static session state. KeptRows
 * sets the licensed module id and the user, empties the session lists, and lets
 * GettingMenusHelper.SetModuleList fill the configured modules. It then feeds rows parsed from the
 * real menu script through MenuListPreparation. Each test compares, module by module, the visible
 * script ids with the ids that were kept. LoginUserSession and LoginUserSessionForDataLib are
 * static, so the fields take a snapshot when the class is built and Dispose restores it. The
 * shared xUnit collection keeps these tests from running in parallel with others in that
 * collection.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::GarbeVik.Helpers;
using global::WelneTor.Helpers;
using Xunit;

namespace Tests.GarbeVik
{
    /// <summary>
    /// The login's module list as GettingMenusHelper.SetModuleList makes it from the user's licensed
    /// module, and the login menu rows that MenuListPreparation keeps for that list.
    /// </summary>
    [Collection("Cluster session")]
    public class LoginModulesTests : System.IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these snapshots are taken before each test
        /// body changes the session.
        /// </summary>
        private readonly List<string> savedModules = LoginUserSession._AppConfigModulesList.ToList();
        private readonly List<LandevelMenuItemData> savedMenu = LoginUserSession._FusilMenuItemDataList.ToList();
        private readonly int moduleId = LoginUserSession._moduleId;
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            // The lists are emptied and refilled in place rather than reassigned, so the static
            // list objects stay the same instances.
            LoginUserSession._AppConfigModulesList.Clear();
            LoginUserSession._AppConfigModulesList.AddRange(savedModules);
            LoginUserSession._FusilMenuItemDataList.Clear();
            LoginUserSession._FusilMenuItemDataList.AddRange(savedMenu);
            LoginUserSession._moduleId = moduleId;
            LoginUserSessionForDataLib._userId = userId;
        }

        /// <summary>
        /// The login menu rows as the menu script inserts them in its FI Accounting, FI Finance, CYRAREL
        /// and Auto Showroom menus, with every right.
        /// </summary>
        private static DataTable ScriptRows()
        {
            var rows = new DataTable();
            foreach (string column in new[] { "MenuItemId", "MenuItemName", "MenuItemCaption", "MenuItemTypeId", "MenuItemParentId", "Module", "SubModule",
                "MenuItemHide", "CanSave", "CanView", "CanEdit", "CanPrintDesign", "CanPrint", "CanReprint", "CanConfiguration", "CanDelete",
                "CanCancel", "LockDays", "CanExport", "CanEmail", "CanEditAuth", "CanDeleteAuth", "Import", "EditDays" })
            {
                // The name and caption columns, Module and SubModule are strings, and every other
                // column is int. For example, "MenuItemName" starts with "MenuItemN" and
                // "SubModule" ends with "Module", while "MenuItemId" and "MenuItemHide" become
                // int.
                rows.Columns.Add(column, column.StartsWith("MenuItemN") || column.StartsWith("MenuItemC") || column.EndsWith("Module") ? typeof(string) : typeof(int));
            }
            // The texts of the four menus are joined and scanned as one string, so a row from any
            // of them becomes one table row.
            var script = new MenuScript();
            // A row: (MenuItemId, MenuItemName, MenuItemTypeId, MenuItemParentId, Module, SubModule, MenuItemCaption, MenuItemOrder, MenuItemHide, FVersion).
            foreach (Match row in Regex.Matches(script.GetFIAccountingMenu() + script.GetFIFinanceMenu() + script.GetCYRARELMenu() + script.GetAutoShowroomMenu(),
                @"\(\s*(\d+)\s*,\s*'([^']*)'\s*,\s*(\d+)\s*,\s*(\d+)\s*,\s*'([^']*)'\s*,\s*'([^']*)'\s*,\s*'[^']*'\s*,\s*'?\d+'?\s*,\s*'?(\d+)'?"))
            {
                // The values follow the table's column order. The pattern matches the script's
                // caption and order but does not capture them, so MenuItemCaption is left empty
                // and group 7 is MenuItemHide; quotes around the order and hide values are
                // optional. The rights are 1, except LockDays, CanEditAuth, CanDeleteAuth, Import
                // and EditDays, which are 0.
                rows.Rows.Add(int.Parse(row.Groups[1].Value), row.Groups[2].Value, string.Empty, int.Parse(row.Groups[3].Value), int.Parse(row.Groups[4].Value),
                    row.Groups[5].Value, row.Groups[6].Value, int.Parse(row.Groups[7].Value), 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1, 0, 0, 0, 0);
            }
            return rows;
        }

        /// <summary>
        /// Built once, when the class is first used, and shared by every test.
        /// </summary>
        private static readonly DataTable Rows = ScriptRows();

        /// <summary>The ids of the module's script rows that the menu shows (MenuItemHide 0), in id order.</summary>
        private static IEnumerable<int> ScriptShown(string module)
        {
            // The (int) cast holds because MenuItemId was created as an int column. Sorting by id
            // lets the result be compared with KeptShown's sequence item by item.
            return Rows.Select("MenuItemHide = 0 and Module = '" + module + "'").Select(x => (int)x["MenuItemId"]).OrderBy(x => x);
        }

        /// <summary>The login menu rows that the menu list keeps for the user's licensed module.</summary>
        private static List<LandevelMenuItemData> KeptRows(int licensedModule)
        {
            // Order matters. The module id and user have to be set, and both lists emptied, before
            // SetModuleList builds the module list. That list then has to be in place before the
            // rows are prepared, because the preparation keeps only the rows of listed modules.
            LoginUserSession._moduleId = licensedModule;
            LoginUserSessionForDataLib._userId = 7;
            LoginUserSession._AppConfigModulesList.Clear();
            LoginUserSession._FusilMenuItemDataList.Clear();
            new GettingMenusHelper().SetModuleList();
            // The output list starts empty, so every item in it after the call came from Rows.
            var preparation = new MenuListPreparation { landevelMenuItemList = new List<LandevelMenuItem>() };
            preparation.PrepareLandevelMenuItemListByLoginMenuXElement(Rows, false);
            return preparation.landevelMenuItemList.Select(x => x._Data).ToList();
        }

        private static IEnumerable<int> KeptShown(List<LandevelMenuItemData> kept, string module)
        {
            // Unlike ScriptShown, this does not filter on MenuItemHide. Equal sequences therefore
            // also show that the preparation dropped the hidden rows.
            return kept.Where(x => x.Module == module).Select(x => x.MenuItemId).OrderBy(x => x);
        }

        [Fact]
        public void An_FI_Accounting_licence_brings_FI_Finance_and_the_menu_keeps_both_modules_rows()
        {
            List<LandevelMenuItemData> kept = KeptRows((int)GALBEVIKModule.FIAccounting);

            // The FIAccounting licence code brings FI Finance as well, and General comes first.
            Assert.Equal(new[] { "General", "FI Accounting", "FI Finance" }, LoginUserSession._AppConfigModulesList);
            Assert.Equal(ScriptShown("FI Accounting"), KeptShown(kept, "FI Accounting"));
            Assert.Equal(ScriptShown("FI Finance"), KeptShown(kept, "FI Finance"));
            Assert.DoesNotContain(kept, x => x.Module == "CYRAREL" || x.Module == "Auto Showroom");
        }

        [Fact]
        public void A_CYRAREL_and_FI_Finance_licence_keeps_those_modules_rows_and_not_FI_Accountings()
        {
            List<LandevelMenuItemData> kept = KeptRows((int)GALBEVIKModule.FENLATROFinance);

            Assert.Equal(new[] { "General", "CYRAREL", "FI Finance" }, LoginUserSession._AppConfigModulesList);
            Assert.Equal(ScriptShown("CYRAREL"), KeptShown(kept, "CYRAREL"));
            Assert.Equal(ScriptShown("FI Finance"), KeptShown(kept, "FI Finance"));
            Assert.DoesNotContain(kept, x => x.Module == "FI Accounting" || x.Module == "Auto Showroom");
        }

        [Fact]
        public void An_Auto_Showroom_and_FI_Accounting_licence_brings_Auto_and_FI_Finance_too()
        {
            List<LandevelMenuItemData> kept = KeptRows((int)GALBEVIKModule.AutoShowroomAccounting);

            // Auto comes in along with Auto Showroom. Only the rows of Auto Showroom and FI
            // Finance are compared here.
            Assert.Equal(new[] { "General", "Auto", "Auto Showroom", "FI Accounting", "FI Finance" }, LoginUserSession._AppConfigModulesList);
            Assert.Equal(ScriptShown("Auto Showroom"), KeptShown(kept, "Auto Showroom"));
            Assert.Equal(ScriptShown("FI Finance"), KeptShown(kept, "FI Finance"));
        }

        [Fact]
        public void A_module_code_without_a_caption_licenses_no_module_and_the_menu_keeps_Generals_rows_only()
        {
            List<LandevelMenuItemData> kept = KeptRows((int)GALBEVIKModule.Acc);

            // Acc has no caption, so only General is listed, and every kept row must belong to
            // General.
            Assert.Equal(new[] { "General" }, LoginUserSession._AppConfigModulesList);
            Assert.Equal(ScriptShown("General"), KeptShown(kept, "General"));
            Assert.All(kept, x => Assert.Equal("General", x.Module));
        }
    }
}
