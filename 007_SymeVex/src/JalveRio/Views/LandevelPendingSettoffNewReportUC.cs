using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    /// <summary>
    /// The query of the saved pending set-off buttons of a transaction (dbo.LandevelPendingConfig),
    /// with the names the pending set-off report's columns show.
    /// </summary>
    public struct LandevelPendingSettoffNewReportUCDesign
    {
        public string ReportDesign(int menuItemId)
        {
            return "select dbo.MenuItemName(MenuItemId) as MenuItemName, dbo.LandevelToolMstName(PendingTypeId) as PendingType, * from dbo." +
                   FTables.LandevelPendingConfig.ToString() + (menuItemId > 0 ? " Where MenuItemId = " + menuItemId.ToString() : string.Empty);
        }
    }

    /// <summary>
    /// The pending set-off report over the given query: its Edit button hands the row to its
    /// window (win.Tag) and closes it.
    /// </summary>
    public class LandevelPendingSettoffNewReportUC : CustomPendingSetoffReportUC
    {
        public LandevelPendingSettoffNewReportUC(int menuItemId, string query, bool isPivotButton)
            : base(menuItemId, new LandevelUserReportData
            {
                reportOptionsList = new List<LandevelReportColumnsData>(),
                reportColumnsList = new CustomPendingSetoffReportUCDesign().GetReportColumnsList(),
                Query = query
            }, isPivotButton)
        {
        }
    }
}
