/*
 * Holds menu and startup data in public fields with no initializers, so each list and the logo
 * string stay null until assigned.
 */
using System.Collections.Generic;
using FI_SessionLib.Constants;
using FI_SessionLib;

namespace GarbeVik.Helpers
{
    public class SampleLoginData
    {
        public List<LandevelMenuItemData> QuickMenuList;
        public List<FavioriteData> Favioriteslist;
        /// <summary>
        /// Shares the FavioriteData shape with Favioriteslist.
        /// </summary>
        public List<FavioriteData> UserShortcutslist;
        public List<Notify_PendingsConfigData> NofityPendingsConfigList;
        public int UserStartupMenuItemId;
        public string CompanyLogo;
    }
}
