/*
 * Manages the main window's content panel. It finds the MainPanel hosted in the application's main
 * window, opens a screen by raising the Click event on that screen's menu item, and clears the
 * panel when a screen closes. Two close variants also restore the menu and minimize area and clear
 * a session flag, depending on openParentWindow and editTransactionFromReport. The struct holds no
 * state and its Dispose does nothing, so it can sit in a using block.
 */
using BelveLin.Helpers;
using CalroVio;
using System;
using System.Linq;
using System.Windows;

namespace BranoVo.Helpers
{
    public struct WindowClosingHelper : IDisposable
    {
        /// <summary>
        /// Opens the screen a user has bound to a key. It reads the first matching MenuItemId from
        /// dbo.UserShortcuts for the session user and needs it to parse as a positive id that is in
        /// the session menu list. It then clicks the matching item in the main panel. Nothing
        /// happens while either session flag is set, or when any lookup comes back empty.
        /// </summary>
        public void FCharUserShortcuts(string key)
        {
            if (!FI_SessionLib.Constants.LoginUserSession.openParentWindow && !FI_SessionLib.Constants.LoginUserSession.editTransactionFromReport)
            {
                // Single quotes are doubled so the key stays inside the SQL string literal. A null
                // key becomes an empty string.
                string safeKey = (key ?? string.Empty).Replace("'", "''");
                string queryResult = $"select top(1) MenuItemId from dbo.UserShortcuts Where UserId = {Enums.LoginUserSessionForDataLib._userId.ToString()} and ShortcutKey = '{safeKey}'";
                string resultId = new GetDataBaseResultHelper().GetResultFromDB(queryResult);
                if (!string.IsNullOrEmpty(resultId))
                {
                    int menuItemId = 0;
                    int.TryParse(resultId, out menuItemId);

                    if (menuItemId > 0)
                    {
                        var menu = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
                        if (menu != null && menu.Count > 0)
                        {
                            var mWindow = GetMainWindow();
                            if (mWindow != null && mWindow._landevelMenuItemList != null && mWindow._landevelMenuItemList.Count > 0)
                            {
                                var menus = mWindow._landevelMenuItemList.Where(x => x._Data.MenuItemId == menuItemId).ToList();
                                if (menus != null && menus.Count > 0)
                                {
                                    menus[0].RaiseEvent(new RoutedEventArgs(System.Windows.Controls.MenuItem.ClickEvent));
                                }
                            }
                        }
                    }
                }
            }
        }

        public void AssignScreenToContentPanel(int menuId)
        {
            MainPanel mWindow = GetMainWindow();
            if (mWindow != null)
            {
                AssignScreenByGivenMenu(mWindow, menuId);
            }
        }

        public void AssignScreenByGivenMenu(MainPanel mw, int menuId)
        {
            if (mw._landevelMenuItemList != null && mw._landevelMenuItemList.Count > 0)
            {
                var menu = mw._landevelMenuItemList.Where(x => x._Data.MenuItemId == menuId).ToList();
                if (menu != null && menu.Count > 0)
                {
                    menu[0].RaiseEvent(new RoutedEventArgs(System.Windows.Controls.MenuItem.ClickEvent));
                }
            }
        }

        /// <summary>
        /// Every exception is caught, so this returns null instead of throwing when the main window
        /// or its content cannot be read. Every caller treats null as nothing to do.
        /// </summary>
        public MainPanel GetMainWindow()
        {
            try
            {
                if (Application.Current.MainWindow.Content is MainPanel)
                {
                    MainPanel mWindow = Application.Current.MainWindow.Content as MainPanel;
                    if (mWindow != null)
                    {
                        return mWindow;
                    }
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Clears the panel and shows the dashboard, unless openParentWindow is set. In that case
        /// the dashboard is hidden and the handler is raised with a boxed copy of this struct as
        /// sender. The flag is cleared only if a handler was given. The menu and minimize area are
        /// re-enabled only when editTransactionFromReport is not also set.
        /// </summary>
        public void WindowCloseForMst(EventHandler MinimizedClicked, RoutedEventArgs e)
        {
            MainPanel mWindow = GetMainWindow();

            if (mWindow != null)
            {
                if (mWindow.LayoutRoot.Children.Count > 0)
                {
                    mWindow.LayoutRoot.Children.Clear();
                }

                mWindow.dgDashboard.Visibility = Visibility.Visible;

                if (FI_SessionLib.Constants.LoginUserSession.openParentWindow)
                {
                    mWindow.dgDashboard.Visibility = Visibility.Hidden;
                    if (MinimizedClicked != null)
                    {
                        MinimizedClicked(this, e);
                        FI_SessionLib.Constants.LoginUserSession.openParentWindow = false;
                    }

                    if (!FI_SessionLib.Constants.LoginUserSession.editTransactionFromReport)
                    {
                        mWindow.MinimizeContainer.IsEnabled = true;
                        mWindow.MainMenu.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Works like WindowCloseForMst with the two session flags swapped:
        /// editTransactionFromReport chooses the hidden-dashboard path and is the flag that gets
        /// cleared.
        /// </summary>
        public void WindowClose(EventHandler MinimizedClicked, RoutedEventArgs e)
        {
            MainPanel mWindow = GetMainWindow();

            if (mWindow != null)
            {
                if (mWindow.LayoutRoot.Children.Count > 0)
                {
                    mWindow.LayoutRoot.Children.Clear();
                }

                mWindow.dgDashboard.Visibility = Visibility.Visible;

                if (FI_SessionLib.Constants.LoginUserSession.editTransactionFromReport)
                {
                    mWindow.dgDashboard.Visibility = Visibility.Hidden;
                    if (MinimizedClicked != null)
                    {
                        MinimizedClicked(this, e);
                        FI_SessionLib.Constants.LoginUserSession.editTransactionFromReport = false;
                    }

                    if (!FI_SessionLib.Constants.LoginUserSession.openParentWindow)
                    {
                        mWindow.MinimizeContainer.IsEnabled = true;
                        mWindow.MainMenu.IsEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Plain close: it empties the content panel and shows the dashboard without touching
        /// session flags or the menu. The parameterless WindowClose does the same.
        /// </summary>
        public void WindowCloseForTrans()
        {
            MainPanel mWindow = GetMainWindow();

            if (mWindow != null)
            {
                if (mWindow.LayoutRoot.Children.Count > 0)
                {
                    mWindow.LayoutRoot.Children.Clear();
                }

                mWindow.dgDashboard.Visibility = Visibility.Visible;
            }
        }

        public void WindowClose()
        {
            MainPanel mWindow = GetMainWindow();

            if (mWindow != null)
            {
                if (mWindow.LayoutRoot.Children.Count > 0)
                {
                    mWindow.LayoutRoot.Children.Clear();
                }

                mWindow.dgDashboard.Visibility = Visibility.Visible;
            }
        }


        public void Dispose()
        {
        }
    }
}
