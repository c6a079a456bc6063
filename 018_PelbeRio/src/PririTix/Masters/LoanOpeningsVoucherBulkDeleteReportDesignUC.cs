/*
 * Builds the grid definition for a bulk-delete report of loan opening vouchers: ReportDesign
 * combines two buttons, six columns and an SQL query. The column names Selected and TransId are
 * the keys LoanOpeningsVoucherBulkDeleteReportUC reads from each row, and the BulkDelete option
 * name is the value its header handler compares against. Renaming either side breaks the delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using PririTix.Helpers;

namespace PririTix.Masters
{
    public struct LoanOpeningsVoucherBulkDeleteReportDesignUC
    {
        public FusilUserReportData ReportDesign()
        {
            // Lists vouchers with menu item 6101 whose save history has VoucherMethod 4. It leaves
            // out any voucher whose TransId appears as LoanNo in a loan outstanding row belonging
            // to another transaction.
            return new FusilUserReportData()
            {
                reportOptionsList = GetOptionsList(),
                reportColumnsList = GetColumnsList(),
                Query = @"select dbo.VoucherSeriesNo(v.TransId) as VoucherNo, dbo.MstName(v.UserId) as UserName,
v.TransId as TransId,v.VS,v.VN
from dbo.Voucher v
join dbo.FI_Trans_VoucherSaveHistory sh on v.TransId = sh.TransId
where sh.VoucherMethod = 4 and v.MenuItemId =6101 
and sh.TransId not in(select LoanNo from dbo.FI_Trans_Soc_LoanOutStandings h where h.TransId != v.TransId)"
            };
        }

        public List<FusilReportColumnsData> GetOptionsList()
        {
            List<FusilReportColumnsData> reportOptionList = new List<FusilReportColumnsData>();
            // Each Position is the count before the Add, giving View 0 and Bulk Delete 1.
            reportOptionList.Add(new FusilReportColumnsData() { ColumnName = "View", DataType = "Button",Position = reportOptionList.Count,Caption = "View"});
            reportOptionList.Add(new FusilReportColumnsData() { ColumnName = "BulkDelete", DataType = "Button", Position = reportOptionList.Count, Caption = "Bulk Delete" });
            return reportOptionList;
        }
        public List<FusilReportColumnsData> GetColumnsList()
        {
            List<FusilReportColumnsData> reportColumnList = new List<FusilReportColumnsData>();
            // Only Selected is explicitly set writable, so the user can tick the rows to delete;
            // column Positions run 0 to 5 in Add order.
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "Selected", DataType = nameof(FDataTypes.BOOL), Caption = "Select", ReadOnly = false, Position = reportColumnList.Count, Width = 80 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "VoucherNo", DataType = nameof(FusilDataTypes.STRING),Caption = "Voucher No", Position = reportColumnList.Count, Width = 100 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "UserName", DataType = nameof(FusilDataTypes.STRING), Caption = "User", Position = reportColumnList.Count, Width = 120 });
            // TransId is hidden and has an empty caption, but it must remain in the list because
            // the delete handler reads each ticked row's id from this column.
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "TransId", IsHidden = true,DataType = nameof(FusilDataTypes.STRING), Caption = "" ,Position = reportColumnList.Count, Width = 80 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "VS", DataType = nameof(FusilDataTypes.STRING), Caption = "VS" ,Position = reportColumnList.Count, Width = 60 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "VN", DataType = nameof(FusilDataTypes.DECIMAL), Caption = "VN" ,Position = reportColumnList.Count, Width = 60 });
            return reportColumnList;
        }
    }
}
