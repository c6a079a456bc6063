/*
 * Finds the application's main panel and opens a screen by simulating a click on its menu item,
 * given that panel and a menu id.
 */
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BranoVo.Helpers
{
    public struct MainWindowPanelHelper
    {
        public MainPanel GetMainWindow()
        {
            // Any exception while reaching the main window, such as no current application or main
            // window, is swallowed and null is returned.
            try
            {
                if (System.Windows.Application.Current.MainWindow.Content is MainPanel)
                {
                    MainPanel mw = System.Windows.Application.Current.MainWindow.Content as MainPanel;

                    if (mw != null)
                    {
                        return mw;
                    }
                }
            }
            catch { }
            return null;
        }

        public void AssignScreenByGivenMenu(MainPanel mw, int menuId)
        {
            if (mw._landevelMenuItemList != null && mw._landevelMenuItemList.Count > 0)
            {
                // When no item matches the menu id, nothing happens. When several match, only the
                // first is clicked, and its own click handling opens the screen.
                List<LandevelMenuItem> menuListTemp = mw._landevelMenuItemList.Where(x => x._Data.MenuItemId == menuId).ToList();

                if (menuListTemp != null && menuListTemp.Count > 0)
                {
                    menuListTemp[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                }

            }
        }

    }
}
