/*
 * Defines the saved-vouchers report. The options are a From/To date range and a View button. The
 * grid has six columns: transaction, voucher, creator, creation date, creation time and status.
 * The data source is the ERP_SavedVouchers stored procedure. Unlike the sibling design structs it
 * keeps no fields, so ReportDesign returns the same layout for any menu item id.
 */
using GarbeVik.Models;
using CalroVio.Enums;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{
    public struct SavedVouchersDesign
    {
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),

                UseSP = 1,
                SPName = SPName.ERP_SavedVouchers.ToString(),
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // Each option here carries a Caption, and Position follows Add order from 0 to 2.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = LandevelDataTypes.Date.ToString(), Position = _repColsList.Count, Caption = "From Date" });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = LandevelDataTypes.Date.ToString(), Position = _repColsList.Count, Caption = "To Date" });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = _repColsList.Count, Caption = "View" });

            return _repColsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _repColsList = new List<LandevelReportColumnsData>();

            // Column positions run from 0 to 5 in the order below, each typed String at width 120;
            // changing the order of the Add calls changes the positions.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.TransactionName.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Transaction Name", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.VoucherNo.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Voucher No", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedUser.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created User", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedDate.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Date", Position = _repColsList.Count, Width = 120 });
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.CreatedTime.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Created Time", Position = _repColsList.Count, Width = 120 });
            // Status is the one column in this grid that neither LinkedTransactionsDesign nor
            // RestoreTheDeletedVoucherDesign defines.
            _repColsList.Add(new LandevelReportColumnsData { ColumnName = ToolReportCols.Status.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Status", Position = _repColsList.Count, Width = 120 });

            return _repColsList;
        }

    }
}
