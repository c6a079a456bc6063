/*
 * Builds the report definition for a grid that lists rows of the functionality-text table,
 * optionally narrowed to one menu item. ReportDesign gathers three parts into one
 * FusilUserReportData: an empty options list, the ordered column layout, and the SQL text the grid
 * is filled from. The layout's ColumnName values have to match columns the query returns, so the
 * two must be changed together.
 */
using CalroVio.Enums;
using CalroVio.NavEnums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    /// <summary>
    /// Holds no state, so any default instance produces the same design.
    /// </summary>
    public struct FusilFeatureExtViewReportUCDesign
    {
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            return new FusilUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId),
            };
        }

        /// <summary>
        /// The computed MenuItemName column comes first, followed by every column of the table, and
        /// rows are sorted by that name.
        /// </summary>
        private string GetQuery(int menuItemId)
        {
            string cond = string.Empty;
            // Only a positive id adds a filter: 12 gives " Where MenuItemId = 12", while 0 or a
            // negative id lists all rows.
            if (menuItemId > 0)
                cond = $" Where MenuItemId = {menuItemId}";
            return $"select dbo.MenuItemName(MenuItemId) as MenuItemName, * from dbo.{FTables.FusilFunctionalityText}{cond} order by MenuItemName";
        }

        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            return new List<FusilReportColumnsData>();
        }

        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();
            // Position takes the list's count before each Add, so it equals the column's index:
            // Del is 0, Edit is 1, Menu Item Name is 2, and so on.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.Delete.ToString(), Width = 30, Caption = "Del", ImageName = RTables.Delete.ToString(), DataType = FusilDataTypes.Image.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.Edit.ToString(), Width = 35, Caption = "Edit", ImageName = RTables.Edit.ToString(), DataType = FusilDataTypes.Image.ToString(), Position = reportColumnsList.Count });

            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.MenuItemName.ToString(), Caption = "Menu Item Name", Width = 200, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.SPName.ToString(), Caption = "SP Name", Width = 200, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.TabName.ToString(), Caption = "Tab Name", Width = 90, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });

            // The two key columns are flagged IsHidden and come last, at positions 5 and 6.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.EntityId.ToString(), IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.MenuItemId.ToString(), IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            return reportColumnsList;
        }
    }
}
