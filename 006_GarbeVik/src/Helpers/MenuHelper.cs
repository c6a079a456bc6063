/*
 * Builds the main window's menu bar from the login's menu rows and opens the screen a menu item
 * stands for inside the main panel. The constructor that takes loginMenuData does four things in
 * turn. It turns the rows into a flat item list, records the company's integration type in the
 * session, links the items into a tree by MenuItemParentId, and hands the list to the panel. Leaf
 * items and the user's startup id lead to AddPage, which picks a user report, a user master or
 * GetScreenView. GetScreenView maps the item's id through GetScreenUserControl to a module views
 * helper and wraps the control by the view type that helper reported. The panel field is static
 * and shared by every instance, so screens opened through any MenuHelper land in the panel that
 * was assigned last.
 */
using SymeVex.Views;
using FenlaTra.Designs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZenviRex.OtherViews;
using GarbeVik;
using GarbeVik.Properties;
using SymeVex;
using FI_MessageLib.Default;
using SyvoDex.Transactions;

namespace GarbeVik.Helpers
{
    public class MenuHelper
    {
        /// <summary>
        /// Static, so every MenuHelper reads and writes the same panel. Each constructor that takes
        /// a panel replaces it, and an instance made with the parameterless constructor works on
        /// whichever panel was assigned last. AddPage, GetScreenView and the menu builders all use
        /// this field, so it must be set before any of them runs.
        /// </summary>
        public static BranoVo.MainPanel _mainWinPanel;

        /// <summary>
        /// Flat list of every menu item for the login. The tree exists only through each item's
        /// MenuItemParentId, which the fill methods and ValidateMenuItem search again at each
        /// level. It stays null unless the loginMenuData or forPerformance constructor ran, and the
        /// fill methods cannot run on a null list.
        /// </summary>
        public List<FI_SessionLib.Constants.LandevelMenuItem> landevelMenuItemList;
        private BelveLin.Helpers.DataConnHelper dch;

        /// <summary>
        /// Only records the panel and leaves the item list null. This is enough for AddPage,
        /// GetScreenView and GetUserStartUpScreen, which need the panel but not the menu list.
        /// </summary>
        public MenuHelper(BranoVo.MainPanel mainWinPanel)
        {
            _mainWinPanel = mainWinPanel;
        }

        /// <summary>
        /// Touches no field, so the shared panel keeps the value an earlier constructor gave it,
        /// and the item list is null.
        /// </summary>
        public MenuHelper()
        {
        }

        /// <summary>
        /// Full login setup, whose steps run in a fixed order. The item list must exist before
        /// FillLandevelMainMenuItemsByList reads it, and the panel's _landevelMenuItemList must be
        /// assigned before GetOtherMenuList is given it. The final branch runs after the menu is
        /// built and depends only on the session's user name.
        /// </summary>
        public MenuHelper(BranoVo.MainPanel mainWinPanel, DataTable loginMenuData)
        {
            _mainWinPanel = mainWinPanel;
            dch = new BelveLin.Helpers.DataConnHelper();
            landevelMenuItemList = new List<FI_SessionLib.Constants.LandevelMenuItem>();

            MenuListPreparation menulistprepar = new MenuListPreparation();
            // PrepareMenuList turns the login rows into items; the list it returns replaces the
            // empty one made above and is the one every later step reads.
            landevelMenuItemList = menulistprepar.PrepareMenuList(mainWinPanel, loginMenuData);

            // Stores the company's integration type and the IsZRA flag in the session before the
            // menu is built.
            ZRAValueGetting();

            FillLandevelMainMenuItemsByList();

            _mainWinPanel._landevelMenuItemList = landevelMenuItemList;
            // Reads the list back from the panel, so it only works once the assignment just above
            // has run.
            _mainWinPanel._OtherMenuItemList = new TellaDex.Helpers.MenuListHelper().GetOtherMenuList(_mainWinPanel._landevelMenuItemList);

            
            // The name is compared in lower case, so "FI", "Fi" and "fi" all match. These two
            // users get the dashboard setting and the sync control added to LayoutRoot; every
            // other user has its session master data refreshed instead. A null _userName would
            // throw at ToLower.
            if (CalroVio.Enums.LoginUserSessionForDataLib._userName.ToLower() == "landevel" || CalroVio.Enums.LoginUserSessionForDataLib._userName.ToLower() == "fi")
            {
                menulistprepar.SetDashBoardVisibility();

                _mainWinPanel.LayoutRoot.Children.Add(new InfinitySyncWindowUC());
            }
            else
            {
                new TellaDex.Helpers.AppRefresh().DoLoginUserSessionMstDataRefresh();
            }
        }

        /// <summary>
        /// Prepares the panel, a data connection helper and an empty item list without building the
        /// menu or touching the session. Nothing appears in MainMenu until the list is filled and
        /// FillLandevelMainMenuItemsByList is called.
        /// </summary>
        public MenuHelper(BranoVo.MainPanel mainWinPanel, DataTable loginMenuData, bool forPerformance)
        {
            _mainWinPanel = mainWinPanel;
            dch = new BelveLin.Helpers.DataConnHelper();
            landevelMenuItemList = new List<FI_SessionLib.Constants.LandevelMenuItem>();
        }

        /// <summary>
        /// Runs a query on the MenuItemId column of dbo.CompanyDetails and keeps the result as the
        /// session's IntegrationType; IsZRA becomes 1 only when that value is 1. For example, a
        /// result of "1" gives IntegrationType 1 and IsZRA 1, and "4" gives IntegrationType 4 and
        /// IsZRA 0. A null or empty result leaves both session values as they were, and a
        /// non-numeric one makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        private void ZRAValueGetting()
        {
            string strSql = "select MenuItemId from dbo.CompanyDetails";

            string qryResult = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(strSql);

            if (!string.IsNullOrEmpty(qryResult))
            {
                // The assignment runs first and its value is what gets compared, so
                // IntegrationType is set whatever the outcome of the test.
                if ((FI_SessionLib.Constants.LoginUserSession.IntegrationType = Convert.ToInt32(qryResult)) == 1)
                {
                    FI_SessionLib.Constants.LoginUserSession.IsZRA = 1;
                }
                else
                {
                    FI_SessionLib.Constants.LoginUserSession.IsZRA = 0;
                }
            }
        }

        /// <summary>
        /// Opens the user's startup screen through the same AddPage path a menu click takes, so the
        /// visit is also logged to favourites unless a refresh is in progress. Ids of zero or
        /// below, and ids for which no item data is found, open nothing and leave the current
        /// screen.
        /// </summary>
        public void GetUserStartUpScreen(int userStartupMenuItemId)
        {
            if (userStartupMenuItemId > 0)
            {
                FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData = new TellaDex.Helpers.MenuListHelper().GetLandevelMenuItemData(userStartupMenuItemId);

                if (userMenuItemData != null)
                {
                    AddPage(userMenuItemData);
                }
            }
        }

        /// <summary>
        /// MenuItems Adding
        /// </summary>
        public void FillLandevelMainMenuItemsByList()
        {
            // Items whose parent id is 0 are the top level; every other item is reached from them
            // through the parent links.
            List<FI_SessionLib.Constants.LandevelMenuItem> parentMenuList = landevelMenuItemList.Where(x => x._Data.MenuItemParentId.Equals(0)).ToList();
            FillLandevelMainMenuItemsByGivenParentList(parentMenuList);
        }


        /// <summary>
        /// Only Given List Menuitems Addig
        /// </summary>
        /// <param name="parentMenuList"></param>
        private void FillLandevelMainMenuItemsByGivenParentList(List<FI_SessionLib.Constants.LandevelMenuItem> parentMenuList)
        {
            // Only top-level items that have at least one child are added to the menu bar; a
            // childless top-level item is styled but never shown. Known names get a header with an
            // underscore, which WPF turns into an access key: "File" becomes "_File" (Alt+F) and
            // "Tools" becomes "T_ools" (Alt+O). Any other name keeps whatever Header the item
            // already had.
            foreach (FI_SessionLib.Constants.LandevelMenuItem parentMenu in parentMenuList)
            {
                // The same brush and 0.8 opacity are applied to each top-level item here and to
                // each sub item in FillLandevelSubMenuItemsByList.
                parentMenu.Background = CalroVio.Enums.LoginUserSessionForDataLib._ButtonBrush;
                parentMenu.Opacity = 0.8;

                // Direct children of a top-level item are not sorted here, so they appear in the
                // order of landevelMenuItemList; deeper levels are sorted by MenuItemOrder.
                List<FI_SessionLib.Constants.LandevelMenuItem> childList = landevelMenuItemList.Where(x => x._Data.MenuItemParentId.Equals(parentMenu._Data.MenuItemId)).ToList();

                if (childList.Count > 0)
                {


                    parentMenu.Name = parentMenu._Data.MenuItemName;
                    if (parentMenu.Name == "File")
                        parentMenu.Header = "_File";
                    else if (parentMenu.Name == "Masters")
                        parentMenu.Header = "_Masters";
                    else if (parentMenu.Name == "Transactions")
                        parentMenu.Header = "_Transactions";
                    else if (parentMenu.Name == "Reports")
                        parentMenu.Header = "_Reports";
                    else if (parentMenu.Name == "Settings")
                        parentMenu.Header = "_Settings";
                    else if (parentMenu.Name == "Tools")
                        parentMenu.Header = "T_ools";
                    else if (parentMenu.Name == "Help")
                        parentMenu.Header = "_Help";
                    else if (parentMenu.Name == "LANDEVEL")
                        parentMenu.Header = "_LANDEVEL";
                    // The item goes onto the bar before its subtree is filled; the call below adds
                    // the children into this item's Items.
                    _mainWinPanel.MainMenu.Items.Add(parentMenu);
                    FillLandevelSubMenuItemsByList(childList, parentMenu);
                }
            }
        }

        /// <summary>
        /// Closes the submenu of the item the pointer left; a sender of any other type is ignored.
        /// </summary>
        private void ParentMenu_MouseLeave(object sender, MouseEventArgs e)
        {
            FI_SessionLib.Constants.LandevelMenuItem menu = sender as FI_SessionLib.Constants.LandevelMenuItem;

            if (menu != null)
            {
                menu.IsSubmenuOpen = false;
            }
        }

        /// <summary>
        /// Opens the submenu of the item under the pointer; a sender of any other type is ignored.
        /// </summary>
        private void ParentMenu_MouseEnter(object sender, MouseEventArgs e)
        {
            FI_SessionLib.Constants.LandevelMenuItem menu = sender as FI_SessionLib.Constants.LandevelMenuItem;

            if (menu != null)
            {
                menu.IsSubmenuOpen = true;
            }
        }

        /// <summary>
        /// Fills one level of a submenu and recurses into each child, so the whole subtree under a
        /// top-level item is built depth first. An item with children is attached to parentItem
        /// only when ValidateMenuItem accepts its children. Its own subtree is still filled either
        /// way, so those children can sit under an item that never shows. A childless item is
        /// attached only when its MenuItemTypeId is not 0, and only childless items get the click
        /// handler. The parent links must form a tree; an item that is its own ancestor would
        /// recurse until the stack overflows.
        /// </summary>
        private void FillLandevelSubMenuItemsByList(List<FI_SessionLib.Constants.LandevelMenuItem> menuDataList, FI_SessionLib.Constants.LandevelMenuItem parentItem)
        {
            // Position of the item among its siblings, counted from 1 and restarted on every call;
            // the third item at a level passes 3 to CreateOverlayIcon.
            int ind = 0;

            foreach (FI_SessionLib.Constants.LandevelMenuItem menu in menuDataList)
            {
                menu.Background = CalroVio.Enums.LoginUserSessionForDataLib._ButtonBrush;
                menu.Opacity = 0.8;

                ind++;

                object menuIcon = new DBHHelper().CreateOverlayIcon(menu._Data, menu._Data.MenuItemTypeId, ind);
                // The icon is set only when the helper returns one; otherwise the item keeps the
                // Icon it already had.
                if (menuIcon != null)
                {
                    menu.Icon = menuIcon;
                }

                // Children with orders 3, 1, 2 are added as 1, 2, 3, and items with equal order
                // keep their list order because OrderBy is stable.
                List<FI_SessionLib.Constants.LandevelMenuItem> childList = landevelMenuItemList.Where(x => x._Data.MenuItemParentId.Equals(menu._Data.MenuItemId)).OrderBy(X => X._Data.MenuItemOrder).ToList();
                // An empty caption falls back to the name: caption "" with name "Stock" gives the
                // header "Stock". The test is against string.Empty only, so a null caption is used
                // as it is and gives a null header.
                string menuHeader = menu._Data.MenuItemCaption == string.Empty ? menu._Data.MenuItemName : menu._Data.MenuItemCaption;

                menu.Header = menuHeader;

                if (childList.Count > 0)
                {
                    // A branch is attached only when ValidateMenuItem accepts its children.
                    if (ValidateMenuItem(childList))
                    {
                        parentItem.Items.Add(menu);
                    }
                    FillLandevelSubMenuItemsByList(childList, menu);
                }
                else
                {
                    // A childless item with MenuItemTypeId 0 is neither shown nor given a click
                    // handler.
                    if (menu._Data.MenuItemTypeId != 0)
                    {
                        parentItem.Items.Add(menu);
                        menu.Click += menu_Click;
                    }
                }
            }
        }

        /// <summary>
        /// Decides from a branch's children whether the branch is shown. It returns true at once
        /// when any child has MenuItemTypeId above 0, or when no child has type 0; an empty list
        /// also passes that second test. Otherwise each child's own children are checked. A child
        /// whose children include no type-0 item makes the result true, and one whose children
        /// include a type-0 item is checked again by recursion. A child with no children adds
        /// nothing.
        /// </summary>
        private bool ValidateMenuItem(List<FI_SessionLib.Constants.LandevelMenuItem> childList)
        {
            bool isExist = false;
            List<FI_SessionLib.Constants.LandevelMenuItem> childMenuId = childList.Where(x => x._Data.MenuItemTypeId > 0).ToList();
            if (childMenuId != null && childMenuId.Count > 0)
            {
                return true;
            }
            List<FI_SessionLib.Constants.LandevelMenuItem> childTypeList = childList.Where(x => x._Data.MenuItemTypeId.Equals(0)).ToList();
            if (childTypeList != null && childTypeList.Count == 0)
            {
                return true;
            }

            // Trace: children A (type 0, no children) and B (type 0, one child C of type 5).
            // Neither early return fires, A adds nothing, and B's children hold no type-0 item, so
            // isExist becomes true. If every child were type 0 and childless, the loop would leave
            // isExist false and the branch would be hidden.
            foreach (FI_SessionLib.Constants.LandevelMenuItem item in childList)
            {
                List<FI_SessionLib.Constants.LandevelMenuItem> childData = landevelMenuItemList.Where(x => x._Data.MenuItemParentId.Equals(item._Data.MenuItemId)).ToList();

                if (childData != null && childData.Count > 0)
                {
                    List<FI_SessionLib.Constants.LandevelMenuItem> childTypeId = childData.Where(x => x._Data.MenuItemTypeId.Equals(0)).ToList();
                    if (childTypeId != null && childTypeId.Count > 0)
                    {
                        // The recursive call is written first, so it runs for every such child
                        // even when isExist is already true; the loop has no early exit.
                        isExist = ValidateMenuItem(childData) || isExist;
                    }
                    else
                    {
                        isExist = true;
                    }

                }

            }

            return isExist;
        }

        /// <summary>
        /// The leaf items wired to this handler above are LandevelMenuItem instances. Any other
        /// sender type would make the cast null and throw when _Data is read.
        /// </summary>
        public void menu_Click(object sender, RoutedEventArgs e)
        {
            // Opens the clicked item's screen through the same AddPage path that
            // GetUserStartUpScreen uses.
            AddPage((sender as FI_SessionLib.Constants.LandevelMenuItem)._Data);
        }

        /// <summary>
        /// Opens an item's screen in the panel; a null item does nothing. Except for About Us, the
        /// current window is first minimized through AddPageHelper, and the dashboard is shown only
        /// for item id 0. The screen is then chosen in order: a user report with UserReportId 0,
        /// then a user master, and otherwise the control from GetScreenUI. An About Us item that
        /// reaches GetScreenUserControl with that id shows its dialog there and gets null back, so
        /// LayoutRoot keeps its current screen.
        /// </summary>
        public void AddPage(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData)
        {
            if (userMenuItemData != null)
            {
                // Visits are logged as favourites only outside a refresh; the flag is read from
                // the session and not changed here.
                if (!FI_SessionLib.Constants.LoginUserSession.refreshClicked)
                {
                    new TellaDex.Helpers.LogHelper().InsertionforLandevelFavorites(userMenuItemData.MenuItemId);
                }

                if (userMenuItemData.MenuItemId != Convert.ToInt32(CalroVio.Enums.MenuItemId.AboutUs))
                {
                    new AddPageHelper().MinimizeTheCurrentWindow(_mainWinPanel);
                    if (userMenuItemData.MenuItemId == 0)
                    {
                        _mainWinPanel.dgDashboard.Visibility = Visibility.Visible;

                    }
                    else
                    {
                        _mainWinPanel.dgDashboard.Visibility = Visibility.Collapsed;
                    }


                }



                // UserReportId 0 selects the generic user-report screens below. An item with
                // UserReportId above 0 that is not a user master reaches GetScreenUI instead,
                // where that id replaces the menu id in GetScreenUserControl.
                if (userMenuItemData.UserReports && userMenuItemData.UserReportId == 0)
                {
                    UserReportsScreenAddingProcess(userMenuItemData);
                    _mainWinPanel.dgDashboard.Visibility = Visibility.Collapsed;
                }
                else if (userMenuItemData.UserMaster)
                {
                    // Clearing first keeps one screen in LayoutRoot at a time; the user master
                    // screen is ModifyMastersUC wrapped by AddUserFIMaster.
                    _mainWinPanel.LayoutRoot.Children.Clear();
                    _mainWinPanel.LayoutRoot.Children.Add(new AddPageHelper().AddUserFIMaster(new ModifyMastersUC(userMenuItemData), userMenuItemData));
                    _mainWinPanel.dgDashboard.Visibility = Visibility.Collapsed;
                }
                else
                {

                    UIElement screenUI = GetScreenUI(userMenuItemData);

                    // Home, About Us and DefaultView also give null here, so LayoutRoot is not
                    // cleared for them.
                    if (screenUI != null)
                    {
                        _mainWinPanel.LayoutRoot.Children.Clear();
                        _mainWinPanel.LayoutRoot.Children.Add(screenUI);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces LayoutRoot with one of three report screens chosen by IsPivotReport: 1 gives
        /// the pivot report, 2 the chart report, and any other value the dynamic report. Each one
        /// is wrapped by AddUserReportWithSMS. The pivot and chart screens get only the menu item
        /// id; the dynamic one also gets the whole item data.
        /// </summary>
        private void UserReportsScreenAddingProcess(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData)
        {
            _mainWinPanel.LayoutRoot.Children.Clear();

            if (userMenuItemData.IsPivotReport == 1)
            {
                _mainWinPanel.LayoutRoot.Children.Add(new AddPageHelper().AddUserReportWithSMS(new PivotUserReportUC(userMenuItemData.MenuItemId), userMenuItemData));
            }

            else if (userMenuItemData.IsPivotReport == 2)
            {
                _mainWinPanel.LayoutRoot.Children.Add(new AddPageHelper().AddUserReportWithSMS(new ChartUserReportUC(userMenuItemData.MenuItemId), userMenuItemData));
            }

            else
            {
                _mainWinPanel.LayoutRoot.Children.Add(new AddPageHelper().AddUserReportWithSMS(new DynamicUserReports(userMenuItemData.MenuItemId, userMenuItemData), userMenuItemData));
            }
        }

        /// <summary>
        /// Only forwards to GetScreenView; both return null when no screen is found.
        /// </summary>
        private UIElement GetScreenUI(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData)
        {
            return GetScreenView(userMenuItemData);
        }

        /// <summary>
        /// Wraps the control according to the view type the helper reported. The other view types the
        /// helpers hand back (ScreenViewType's layouts: SingleScreenView, UserMasterWithPeriodView, ...)
        /// show each screen in the frame of its own kind, a screen with its own buttons in the tools
        /// frame; an empty or unknown view type shows nothing and null is returned.
        /// </summary>
        public UIElement GetScreenView(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData)
        {
            string screenViewType = string.Empty;

            // The helper chosen inside GetScreenUserControl reports the view type through the out
            // parameter; a null control skips the wrapping and ends in null.
            UserControl screenControl = GetScreenUserControl(userMenuItemData, out screenViewType);

            if (screenControl != null)
            {
                // The labels are matched exactly, including case. "Master" and "Masters" share a
                // wrapper, as do "Tools" and "TOOL", but "tools" falls to the default branch.
                switch (screenViewType)
                {
                    case "OldMasters":
                        return new AddPageHelper().AddUserMaster(screenControl, userMenuItemData);
                    case "Masters":
                    case "Master":
                        return new AddPageHelper().AddUserFIMaster(screenControl, userMenuItemData);
                    case "Transactions":
                        return new AddPageHelper().AddV2LandevelTransaction(screenControl, userMenuItemData);
                    case "Reports":
                    case "Report":
                        return new AddPageHelper().AddUserReportWithSMS(screenControl, userMenuItemData);
                    case "Tools":
                    case "TOOL":
                        return new AddPageHelper().AddUserTools(screenControl, userMenuItemData);
                    default:
                        // Enum.IsDefined with a string is also case-sensitive and needs an exact
                        // member name of ScreenViewType. Trace: the job card proforma screen
                        // reports "UC", which is a member, so its control is wrapped by the first
                        // interface it implements below.
                        if (Enum.IsDefined(typeof(CalroVio.Enums.ScreenViewType), screenViewType))
                        {
                            AddPageHelper aph = new AddPageHelper();
                            // The checks run in order and the first match wins, so a control
                            // implementing both IMaster and IReportWithSMS is wrapped as an old
                            // master. A control matching none of them is wrapped by AddUserTools.
                            return screenControl is CalroVio.Enums.IMaster ? aph.AddUserMaster(screenControl, userMenuItemData)
                                : screenControl is ZenviRex.Rules.IFMst ? aph.AddUserFIMaster(screenControl, userMenuItemData)
                                : screenControl is TellaDex.FTransWinUserControl ? aph.AddV2LandevelTransaction(screenControl, userMenuItemData)
                                : screenControl is CalroVio.Enums.IReportWithSMS ? aph.AddUserReportWithSMS(screenControl, userMenuItemData)
                                : aph.AddUserTools(screenControl, userMenuItemData);
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks the id to switch on, then lets the matching module helper build the control and
        /// report its view type through screenViewType. The id starts as MenuItemId and is replaced
        /// by BaseMenuItemId when that is above 0. For a user report with UserReportId above 0 it
        /// is replaced again, so the last rule wins: MenuItemId 900, BaseMenuItemId 120,
        /// UserReports true and UserReportId 45 give 45. The helpers receive the whole item data,
        /// not this id.
        /// </summary>
        public UserControl GetScreenUserControl(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            UserControl screenControl = null;
            // Cases that build no control, such as Home or About Us, return this empty view type
            // together with a null control.
            screenViewType = string.Empty;
            int screenId = userMenuItemData.MenuItemId;

            if (userMenuItemData.BaseMenuItemId > 0)
            {
                screenId = userMenuItemData.BaseMenuItemId;
            }

            if (userMenuItemData.UserReports && userMenuItemData.UserReportId > 0)
            {
                screenId = userMenuItemData.UserReportId;
            }

            #region Other Views

            // Case labels come from many separate enums, so each value must be unique across all
            // of them; two members with the same number would not compile. An id with no matching
            // case goes to the helpers of its module (default); one that none of them holds returns
            // null, and AddPage then leaves the current screen in place.
            switch (screenId)
            {
                case (int)CalroVio.Enums.MenuItemId.Home:
                    {
                        // Home builds no screen: the main window is passed to WindowCloseProcess
                        // and a null control is returned.
                        new MainScreenHelper().WindowCloseProcess(_mainWinPanel._mainWin);
                    }
                    break;



                // Refresh has no body of its own and falls through to the Favourites block below.
                case (int)CalroVio.Enums.MenuItemId.Refresh:


                case (int)CalroVio.Enums.MenuItemId.Favourites:
                    {
                        screenControl = new ViewsUCHelper().GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.Programs:
                    {
                        screenControl = new ViewsUCHelper().GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.ZRA:

                case (int)CalroVio.Enums.MenuItemId.ZRASend:

                case (int)CalroVio.Enums.MenuItemId.TPIN:

                case (int)CalroVio.Enums.MenuItemId.ZRASelectedCustomers:

                case (int)CalroVio.Enums.MenuItemId.ZRAPurchase:

                case (int)CalroVio.Enums.MenuItemId.ZRASales:

                case ((int)CalroVio.Enums.MenuItemReportId.ZRAPurchase):

                case ((int)CalroVio.Enums.MenuItemReportId.ZRASales):

                case ((int)CalroVio.Enums.MenuItemId.ZRACreditNote):

                case ((int)CalroVio.Enums.MenuItemId.ZRADebitNote):

                case ((int)CalroVio.Enums.MenuItemReportId.ZRAStockSummary):

                case ((int)CalroVio.Enums.MenuItemId.GSTCustomersRegister):

                case ((int)CalroVio.Enums.MenuItemId.GSTSuppliersRegister):

                case ((int)CalroVio.Enums.MenuItemId.TinyPOSProduct):

                case ((int)CalroVio.Enums.MenuItemId.MWZWEmployeeMst):

                case ((int)CalroVio.Enums.MenuItemId.DataCollecting):

                case ((int)CalroVio.Enums.MenuItemId.DataCollectingSend):

                case (int)CalroVio.Enums.MenuItemId.GstValues:

                case (int)CalroVio.Enums.MenuItemId.GstPIN:

                    // All the ids listed above share ViewsUCHelper.GetUCData, as Favourites and
                    // Programs do.
                    screenControl = new ViewsUCHelper().GetUCData(userMenuItemData, out screenViewType);

                    break;


                case (int)CalroVio.Enums.MenuItemId.EInvoice:
                case (int)CalroVio.Enums.MenuItemId.EInvoiceCancel:
                case (int)CalroVio.Enums.MenuItemId.EInvoiceSRV:

                    // The three e-invoice ids use the separate GetEInvoiceReportUCData entry of
                    // the same helper.
                    screenControl = new ViewsUCHelper().GetEInvoiceReportUCData(userMenuItemData, out screenViewType);
                    break;

                case (int)CalroVio.Enums.MenuItemId.DefaultView:
                    // Sets the OldMasters view type but no control, so GetScreenView returns null
                    // and nothing opens for this id.
                    screenViewType = CalroVio.Enums.ScreenViewType.OldMasters.ToString();
                    break;
                #endregion

                #region Finance

                case (int)CalroVio.Enums.MenuItemId.Finance:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceSub:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceMst:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceTran:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceTrans2:
                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceTrans2_Sub:
                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceDashboard:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinancePayments:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceMstGST:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceSubGST:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinancePayroll:
                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceMstMWZW:

                case (int)CalroVio.Enums.FinanceMenuItemId.FinanceSeasonMst:
                {
                        FinanceViewsHelper helper = new FinanceViewsHelper();
                        // Every finance id listed goes to GetFinanceScreens; TaxDetails and
                        // HHTables, further down, go to the same helper's
                        // GetFinanceOtherViewsData.
                        screenControl = helper.GetFinanceScreens(userMenuItemData, out screenViewType);
                    }
                    break;
                #endregion

                #region Account ERP 

                case (int)CalroVio.Enums.MenuItemId.Accounts:
                case ((int)CalroVio.Enums.AccountBaseMaster.AccDetails):
                case ((int)CalroVio.Enums.AccountTransactions.SalesInvoice):
                case ((int)CalroVio.Enums.AccountTransactions.PurchaseInvoice):
                case ((int)CalroVio.Enums.AccountTransactions.MRN):
                case ((int)CalroVio.Enums.AccountTransactions.InternalOrderIssue):
                case ((int)CalroVio.Enums.AccountTransactions.StockConversion):
                case ((int)CalroVio.Enums.AccountTransactions.SalesOrder):
                case ((int)CalroVio.Enums.AccountTransactions.CreditNote):
                case ((int)CalroVio.Enums.AccountTransactions.DebitNote):
                case ((int)CalroVio.Enums.AccountTransactions.StockTransfer):
                case ((int)CalroVio.Enums.AccountTransactions.PhysicalStockUpdation):
                case ((int)CalroVio.Enums.AccountTransactions.SalesInvoiceFT):
                case ((int)CalroVio.Enums.AccountTransactions.SalesReturn):
                case ((int)CalroVio.Enums.AccountTransactions.SalesOrderClosing):
                case ((int)CalroVio.Enums.AccountTransactions.StockIssue):

                case ((int)CalroVio.Enums.AccountTransactions.StockOpDesigner):
                case ((int)CalroVio.Enums.AccountTransactions.SalesInvoiceMD):
                    
                case ((int)CalroVio.Enums.AccountTransactions.PharmacyPB):
                case ((int)CalroVio.Enums.AccountTransactions.PrescriptionSale):
                case ((int)CalroVio.Enums.AccountTransactions.PharmacyOPInvoice):
                case ((int)CalroVio.Enums.AccountTransactions.PharmacyOPRaise):
                case ((int)CalroVio.Enums.AccountTransactions.PharmacyIPInvoice):
                case ((int)CalroVio.Enums.AccountTransactions.PharmacyIPRaise):

                case ((int)CalroVio.Enums.AccountTransactions.HandheldPurchase):
                case ((int)CalroVio.Enums.AccountTransactions.HandheldStockTransfer):
                case ((int)CalroVio.Enums.AccountTransactions.HandheldStockIssue):
                case ((int)CalroVio.Enums.AccountTransactions.HandheldPrint):
                case ((int)CalroVio.Enums.AccountTransactions.HandheldSale):
                case ((int)CalroVio.Enums.AccountTransactions.HandheldSaleReturn):

                case ((int)CalroVio.Enums.AccountTransactions.MaterialRequest):

                case ((int)CalroVio.Enums.AccountBaseMaster.TradersSMMaster):
                case ((int)CalroVio.Enums.AccountBaseMaster.StockReport):
                case ((int)CalroVio.Enums.AccountBaseMaster.ProductStock):
                case ((int)CalroVio.Enums.AccountBaseMaster.NearExpMaster):
                case ((int)CalroVio.Enums.AccountBaseMaster.ProductMaster):
                case ((int)CalroVio.Enums.AccountBaseMaster.ESICMaster):
                case ((int)CalroVio.Enums.AccountBaseMaster.PFMaster):
                case ((int)CalroVio.Enums.AccountBaseMaster.AttendanceShift):
                case ((int)CalroVio.Enums.AccountBaseMaster.NRAttendance):
                case ((int)CalroVio.Enums.AccountBaseMaster.ManpowerDistribution):
                case ((int)CalroVio.Enums.AccountBaseMaster.PayrollStructure):
                case ((int)CalroVio.Enums.AccountBaseMaster.ProcessingDays):
                case ((int)CalroVio.Enums.AccountBaseMaster.AttendanceDetails):
                case ((int)CalroVio.Enums.AccountBaseMaster.ESICDetails):
                case ((int)CalroVio.Enums.AccountBaseMaster.PFDetails):
                case ((int)CalroVio.Enums.AccountBaseMaster.Payroll):
                case ((int)CalroVio.Enums.AccountBaseMaster.TPLTradingMaster):
                case ((int)CalroVio.Enums.AccountBaseMaster.ProductWiseDashboard):
                case ((int)CalroVio.Enums.AccountBaseMaster.BranchWiseDashboard):
                case ((int)CalroVio.Enums.AccountBaseMaster.TaskManagement):
                case ((int)CalroVio.Enums.AccountBaseMaster.SalesAgent):
                case ((int)CalroVio.Enums.AccountBaseMaster.IBT):
                case ((int)CalroVio.Enums.AccountBaseMaster.ProductionSheet):

                case ((int)CalroVio.Enums.AccMenuItemId.GRN):

                case ((int)CalroVio.Enums.AccountMstMenuItemId.ProductHHMst):

                case ((int)CalroVio.Enums.AccountMstMenuItemId.ProductIngredients):

                case ((int)CalroVio.Enums.AccMenuItemRptId.ProductStockLogReport):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.ProductCompositions):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.MRD):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.IPBilling):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.Ledgers):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.LedgerAccounts):

                case ((int)CalroVio.Enums.AccountMstMenuItemId.OPInvoice):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.IPBill):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.FinanceMstModifyAccGroups):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.FinanceMstModifyLedgerModel):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.IPRate):
                
                case ((int)CalroVio.Enums.AccountMstMenuItemId.ItemMovement):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.Quantity):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.Sales):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.VisitEntry):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.MarketingActivity):
                case ((int)CalroVio.Enums.AccountTransactions.ProjectEntry):

                case ((int)CalroVio.Enums.AccountMstMenuItemId.HandheldST):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.HandheldSaleTM):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.DistributorwiseVillage):
                case ((int)CalroVio.Enums.AccountMstMenuItemId.ItemSchemeMapping):
                {
                        AccERPViewsHelper helper = new AccERPViewsHelper();
                        // Account masters, transactions and reports all share
                        // AccERPViewsHelper.GetUCData, and the Pharmacy ids below use the same
                        // call.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.AccOtherMenuItemId.OtherViews:
                {
                        AccERPMenuHelper helper = new AccERPMenuHelper();
                        // OtherViews of the account module uses AccERPMenuHelper's GetOtheUCData
                        // instead.
                        screenControl = helper.GetOtheUCData(userMenuItemData, out screenViewType);
                    }
                    break;


                #endregion

                #region Pharmacy ERP 

                case (int)CalroVio.Enums.MenuItemId.Pharmacy:
                case ((int)CalroVio.Enums.PharmacyMenuItem.PrescriptionSale):

                case ((int)CalroVio.Enums.AccountTransactions.PharmacyAccident):
                case ((int)CalroVio.Enums.AccountTransactions.PharmacyOTInvoice):

                case ((int)CalroVio.Enums.AccountTransactions.IssueWithPrescription):
                case ((int)CalroVio.Enums.AccountTransactions.IssueWithOutPrescription):

                case ((int)CalroVio.Enums.AccountTransactions.PrePurchasePrescriptionSale):
                case ((int)CalroVio.Enums.AccountTransactions.PrePurchaseSaleReturn):

    {
                        AccERPViewsHelper helper = new AccERPViewsHelper();
                        // Same call as the account block above; only the ids differ.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }

                    break;

                #endregion

                #region Sales ERP

                case (int)CalroVio.Enums.MenuItemId.FandE:
                case ((int)CalroVio.Enums.SalesMenuItem.KitchenOrder):
                case ((int)CalroVio.Enums.SalesMenuItem.Orders):
                case ((int)CalroVio.Enums.SalesMenuItem.Invoicing):
                case ((int)CalroVio.Enums.SalesMenuItem.Production):
                case ((int)CalroVio.Enums.SalesMenuItem.ReceiptNumberIndent):
                case ((int)CalroVio.Enums.SalesMenuItem.DeliveryPersonnel):

                case ((int)CalroVio.Enums.SalesMstMenuItem.Mst_ProductMaster):
    {
                        SocERPViewsHelper helper = new SocERPViewsHelper();
                        // Sales ids go to SocERPViewsHelper, which the SOCIETIES ERP module also
                        // uses in GetModuleScreenUserControl.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }

                    break;

                #endregion

                #region CYRAREL ERP 

                case (int)CalroVio.Enums.CYRARELMenuItemId.DropDown:
                case ((int)CalroVio.Enums.CYRARELMenuItemId.Production):

                case ((int)CalroVio.Enums.CYRARELTransMenuItemId.ProductionDaily):
                case ((int)CalroVio.Enums.CYRARELTransMenuItemId.ProductionDailyWeb):
                {
                        CYRARELViewsHelper helper = new CYRARELViewsHelper();
                        // Production ids use GetUCData, while DashBoardUpdate below uses
                        // GetOthersUCData of the same helper.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.CYRARELViewsMenuItemId.DashBoardUpdate:
                {
                        CYRARELViewsHelper helper = new CYRARELViewsHelper();
                        screenControl = helper.GetOthersUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion

                #region FMCG ERP 

                case (int)CalroVio.Enums.MenuItemId.FMCG:
                case ((int)CalroVio.Enums.FMCGMenuItemId.DeliveryNotes):
                case ((int)CalroVio.Enums.FMCGMenuItemId.ToolsReport):
                case ((int)CalroVio.Enums.FMCGMenuItemId.FarmTool):
                {
                        FMCGViewsHelper helper = new FMCGViewsHelper();
                        // These ids use GetUCData, while DataSync below uses GetOthersUCData of
                        // the same helper.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.FMCGViewsMenuItemId.DataSync:
                {
                        FMCGViewsHelper helper = new FMCGViewsHelper();
                        screenControl = helper.GetOthersUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion

                #region Production ERP
                case (int)CalroVio.Enums.MenuItemId.Payroll:

                case ((int)CalroVio.Enums.MWZWMenuItemId.StaffMst):

                case ((int)CalroVio.Enums.MWZWMenuItemId.MonthlySalary):
                case ((int)CalroVio.Enums.MWZWMenuItemId.DailySalary):
                case ((int)CalroVio.Enums.MWZWMenuItemId.MonthlyProcessing):
                case ((int)CalroVio.Enums.MWZWMenuItemId.DailyProcessing):

                case ((int)CalroVio.Enums.MWZWMenuItemId.StaffPayRate):

                case ((int)CalroVio.Enums.MWZWMenuItemId.PayrollHoursMst):
                case ((int)CalroVio.Enums.MWZWMenuItemId.AttendanceHoursMst):
                {
                        PayrollViewsHelper helper = new PayrollViewsHelper();
                        // Payroll master ids use GetMstUCData, the MWZW sub ids below use
                        // GetUCData, and EmployeeBulkUpdate uses GetToolUCData, all on
                        // PayrollViewsHelper.
                        screenControl = helper.GetMstUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case ((int)CalroVio.Enums.MWZWSubMenuItemId.MonthlySalary):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.DailySalary):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.MonthlyProcessing):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.DailyProcessing):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.ComplianceReports):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.PaySlip):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.ComplianceSettings):

                case ((int)CalroVio.Enums.MWZWSubMenuItemId.MonthlyProcess):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.DailyProcess):
                case ((int)CalroVio.Enums.MWZWSubMenuItemId.ProcessReports):
                {
                        PayrollViewsHelper helper = new PayrollViewsHelper();
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case ((int)CalroVio.Enums.MWZWToolMenuItemId.EmployeeBulkUpdate):
                {
                        PayrollViewsHelper helper = new PayrollViewsHelper();
                        screenControl = helper.GetToolUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion

                #region ERP
                case (int)CalroVio.Enums.MenuItemId.ERP:
                case (int)CalroVio.Enums.ERPMenuItemId.FranchiseApp:
                case (int)CalroVio.Enums.ERPMenuItemId.FI_PAYROLL:
                {
                        ERPViewsHelper helper = new ERPViewsHelper();
                        // FranchiseApp and FI_PAYROLL go to GetUCData; the two views ids below
                        // share GetOthersUCData.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.ERPViewsMenuItemId.PayrollRetentionPolicyUpdation:
                {
                        ERPViewsHelper helper = new ERPViewsHelper();
                        screenControl = helper.GetOthersUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.ERPViewsMenuItemId.TaskShow:
                {
                        ERPViewsHelper helper = new ERPViewsHelper();
                        screenControl = helper.GetOthersUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion

                #region Automobile ERP

                case (int)CalroVio.Enums.MenuItemId.AutomobileMaster:
                {
                        AutoViewsHelper helper = new AutoViewsHelper();
                        // The automobile master id uses GetMstUCData, and the transactions id
                        // below uses GetUCData of the same helper.
                        screenControl = helper.GetMstUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.AutomobileTransactions:
                        {
                            AutoViewsHelper helper = new AutoViewsHelper();
                            screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                        }
                        break;

                case (int)CalroVio.Enums.MenuItemId.AutomobileShowroom:

                case (int)CalroVio.Enums.MenuItemId.AutoShowroom:

                case (int)CalroVio.Enums.MenuItemId.AutoShowroomSettings:
                {
                        AutoShowroomViewsHelper helper = new AutoShowroomViewsHelper();
                        // The three showroom ids share GetUCData; AutoShowroomOtherViews and
                        // DataGatheringHub go to GetOthersUCData.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.AutoShowroomOtherViews:
                {
                        AutoShowroomViewsHelper helper = new AutoShowroomViewsHelper();
                        screenControl = helper.GetOthersUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.DataGatheringHub:
                {
                        AutoShowroomViewsHelper helper = new AutoShowroomViewsHelper();
                        screenControl = helper.GetOthersUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion Automobile

                #region Automative ERP

                case (int)CalroVio.Enums.AutomotiveSubMenuItemId.CallCenterGST:
                {
                        AutoViewsHelper helper = new AutoViewsHelper();
                        // Uses the same AutoViewsHelper.GetUCData call as AutomobileTransactions.
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                // The job card proforma invoices' screen, which no module helper names.
                case (int)CalroVio.Enums.MenuItemId.Auto_JobcardProformaInvoice:
                    // "UC" is not one of GetScreenView's labels, so this screen is wrapped through
                    // the ScreenViewType check in its default branch.
                    screenViewType = CalroVio.Enums.ScreenViewType.UC.ToString();
                    screenControl = new PelbeRio.Transactions.Auto_JobcardProformaInvoiceUC(userMenuItemData);
                    break;

                #endregion Automative

                #region General ERP

                case (int)CalroVio.Enums.MenuItemId.AddOn:
                case (int)CalroVio.Enums.MenuItemId.Academic:
                case (int)CalroVio.Enums.MenuItemId.WorksManager:
                case (int)CalroVio.Enums.MenuItemId.Exception:
                case (int)CalroVio.Enums.MenuItemId.UserAddOn:
                case (int)CalroVio.Enums.MenuItemId.FORMAN:
                case (int)CalroVio.Enums.MenuItemId.Masonary:
                case (int)CalroVio.Enums.MenuItemId.BUILDING:
                case (int)CalroVio.Enums.MenuItemId.ImmigrationManager:
                case (int)CalroVio.Enums.MenuItemId.Mercantile:
                case (int)CalroVio.Enums.MenuItemId.USM:
                case (int)CalroVio.Enums.MenuItemId.Groups:
                case (int)CalroVio.Enums.MenuItemId.Hajj:
                case (int)CalroVio.Enums.MenuItemId.POM:
                case (int)CalroVio.Enums.MenuItemId.Charity:
                case (int)CalroVio.Enums.MenuItemId.ICS:
                case (int)CalroVio.Enums.MenuItemId.Partners:
                case (int)CalroVio.Enums.MenuItemId.Renewals:
                case (int)CalroVio.Enums.AddOnMenuItemId.ToolsReport:

                case (int)CalroVio.Enums.AddOnMenuItemId.GSTR1A:
                case (int)CalroVio.Enums.AddOnMenuItemId.GSTR1A_RegIn:
                case (int)CalroVio.Enums.AddOnMenuItemId.GSTR1:
                case (int)CalroVio.Enums.AddOnMenuItemId.GSTR1_RegIn:
                {
                        FIGeneralMstViewsHelper helper = new FIGeneralMstViewsHelper();
                        // The general module ids and the GSTR ids share
                        // FIGeneralMstViewsHelper.GetMstUCData.
                        screenControl = helper.GetMstUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.OtherViews:
                case (int)CalroVio.Enums.ModuleMenuItemId.UserDashBoard:
                {
                        OthersViewsHelper helper = new OthersViewsHelper();
                        screenControl = helper.GetUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion

                #region Tools ERP

                case (int)CalroVio.Enums.MenuItemId.toolReport:
                {
                        ToolsReportHelper helper = new ToolsReportHelper();
                        // Both tools ids use GetReportUCData.
                        screenControl = helper.GetReportUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.ToolsMenuItemId.FixedAssetDepreciation:
                {
                        ToolsReportHelper helper = new ToolsReportHelper();
                        screenControl = helper.GetReportUCData(userMenuItemData, out screenViewType);
                    }
                    break;

                #endregion

                #region all others 

                case (int)CalroVio.Enums.AccountMstMenuItemId.TaxDetails:
                case (int)CalroVio.Enums.FAandEMenuItemId.HHTables:
                {
                        FinanceViewsHelper helper = new FinanceViewsHelper();
                        screenControl = helper.GetFinanceOtherViewsData(userMenuItemData, out screenViewType);
                    }
                    break;

                case (int)CalroVio.Enums.MenuItemId.AboutUs:
                    // Shows About Us as a modal dialog and leaves the control null, so the window
                    // stays on its current screen after the dialog closes.
                    AboutUsUCProcess();
                    break;

                    #endregion all others

                // The menu script's rows carry their screens' own ids, which only the module
                // helpers name.
                default:
                    screenControl = GetModuleScreenUserControl(userMenuItemData, out screenViewType);
                    break;
            }

            return screenControl;
        }

        /// <summary>
        /// Has the shape of every helper method used in GetModuleScreenUserControl, so those
        /// methods can be kept in one array as method groups and tried in turn.
        /// </summary>
        private delegate UserControl ScreenUserControl(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData, out string screenViewType);

        /// <summary>
        /// Opens a row through the views helpers of its Module (the menu script's), a General row
        /// through those that hold the General ids, a CYRAREL row also through those that hold its
        /// gift voucher screens; each is asked in turn, and one without the id gives null or a bare
        /// UserControl, so a row that no helper holds opens nothing.
        /// </summary>
        private UserControl GetModuleScreenUserControl(FI_SessionLib.Constants.LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            ScreenUserControl[] helpers;
            // The module name is upper-cased before matching, so "Fmcg" and "FMCG" pick the same
            // helpers; a null Module would throw here. "AUTO" and "AUTO SERVICE" share helpers,
            // and any unlisted module gets the list in the default branch.
            switch (userMenuItemData.Module.ToUpper())
            {
                case "FI ACCOUNTING":
                    helpers = new ScreenUserControl[] { new AccERPViewsHelper().GetUCData, new AccERPMenuHelper().GetOtheUCData };
                    break;
                case "FI FINANCE":
                    helpers = new ScreenUserControl[] { new FinanceViewsHelper().GetFinanceScreens, new FinanceViewsHelper().GetFinanceOtherViewsData };
                    break;
                case "CYRAREL":
                    // After its own two helpers, the CYRAREL list also tries the general masters,
                    // the finance screens and the tools reports.
                    helpers = new ScreenUserControl[] { new CYRARELViewsHelper().GetUCData, new CYRARELViewsHelper().GetOthersUCData,
                        new FIGeneralMstViewsHelper().GetMstUCData, new FinanceViewsHelper().GetFinanceScreens, new ToolsReportHelper().GetReportUCData };
                    break;
                case "ERP":
                    helpers = new ScreenUserControl[] { new ERPViewsHelper().GetUCData, new ERPViewsHelper().GetOthersUCData };
                    break;
                case "FMCG":
                    helpers = new ScreenUserControl[] { new FMCGViewsHelper().GetUCData, new FMCGViewsHelper().GetOthersUCData };
                    break;
                case "SOCIETIES ERP":
                    helpers = new ScreenUserControl[] { new SocERPViewsHelper().GetUCData };
                    break;
                case "PAYROLL":
                    helpers = new ScreenUserControl[] { new PayrollViewsHelper().GetMstUCData, new PayrollViewsHelper().GetUCData };
                    break;
                case "AUTO":
                case "AUTO SERVICE":
                    helpers = new ScreenUserControl[] { new AutoViewsHelper().GetMstUCData, new AutoViewsHelper().GetUCData };
                    break;
                case "AUTO SHOWROOM":
                    helpers = new ScreenUserControl[] { new AutoShowroomViewsHelper().GetUCData, new AutoShowroomViewsHelper().GetOthersUCData };
                    break;
                default:
                    // The default list starts with the views helpers of the Other Views region of
                    // GetScreenUserControl and ends with the account helpers.
                    helpers = new ScreenUserControl[] { new ViewsUCHelper().GetUCData, new ViewsUCHelper().GetEInvoiceReportUCData, new ToolsReportHelper().GetReportUCData,
                        new FIGeneralMstViewsHelper().GetMstUCData, new OthersViewsHelper().GetUCData, new AccERPViewsHelper().GetUCData, new AccERPMenuHelper().GetOtheUCData };
                    break;
            }

            // An out parameter must be assigned before the method can return. After the loop it
            // holds whatever the last helper reported, which GetScreenView ignores because the
            // control returned is null.
            screenViewType = string.Empty;
            foreach (ScreenUserControl helper in helpers)
            {
                UserControl screenControl = helper(userMenuItemData, out screenViewType);
                // The exact-type test treats a plain UserControl as a miss but accepts any
                // subclass. The first helper that passes wins, so the order of the array decides
                // which screen opens when two helpers know the same id. For example, in the FMCG
                // list a null from GetUCData passes the turn to GetOthersUCData.
                if (screenControl != null && screenControl.GetType() != typeof(UserControl))
                {
                    return screenControl;
                }
            }

            return null;
        }

        private void AboutUsUCProcess()
        {
            // The About Us control is shown in a CustomWindow titled "About Us". ShowDialog blocks
            // until the dialog is closed, and SizeToContent lets the window take the control's
            // size.
            Window wind = new CustomWindow(new AboutUsUC(), "", "", "About Us");

            wind.SizeToContent = SizeToContent.WidthAndHeight;
            wind.ShowDialog();
        }
    }
}
