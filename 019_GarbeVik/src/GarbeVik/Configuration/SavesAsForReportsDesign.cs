/*
 * Returns a fixed report definition for the Save As dialog: one Name option and six columns
 * describing the current report's columns. A new definition is built on every call. The first four
 * columns are read-only; Keys and Values are Boolean columns left editable, so they are the only
 * inputs apart from Name.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace GarbeVik.Configuration
{
    /// <summary>
    /// The Save As report of the report configuration: a Name option for the new report and one
    /// row per column of the current report, where the key and value columns are ticked.
    /// </summary>
    public struct SavesAsForReportsDesign
    {
        /// <summary>
        /// Positions start at 0 within each list and follow the display order.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            return new LandevelUserReportData
            {
                reportOptionsList = new List<LandevelReportColumnsData>
                {
                    new LandevelReportColumnsData { ColumnName = "Name", Caption = "Name", DataType = LandevelDataTypes.String.ToString(), Width = 250, Position = 0 }
                },
                reportColumnsList = new List<LandevelReportColumnsData>
                {
                    new LandevelReportColumnsData { ColumnName = "RNo", Caption = "S.No", DataType = LandevelDataTypes.Int.ToString(), ReadOnly = true, Width = 50, Position = 0 },
                    new LandevelReportColumnsData { ColumnName = "ColumnName", Caption = "Column Name", DataType = LandevelDataTypes.String.ToString(), ReadOnly = true, Width = 180, Position = 1 },
                    new LandevelReportColumnsData { ColumnName = "Caption", Caption = "Caption", DataType = LandevelDataTypes.String.ToString(), ReadOnly = true, Width = 180, Position = 2 },
                    new LandevelReportColumnsData { ColumnName = "DataType", Caption = "Data Type", DataType = LandevelDataTypes.String.ToString(), ReadOnly = true, Width = 120, Position = 3 },
                    new LandevelReportColumnsData { ColumnName = "Keys", Caption = "Keys", DataType = LandevelDataTypes.Boolean.ToString(), Width = 70, Position = 4 },
                    new LandevelReportColumnsData { ColumnName = "Values", Caption = "Values", DataType = LandevelDataTypes.Boolean.ToString(), Width = 70, Position = 5 }
                }
            };
        }
    }
}
