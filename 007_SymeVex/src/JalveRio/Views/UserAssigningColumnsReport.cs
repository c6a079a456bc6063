/*
 * Supplies the report definition for the saved user column settings: the query to run and the five
 * columns to show. UserAssigningColumnsReport passes this definition to the shared
 * DynamicUserReports base and then runs it, and it builds the same definition again when the
 * default layout is restored.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using JalveRio.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    public class UserAssigningColumnsReport:DynamicUserReports
    {
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// The report is built right away by ViewReportProcess at the end of construction.
        /// </summary>
        public UserAssigningColumnsReport(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
: base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// Returns a freshly built design, so a restore drops any changes to the columns or
        /// options.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            return new UserAssigningColumnsReportDesign().ReportDesign();
        }
    }

    public struct UserAssigningColumnsReportDesign
    {
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };
        }

        private string GetQuery()
        {
            // Adds a readable MenuItemName from the dbo.MenuItemName function ahead of all the
            // table's columns.
            return "select dbo.MenuItemName(MenuItemId) as MenuItemName, ColumnName as ColumnName, * from dbo."+FTables.LandevelUserDataStructure;
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // No filter options are offered.
            return new List<LandevelReportColumnsData>();
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var reportColumnsList = new List<LandevelReportColumnsData>();

            // Each Position takes the list count before its add, so the columns are numbered 0 to
            // 4 in the order they are added.
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "MenuItemName", Caption = "Menu Item Name", Width = 200, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });

            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "ColumnName", Caption = "Column Name", Width = 150, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "TabName", Caption = "Tab Name", Width = 100, DataType = LandevelDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "Position", Caption = "Position", Width = 80, DataType = LandevelDataTypes.Integer.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = "Width", Caption = "Width", Width = 100, DataType = LandevelDataTypes.Integer.ToString(), Position = reportColumnsList.Count });
            return reportColumnsList;
        }
    }
}
