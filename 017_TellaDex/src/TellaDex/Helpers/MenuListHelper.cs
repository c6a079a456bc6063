/*
 * Builds menu data and WPF menu visuals from the menu lists cached in LoginUserSession and from
 * direct queries on the Menu tables. Most lookups filter the session's static lists, so those
 * lists must be filled before any call, and some methods here do not null-check them. A sibling
 * context menu is built in three steps: GetMenuListContextMenu finds the siblings through
 * GetMenuListByParentId, which uses GetLandevelMenuDataNew and GetFMDataListByParentID. Each entry
 * then gets an icon from CreateOverlayIcon, which tries a file in the MenuIcons folder, then an
 * embedded resource picked by id, then a cycling report image. Clicking an entry raises Click
 * again on the matching main-window item, so that item's own handlers open the screen.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Image = System.Windows.Controls.Image;
using MenuItem = System.Windows.Controls.MenuItem;
using Point = System.Windows.Point;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Declares no fields, so a default instance works like any other and all shared state lives in
    /// LoginUserSession. Handlers attached from here are instance methods, so each delegate boxes a
    /// copy of the struct, which is harmless while it has no fields.
    /// </summary>
    public struct MenuListHelper
    {
        /// <summary>
        /// Returns the cached items whose MenuItemParentId equals the parsed id, sorted ascending
        /// by MenuItemOrder. The string is converted inside the filter, so text that
        /// Convert.ToInt32 cannot parse throws FormatException once a list item is tested. A null
        /// or empty session list gives an empty list, never null. Example: "12" returns every item
        /// whose parent is 12, lowest MenuItemOrder first.
        /// </summary>
        public List<LandevelMenuItemData> GetLandevelMenuItemDataListByGivenParentId(string menuItemParentId)
        {
            if (LoginUserSession._LandevelMenuItemDataList != null && LoginUserSession._LandevelMenuItemDataList.Count > 0)
            {
                return LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemParentId.Equals(Convert.ToInt32(menuItemParentId))).OrderBy(x => x.MenuItemOrder).ToList();
            }
            return new List<LandevelMenuItemData>();
        }

        /// <summary>
        /// Gives a new, empty LandevelMenuItemData when the id is zero or negative or no cached
        /// item has it, never null, so callers must test its fields rather than compare with null.
        /// When several items share the id, the first in list order wins. The session list is not
        /// null-checked here.
        /// </summary>
        public LandevelMenuItemData GetLandevelMenuItemData(int menuItemId)
        {
            if (menuItemId > 0)
            {
                List<LandevelMenuItemData> list = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();

                if (list.Count > 0)
                {
                    return list[0];
                }
            }
            return new LandevelMenuItemData();
        }

        /// <summary>
        /// Returns a list of zero or one item, built by PrepareOtherMenuList. menu_Click is
        /// attached to each of those new items only, and the caller's items keep their own
        /// handlers.
        /// </summary>
        public List<LandevelMenuItem> GetOtherMenuList(List<LandevelMenuItem> landevelMenuList)
        {
            List<LandevelMenuItem> otherMenuList = PrepareOtherMenuList(landevelMenuList);

            foreach (LandevelMenuItem mi in otherMenuList)
                mi.Click += menu_Click;

            return otherMenuList;
        }

        /// <summary>
        /// Acts only on the item whose data id equals the Company type id and that has a Tag. A Tag
        /// that Convert.ToInt64 cannot convert throws inside the handler.
        /// </summary>
        private void menu_Click(object sender, RoutedEventArgs e)
        {
            LandevelMenuItem mi = sender as LandevelMenuItem;
            if (mi != null && mi._Data.MenuItemId == Convert.ToInt32(Enums.MstTypeId.Company))
            {
                if (mi.Tag != null)
                {
                    Convert.ToInt64(mi.Tag);
                }
            }
        }

        /// <summary>
        /// Takes the first input item whose id equals the Company type id and wraps the same _Data
        /// object in a fresh LandevelMenuItem. A new element is needed because a WPF element can
        /// have only one parent, so the caller's item could not also be placed in a second menu.
        /// Both items then share one data object, so a change to it shows through both.
        /// </summary>
        private List<LandevelMenuItem> PrepareOtherMenuList(List<LandevelMenuItem> landevelMenuList)
        {
            var list = new List<LandevelMenuItem>();

            var comfirmationsFM = landevelMenuList.Where(x => x._Data.MenuItemId.Equals(Convert.ToInt32(Enums.MstTypeId.Company))).ToList();
            // ToList never gives null, so the count decides: no Company item yields an empty list.
            if (comfirmationsFM != null && comfirmationsFM.Count > 0)
            {
                LandevelMenuItem IM = new LandevelMenuItem();
                IM._Data = comfirmationsFM[0]._Data;

                list.Add(IM);
            }

            return list;
        }

        /// <summary>
        /// Returns cached items of the given type whose Module equals the text. Only when none
        /// match does it fall back to items of that type whose SubModule matches. A null or empty
        /// module gives an empty list. Example: ("Sales", 2) returns type-2 items with Module
        /// "Sales"; if there are none, the type-2 items with SubModule "Sales". Matching is ordinal
        /// and case-sensitive, and an item of that type with a null Module (or SubModule in the
        /// fallback) throws NullReferenceException.
        /// </summary>
        public List<LandevelMenuItemData> GetMenuListBasedOnModuleAndMenuItemTypeId(string module, int menuItemTypeId)
        {
            List<LandevelMenuItemData> result = new List<LandevelMenuItemData>();
            if (!string.IsNullOrEmpty(module))
            {
                List<LandevelMenuItemData> typeList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals(menuItemTypeId)).ToList();
                if (typeList != null && module != null)
                {
                    result = typeList.Where(x => x.Module.Equals(module)).ToList();
                    if (result != null && result.Count == 0)
                    {
                        result = typeList.Where(x => x.SubModule.Equals(module)).ToList();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the configured module names into a new list, so a caller can change the result
        /// without touching the session list. It throws if that session list is null.
        /// </summary>
        public List<string> GetModulesList()
        {
            List<string> modulesList = new List<string>();
            if (LoginUserSession._AppConfigModulesList.Count > 0)
            {
                modulesList.AddRange(LoginUserSession._AppConfigModulesList);
            }
            return modulesList;
        }

        /// <summary>
        /// Builds a new list on every call, holding these three names in this fixed order.
        /// </summary>
        public List<string> GetMenuTypeList()
        {
            List<string> menuTypeList = new List<string>();
            menuTypeList.Add("Masters");
            menuTypeList.Add("Transactions");
            menuTypeList.Add("Reports");
            return menuTypeList;
        }

        /// <summary>
        /// Reads child rows of the given parent straight from the database and keeps only rows
        /// whose Module text exactly matches a module in _AppConfigModulesList. Rows of modules the
        /// configuration lacks are dropped. Example: parent 5 with rows of modules A and B, and
        /// only A configured, returns just the A rows as Id/Name pairs.
        /// </summary>
        public List<CommonMstData> GetModulesListByMenuItemParentId(long menuItemParentId)
        {
            List<CommonMstData> list = new List<CommonMstData>();
            // The parent id is a long, so its text in the query holds only digits and an optional
            // minus sign.
            string qry = " select * from dbo.Menu where  MenuItemParentId = " + menuItemParentId;
            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            var res = getDataBaseResultHelper.GetDataTableByQuery(qry);
            if (res != null && res.Rows.Count > 0)
            {
                for (int i = 0; i < res.Rows.Count; i++)
                {
                    CommonMstData data = new CommonMstData();
                    // Unboxing needs the column to arrive as a boxed int exactly, which is why it
                    // goes through int before widening to long; a column of another numeric type
                    // would throw InvalidCastException. A DBNull name or module also throws on the
                    // string casts below.
                    data.Id = (long)(int)res.Rows[i]["MenuItemId"];
                    data.Name = (string)res.Rows[i]["MenuItemName"];
                    var module = (string)res.Rows[i]["Module"];
                    // Uses case-sensitive string equality, so "sales" does not match a configured
                    // "Sales".
                    var result = LoginUserSession._AppConfigModulesList.Where(x => x.Equals(module)).ToList();
                    if (result != null && result.Count > 0)
                    {
                        list.Add(data);
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// Returns null for text that is not a whole number and when no table has the id. The union
        /// lists Menu rows first, then UserDefinedMenu, then LandevelUserTransactions, and only the
        /// first row is read. An id present in more than one table therefore resolves to the
        /// earliest of those tables.
        /// </summary>
        public LandevelMenuItemData GetTransLandevelMenuItemDataByMenuItemId(string menuItemId)
        {
            long id;
            // Parsing to long before building the query means the id text placed in the SQL holds
            // only digits and an optional sign.
            if (!long.TryParse(menuItemId, out id))
                return null;

            // All three branches return the same six columns in the same order, which UNION ALL
            // needs to line them up. Rows from UserDefinedMenu and LandevelUserTransactions borrow
            // SubModule from their base Menu row through a correlated subquery, which yields NULL
            // when no base row exists. Only the third branch sets UserTransaction to 1, and only
            // it carries a real ViewId; the others give 0 for both.
            string qry = "select MenuItemId as MenuItemId, 0 as BaseMenuItemId,MenuItemName as MenuItemName,SubModule as SubModule,0 as ViewId, 0 as UserTransaction from dbo.Menu where MenuItemId = " + id +
                "\r\nunion all\r\nselect UserMenuItemId as MenuItemId, BaseMenuItemId as BaseMenuItemId,UserMenuItemName as MenuItemName,(select SubModule from dbo.Menu where MenuItemId =a.BaseMenuItemId) as SubModule,0 as ViewId, 0 as UserTransaction from dbo.UserDefinedMenu a where UserMenuItemId = " + id +
                "\r\nunion all\r\nselect MenuItemId as MenuItemId, BaseMenuItemId as BaseMenuItemId,MenuItemName as MenuItemName,(select SubModule from dbo.Menu where MenuItemId =a.BaseMenuItemId) as SubModule,ViewId as ViewId, 1 as UserTransaction from dbo.LandevelUserTransactions a where MenuItemId = " + id;
            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            DataTable dt = getDataBaseResultHelper.GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                LandevelMenuItemData landevelMenuItemData = new LandevelMenuItemData();
                // These unboxing casts need int columns; the literal 0 in the first branch is int,
                // so Menu rows satisfy this for BaseMenuItemId.
                landevelMenuItemData.MenuItemId = (int)dt.Rows[0]["MenuItemId"];
                landevelMenuItemData.BaseMenuItemId = (int)dt.Rows[0]["BaseMenuItemId"];
                landevelMenuItemData.MenuItemName = dt.Rows[0]["MenuItemName"].ToString();
                // A NULL SubModule from the subquery arrives as DBNull, whose ToString gives an
                // empty string rather than null.
                landevelMenuItemData.SubModule = dt.Rows[0]["SubModule"].ToString();
                if (dt.Columns.Contains("ViewId")) {
                    // Convert.ToInt32 accepts whichever integer type the provider returns for
                    // these columns, unlike the unboxing casts above.
                    landevelMenuItemData.ViewId = Convert.ToInt32(dt.Rows[0]["ViewId"]);
                }
                if (dt.Columns.Contains("UserTransaction"))
                {
                    // 1 from the third union branch becomes true; 0 from the other two becomes
                    // false.
                    landevelMenuItemData.UserTransaction = Convert.ToBoolean(Convert.ToInt32(dt.Rows[0]["UserTransaction"]));
                }

                return landevelMenuItemData;
            }
            return null;
        }

        /// <summary>
        /// Builds a menu of the given item's siblings, which include the item itself because it
        /// shares their parent. It returns null when the item is unknown or has no siblings with a
        /// positive type, so callers must null-check before attaching it.
        /// </summary>
        public ContextMenu GetMenuListContextMenu(int menuItemId)
        {
            List<LandevelMenuItemData> list = GetMenuListByParentId(menuItemId);
            if (list != null && list.Count > 0)
            {
                ContextMenu contextMenu = new ContextMenu();
                contextMenu.Background = new SolidColorBrush(Colors.Cornsilk);
                for (int i = 0; i < list.Count; i++)
                {
                    MenuItem mi = new MenuItem();
                    // Only an empty caption falls back to the name; a null caption is not
                    // string.Empty and is used as the header unchanged.
                    mi.Header = list[i].MenuItemCaption == string.Empty ? list[i].MenuItemName : list[i].MenuItemCaption;
                    // Keeps the data object on the item so Mi_Click can read it back when the
                    // entry is chosen.
                    mi.Tag = list[i];

                    // Passes the 1-based position in the menu, which the report fallback uses to
                    // rotate through its images.
                    UIElement icon = CreateOverlayIcon(list[i], list[i].MenuItemTypeId, i + 1);

                    if (icon != null)
                    {
                        mi.Icon = icon;
                    }

                    mi.Click += Mi_Click;

                    contextMenu.Items.Add(mi);
                }

                return contextMenu;
            }
            return null;
        }

        /// <summary>
        /// Opens a screen only for entries whose Tag is menu data with a positive id and CanView
        /// equal to 1. Other entries do nothing when clicked.
        /// </summary>
        private void Mi_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi != null)
            {
                if (mi.Tag != null)
                {
                    LandevelMenuItemData fmdata = mi.Tag as LandevelMenuItemData;

                    if (fmdata != null && fmdata != null && fmdata.MenuItemId > 0 && fmdata.CanView == 1)
                    {
                        AssignScreenByGivenMenu(fmdata);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first item with the same id in the main panel list, or, failing that, in the
        /// other list, and raises Click on it. That item's own Click handlers then run as if the
        /// user had clicked it. With no match, nothing happens. A null list in the second search
        /// throws.
        /// </summary>
        public void AssignScreenByGivenMenu(LandevelMenuItemData fmdata)
        {
            if (fmdata != null)
            {
                List<LandevelMenuItem> resultFm = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId == fmdata.MenuItemId).ToList();

                if (resultFm != null && resultFm.Count > 0)
                {
                    resultFm[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                }
                else
                {
                    List<LandevelMenuItem> resultFm1 = LoginUserSession._mainWindowPanelOthermenuItemList.Where(x => x._Data.MenuItemId == fmdata.MenuItemId).ToList();
                    if (resultFm1 != null && resultFm1.Count > 0)
                    {
                        resultFm1[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                    }
                }
            }
        }


        /// <summary>
        /// Resolves an id to its siblings: GetLandevelMenuDataNew finds the item's parent, then
        /// GetFMDataListByParentID lists every item under that parent. Example: item 1102 with
        /// parent 1100 returns all items under 1100 that have a positive type. A zero or negative
        /// id, an unknown id or no siblings gives null rather than an empty list.
        /// </summary>
        private List<LandevelMenuItemData> GetMenuListByParentId(int menuItemId)
        {
            if (menuItemId > 0)
            {
                LandevelMenuItemData fmData = GetLandevelMenuDataNew(menuItemId);
                if (fmData != null)
                {
                    List<LandevelMenuItemData> list = GetFMDataListByParentID(fmData.MenuItemParentId.ToString());
                    if (list != null && list.Count > 0)
                    {
                        return list;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches only the main panel list, not the other list, and returns null when the id is
        /// absent. This differs from GetLandevelMenuItemData, which returns an empty object.
        /// </summary>
        public LandevelMenuItemData GetLandevelMenuDataNew(int menuItemId)
        {
            if (menuItemId > 0)
            {
                List<LandevelMenuItemData> list = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals(menuItemId)).Select(y => y._Data).ToList();
                if (list.Count > 0)
                {
                    return list[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Items with MenuItemTypeId zero or less are left out, and results are sorted by
        /// MenuItemOrder. The other list is searched only when the main list gives no match. A null
        /// or empty main list returns an empty list without looking at the other list.
        /// </summary>
        public List<LandevelMenuItemData> GetFMDataListByParentID(string menuItemParentId)
        {
            if (LoginUserSession._mainWindowPanelmenuItemList != null && LoginUserSession._mainWindowPanelmenuItemList.Count > 0)
            {
                List<LandevelMenuItemData> resultLandevelMenuItemData = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemParentId.Equals(Convert.ToInt32(menuItemParentId)) && x._Data.MenuItemTypeId > 0).OrderBy(x => x._Data.MenuItemOrder).Select(y => y._Data).ToList();
                if (resultLandevelMenuItemData.Count == 0)
                {
                    resultLandevelMenuItemData = LoginUserSession._mainWindowPanelOthermenuItemList.Where(x => x._Data.MenuItemParentId.Equals(Convert.ToInt32(menuItemParentId)) && x._Data.MenuItemTypeId > 0).OrderBy(x => x._Data.MenuItemOrder).Select(y => y._Data).ToList();
                }

                return resultLandevelMenuItemData;
            }
            return new List<LandevelMenuItemData>();
        }

        public UIElement CreateOverlayIcon(LandevelMenuItemData item, int menuItemTypeId, int menuCount)
        {
            // Picks the id used for the icon: MstTypeId when positive, else BaseMenuItemId when
            // positive, else the item's own id. Example: MstTypeId 0, BaseMenuItemId 8241 and
            // MenuItemId 9000 give 8241, which loads 8041.png unless MenuIcons\8241.png exists.
            int mnIId = item.MenuItemId;
            {
                if (item.MstTypeId > 0) mnIId = item.MstTypeId;
                else if (item.BaseMenuItemId > 0) mnIId = item.BaseMenuItemId;
            }

            ScaleTransform RT;
            ImageSource imgsource = GetImageSourceByMenu(mnIId, menuItemTypeId, menuCount, out RT);
            if (imgsource != null)
            {
                // The image has a fixed size but default stretch alignment inside the grid, so it
                // sits centered with 2 pixels of space on each side of the 24x24 box.
                Grid grid = new Grid
                {
                    Width = 24,
                    Height = 24,
                };

                Image img = new Image
                {
                    Source = imgsource,
                    Stretch = Stretch.Uniform,
                    Width = 20, // size of icon
                    Height = 20
                };

                if (RT != null)
                {
                    img.RenderTransform = RT;
                    // Setting the origin to the center makes any scale grow or shrink the image
                    // around its middle instead of its top-left corner.
                    img.RenderTransformOrigin = new Point(0.5, 0.5);
                }

                grid.Children.Add(img);

                return grid;
            }

            // No icon source means no icon at all, and the menu item is left without one.
            return null;
        }


        /// <summary>
        /// Reads an embedded resource from the GarbeVik assembly under Resources/Icons. Any
        /// exception while building the image is swallowed and gives null.
        /// </summary>
        private BitmapImage GetLocalImage(string imagename)
        {
            try
            {
                BitmapImage bi3 = new BitmapImage(new Uri("pack://application:,,,/GarbeVik;component/Resources/Icons/" + imagename, UriKind.RelativeOrAbsolute));
                if (bi3 != null)
                {
                    return bi3;
                }
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Looks for a file named after the id, such as MenuIcons\1102.png under the application
        /// base directory. A missing file or any load error gives null, so the caller moves on to
        /// the embedded resources.
        /// </summary>
        private BitmapImage GetLocalImageFromFolder(int imageName)
        {
            try
            {
                string basePath = AppDomain.CurrentDomain.BaseDirectory;
                string fileName = System.IO.Path.Combine(basePath, "MenuIcons", $"{imageName}.png");

                // File must actually exist
                if (!System.IO.File.Exists(fileName))
                    return null;

                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(fileName, UriKind.Absolute);
                // OnLoad reads the whole file during EndInit, so decode errors arise inside this
                // try and the file is not held open afterwards.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();

                // Freeze so WPF can use it safely from any thread
                bi.Freeze();

                return bi;
            }
            catch
            {
                return null;
            }
        }

        public ImageSource GetImageSourceByMenu(LandevelMenuItemData item, int menuItemTypeId, int menuCount, out ScaleTransform rt)
        {
            // Uses the same order as CreateOverlayIcon, MstTypeId first, then BaseMenuItemId, then
            // the item's own id, so both paths resolve an item to the same image.
            int mnIId = item.MenuItemId;
            {
                if (item.MstTypeId > 0) mnIId = item.MstTypeId;
                else if (item.BaseMenuItemId > 0) mnIId = item.BaseMenuItemId;
            }

            rt = null;
            return GetImageSourceByMenu(mnIId, menuItemTypeId, menuCount, out rt);
        }

        /// <summary>
        /// Tries the sources in a fixed order: a file in MenuIcons, then an embedded resource
        /// chosen by id, then the report fallback. A folder file therefore overrides the embedded
        /// image for the same id.
        /// </summary>
        private ImageSource GetImageSourceByMenu(int menuitemId, int menuItemTypeId, int menuCount, out ScaleTransform rt)
        {
            rt = null;
            try
            {
                var source = GetLocalImageFromFolder(menuitemId);
                if (source != null)
                {
                    return source;
                }

                // A matched case returns whatever GetLocalImage gives, including null when the
                // resource fails to load, and in that case the report fallback is not tried. Most
                // cases load a file named after their own id.
                switch (menuitemId)
                {
                    case 1002:
                        return GetLocalImage("1002.png");
                    case 1004:
                        return GetLocalImage("1004.png");
                    case 1007:
                        return GetLocalImage("1007.png");
                    case 1008:
                        return GetLocalImage("1008.png");
                    case 1119:
                        return GetLocalImage("1119.png");
                    case 1147:
                        return GetLocalImage("1147.png");
                    case 1101:
                        return GetLocalImage("1101.png");
                    case 1106:
                        return GetLocalImage("1106.png");
                    case 1102:
                        return GetLocalImage("1102.png");
                    case 1104:
                        return GetLocalImage("1104.png");
                    case 1105:
                        return GetLocalImage("1105.png");
                    case 1108:
                        return GetLocalImage("1108.png");
                    case 1117:
                        return GetLocalImage("1117.png");
                    case 1116:
                        return GetLocalImage("1116.png");
                    case 1120:
                        return GetLocalImage("1120.png");
                    case 1121:
                        return GetLocalImage("1121.png");
                    case 1123:
                        return GetLocalImage("1123.png");
                    case 1124:
                        return GetLocalImage("1124.png");
                    case 1125:
                        return GetLocalImage("1125.png");
                    case 1126:
                        return GetLocalImage("1126.png");
                    case 1127:
                        return GetLocalImage("1127.png");
                    case 1130:
                        return GetLocalImage("1130.png");
                    case 1133:
                        return GetLocalImage("1133.png");
                    case 1136:
                        return GetLocalImage("1136.png");
                    case 1138:
                        return GetLocalImage("1138.png");
                    case 1141:
                        return GetLocalImage("1141.png");
                    case 1148:
                        return GetLocalImage("1148.png");
                    case 1171:
                        return GetLocalImage("1171.png");
                    case 1181:
                        return GetLocalImage("1181.png");
                    case 1182:
                        return GetLocalImage("1182.png");
                    case 1196:
                        return GetLocalImage("1196.png");
                    case 1225:
                        return GetLocalImage("1225.png");
                    case 1107:
                        return GetLocalImage("1107.png");
                    case 1676:
                        return GetLocalImage("1676.png");
                    case 1685:
                        return GetLocalImage("1685.png");
                    case 1703:
                        return GetLocalImage("1703.png");
                    case 1707:
                        return GetLocalImage("1707.png");
                    case 1940:
                        return GetLocalImage("1940.png");
                    case 1941:
                        return GetLocalImage("1941.png");
                    case 1942:
                        return GetLocalImage("1942.png");
                    case 1943:
                        return GetLocalImage("1943.png");
                    case 1951:
                        return GetLocalImage("1951.png");
                    case 1952:
                        return GetLocalImage("1952.png");
                    case 1955:
                        return GetLocalImage("1955.png");
                    case 1958:
                        return GetLocalImage("1958.png");
                    case 2902:
                        return GetLocalImage("2902.png");
                    case 2906:
                        return GetLocalImage("2906.png");
                    case 2908:
                        return GetLocalImage("2908.png");
                    case 2909:
                        return GetLocalImage("2909.png");
                    case 2910:
                        return GetLocalImage("2910.png");
                    case 2912:
                        return GetLocalImage("2912.png");
                    case 2914:
                        return GetLocalImage("2914.png");
                    case 2916:
                        return GetLocalImage("2916.png");
                    case 2920:
                        return GetLocalImage("2920.png");
                    case 2921:
                        return GetLocalImage("2921.png");
                    case 2922:
                        return GetLocalImage("2922.png");
                    case 2923:
                        return GetLocalImage("2923.png");
                    case 2924:
                        return GetLocalImage("2924.png");
                    case 2925:
                        return GetLocalImage("2925.png");
                    case 2929:
                        return GetLocalImage("2929.png");
                    case 2931:
                        return GetLocalImage("2931.png");
                    case 2933:
                        return GetLocalImage("2933.png");
                    case 2935:
                        return GetLocalImage("2935.png");
                    case 2936:
                        return GetLocalImage("2936.png");
                    case 2937:
                        return GetLocalImage("2937.png");
                    case 2939:
                        return GetLocalImage("2939.png");
                    case 2941:
                        return GetLocalImage("2941.png");
                    case 2945:
                        return GetLocalImage("2945.png");
                    case 2946:
                        return GetLocalImage("2946.png");
                    case 2947:
                        return GetLocalImage("2947.png");
                    case 2951:
                        return GetLocalImage("2951.png");
                    case 2953:
                        return GetLocalImage("2953.png");
                    case 2955:
                        return GetLocalImage("2955.png");
                    case 2956:
                        return GetLocalImage("2956.png");
                    case 2957:
                        return GetLocalImage("2957.png");
                    case 2959:
                        return GetLocalImage("2959.png");
                    case 2961:
                        return GetLocalImage("2961.png");
                    case 2963:
                        return GetLocalImage("2963.png");
                    case 2967:
                        return GetLocalImage("2967.png");
                    case 2969:
                        return GetLocalImage("2969.png");
                    case 2971:
                        return GetLocalImage("2971.png");
                    case 2976:
                        return GetLocalImage("2976.png");
                    case 2992:
                        return GetLocalImage("2992.png");
                    case 6001:
                        return GetLocalImage("6001.png");
                    case 6002:
                        return GetLocalImage("6002.png");
                    case 6003:
                        return GetLocalImage("6003.png");
                    case 6012:
                        return GetLocalImage("6012.png");
                    case 6014:
                        return GetLocalImage("6014.png");
                    case 6016:
                        return GetLocalImage("6016.png");
                    case 6018:
                        return GetLocalImage("6018.png");
                    case 6020:
                        return GetLocalImage("6020.png");
                    case 6022:
                        return GetLocalImage("6022.png");
                    case 6023:
                        return GetLocalImage("6023.png");
                    case 6024:
                        return GetLocalImage("6024.png");
                    case 6026:
                        return GetLocalImage("6026.png");
                    case 6028:
                        return GetLocalImage("6028.png");
                    case 6101:
                        return GetLocalImage("6101.png");
                    case 6103:
                        return GetLocalImage("6103.png");
                    case 6104:
                        return GetLocalImage("6104.png");
                    case 6106:
                        return GetLocalImage("6106.png");
                    case 6107:
                        return GetLocalImage("6107.png");
                    case 6111:
                        return GetLocalImage("6111.png");
                    case 6113:
                        return GetLocalImage("6113.png");
                    case 6115:
                        return GetLocalImage("6115.png");
                    case 6117:
                        return GetLocalImage("6117.png");
                    case 6118:
                        return GetLocalImage("6118.png");
                    case 6119:
                        return GetLocalImage("6119.png");
                    case 6120:
                        return GetLocalImage("6120.png");
                    case 6122:
                        return GetLocalImage("6122.png");
                    case 6124:
                        return GetLocalImage("6124.png");
                    case 6126:
                        return GetLocalImage("6126.png");
                    case 6140:
                        return GetLocalImage("6140.png");
                    case 6142:
                        return GetLocalImage("6142.png");
                    case 6185:
                        return GetLocalImage("6185.png");
                    case 8002:
                        return GetLocalImage("8002.png");
                    case 8003:
                        return GetLocalImage("8003.png");
                    case 8005:
                        return GetLocalImage("8005.png");
                    case 8004:
                        return GetLocalImage("8004.png");
                    case 8009:
                        return GetLocalImage("8009.png");
                    case 8008:
                        return GetLocalImage("8008.png");
                    case 8012:
                        return GetLocalImage("8012.png");
                    case 8014:
                        return GetLocalImage("8014.png");
                    case 8016:
                        return GetLocalImage("8016.png");
                    case 8018:
                        return GetLocalImage("8018.png");
                    case 8022:
                        return GetLocalImage("8022.png");
                    case 8023:
                        return GetLocalImage("8023.png");
                    case 8024:
                        return GetLocalImage("8024.png");
                    case 8025:
                        return GetLocalImage("8025.png");
                    case 8028:
                        return GetLocalImage("8028.png");
                    case 8039:
                        return GetLocalImage("8039.png");
                    case 8030:
                        return GetLocalImage("8030.png");
                    case 8260:
                        return GetLocalImage("8260.png");
                    case 8261:
                        return GetLocalImage("8261.png");
                    case 8061:
                    // 8061 shares the image of case 8262.
                    case 8262:
                        return GetLocalImage("8262.png");
                    case 8338:
                        return GetLocalImage("8338.png");
                    case 8339:
                        return GetLocalImage("8339.png");
                    case 8400:
                        return GetLocalImage("8400.png");
                    case 8405:
                        return GetLocalImage("8405.png");
                    case 14016:
                        return GetLocalImage("14016.png");
                    case 14125:
                        return GetLocalImage("14125.png");
                    case 14126:
                        return GetLocalImage("14126.png");
                    case 14127:
                        return GetLocalImage("14127.png");
                    case 14130:
                        return GetLocalImage("14130.png");
                    case 14131:
                        return GetLocalImage("14131.png");
                    case 14132:
                        return GetLocalImage("14132.png");
                    case 14133:
                        return GetLocalImage("14133.png");
                    case 14135:
                        return GetLocalImage("14135.png");
                    case 14137:
                        return GetLocalImage("14137.png");
                    case 14140:
                        return GetLocalImage("14140.png");
                    case 14141:
                        return GetLocalImage("14141.png");
                    case 14144:
                        return GetLocalImage("14144.png");
                    case 14146:
                        return GetLocalImage("14146.png");
                    case 14153:
                        return GetLocalImage("14153.png");
                    case 14173:
                        return GetLocalImage("14173.png");
                    case 14184:
                        return GetLocalImage("14184.png");
                    case 14191:
                        return GetLocalImage("14191.png");
                    case 14192:
                        return GetLocalImage("14192.png");
                    case 14350:
                        return GetLocalImage("14350.png");
                    case 14378:
                        return GetLocalImage("14378.png");
                    case 14658:
                        return GetLocalImage("14658.png");
                    case 14751:
                        return GetLocalImage("14751.png");
                    case 14402:
                        return GetLocalImage("14402.png");
                    case 14552:
                        return GetLocalImage("14552.png");
                    // From here several ids often share one image, such as 8041 and 8241 both
                    // loading 8041.png, and 8089, 8090, 8289 and 8290 all loading purchases.png.
                    case 8041:
                    case 8241:
                        return GetLocalImage("8041.png");
                    case 8042:
                    case 8244:
                        return GetLocalImage("excess.png");
                    case 8043:
                    case 8243:
                        return GetLocalImage("shortage.png");
                    case 8046:
                    case 8246:
                        return GetLocalImage("stocktransafer.png");
                    case 8203:
                    case 8251:
                    case 8255:
                        return GetLocalImage("sttb.png");
                    case 8205:
                    case 8253:
                    case 8256:
                        return GetLocalImage("stockreceived.png");
                    case 8048:
                        return GetLocalImage("stockconversion.png");
                    case 8050:
                    case 8263:
                        return GetLocalImage("simpleproduction.png");
                    case 8086:
                    case 8286:
                        return GetLocalImage("purchaseorder.png");
                    case 8089:
                    case 8090:
                    case 8289:
                    case 8290:
                        return GetLocalImage("purchases.png");
                    case 8092:
                    case 8292:
                        return GetLocalImage("poc.png");
                    case 8096:
                    case 8296:
                        return GetLocalImage("purchasereturn.png");
                    case 1005:
                        return GetLocalImage("cashaccounts.png");
                    case 1006:
                        return GetLocalImage("bankaccounts.png");
                    case 8088:
                    case 8288:
                        return GetLocalImage("materialreceipts.png");
                    case 8094:
                    case 8294:
                        return GetLocalImage("materialreturns.png");
                    case 1003:
                        return GetLocalImage("1003.png");
                    case 8123:
                    case 8323:
                        return GetLocalImage("8323.png");
                    // These five ids load the same file that case 8339 uses.
                    case 8129:
                    case 8130:
                    case 8329:
                    case 8330:
                    case 8335:
                        return GetLocalImage("8339.png");
                    case 8126:
                    case 8326:
                        return GetLocalImage("8326.png");
                    case 8132:
                    case 8332:
                        return GetLocalImage("8132.png");
                    case 8128:
                    case 8328:
                    case 8331:
                        return GetLocalImage("8128.png");
                    case 8134:
                    case 8334:
                        return GetLocalImage("8134.png");
                    case 8136:
                    case 8336:
                        return GetLocalImage("8336.png");
                    case 8407:
                        return GetLocalImage("8407.png");
                    // An id with no case goes on to the report fallback below.
                    default:
                        break;
                }
            }
            catch (Exception)
            { }

            // Fallback: DefaultReportImageProcess
            return DefaultReportImageProcess(menuItemTypeId, menuCount);
        }

        /// <summary>
        /// Only menus of the Reports type get a fallback image; every other type gets null. The
        /// position wraps through fifteen images. Example: menuCount 16 gives ((15 % 15) + 1) = 1,
        /// so report1.png; menuCount 15 gives report15.png. A menuCount of 0 gives ((-1 % 15) + 1)
        /// = 0, which matches no case, so the result is null.
        /// </summary>
        private ImageSource DefaultReportImageProcess(int menuItemTypeId, int menuCount)
        {
            if (menuItemTypeId == (int)MenuItemTypeId.Reports) //Reports
            {
                switch (((menuCount - 1) % 15) + 1)
                {
                    case 1: return GetLocalImage("report1.png");
                    case 2: return GetLocalImage("report2.png");
                    case 3: return GetLocalImage("report3.png");
                    case 4: return GetLocalImage("report4.png");
                    case 5: return GetLocalImage("report5.png");
                    case 6: return GetLocalImage("report6.png");
                    case 7: return GetLocalImage("report7.png");
                    case 8: return GetLocalImage("report8.png");
                    case 9: return GetLocalImage("report9.png");
                    case 10: return GetLocalImage("report10.png");
                    case 11: return GetLocalImage("report11.png");
                    case 12: return GetLocalImage("report12.png");
                    case 13: return GetLocalImage("report13.png");
                    case 14: return GetLocalImage("report14.png");
                    case 15: return GetLocalImage("report15.png");
                }
            }

            return null;
        }

        public ImageSource GetOverlayImage(int menuitemId, out ScaleTransform rt)
        {
            rt = null;

            return null;
        }
    }
}
