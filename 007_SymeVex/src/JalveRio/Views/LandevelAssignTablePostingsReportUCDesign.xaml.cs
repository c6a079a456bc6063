/*
 * Builds the definition of a report over the LandevelAssignTablePostings table: a SQL query, an
 * empty options list and an ordered set of grid columns. ReportDesign calls the three builders and
 * packs their results into one LandevelUserReportData. The builders share no state, so the order
 * they run in does not matter. The query can be narrowed to one menu item, and the column list
 * includes hidden columns that hold id and generation values the query also selects.
 */
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    public struct LandevelAssignTablePostingsReportUCDesign
    {

        /// <summary>
        /// Uses the menu item id only by passing it to GetQuery, so zero or a negative id gives the
        /// unfiltered query.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery(menuItemId)
            };
        }
        /// <summary>
        /// The table name comes from the name of the FTables enum member, and MenuItemName is
        /// filled in for each row by the database function dbo.MenuItemName. Example: menuItemId 7
        /// ends the query with "from LandevelAssignTablePostings Where MenuItemId = 7".
        /// </summary>
        string GetQuery(int menuItemId)
        {
            string whereClause = string.Empty;

            // Ids of zero or below leave the where clause empty, so every row of the table is
            // returned.
            if (menuItemId > 0)
            {
                // The leading space matters because this text is appended directly after the table
                // name.
                whereClause = " Where MenuItemId = " + menuItemId.ToString();
            }

            return "Select EntityId, ComponentName as ComponentName,dbo.MenuItemName(MenuItemId) as MenuItemName,MenuItemId,OtherTabId,TabName,TableName," +
                    "GenerationData " +
                    "from " + FTables.LandevelAssignTablePostings.ToString() + whereClause;
        }

        /// <summary>
        /// Returns a new empty list on each call, so this report offers no options.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>()
            {
            };
        }
        /// <summary>
        /// Each column's Position is read from Count before its Add runs, so positions follow
        /// insertion order: Delete gets 0, Edit gets 1, MenuItemName gets 2, and so on up to
        /// GenerationData at 10. Reordering the Add calls reorders the grid.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumnsList = new List<LandevelReportColumnsData>();
            // The first two columns are link columns drawn with an image rather than bound to a
            // queried field.
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Delete",
                Width = 30,
                Caption = "Del",
                ImageName = "Delete",
                DataType = LandevelDataTypes.Link.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "Edit",
                Width = 35,
                Caption = "Edit",
                ImageName = "Edit",
                DataType = LandevelDataTypes.Link.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemName",
                Caption = "Menu Item Name",
                Width = 130,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "ComponentName",
                Caption = "Component Name",
                Width = 130,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "OtherTabs",
                Caption = "Other Tabs",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "TableName",
                Caption = "Table Name",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "TabName",
                Caption = "Tab Name",
                Width = 90,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });
            // From here on every column is hidden, so it carries a value the query selects without
            // showing it in the grid.
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "MenuItemId",
                Caption = "PGId",
                Width = 100,
                IsHidden = true,
                DataType = LandevelDataTypes.Int.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "EntityId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Int.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "OtherTabId",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.Int.ToString(),
                Position = reportColumnsList.Count
            });
            reportColumnsList.Add(new LandevelReportColumnsData
            {
                ColumnName = "GenerationData",
                IsHidden = true,
                Width = 70,
                DataType = LandevelDataTypes.String.ToString(),
                Position = reportColumnsList.Count
            });

            return reportColumnsList;
        }
    }
}
