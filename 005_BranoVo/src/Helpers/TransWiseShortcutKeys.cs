/*
 * Maps a menu item id to the extra shortcut table of that transaction screen, or to null for
 * screens that have none. ShortCutsKeysHelper adds a separate box only when the result is not
 * null.
 */
using System.Collections.Generic;

namespace BranoVo.Helpers
{
    public class TransWiseShortcutKeys
    {
        Dictionary<string, string> shortCuts2131 = new Dictionary<string, string>() { { "Party Selection", "ALT + P" }, { "Narraton1 ", "ALT + N" }, { "CV", "ALT + C" }, { "CB", "ALT + V" },
        { "BYCARD", "ALT + B" }, { "EXCHANGE", "ALT + E" }, { "CS", "ALT + F3" }, { "LCI", "ALT + I" }, { "LR", "Ctrl + R" }, { "GV", "ALT + G" }, { "BH", "Ctrl + H" }, { "LCARDNo", "ALT + L" }, { "MOBILE NO", "Ctrl + M" }, { "CASH ", "ALT + D" }};

        Dictionary<string, string> shortCuts2041 = new Dictionary<string, string>() { { "Copy Row", "Ctrl + C" }, { "Paste Row ", "Ctrl + V" } };

        Dictionary<string, string> shortCuts2090 = new Dictionary<string, string>() { { "Copy Row", "Ctrl + C" }, { "Paste Row ", "Ctrl + V" } };

        /// <summary>
        /// Returns this instance's own dictionary, not a copy, so a caller's changes would show in
        /// later lookups on the same instance. Opening stock and purchase vouchers have identical
        /// entries.
        /// </summary>
        public Dictionary<string, string> ScreenWiseShortcutKeysList(int menuItemId)
        {
            switch (menuItemId)
            {
                case (int)Enums.MenuItemId.OpeningStock: return shortCuts2041;
                case (int)Enums.MenuItemId.PurchaseVouchers: return shortCuts2090;
                case (int)Enums.MenuItemId.AccountingPOS: return shortCuts2131;
                default: return null;
            }
        }
    }
}
