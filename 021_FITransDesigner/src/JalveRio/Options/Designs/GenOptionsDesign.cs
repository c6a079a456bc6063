/*
 * Defines the general options grid: a Save toolbar button, a 400-wide option name text column and
 * an 85-wide editable Enable checkbox column. Besides laying out the General screen, this layout
 * is what the FMCG, Societies, CYRAREL, FIFinance and General screens return from
 * RestoreDefaultConfig.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace JalveRio.Options.Designs
{
    public struct GenOptionsDesign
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
            // Position is 0 here, since Count is read before the add.
            toolBarList.Add(new LandevelReportColumnsData { ColumnName = "Save", DataType = "Button", Position = toolBarList.Count });
            return toolBarList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnList = new List<LandevelReportColumnsData>();
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = GenOptionCols.OptionName.ToString(), DataType = FDataTypes.NString.ToString(), Caption = "Option Name", Position = reportColumnList.Count, Width = 400 });
            // ReadOnly false lets the user tick the checkbox. The option name column above sets no
            // ReadOnly value.
            reportColumnList.Add(new LandevelReportColumnsData { ColumnName = GenOptionCols.Enable.ToString(), DataType = FDataTypes.NBool.ToString(), Caption = "Enable", Position = reportColumnList.Count, ReadOnly = false, Width = 85 });

            return reportColumnList;
        }

        /// <summary>
        /// Member names become the column keys OptionName and Enable, which GenOptionsUC and
        /// OptionsHelper use.
        /// </summary>
        public enum GenOptionCols
        {
            OptionName,
            Enable,
        }
    }
}
