/*
 * Lists custom report definitions held in a table named by the caller. ReportDesign stores the
 * menu item id and table name, then builds the grid columns and a SELECT over that table instead
 * of naming a stored procedure. Each stored definition part (query, options, columns) appears
 * twice: as a visible Popup column and as a hidden text column holding the raw value. A Delete
 * popup column is added for every table except FI_Rep_UserReportMenu.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeVex.ToolReports
{
    public struct UserReportsDesign
    {
        int _menuItemId;
        string _tableName;
        public LandevelUserReportData ReportDesign(int menuItemId, string tableName)
        {
            _menuItemId = menuItemId;
            // Both fields must be set before the initializer runs, because both builders read
            // _tableName. The initializer builds reportColumnsList first, so a null tableName
            // throws NullReferenceException at its Equals check.
            _tableName = tableName;
            return new LandevelUserReportData
            {
                reportColumnsList = GetReportColumnsList(),
                Query = UserReportQuery()
            };
        }

        private string UserReportQuery()
        {
            // The table name is bracket-quoted with each ] doubled, so "Rep]A" becomes
            // dbo.[Rep]]A]. The aliases match the ToolReportCols names the grid columns use, and
            // SubModule passes through dbo.MenuItemName.
            return "select MenuItemId as MenuItemId, " +
                "MenuItemName as ReportName, " +
                " dbo.MenuItemName(SubModule) as SubModule, " +
                " Query as Query, " +
                " ReportOptions as ReportOptions, " +
                " ReportColumns as ReportColumns, " +
                " Position as Position " +
                " from dbo.[" + _tableName.Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Being public, this can be called on a default struct whose _tableName is null, which
        /// throws at the Equals check.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ReportName.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Report Name", Position = _repColsList.Count, Width = 330 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.SubModule.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Sub Module", Position = _repColsList.Count, Width = 100 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Position.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Position ", Position = _repColsList.Count, Width = 60 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.SPName.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "SPName", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.btnQuery.ToString(), DataType = LandevelDataTypes.Popup.ToString(), Caption = "Query", Position = _repColsList.Count, Width = 75 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Query.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "Query", Position = _repColsList.Count, Width = 75 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.btnReportOptions.ToString(), DataType = LandevelDataTypes.Popup.ToString(), Caption = "Report Opt", Position = _repColsList.Count, Width = 100 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ReportOptions.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "Report Opt", Position = _repColsList.Count, Width = 110 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.btnReportColumns.ToString(), DataType = LandevelDataTypes.Popup.ToString(), Caption = "Report Col", Position = _repColsList.Count, Width = 110 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ReportColumns.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "Report Col", Position = _repColsList.Count, Width = 110 });
            // String.Equals here is ordinal and case-sensitive, so a table name differing only in
            // case still gets the Delete column.
            if (!_tableName.Equals(FTables.FI_Rep_UserReportMenu.ToString()))
            {
                _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Delete.ToString(), DataType = LandevelDataTypes.Popup.ToString(), Caption = "Delete", Position = _repColsList.Count, Width = 100 });
            }
            return _repColsList;
        }
    }
}
