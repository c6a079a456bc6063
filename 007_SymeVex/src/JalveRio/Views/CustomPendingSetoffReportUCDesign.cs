/*
 * Builds the pending-type report definition: its SQL query, an empty options list and the grid
 * column layout. ReportDesign stores the hide flag first and then builds the columns, and the Edit
 * column reads that flag for its visibility. Because of this order, calling GetReportColumnsList
 * on its own sees the default false and leaves Edit visible.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;

namespace JalveRio.Views
{
    public struct CustomPendingSetoffReportUCDesign
    {
        bool _hide;
        public LandevelUserReportData ReportDesign(int menuItemId, bool hide)
        {
            _hide = hide;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId)
            };
        }

        /// <summary>
        /// Adds a MenuItemId filter only for positive ids; zero or a negative id returns every row.
        /// For example, 12 produces "... from dbo.LandevelPendingTypeByChoice Where MenuItemId =
        /// 12".
        /// </summary>
        private string GetQuery(int menuItemId)
        {
            string filter = string.Empty;
            if (menuItemId > 0)
            {
                filter = filter + " Where MenuItemId = " + menuItemId.ToString();
            }

            // The two function calls supply display names. Every grid column other than Edit,
            // MenuItemName and PendingType must come from the * part, since the query names no
            // others.
            string query = "select dbo.MenuItemName(MenuItemId) as MenuItemName, " +
             "dbo.LandevelToolMstName(PendingTypeId) as PendingType, * " +
             "from dbo." + FTables.LandevelPendingTypeByChoice.ToString() + filter;
            return query;
        }

        /// <summary>
        /// No report options are defined; each call returns a new empty list.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }

        /// <summary>
        /// Position takes the list count before each Add, so columns are numbered 0, 1, 2 and so on
        /// in the order added. Reordering the Add calls renumbers them.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var reportColumnsList = new List<LandevelReportColumnsData>();

            // A button column rather than data. CustomPendingSetoffReportUC matches this
            // ColumnName string to react to clicks, so renaming it stops editing.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Edit",
                Width = 35,
                Caption = "Edit",
                IsHidden = _hide,
                ImageName = "Edit",
                DataType = LandevelDataTypes.BtnText.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemName",
                Caption = "Menu Item Name",
                Width = 120,
                DataType = LandevelDataTypes.txtString.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ButtonName",
                Caption = "Button Name",
                Width = 100,
                DataType = LandevelDataTypes.txtString.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "PendingType",
                Caption = "Pending Type",
                Width = 200,
                DataType = LandevelDataTypes.txtString.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "TabName",
                Caption = "Tab Name",
                Width = 70,
                DataType = LandevelDataTypes.txtString.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "GettingQuery",
                Caption = "Getting Query",
                Width = 200,
                DataType = LandevelDataTypes.txtString.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FillingQuery",
                Caption = "Filling Query",
                Width = 200,
                DataType = LandevelDataTypes.txtString.ToString(),
                Position = reportColumnsList.Count,
            });

            // PendingTypeId and EntityId are defined as columns but hidden, so they never show in
            // the grid.
            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "PendingTypeId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.txtInteger.ToString(),
                Position = reportColumnsList.Count,
            });

            reportColumnsList.Add(new LandevelReportColumnsData()
            {
                ColumnName = "EntityId",
                IsHidden = true,
                Width = 150,
                DataType = LandevelDataTypes.txtInteger.ToString(),
                Position = reportColumnsList.Count,
            });

            return reportColumnsList;
        }
    }
}
