/*
 * Builds the column layout for a report grid that lists report entries: a checkable Select column,
 * a visible report name, and two hidden columns that carry the menu item id and the report data.
 * ReportDesign wraps the list from GetReportColumnsList in a LandevelUserReportData with UseSP set
 * to 1.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;

namespace JalveRio
{
    #region Designs

    public struct FeaturesReportDesigns
    {
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData report = new LandevelUserReportData
            {
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1
            };
            return report;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Each column's Position is read from reportData.Count before its Add, so columns are
            // numbered in insertion order: Select 0, MenuItemName 1, MenuItemId 2, ReportData 3.
            // Reordering the Add calls renumbers them.
            List<LandevelReportColumnsData> reportData = new List<LandevelReportColumnsData>();
            // Select sets ReadOnly to false explicitly, while the other columns leave it at its
            // default.
            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.Select.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = reportData.Count,
                Width = 100
            });

            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.MenuItemName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Report Name",
                Position = reportData.Count,
                Width = 350
            });

            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.MenuItemId.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                IsHidden = true,
                Position = reportData.Count
            });

            reportData.Add(new LandevelReportColumnsData
            {
                ColumnName = FTCols.ReportData.ToString(),
                DataType = FDataTypes.String.ToString(),
                IsHidden = true,
                Position = reportData.Count
            });
            return reportData;
        }

        /// <summary>
        /// Column names come from these member names through ToString, so renaming a member renames
        /// the column, and any code that indexes rows by these strings must change with it.
        /// </summary>
        public enum FTCols
        {
            Select,
            MenuItemName,
            MenuItemId,
            ReportData
        }
    }

    #endregion
}
