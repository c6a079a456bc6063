/*
 * Describes the five-column grid shown in the "Report Columns" dialog.
 * UserReportsUC.ReportColumnsProcessForUserReport fills rows with exactly these column names
 * (ColumnName, Caption, DataType, Position, Width) from a saved report's XML.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using SymeVex.ToolReports;
using System;
using System.Collections.Generic;

namespace SymeVex.ToolReports.Designs
{
    public struct UserGenerationReportColumnsDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Stores menuItemId on this struct copy, then returns layout data that holds only a column
        /// list and no header options.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            this._menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportColumnsList = this.GetReportColumnsList()
            };
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();
            // Renaming any column here breaks the row writes in ReportColumnsProcessForUserReport,
            // which index the body table by these names.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ColumnName.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Column Name", Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Caption.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Caption", Position = reportColumns.Count, Width = 110 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DataType.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Data Type", Position = reportColumns.Count, Width = 95 });
            // Position and Width are typed as strings here, even though the dialog writes an int
            // into Position.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Position.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Position", Position = reportColumns.Count, Width = 70 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Width.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Width", Position = reportColumns.Count, Width = 70 });
            return reportColumns;
        }
    }
}
