/*
 * Field-only data holders: one records a menu item's name, id and shortcut key, the other just a
 * menu item id.
 */
using FI_SessionLib;
using FI_SessionLib.Constants;

namespace GarbeVik.Helpers
{
    public class FavioriteData
    {
        public string MenuItemName;
        public int MenuItemId;
        public string ShortcutKey;
    }
    public class Notify_PendingsConfigData
    {
        public int MenuItemId;
    }
}
