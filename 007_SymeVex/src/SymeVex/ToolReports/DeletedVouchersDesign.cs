/*
 * Describes the deleted-vouchers tool report. ReportDesign stores the menu item id, then joins a
 * date-range option bar with View and Clear Data buttons to a thirteen-column grid, and names
 * usp_SEL_SYS_DeletedVouchersDtl as the stored procedure. The grid starts with an editable Select
 * column. Five columns are hidden, so each row carries its transaction id, creation details and
 * authorising user without showing them. Both builders return new lists on each call.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{
    public struct DeletedVouchersDesign
    {       
        private int _menuItemId;
        
        /// <summary>
        /// Stores menuItemId in the field, then builds the options before the columns, in the order
        /// written.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {                
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.usp_SEL_SYS_DeletedVouchersDtl.ToString()
            };

        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            // Options get Positions 0 to 3 from Count before each Add: FromDate 0, ToDate 1, View
            // 2, ClearData 3. Only ClearData sets a width, 100.
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = "Date", Position = reportOptionsList.Count, Caption = "From Date" });
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = "Date", Position = reportOptionsList.Count, Caption = "To Date"});
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptionsList.Count, Caption = "View"});
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "ClearData", DataType = "Button", Position = reportOptionsList.Count, Width = 100, Caption = "Clear Data" });
            return reportOptionsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            // Selected is typed with FDataTypes.Bit instead of LandevelDataTypes. It is the only
            // column that sets ReadOnly to false, so it is the one column marked editable.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Selected.ToString(), DataType = FDataTypes.Bit.ToString(), Caption = "Select", Position = columnsList.Count, ReadOnly = false, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransactionName.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Transaction Name", Position = columnsList.Count, Width = 120 });
            // Hidden columns still take a Position, so TransId is 2 and VoucherNo after it is 3.
            // Removing a hidden line shifts every later Position down by one.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransId.ToString(), IsHidden=true,DataType = LandevelDataTypes.String.ToString(), Caption = "Trans Id", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = columnsList.Count, Width = 120 });
            // CreatedUser, CreatedDate and CreatedTime, at Positions 4 to 6, are all hidden. The
            // deleted-by columns that follow at 7 to 9 are shown.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created User", Position = columnsList.Count, Width = 120, IsHidden=true });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Date", Position = columnsList.Count, Width = 120, IsHidden=true });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Time", Position = columnsList.Count , Width=120 , IsHidden=true });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DeletedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Deleted User", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DeletedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Deleted Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DeletedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Deleted Time", Position = columnsList.Count, Width = 120 });
            // Reason and Comments, at Positions 10 and 11, set no Caption.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Reason.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Comments.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = columnsList.Count, Width = 120 });
            // AuthUserId closes the list at Position 12 and is hidden.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.AuthUserId.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Auth User", IsHidden = true, Position = columnsList.Count, Width = 120 });
            
            return columnsList;
        }
    }
}
