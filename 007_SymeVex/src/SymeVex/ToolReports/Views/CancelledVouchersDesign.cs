/*
 * Builds the layout for the cancelled-vouchers report. Its header has From Date and To Date inputs
 * with View and Clear Data buttons, and its body has twelve columns for each cancelled voucher.
 * The layout sets UseSP = 1 and names the stored procedure from the SPName enum, so the rows come
 * from that procedure. CancelledVouchersUC uses this layout for its defaults and depends on the
 * Selected and TransId column names when clearing rows.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;

namespace SymeVex.ToolReports.Views
{
    public struct CancelledVouchersDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Builds new option and column lists on each call, so a restored default never shares
        /// lists with a layout already in use.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            this._menuItemId = menuItemId;

            return new LandevelUserReportData
            {
                reportOptionsList = this.GetReportOptionsList(),
                reportColumnsList = this.GetReportColumnsList(),
                UseSP = 1,
                SPName = CalroVio.Enums.SPName.CancelledVouchers.ToString(),
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptions = new List<LandevelReportColumnsData>();

            // FromDate and ToDate are typed as dates and sit at Positions 0 and 1, ahead of the
            // two buttons at 2 and 3.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = FDataTypes.Date.ToString(), Position = reportOptions.Count, Caption = "From Date" });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = FDataTypes.Date.ToString(), Position = reportOptions.Count, Caption = "To Date" });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = FDataTypes.Button.ToString(), Position = reportOptions.Count, Caption = "View" });
            // Only ClearData sets a width (100). The other header items keep the model's default
            // width.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "ClearData", DataType = FDataTypes.Button.ToString(), Position = reportOptions.Count, Width = 100, Caption = "Clear Data" });
            return reportOptions;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();

            // Selected is the only editable column. ClearDataProcess checks each row's value here
            // against true to decide which rows to delete.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Selected.ToString(), DataType = FDataTypes.Bool.ToString(), Caption = "Select", Position = reportColumns.Count, ReadOnly = false, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransactionName.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Transaction Name", Position = reportColumns.Count, Width = 120 });
            // TransId is hidden but must stay in the layout, because ClearDataProcess parses it
            // from every ticked row to build the delete list.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransId.ToString(), IsHidden = true, DataType = LandevelDataTypes.String.ToString(), Caption = "Trans Id", Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = reportColumns.Count, Width = 120 });
            // The created user, date and time columns are loaded but hidden, so they stay in the
            // row data without being shown.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created User", Position = reportColumns.Count, Width = 120, IsHidden = true });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Date", Position = reportColumns.Count, Width = 120, IsHidden = true });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Time", Position = reportColumns.Count, Width = 120, IsHidden = true });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CancelledUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Cancelled User", Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CancelledDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Cancelled Date", Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CancelledTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Cancelled Time", Position = reportColumns.Count, Width = 120 });
            // Reason and Comments set no Caption, so their header text is whatever the model's
            // default gives. Positions run 0 to 11 in order of addition, so Reason gets 10 and
            // Comments 11.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Reason.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Comments.ToString(), DataType = LandevelDataTypes.String.ToString(), Position = reportColumns.Count, Width = 120 });
            return reportColumns;
        }
    }
}
