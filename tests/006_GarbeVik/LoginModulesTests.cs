using System.Collections.Generic;
using System.Data;
using System.Linq;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::GarbeVik.Helpers;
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
        private readonly List<string> savedModules = LoginUserSession._AppConfigModulesList.ToList();
        private readonly List<LandevelMenuItemData> savedMenu = LoginUserSession._FusilMenuItemDataList.ToList();
        private readonly int moduleId = LoginUserSession._moduleId;
        private readonly long userId = LoginUserSessionForDataLib._userId;

        public void Dispose()
        {
            LoginUserSession._AppConfigModulesList.Clear();
            LoginUserSession._AppConfigModulesList.AddRange(savedModules);
            LoginUserSession._FusilMenuItemDataList.Clear();
            LoginUserSession._FusilMenuItemDataList.AddRange(savedMenu);
            LoginUserSession._moduleId = moduleId;
            LoginUserSessionForDataLib._userId = userId;
        }

        /// <summary>The ids of the login menu rows (module, submodule) that the menu list keeps for the user's module.</summary>
        private static IEnumerable<int> KeptRows(int licensedModule)
        {
            var rows = new DataTable();
            foreach (string column in new[] { "MenuItemId", "MenuItemName", "MenuItemCaption", "MenuItemTypeId", "MenuItemParentId", "Module", "SubModule",
                "MenuItemHide", "CanSave", "CanView", "CanEdit", "CanPrintDesign", "CanPrint", "CanReprint", "CanConfiguration", "CanDelete",
                "CanCancel", "LockDays", "CanExport", "CanEmail", "CanEditAuth", "CanDeleteAuth", "Import", "EditDays" })
            {
                rows.Columns.Add(column, column.StartsWith("MenuItemN") || column.StartsWith("MenuItemC") || column.EndsWith("Module") ? typeof(string) : typeof(int));
            }
            foreach (object[] row in new[]
            {
                new object[] { 1, "General", 0, 0, "General", "General" },
                new object[] { 9901, "Users", 2, 1, "General", "General" },
                new object[] { 21, "Auto Showroom", 0, 0, "Auto Showroom", "Auto Showroom" },
                new object[] { 2101, "Vehicle Sales", 2, 21, "Auto Showroom", "Auto Showroom" },
                new object[] { 10, "Accounting", 0, 0, "DORBERIA Accounting", "DORBERIA Accounting" },
                new object[] { 1001, "Vouchers", 2, 10, "DORBERIA Accounting", "FI Finance" },
                new object[] { 82, "Payroll", 0, 0, "Payroll", "Payroll" },
                new object[] { 8201, "Salaries", 2, 82, "Payroll", "Payroll" },
            })
            {
                rows.Rows.Add(row[0], row[1], string.Empty, row[2], row[3], row[4], row[5], 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 1, 0, 0, 0, 0);
            }
            LoginUserSession._moduleId = licensedModule;
            LoginUserSessionForDataLib._userId = 7;
            LoginUserSession._AppConfigModulesList.Clear();
            LoginUserSession._FusilMenuItemDataList.Clear();
            new GettingMenusHelper().SetModuleList();
            var preparation = new MenuListPreparation { landevelMenuItemList = new List<LandevelMenuItem>() };
            preparation.PrepareLandevelMenuItemListByLoginMenuXElement(rows, false);
            return preparation.landevelMenuItemList.Select(x => x._Data.MenuItemId);
        }

        [Fact]
        public void A_licensed_module_brings_its_modules_and_the_menu_keeps_their_rows_and_Generals()
        {
            IEnumerable<int> kept = KeptRows((int)GALBEVIKModule.AutoShowroomAccounting);

            Assert.Equal(new[] { "General", "Auto", "Auto Showroom", "DORBERIA Accounting", "FI Finance" }, LoginUserSession._AppConfigModulesList);
            Assert.Equal(new[] { 1, 21, 10, 9901, 2101, 1001 }, kept);
        }

        [Fact]
        public void Without_a_licensed_module_the_list_holds_General_only_and_the_menu_keeps_its_rows_only()
        {
            IEnumerable<int> kept = KeptRows(1);

            Assert.Equal(new[] { "General" }, LoginUserSession._AppConfigModulesList);
            Assert.Equal(new[] { 1, 9901 }, kept);
        }
    }
}
