/*
 * Gives the Accounting options grid its layout: a Save toolbar button, an option name column and
 * an Enable boolean column. ReportDesign wraps both lists in a LandevelUserReportData, built fresh
 * on each call, which OptionsUC passes to AccountingOptionUC.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace JalveRio.Options.Designs
{
    public struct AccountingOptionDesign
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
            toolBarList.Add(new LandevelReportColumnsData { ColumnName = "Save", DataType = "Button", Position = toolBarList.Count });
            return toolBarList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnList = new List<LandevelReportColumnsData>();
            // Here ReadOnly = false is set on the name column and left unset on Enable, the
            // reverse of the other option designs.
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = AccOptionCols.OptionName.ToString(), DataType = FDataTypes.NString.ToString(), Caption = "Option Name", ReadOnly = false, Position = reportColumnList.Count, Width = 400 });
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = AccOptionCols.Enable.ToString(), DataType = FDataTypes.NBool.ToString(), Caption = "Enable", Position = reportColumnList.Count, Width = 85 });
            
            return reportColumnList;
        }

        /// <summary>
        /// Enum names supply the column names OptionName and Enable that option rows are keyed by.
        /// </summary>
        public enum AccOptionCols
        {
            OptionName,
            Enable,
        }
    }
}
