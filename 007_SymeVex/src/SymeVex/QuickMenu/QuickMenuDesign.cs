/*
 * Builds the grid layout for the quick-menu screen. There are two header buttons, Add and Clear
 * Quick Menu, and a body of seven columns: an editable Select checkbox, visible Menu, Module, Sub
 * Module and Menu Type text, and hidden MenuItemId and TransId columns that carry the row's keys.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace SymeVex.QuickMenu
{
    public struct QuickMenuDesign
    {
        /// <summary>
        /// Builds both lists fresh on each call, so editing the returned lists never changes later
        /// designs.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportColumnsList = this.GetColumnsList(),
                reportOptionsList = this.GetReportOptionsList()
            };
        }


        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptions = new List<LandevelReportColumnsData>();

            // Position is read before each Add, so it equals the item's zero-based index. Add gets
            // 0 and ClearQuickMenu gets 1.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "Add", DataType = FDataTypes.Button.ToString(), Position = reportOptions.Count, Caption = "Add" });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "ClearQuickMenu", DataType = FDataTypes.Button.ToString(), Position = reportOptions.Count, Caption = " Clear Quick Menu", Width = 180 });
            return reportOptions;
        }


        public List<LandevelReportColumnsData> GetColumnsList()
        {
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();
            // Select is the only column marked ReadOnly = false, so it is the one the user can
            // tick. The rest keep the model's default.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.Selected.ToString(), DataType = FDataTypes.Bool.ToString(), Caption = "Select", Position = reportColumns.Count, ReadOnly = false, Width = 70 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.Menu.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Menu", Position = reportColumns.Count, Width = 150 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.Module.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Module", Position = reportColumns.Count, Width = 80 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.SubModule.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Sub Module", Position = reportColumns.Count, Width = 80 });
            // The hidden key columns have an empty caption and are not shown, but they stay in the
            // row data for handlers to read.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.MenuItemId.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "", Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.MenuType.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Menu Type", Position = reportColumns.Count, Width = 90 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = SymeVex.ToolReports.ToolReportCols.TransId.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "", Position = reportColumns.Count, Width = 100 });
            return reportColumns;
        }


    }
}
