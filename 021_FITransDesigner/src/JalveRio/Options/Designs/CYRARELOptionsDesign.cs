/*
 * ReportDesign builds a new layout object on each call by joining the toolbar list and the column
 * list below. OptionsUC passes it to CYRARELOptionsUC when that screen opens.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace JalveRio.Options.Designs
{
    /// <summary>
    /// Grid layout for the CYRAREL options screen: a Save toolbar button, an option name column and an
    /// enable checkbox column.
    /// </summary>
    public struct CYRARELOptionsDesign
    {
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList()
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> toolBarList = new List<LandevelReportColumnsData>();
            // Position is the list count taken before the add, so Save is at 0. CYRARELOptionsUC
            // reacts only to a header button whose ColumnName is exactly Save.
            toolBarList.Add(new LandevelReportColumnsData { ColumnName = "Save", DataType = "Button", Position = toolBarList.Count });
            return toolBarList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnList = new List<LandevelReportColumnsData>();
            // Captions are what the user sees, while ColumnName is the key. The widths are 400 for
            // the name and 85 for the checkbox.
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = CYRARELOptionCols.OptionName.ToString(), DataType = FDataTypes.NString.ToString(), Caption = "Option Name", Position = reportColumnList.Count, Width = 400 });
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = CYRARELOptionCols.Enable.ToString(), DataType = FDataTypes.NBool.ToString(), Caption = "Enable", Position = reportColumnList.Count, ReadOnly = false, Width = 85 });

            return reportColumnList;
        }

        /// <summary>
        /// OptionName and Enable must keep these exact names, because rows are read and written by
        /// these strings as column keys.
        /// </summary>
        public enum CYRARELOptionCols
        {
            OptionName,
            Enable,
        }
    }
}
