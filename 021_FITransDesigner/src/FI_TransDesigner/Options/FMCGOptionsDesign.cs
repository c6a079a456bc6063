/*
 * Builds the grid layout for the FMCG options screen: one Save toolbar entry and two columns, a
 * text option name and an editable boolean enable flag. ReportDesign joins the toolbar list and
 * the column list into one LandevelUserReportData, which OptionsUC passes to FMCGOptionsUC.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Options
{
    public struct FMCGOptionsDesign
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
            // Position takes the list count before the add, so Save sits at 0. HeaderButtonProcess
            // in FMCGOptionsUC matches this ColumnName literally.
            toolBarList.Add(new LandevelReportColumnsData { ColumnName = "Save", DataType = "Button", Position = toolBarList.Count });
            return toolBarList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnList = new List<LandevelReportColumnsData>();
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = FMCGOptionCols.OptionName.ToString(), DataType = FDataTypes.NString.ToString(), Caption = "Option Name", Position = reportColumnList.Count, Width = 400 });
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = FMCGOptionCols.Enable.ToString(), DataType = FDataTypes.NBool.ToString(), Caption = "Enable", Position = reportColumnList.Count, ReadOnly = false, Width = 85 });

            return reportColumnList;
        }

        /// <summary>
        /// Enum member names become the column names OptionName and Enable, so they must match the
        /// DataRow keys used when rows are filled and saved.
        /// </summary>
        public enum FMCGOptionCols
        {
            OptionName,
            Enable,
        }
    }
}
