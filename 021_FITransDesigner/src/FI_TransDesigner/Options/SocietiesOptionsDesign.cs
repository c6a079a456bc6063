/*
 * Defines the Societies options grid: a Save toolbar button, an option name text column 400 wide
 * and an editable boolean Enable column 85 wide. ReportDesign returns both lists in one
 * LandevelUserReportData for SocietiesOptionsUC.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Options
{
    public struct SocietiesOptionsDesign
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
            // Count is read before the add, so Save gets Position 0. The column entries below get
            // 0 and 1 the same way.
            toolBarList.Add(new LandevelReportColumnsData { ColumnName = "Save", DataType = "Button", Position = toolBarList.Count });
            return toolBarList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnList = new List<LandevelReportColumnsData>();
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = SocietiesOptionCols.OptionName.ToString(), DataType = FDataTypes.NString.ToString(), Caption = "Option Name", Position = reportColumnList.Count, Width = 400 });
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = SocietiesOptionCols.Enable.ToString(), DataType = FDataTypes.NBool.ToString(), Caption = "Enable", Position = reportColumnList.Count, ReadOnly = false, Width = 85 });

            return reportColumnList;
        }

        /// <summary>
        /// These names are the DataTable column keys that SocietiesOptionsUC and OptionsHelper
        /// index by string.
        /// </summary>
        public enum SocietiesOptionCols
        {
            OptionName,
            Enable,
        }
    }
}
