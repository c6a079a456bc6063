/*
 * Defines a date-range report of stored transaction responses. The control class passes everything
 * to DynamicUserReports. The struct supplies two date options and a View button, twelve display
 * columns, and a query. The query joins each response row to its voucher and header, keeping only
 * vouchers with Status 0. The '@@#FromDate@@#' and '@@#ToDate@@#' tokens in the query carry the
 * names of the date options.
 */
using System.Windows;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Collections.Generic;

namespace SyvoDex.Transactions
{
    public class ZRATransactionResponseReportUC : DynamicUserReports
    {
        public ZRATransactionResponseReportUC(int menuItemId,LandevelUserReportData reportData) : base(menuItemId, reportData, true)
        {
            
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            base.HeaderButtonProcess(sender, e,columnData, rowData);
           
        }
    }
  
    public struct ZRATransactionResponseReportDesignUC
    {
        /// <summary>
        /// Each call builds new option and column lists.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData reportData = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };

            return reportData;
        }
        private string GetQuery()
        {
            // These are inner joins, so a response row is listed only if both a Voucher row and an
            // FHeader row exist for its TransId. Unlike the smart invoice log query, h.Date is
            // compared without converting it to DATE. Results are sorted by date, oldest first.
            // Branch and transaction names come from the scalar functions dbo.MstName and
            // dbo.MenuItemName.
            string query = @"select dbo.MstName(h.BranchId) as Branch,dbo.MenuItemName(v.MenuItemId) as MenuItemName,
dbo.VoucherSeriesNo(a.TransId) as VoucherNo,CONVERT(VARCHAR(10), h.Date, 105) as Date,RcptNo,InvoiceNo,IntrlData,RcptSign,VsdcRcptPbctDate,SdcId,MRCNo,QRCodeUrl
from dbo.FI_Trans_ZRA_TransResponse a
join dbo.Voucher v on a.TransId = v.TransId
join dbo.FHeader h on v.TransId = h.TransId
where v.Status = 0
and h.Date between '@@#FromDate@@#' and '@@#ToDate@@#'
order by h.Date";
            return query;
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptions = new List<LandevelReportColumnsData>();
        
            // Position equals the list count before each Add, so the positions run 0, 1, 2.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "FromDate", Caption = "From Date", DataType = "Date", Position = reportOptions.Count });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "ToDate", Caption = "To Date", DataType = "Date", Position = reportOptions.Count });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptions.Count });
           
            return reportOptions;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();
            // Positions run from 0 (Branch) to 11 (QRCodeUrl). Each ColumnName matches an alias or
            // field returned by the query. Only the first four columns set a Caption.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "Branch", Caption = "Branch", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 150 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "MenuItemName", Caption = "Transaction Name", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 150 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "Date", Caption = "Date", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "VoucherNo", Caption = "Voucher No", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "RcptNo", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width=70 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "InvoiceNo", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 70 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "IntrlData", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 110 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "RcptSign", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 110 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "VsdcRcptPbctDate", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 110 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "SdcId", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 110 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "MRCNo", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 110 });
            // The widest column, at 250, matching the length of the URL it holds.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "QRCodeUrl", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 250 });

            return reportColumns;
        }
    }
}
