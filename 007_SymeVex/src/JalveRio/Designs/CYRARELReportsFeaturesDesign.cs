/*
 * Describes the column layout of a report grid. ReportDesign records the menu item id and returns
 * a report data object whose UseSP flag is 1 and whose columns come from GetReportColumnsList.
 * That list always holds four columns in a fixed order. Two are visible, a select image and the
 * report name, and two are hidden, the menu item id and the report data, and each is named after a
 * member of FTCols.
 */
using CalroVio;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace JalveRio.Designs
{
    public struct CYRARELReportsFeaturesDesign
    {

        //Reports Columns
        public enum FTCols { Select, ReportName, MenuItemId, ReportData }

        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData()
            {
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1
            };

        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();


            // Position is read before each Add, so the columns get positions 0, 1, 2 and 3 in the
            // order they are added, and inserting a new column shifts every later one.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FTCols.Select.ToString(),
                DataType = Enums.FDataTypes.Image.ToString(),
                Caption = "Select",
                Position = reportColumnsList.Count,
                Width = 100
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FTCols.ReportName.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Caption = "Report Name",
                Position = reportColumnsList.Count,
                Width = 285
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FTCols.MenuItemId.ToString(),
                DataType = Enums.FDataTypes.Int.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = FTCols.ReportData.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count
            });

            return reportColumnsList;
        }


    }

 

}
