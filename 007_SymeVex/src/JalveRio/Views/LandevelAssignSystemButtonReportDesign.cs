/*
 * Builds the report definition for browsing the system-button assignment table. ReportDesign
 * bundles an empty options list, a fixed column list and a SQL select over that table into one
 * LandevelUserReportData. The select returns every row ordered by MenuItemId, resolves the menu
 * item name through a database function, and returns an empty OtherTabName. Each data column in
 * GetReportColumnsList is named after an alias the select produces, and two image columns named
 * Delete and Edit come first.
 */
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    public struct LandevelAssignSystemButtonReportDesign
    {
        /// <summary>
        /// Assembles the three parts on every call. A fresh column list is built each time, so
        /// callers can change the returned lists without affecting later reports.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId),
            };
        }

        private string GetQuery(int menuItemId)
        {
            // OtherTabName is selected as an empty literal so the row still has the column that
            // the OtherTabName report column is bound to. The table name comes from the enum
            // member's ToString, so renaming that member changes which table is read.
            return " select EntityId as EntityId, MenuItemId as MenuItemId, ComponentName as ComponentName, " +
                    " dbo.MenuItemName(MenuItemId) as MenuItemName,OtherTabId as OtherTabId,'' as OtherTabName, " +
                    " TabName as TabName,Caption as Caption,Position as Position from dbo." + FTables.LandevelAssignSystemButton.ToString() + " order by MenuItemId";
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
            // Position is read from Count before Add runs, so each column gets the index it will
            // occupy: Delete 0, Edit 1, MenuItemName 2, and so on. Reordering these calls reorders
            // the grid.
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "Delete", Width = 30, Caption = "Del", ImageName = "Delete", DataType = LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "Edit", Width = 35, Caption = "Edit", ImageName = "Edit", DataType = LandevelDataTypes.Number.ToString(), Position = reportColumnsList.Count });
            // ColumnName must equal a column alias in GetQuery, or the column has no data to show.
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "MenuItemName", Caption = "MenuItem Name", Width = 160, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "ComponentName", Caption = "Component Name", Width = 160, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            // OtherTabId stays in the row data but is hidden, so a selected row still carries the
            // id of the system button.
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "OtherTabId", Caption = "OtherTabId", Width = 80, DataType = LandevelDataTypes.String.ToString(), IsHidden = true, Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "OtherTabName", Caption = "OtherTab Name", Width = 160, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "Position", Caption = "Position", Width = 70, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "Caption", Caption = "Caption", Width = 160, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "TabName", Caption = "Tab Name", Width = 80, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            return reportColumnsList;
        }
    }
}
