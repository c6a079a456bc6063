/*
 * Builds the definition of a report grid that lists the button actions saved for the reports of
 * one sub-module. ReportDesign pairs a parameterised SQL query with the column layout from
 * GetReportColumnsList. Every ColumnName except Edit repeats one of the query's aliases. The
 * struct holds no state, so both methods work on a default instance and can be called in any
 * order.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    /// <summary>
    /// The saved report buttons of the reports of a sub-module (FI_Report_ButtonActionData), each
    /// with an Edit button that hands its row to the report-button screen.
    /// </summary>
    public struct FusiGetViewDataDesignUC
    {
        public LandevelUserReportData ReportDesign(int subModuleId)
        {
            return new LandevelUserReportData
            {
                reportOptionsList = new List<LandevelReportColumnsData>(),
                reportColumnsList = GetReportColumnsList(),
                Query = " select a.EntityId as EntityId, a.MenuItemId as MenuItemId, dbo.MenuItemName(a.MenuItemId) as MenuItemName, a.ButtonName as ButtonName," +
                        " a.FunctionName as FunctionName, a.ComponentName as ComponentName from dbo." + FTables.FI_Report_ButtonActionData.ToString() + " a" +
                        " where a.MenuItemId in (select MenuItemId from dbo.Menu where MenuItemParentId = @SubModuleId" +
                        " union all select MenuItemId from dbo.UserReports where SubModule = @SubModuleId) order by MenuItemName",
                QueryParameters = { { "@SubModuleId", subModuleId } },
            };
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columns = new List<LandevelReportColumnsData>();
            // Each Position is read before its own Add runs, so it equals the column's index: Edit
            // gets 0, MenuItemName 1 and EntityId 6. Inserting or moving a line renumbers every
            // column after it.
            columns.Add(new LandevelReportColumnsData { ColumnName = "Edit", Width = 35, Caption = "Edit", ImageName = "Edit", DataType = LandevelDataTypes.Number.ToString(), Position = columns.Count });
            columns.Add(new LandevelReportColumnsData { ColumnName = "MenuItemName", Caption = "Report", Width = 200, DataType = LandevelDataTypes.String.ToString(), Position = columns.Count });
            columns.Add(new LandevelReportColumnsData { ColumnName = "ButtonName", Caption = "Button Name", Width = 160, DataType = LandevelDataTypes.String.ToString(), Position = columns.Count });
            columns.Add(new LandevelReportColumnsData { ColumnName = "FunctionName", Caption = "Function Name", Width = 160, DataType = LandevelDataTypes.String.ToString(), Position = columns.Count });
            columns.Add(new LandevelReportColumnsData { ColumnName = "ComponentName", Caption = "Component Name", Width = 120, DataType = LandevelDataTypes.String.ToString(), Position = columns.Count });
            // MenuItemId and EntityId stay in the column set while hidden, so each row keeps both
            // ids the query returns.
            columns.Add(new LandevelReportColumnsData { ColumnName = "MenuItemId", Caption = "MenuItemId", IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Position = columns.Count });
            columns.Add(new LandevelReportColumnsData { ColumnName = "EntityId", Caption = "EntityId", IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Position = columns.Count });
            return columns;
        }
    }
}
