using System.Collections.Generic;
using System.Linq;
using global::FI_SessionLib.Constants;
using global::TellaDex.Helpers;
using Xunit;

namespace Tests.GarbeVik
{
    /// <summary>
    /// The menu rows of the login as the menus use them (MenuListHelper over the session's menu
    /// list): the start-up screen's item and a module's group of transactions, which the
    /// configuration screens offer.
    /// </summary>
    public class MenuListRulesTests : System.IDisposable
    {
        private readonly List<LandevelMenuItemData> saved = LoginUserSession._FusilMenuItemDataList.ToList();

        public MenuListRulesTests()
        {
            LoginUserSession._FusilMenuItemDataList.Clear();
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

            Assert.Equal("Journal Entries", helper.GetLandevelMenuItemData(2016).MenuItemName);
            Assert.Equal(0, helper.GetLandevelMenuItemData(0).MenuItemId);
            Assert.Equal(0, helper.GetLandevelMenuItemData(-5).MenuItemId);
            Assert.Equal(0, helper.GetLandevelMenuItemData(9999).MenuItemId);
        }

        [Fact]
        public void A_module_offers_its_transactions_by_module_and_only_without_those_by_submodule()
        {
            MenuListHelper helper = new MenuListHelper();

            Assert.Equal(new[] { 2016, 2010, 2012 }, helper.GetMenuListBasedOnModuleAndMenuItemTypeId("ERP", 2).Select(x => x.MenuItemId));
            Assert.Equal(new[] { 2010, 2012 }, helper.GetMenuListBasedOnModuleAndMenuItemTypeId("Sales", 2).Select(x => x.MenuItemId));
            Assert.Equal(new[] { 3016 }, helper.GetMenuListBasedOnModuleAndMenuItemTypeId("Accounts", 3).Select(x => x.MenuItemId));
            Assert.Empty(helper.GetMenuListBasedOnModuleAndMenuItemTypeId(string.Empty, 2));
        }
    }
}
