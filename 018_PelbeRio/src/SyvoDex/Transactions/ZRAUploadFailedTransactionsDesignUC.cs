/*
 * Describes a report of transactions, for the session's first required branch within a date range,
 * whose stock item or stock master upload flag is 0 and whose voucher status is 0. ReportDesign
 * puts the option list, column list and SQL text into one LandevelUserReportData. The struct has
 * no fields, so every call builds new lists and a new query string.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// This class will hold all the data of this user control
    /// </summary>
    public struct ZRAUploadFailedTransactionsDesignUC
    {
        #region REpport Design
        /// <summary>
        /// This is to add report design to show whether the transaction is uploaded to ZRA or not
        /// </summary>
        /// <returns></returns>
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData userRepData = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };
            return userRepData;
        }

        /// <summary>
        /// This is to get the query for ZRA upload
        /// </summary>
        /// <returns></returns>
        private string GetQuery()
        {
            // Header and voucher rows are inner joined on TransId; the response and registration
            // rows are left joined, so a missing response gives '' for RcptNo and InvoiceNo. Each
            // flag maps 1 to 'Uploaded' and anything else, including NULL, to 'Pending/Failed'.
            // The filter ignores the Invoice flag, so a row with Invoice = 1 still appears when a
            // stock flag is 0. The placeholders share their names with the FromDate and ToDate
            // options. Only element 0 of the branch list is read; an empty list makes the indexer
            // throw.
            return @"select 
a.TransId as TransId,
v.MenuItemId as MenuItemId,
dbo.MenuItemName(v.MenuItemId) as MenuItemName,
dbo.VoucherSeriesNo(a.TransId) as VoucherNo,
v.VS as VS,v.VN as VN,ISNULL(zh.RcptNo,'') AS RcptNo,
ISNULL(zh.InvoiceNo,'') as InvoiceNo,
dbo.MstName(h.BranchId) as Branch,
CONVERT(VARCHAR(10), h.Date, 105) as Date,
dbo.MstName(v.UserId) as UserName,
dbo.MstName(h.AccountId) as Party,
p.TIN as PartyTIN,
(case when a.Invoice = 1 then 'Uploaded' else 'Pending/Failed' end) as VoucherUpload,
(case when a.StockItem = 1 then 'Uploaded' else 'Pending/Failed' end) as StockItemUpload,
(case when a.StockMaster = 1 then 'Uploaded' else 'Pending/Failed' end) as StockMasterUpload
from dbo.FI_Trans_ZRA_TransUpload a
join dbo.FHeader h on a.TransId=h.TransId
join dbo.Voucher v on a.TransId = v.TransId
left join dbo.FI_Trans_ZRA_TransResponse zh on zh.TransId = a.TransId
left join dbo.MstRegistrationInfo p on h.AccountId = p.MstId
where (a.StockItem = 0 or StockMaster=0) and v.Status = 0
and h.Date between '@@#FromDate@@#' and '@@#ToDate@@#'
and h.BranchId = '" + LoginUserSession._userRequiredBranchesList[0].BranchId.ToString() + @"'
order by h.Date";
        }

        /// <summary>
        /// This is to get the Report options
        /// </summary>
        /// <returns></returns>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // Position takes Count before each Add, so the options get positions 0 to 3 in the
            // order they are added.
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            reportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "FromDate", Caption = "From Date", DataType = "Date", Position = reportOptionsList.Count });
            reportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "ToDate", Caption = "To Date", DataType = "Date", Position = reportOptionsList.Count });
            // View is the only option with a width set (150); HUpload is a second button.
            reportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "View", Caption = "Get Failed Transactions", DataType = "Button", Width = 150, Position = reportOptionsList.Count });
            reportOptionsList.Add(new LandevelReportColumnsData() { ColumnName = "HUpload", Caption = "Upload", DataType = "Button", Position = reportOptionsList.Count });
            return reportOptionsList;
        }

        /// <summary>
        /// This is to get the report columns list
        /// </summary>
        /// <returns></returns>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Seventeen columns with positions 0 to 16. TransId, MenuItemId, VS, VN and UserName
            // are hidden, so their values stay in each row but are not shown.
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();
            // Date is typed as text because the query already formats it as dd-mm-yyyy through
            // CONVERT style 105.
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "Date", Caption = "Date", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 95 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "MenuItemName", Caption = "Transaction Name", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "VoucherNo", Caption = "Voucher No", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 95 });
            // Branch, RcptNo, InvoiceNo and the three upload columns have no Caption set.
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "Branch", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 120 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "TransId", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "MenuItemId", DataType = LandevelDataTypes.Integer.ToString(), IsHidden = true, Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "VS", DataType = LandevelDataTypes.Text.ToString(), IsHidden = true, Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "VN", DataType = LandevelDataTypes.Integer.ToString(), IsHidden = true, Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "RcptNo", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "InvoiceNo", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "Party", Caption = "Party", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 200 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "PartyTIN", Caption = "Party TIN", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "UserName", Caption = "User Name", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, IsHidden = true, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "VoucherUpload", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "StockItemUpload", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 110 });
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "StockMasterUpload", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 120 });
            // Upload is a button column and is not one of the columns the query selects.
            reportColumns.Add(new LandevelReportColumnsData() { ColumnName = "Upload", Caption = "Upload", DataType = "Button", Position = reportColumns.Count, Width = 100 });
            return reportColumns;
        }
        #endregion Report Design
    }
}
