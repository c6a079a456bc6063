/*
 * Describes the grid that lists report-button assignments from the report-button table: delete and
 * edit image columns, readable names, the button's tab, caption, position, width and hide flag,
 * and two hidden key columns. ReportDesign combines an empty options list, this layout and a fixed
 * query over the whole table. FusilGetAssignReportButtonToTransUC reads MenuitemId and EntityId
 * from the resulting rows to delete a record, so the query's aliases and the hidden columns must
 * keep those names.
 */
using CalroVio.Enums;
using CalroVio.NavEnums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    public struct FusilGetAssignReportButtonToTransDesignUC
    {
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            return new FusilUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GettingQuery(),
            };
        }

        /// <summary>
        /// The same dbo.MenuItemName function turns both ids into readable text, once for
        /// MenuItemId and once for ReportId, the second aliased as the ReportName column.
        /// </summary>
        private string GettingQuery()
        {
            // MenuItemId is aliased to MenuitemId because the delete handler reads that exact key
            // from the row; the embedded line breaks and spaces only format the SQL text.
            string query = $"select MenuItemId as MenuitemId, ComponentName as {FTables.ComponentName}," +
                $"ReportId as ReportId,\r\n                                dbo.MenuItemName(MenuItemId) as MenuItemName,dbo.MenuItemName(ReportId) as {FTables.ReportName},\r\n                                TabName as TabName,Position as Position," +
                $" Caption as Caption,EntityId as EntityId,\r\n                                Width as Width,IsHide as IsHide " +
                $" from dbo.{FTables.FusilReportButton}";

            return query;
        }

        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            return new List<FusilReportColumnsData>();
        }

        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();
            // Position is the list count at each Add, so columns are numbered from 0 in insertion
            // order: Del 0, Edit 1, Menu Item Name 2, and so on through EntityId at 11.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.Delete.ToString(), Width = 30, Caption = "Del", ImageName = RTables.Delete.ToString(), DataType = FusilDataTypes.Image.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.Edit.ToString(), Width = 35, Caption = RTables.Edit.ToString(), ImageName = RTables.Edit.ToString(), DataType = FusilDataTypes.Image.ToString(), Position = reportColumnsList.Count });
            // The visible data columns take their names from FTables members, which match the
            // query's aliases, whether those are built from the same members (ComponentName,
            // ReportName) or written out as plain text.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.MenuItemName.ToString(), Caption = "Menu Item Name", Width = 150, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.ComponentName.ToString(), Caption = "Component Name", Width = 150, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.ReportName.ToString(), Caption = "Report Name", Width = 150, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.TabName.ToString(), Caption = "TabName", Width = 80, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.Caption.ToString(), Caption = "Caption", Width = 250, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.Position.ToString(), Caption = "Position", Width = 80, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.Width.ToString(), Caption = "Width", Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.IsHide.ToString(), Caption = "IsHide", Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            // The two hidden key columns use literal names; the delete handler in
            // FusilGetAssignReportButtonToTransUC reads EntityId from each row to pick the record
            // to remove.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = "MenuItemId", IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = "EntityId", IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            return reportColumnsList;
        }
    }
}
