/*
 * Lays out the deleted-voucher restore screen: a date range, View and Restore buttons, and a
 * twelve-column grid whose first column is a check box for picking rows. ReportDesign combines the
 * two lists with the ERP_RestoreTheDeletedVoucher stored procedure as the data source. Three
 * columns (TransId, MenuItemId, EntityId) are hidden, so each row carries those identifiers
 * without showing them.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{
    public struct RestoreTheDeletedVoucherDesign
    {
        int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),

                UseSP = 1,
                SPName = SPName.ERP_RestoreTheDeletedVoucher.ToString(),
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // These four options set no Caption. Position runs from 0 to 3 in Add order, so moving
            // a line reorders the panel.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = LandevelDataTypes.Date.ToString(), Position = _repColsList.Count });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = LandevelDataTypes.Date.ToString(), Position = _repColsList.Count });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count });
            // Restore is a second button next to View; the design only declares it by name and
            // attaches no action here.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "Restore", DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count });

            return _repColsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // Selected is typed with FDataTypes.Boolean while the other columns use
            // LandevelDataTypes. It is the only column that sets ReadOnly to false.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Selected.ToString(), DataType = FDataTypes.Boolean.ToString(), Caption = "Select", ReadOnly = false, Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransactionName.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Transaction Name", Position = _repColsList.Count, Width = 120 });
            // TransId is hidden but keeps its Position, so the visible columns still count it:
            // Voucher No sits at position 3 although it is the third column shown.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransId.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "Trans Id", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created User", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Date", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Time", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DeletedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Deleted User", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DeletedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Deleted Date", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.DeletedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Deleted Time", Position = _repColsList.Count, Width = 120 });
            // MenuItemId and EntityId close the list as hidden columns at positions 10 and 11;
            // EntityId is the only column 80 wide.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.MenuItemId.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "MenuItemId", Position = _repColsList.Count, IsHidden = true, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.EntityId.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "EntityId", Position = _repColsList.Count, IsHidden = true, Width = 80 });

            return _repColsList;
        }

    }
}
