/*
 * Describes the six-column grid shown in the "Report Options" dialog, one row for each option
 * stored in a saved report's XML. UserReportsUC.ReportOptionProcessForUserReport writes rows by
 * these exact column names, filling MstType from the XML TypeId attribute.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using SymeVex.ToolReports;
using System;
using System.Collections.Generic;

namespace SymeVex.ToolReports.Designs
{
    public struct UserGenerationReportOptionsDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Returns layout data that holds only the column list. The options dialog has no header
        /// inputs or buttons of its own.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            this._menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportColumnsList = this.GetReportColumnsList(),
            };
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();

            // Positions run 0 to 5 in the order of the Add calls. For example, MstType is the
            // fourth column added, so it gets Position 3.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.ColumnName.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Column Name", Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Caption.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Caption", Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DataType.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Data Type", Position = reportColumns.Count, Width = 70 });
            // MstType and MultiSelection stay empty in rows whose XML element has no TypeId or
            // MultiSelection attribute.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.MstType.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Mst Type", Position = reportColumns.Count, Width = 75 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.MultiSelection.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Multi Selection", Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Position.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Position", Position = reportColumns.Count, Width = 70 });

            return reportColumns;
        }
    }
}
