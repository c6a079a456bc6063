/*
 * Builds the grid definition for a bulk-delete report of deposit opening vouchers: ReportDesign
 * bundles two button options, six columns and an SQL query into one FusilUserReportData. The
 * query's output aliases VoucherNo, UserName, TransId, VS and VN match the ColumnName values of
 * the column list. Selected has no source in the query and exists only as a checkbox in the grid.
 * The struct holds no state, so each call builds new lists.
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
    public struct DepositOpeningsVoucherBulkDeleteReportDesignUC
    {
        public FusilUserReportData ReportDesign()
        {
            // The query keeps vouchers with menu item 6120 whose save history has VoucherMethod 4.
            // It drops any voucher whose TransId is used as DepositNo by a deposit outstanding row
            // of a different transaction, so a row pointing at its own transaction does not hide
            // the voucher.
            return new FusilUserReportData()
            {
                reportOptionsList = GetOptionsList(),
                reportColumnsList = GetColumnsList(),
                Query = @"select  dbo.VoucherSeriesNo(v.TransId) as VoucherNo, dbo.MstName(v.UserId) as UserName,
v.TransId as TransId,v.VS,v.VN
from dbo.Voucher v
join dbo.FI_Trans_VoucherSaveHistory sh on v.TransId = sh.TransId
where sh.VoucherMethod = 4 and v.MenuItemId =6120
and sh.TransId not in(select DepositNo from dbo.FI_Trans_Soc_DepositOutStandings h where h.TransId != v.TransId)"
            };
        }

        public List<FusilReportColumnsData> GetOptionsList()
        {
            List<FusilReportColumnsData> reportOptionList = new List<FusilReportColumnsData>();
            // Position takes the list's count before each Add, so View gets 0 and Bulk Delete gets
            // 1; changing the order of the Add calls changes the button order.
            reportOptionList.Add(new FusilReportColumnsData() { ColumnName = "View", DataType = "Button", Position = reportOptionList.Count, Caption = "View" });
            reportOptionList.Add(new FusilReportColumnsData() { ColumnName = "BulkDelete", DataType = "Button", Position = reportOptionList.Count, Caption = "Bulk Delete" });
            return reportOptionList;
        }
        public List<FusilReportColumnsData> GetColumnsList()
        {
            List<FusilReportColumnsData> reportColumnList = new List<FusilReportColumnsData>();
            // Selected is marked writable so rows can be ticked; Positions run 0 to 5 in Add
            // order, from Selected through VN.
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "Selected", DataType = nameof(FDataTypes.BOOL), Caption = "Select", ReadOnly = false, Position = reportColumnList.Count, Width = 80 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "VoucherNo", DataType = nameof(FusilDataTypes.STRING), Caption = "Voucher No", Position = reportColumnList.Count, Width = 100 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "UserName", DataType = nameof(FusilDataTypes.STRING), Caption = "User", Position = reportColumnList.Count, Width = 120 });
            // TransId has no caption and is hidden, but it stays in the row data, so code handling
            // the ticked rows can still read each voucher's id.
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "TransId", IsHidden = true, DataType = nameof(FusilDataTypes.STRING), Caption = "", Position = reportColumnList.Count, Width = 80 });
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "VS", DataType = nameof(FusilDataTypes.STRING), Caption = "VS", Position = reportColumnList.Count, Width = 60 });
            // VN is typed DECIMAL while VS is a string, matching how the two voucher parts are
            // shown.
            reportColumnList.Add(new FusilReportColumnsData() { ColumnName = "VN", DataType = nameof(FusilDataTypes.DECIMAL), Caption = "VN", Position = reportColumnList.Count, Width = 60 });
            return reportColumnList;
        }
    }
}
