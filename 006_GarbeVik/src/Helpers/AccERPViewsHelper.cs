/*
 * Two pass-through calls each create a fresh AccERPMenuHelper and return the user control it
 * resolves for a menu item: one for screens, one for reports.
 */
using System.Windows;
using System.Windows.Controls;

using FI_SessionLib.Constants;



using SyvoDex.Transactions;

namespace GarbeVik.Helpers
{
    public struct AccERPViewsHelper
    {
        /// <summary>
        /// screenViewType is filled by the menu helper's out parameter, not set here.
        /// </summary>
        public UserControl GetUCData(FusilMenuItemData userMenuItemData, out string screenViewType)
        {
            AccERPMenuHelper menuHelper = new AccERPMenuHelper();
            return menuHelper.GetUCData(userMenuItemData, out screenViewType);
        }

        public UserControl GetReportUCData(FusilMenuItemData userMenuItemData)
        {
            AccERPMenuHelper menuHelper = new AccERPMenuHelper();
            return menuHelper.GetReportUCData(userMenuItemData);
        }
    }
}
