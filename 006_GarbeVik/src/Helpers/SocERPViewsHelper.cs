/*
 * Passes a menu item to a newly created SocERPMenuHelper and returns the user control and screen
 * view type it produces, keeping no state between calls.
 */
using System.Windows;
using System.Windows.Controls;

using FI_SessionLib.Constants;


using PririTix.Helpers;

namespace GarbeVik.Helpers
{
    public struct SocERPViewsHelper
    {
        public UserControl GetUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            SocERPMenuHelper menuHelper = new SocERPMenuHelper();
            return menuHelper.GetUCData(userMenuItemData, out screenViewType);
        }
    }
}
