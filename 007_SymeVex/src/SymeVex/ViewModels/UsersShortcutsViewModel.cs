/*
 * Backs a screen for assigning shortcut keys to menu items. The public fields hold a header
 * record, an observable collection of shortcut rows already set, and a user list.
 * GetShortcutKeyList and GetMenuList both read that collection to leave out keys and menu items
 * already used, so it must be filled before either is called. Menu items come from the session's
 * menu list filtered by type, and users come from a helper.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SymeVex.ViewModels
{
    public class UsersShortcutsViewModel
    {
        public UsersShortcutsData _headerData;
        public ObservableCollection<UsersShortcutsData> _bodyDataSource;
        public List<CommonMstData> UsersList;

        /// <summary>
        /// All three fields start as empty objects, so the filters below see a count of zero rather
        /// than null.
        /// </summary>
        public UsersShortcutsViewModel()
        {
            _headerData = new UsersShortcutsData();
            _bodyDataSource = new ObservableCollection<UsersShortcutsData>();
            UsersList = new List<CommonMstData>();
        }

        public List<string> GetShortcutKeyList()
        {
            var shortcutKeyList = new List<string>();          
            // Eleven candidates: Alt+F1 through Alt+F12, without Alt+F4.
            shortcutKeyList.Add("Alt+F1");
            shortcutKeyList.Add("Alt+F2");
            shortcutKeyList.Add("Alt+F3");
            shortcutKeyList.Add("Alt+F5");
            shortcutKeyList.Add("Alt+F6");
            shortcutKeyList.Add("Alt+F7");
            shortcutKeyList.Add("Alt+F8");
            shortcutKeyList.Add("Alt+F9");
            shortcutKeyList.Add("Alt+F10");
            shortcutKeyList.Add("Alt+F11");
            shortcutKeyList.Add("Alt+F12");

            if (_bodyDataSource.Count > 0)
            {
                foreach (UsersShortcutsData data in _bodyDataSource)
                {
                    // List.Remove drops the first matching string and does nothing for a key not
                    // in the list, so rows with other or empty keys change nothing. For example,
                    // rows using Alt+F2 and Alt+F9 leave nine keys.
                    shortcutKeyList.Remove(data.ShortcutKey);
                }
            }
            return shortcutKeyList;
        }

        public List<string> FutureGetShortcutKeyList()
        {
            // A fixed list of 47 entries written with spaces, as in "Ctrl + A", unlike the Alt+F1
            // form above. It is not filtered against the assigned rows.
            return new List<string>
            {
                "F3",
                "F5",
                "F6",
                "F7",
                "F8",
                "F9",
                "F11",
                "F12",
                "Ctrl + A",
                "Ctrl + B",
                "Ctrl + E",
                "Ctrl + F",
                "Ctrl + H",
                "Ctrl + I",
                "Ctrl + J",
                "Ctrl + K",
                "Ctrl + M",
                "Ctrl + N",
                "Ctrl + Q",
                "Ctrl + T",
                "Ctrl + U",
                "Ctrl + V",
                "Ctrl + W",

                "Alt + A",
                "Alt + B",
                "Alt + E",
                "Alt + F",
                "Alt + H",
                "Alt + I",
                "Alt + J",
                "Alt + K",
                "Alt + M",
                "Alt + N",
                "Alt + Q",
                "Alt + T",
                "Alt + U",
                "Alt + V",
                "Alt + W",

                "Ctrl + 1",
                "Ctrl + 2",
                "Ctrl + 3",
                "Ctrl + 4",
                "Ctrl + 5",
                "Ctrl + 6",
                "Ctrl + 7",
                "Ctrl + 8",
                "Ctrl + 9"
            };
        }

        public List<LandevelMenuItemData> GetMenuList(string typeId)
        {
            // Convert.ToInt32 throws FormatException for a non-numeric typeId and turns null into
            // 0.
            var menuItemDataList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals(Convert.ToInt32(typeId))).ToList();
            if (_bodyDataSource.Count>0)
            {
                foreach (UsersShortcutsData data in _bodyDataSource)
                {
                    // Finds the session entry whose MenuItemId matches the row; indexing with [0]
                    // throws ArgumentOutOfRangeException when none matches. A match of another
                    // type is absent from the filtered list, so Remove leaves it unchanged.
                    var selectedItem = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(data.MenuItemData.MenuItemId)).ToList()[0];
                    menuItemDataList.Remove(selectedItem);
                }
            }
            return menuItemDataList;
        }

        public List<CommonMstData> GetUserList()
        {
            // A new helper is created on each call, and its user list is returned as is.
            var mstListHelper = new GetMstListHelper();
            return mstListHelper.GetUserList();
        }
    }    
}
