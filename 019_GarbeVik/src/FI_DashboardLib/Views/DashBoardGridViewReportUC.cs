/*
 * Hosts a dynamic user report inside the dashboard, with no menu item record, and keeps its size
 * within the primary screen.
 */
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace FI_DashboardLib.Views
{
    public class DashBoardGridViewReportUC : GarbeVik.DynamicUserReports
    {     
        public DashBoardGridViewReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotBtn) : base(menuItemId, reportData, isPivotBtn, (LandevelMenuItemData)null)
        {
            MinHeight = 300;
            // The control stays 200 pixels smaller than the primary screen on each axis. For
            // example, on a 1080-pixel-high screen MaxHeight is 880.
            MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
        }
    }
}
