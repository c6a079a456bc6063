/*
 * Supplies the FIFinance options grid layout: one Save toolbar button and two columns, a 400-wide
 * option name text column and an 85-wide editable boolean Enable column. ReportDesign merges both
 * lists into one LandevelUserReportData for FIFinanceOptionsUC.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace JalveRio.Options.Designs
{
    public struct FIFinanceOptionsDesign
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
            // Save gets Position 0 because the count is read before the add. The screen's header
            // handler matches this name.
            toolBarList.Add(new LandevelReportColumnsData { ColumnName = "Save", DataType = "Button", Position = toolBarList.Count });
            return toolBarList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnList = new List<LandevelReportColumnsData>();
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = FIFinanceOptionCols.OptionName.ToString(), DataType = FDataTypes.NString.ToString(), Caption = "Option Name", Position = reportColumnList.Count, Width = 400 });
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = FIFinanceOptionCols.Enable.ToString(), DataType = FDataTypes.NBool.ToString(), Caption = "Enable", Position = reportColumnList.Count, Width = 85, ReadOnly = false });
            
            return reportColumnList;
        }

        /// <summary>
        /// The enum supplies the column keys, so renaming a member breaks the row lookups by
        /// OptionName and Enable.
        /// </summary>
        public enum FIFinanceOptionCols
        {
            OptionName,
            Enable,
        }
    }
}
