/*
 * Describes the grid listing transaction-to-report button assignments: delete and edit image
 * columns, readable menu item and report names, the button's caption, position, width and hide
 * flag, and hidden key columns. ReportDesign joins an empty options list, this layout and a fixed
 * query over the whole table. FusilGetAssignTransButtonToReportUC reads MenuitemId and EntityId
 * from the rows, so those names must survive any change to the query.
 */
using CalroVio.Enums;
using CalroVio.NavEnums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace JalveRio.Views
{
    public struct FusilGetAssignTransButtonToReportDesignUC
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

        private string GettingQuery()
        {
            // TransactionId is aliased as MenuitemId, giving rows the same key name as the
            // report-to-transaction list so the delete handler reads it the same way; both ids go
            // through dbo.MenuItemName to produce MenuItemName and ReportName.
            string query = $"select TransactionId as MenuitemId, ReportId as ReportId,\r\ndbo.MenuItemName(TransactionId) as MenuItemName,dbo.MenuItemName(ReportId) as ReportName,\r\nPosition as Position, Caption as Caption,EntityId as EntityId,\r\nWidth as Width,IsHide as IsHide " +
                $" from dbo.{FTables.FusilTransToReportButton}";

            return query;
        }

        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            return new List<FusilReportColumnsData>();
        }

        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();
            // Positions equal the insertion index: Del 0, Edit 1, and so on up to EntityId at 9.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.Delete.ToString(), Width = 30, Caption = "Del", ImageName = RTables.Delete.ToString(), DataType = FusilDataTypes.Image.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = RTables.Edit.ToString(), Width = 35, Caption = RTables.Edit.ToString(), ImageName = RTables.Edit.ToString(), DataType = FusilDataTypes.Image.ToString(), Position = reportColumnsList.Count });
            // There is no component or tab column here, since the query returns neither.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.MenuItemName.ToString(), Caption = "Menu Item Name", Width = 150, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.ReportName.ToString(), Caption = "Report Name", Width = 150, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.Caption.ToString(), Caption = "Caption", Width = 250, DataType = FusilDataTypes.String.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.Position.ToString(), Caption = "Position", Width = 80, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.Width.ToString(), Caption = "Width", Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = FTables.IsHide.ToString(), Caption = "IsHide", Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            // These are hidden key columns; EntityId chooses which record a delete removes.
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = "MenuItemId", IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            reportColumnsList.Add(new FusilReportColumnsData { ColumnName = "EntityId", IsHidden = true, Width = 70, DataType = FusilDataTypes.Int.ToString(), Position = reportColumnsList.Count });
            return reportColumnsList;
        }
    }
}
