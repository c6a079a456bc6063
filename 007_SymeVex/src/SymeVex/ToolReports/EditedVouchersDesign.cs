/*
 * Describes the edited-vouchers tool report. ReportDesign stores the menu item id, then joins a
 * date-range option bar with View and Clear Data buttons to a fifteen-column grid, and names
 * usp_SEL_SYS_EditedVouchersDtl as the stored procedure. Its first seven columns match the
 * deleted-vouchers grid in name and order, but the creation details stay visible here. It adds
 * edited-by columns, a Compare column typed Link and an EntityId column. Five columns are hidden,
 * and the Select column is the one set editable.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{
    public struct EditedVouchersDesign
    {              
        private int _menuItemId;

        /// <summary>
        /// Stores menuItemId, then calls the option builder before the column builder; each call
        /// returns new lists.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {               
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.usp_SEL_SYS_EditedVouchersDtl.ToString()
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();            
            // Positions come from Count before each Add: FromDate 0, ToDate 1, View 2, ClearData
            // 3. View is the only option with no Caption, and only ClearData sets a width, 100.
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = "Date", Position = reportOptionsList.Count , Caption = "From Date"});
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = "Date", Position = reportOptionsList.Count , Caption = "To Date"});
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptionsList.Count });
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "ClearData", DataType = "Button", Position = reportOptionsList.Count, Width = 100, Caption = "Clear Data" });
            return reportOptionsList;
        }        

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            
            // Selected uses FDataTypes.Bit and is the only column with ReadOnly set to false.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Selected.ToString(), DataType = FDataTypes.Bit.ToString(), Caption = "Select", Position = columnsList.Count, ReadOnly = false, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransactionName.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Transaction Name", Position = columnsList.Count, Width = 120 });
            // TransId is hidden but still takes Position 2, so every later Position counts hidden
            // columns too. Dropping this line would move VoucherNo from 3 to 2.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransId.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "Trans Id", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = columnsList.Count, Width = 120 });
            // Unlike in the deleted-vouchers grid, CreatedUser, CreatedDate and CreatedTime are
            // visible here, at Positions 4 to 6.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created User", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Time", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.EditedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Edited User", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.EditedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Edited Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.EditedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Edited Time", Position = columnsList.Count, Width = 120 });
            // AuthUserId, at Position 10, is hidden and sits between the edited-by columns and
            // Compare.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.AuthUserId.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Auth User", IsHidden = true, Position = columnsList.Count , Width=120 });
            // Compare, at Position 11, is the only column typed LandevelDataTypes.Link, and it has
            // no Caption.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Compare.ToString(), DataType = LandevelDataTypes.Link.ToString(), Position = columnsList.Count, Width = 120 });            
            // Reason, Comments and EntityId close the list at Positions 12 to 14. All three are
            // hidden and have no caption, which brings the total to fifteen columns.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Reason.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = columnsList.Count, Width = 120, IsHidden=true });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Comments.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = columnsList.Count , Width=120 , IsHidden=true});
            columnsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.EntityId.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = columnsList.Count, Width = 120, IsHidden = true });
            
            return columnsList;
        }
    }
}
