using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BranoVo.Helpers;
using Xunit;

namespace Tests.BranoVo
{
    /// <summary>
    /// The help dialog (Ctrl+F1) lists the shortcut keys of a screen: the screen-wise keys of some
    /// transaction screens come from TransWiseShortcutKeys by menu item id.
    /// </summary>
    public class TransWiseShortcutKeysTests
    {
        [Fact]
        public void Menu2131_ListsItsFourteenScreenKeys()
        {
            Dictionary<string, string> keys = new TransWiseShortcutKeys().ScreenWiseShortcutKeysList(2131);

            Assert.Equal(14, keys.Count);
            Assert.Equal("ALT + P", keys["Party Selection"]);
            Assert.Equal("ALT + F3", keys["CS"]);
            Assert.Equal("Ctrl + M", keys["MOBILE NO"]);
        }

        [Fact]
        public void Menus2041And2090_ListRowCopyAndPaste()
        {
            TransWiseShortcutKeys shortcuts = new TransWiseShortcutKeys();

            foreach (int menuItemId in new[] { 2041, 2090 })
            {
                Dictionary<string, string> keys = shortcuts.ScreenWiseShortcutKeysList(menuItemId);
                Assert.Equal(new[] { "Ctrl + C", "Ctrl + V" }, keys.Values.ToArray());
            }
        }

        [Fact]
        public void OtherMenu_HasNoScreenWiseList()
        {
            Assert.Null(new TransWiseShortcutKeys().ScreenWiseShortcutKeysList(2002));
        }
    }

    /// <summary>
    /// ShortCutsKeysHelper sizes each shortcut box of the help dialog by its entries, four to a
    /// 25-pixel row plus padding, and gives the Description box what is left of 390. The sizing
    /// is private and the dialog is WPF, so the rule is reached by reflection on the helper's own
    /// lists.
    /// </summary>
    public class ShortCutsKeysHelperTests
    {
        private static int BoxHeight(ShortCutsKeysHelper helper, Dictionary<string, string> interfaceList, Dictionary<string, string> commonList, Dictionary<string, string> screenWiseList)
        {
            MethodInfo method = typeof(ShortCutsKeysHelper).GetMethod("PrepareGroupBoxHeight", BindingFlags.NonPublic | BindingFlags.Instance);
            return (int)method.Invoke(helper, new object[] { interfaceList, commonList, screenWiseList });
        }

        private static Dictionary<string, string> List(ShortCutsKeysHelper helper, string fieldName)
        {
            FieldInfo field = typeof(ShortCutsKeysHelper).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
            return (Dictionary<string, string>)field.GetValue(helper);
        }

        private static Dictionary<string, string> Entries(int count)
        {
            return Enumerable.Range(1, count).ToDictionary(i => "Key" + i, i => "Ctrl + " + i);
        }

        [Fact]
        public void TransactionHelp_ScreenAndCommonKeysFillFourRows()
        {
            ShortCutsKeysHelper helper = new ShortCutsKeysHelper();

            // 12 transaction keys and 3 common keys: a partial fourth row still counts.
            int height = BoxHeight(helper, List(helper, "TranscationInterfaceShortCuts"), List(helper, "CommonInterfaceShortCuts"), null);

            Assert.Equal(4 * 25 + 45, height);
        }

        [Theory]
        [InlineData(12, 3 * 25 + 40)]
        [InlineData(13, 4 * 25 + 45)]
        [InlineData(16, 4 * 25 + 45)]
        [InlineData(17, 5 * 25 + 50)]
        [InlineData(20, 5 * 25 + 50)]
        [InlineData(21, 6 * 25 + 60)]
        public void BoxHeight_PaddingGrowsWithTheEntryCount(int entries, int expected)
        {
            Assert.Equal(expected, BoxHeight(new ShortCutsKeysHelper(), null, null, Entries(entries)));
        }
    }
}
