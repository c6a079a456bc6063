/*
 * Describes the gift-voucher issue report. ReportDesign stores the menu item id, then pairs an
 * option bar of two dates plus View and Chart buttons with a twenty-eight-column grid fed by the
 * stored procedure named gv_Issue. Column names come from the nested GiftReportCols enum through
 * ToString. Each Position comes from the list's count at insertion, so grid order follows the
 * order of the Add calls, not the enum's declared order. Unlike the other tool reports here, data
 * types come from FDataTypes, with DateTime for dates and Amount for the voucher value.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports
{
    public struct GiftVouchersIssueReportDesign
    {
        /// <summary>
        /// Member names are used as ColumnName strings through ToString. Within this struct the
        /// numeric values play no part, so the enum's declared order does not set the grid order.
        /// </summary>
        public enum GiftReportCols
        {
            /// <summary>
            /// RNo is declared but gets no column in GetReportColumnsList, which begins with Date.
            /// </summary>
            RNo,
            Date,
            VoucherNo,
            Branch,
            IncomeAccount,
            GiftVoucher,
            GiftVoucherNo,
            Value,
            ExpiryDate,
            Remarks,
            VS,
            Time,
            User,
            VN,
            Validity,
            Qty,
            Agent,
            Transporter,
            VoucherType,
            Executive,
            CostCenter,
            RefBillNo,
            RefBillDate,
            LRNo,
            LRDate,
            Broker,
            WayBill,
            Vehicle,
            Driver
        }

        private int _menuItemId;

        /// <summary>
        /// Stores menuItemId, then builds the options before the columns; each call returns a new
        /// report description with new lists.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {                
                reportOptionsList = GetReportOptionsList(),                
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.gv_Issue.ToString()
            };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptionsList = new List<LandevelReportColumnsData>();
            // Options take Positions 0 to 3 from Count before each Add: FromDate 0, ToDate 1, View
            // 2, Chart 3.
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "FromDate", DataType = "Date", Position = reportOptionsList.Count, Caption = "From Date" });
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "ToDate", DataType = "Date", Position = reportOptionsList.Count, Caption = " To Date" });
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptionsList.Count, Caption = "View" });
            // Chart is an extra button that the exchange-rate, deleted-vouchers and
            // edited-vouchers reports do not have.
            reportOptionsList.Add(new LandevelReportColumnsData { ColumnName = "Chart", DataType = "Button", Position = reportOptionsList.Count, Caption = "Chart" });
            return reportOptionsList;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();          
            // Twenty-eight columns are added, at Positions 0 to 27 in insertion order.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Date.ToString(), DataType = FDataTypes.DateTime.ToString(), Caption = "Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.VoucherNo.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Voucher No", Position = columnsList.Count,Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Branch.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Branch", Position = columnsList.Count,Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.IncomeAccount.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Income Account", Position = columnsList.Count,Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.GiftVoucher.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Gift Voucher", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.GiftVoucherNo.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Gift Voucher No", Position = columnsList.Count, Width = 120 });
            // Value is the only Amount column, and Qty further down is the only Decimal one. Every
            // remaining column not typed DateTime is String.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Value.ToString(), DataType = FDataTypes.Amount.ToString(), Caption = "Value", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.ExpiryDate.ToString(), DataType = FDataTypes.DateTime.ToString(), Caption = "Expiry Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Remarks.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Remarks", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.VS.ToString(), DataType = FDataTypes.String.ToString(), Caption = "VS", Position = columnsList.Count, Width = 120  });
            // VN is added before User and Time, although the enum declares Time, User, VN. VN
            // therefore gets Position 10, User 11 and Time 12, while their enum values are 13, 12
            // and 11.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.VN.ToString(), DataType = FDataTypes.String.ToString(), Caption = "VN", Position = columnsList.Count , Width=120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.User.ToString(), DataType = FDataTypes.String.ToString(), Caption = "User", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Time.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Time", Position = columnsList.Count, Width = 120 });
            // From Validity on, each Position is one less than the member's enum value, because
            // RNo (value 0) has no column. For example, Validity is 14 in the enum and takes
            // Position 13.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Validity.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Validity", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Qty.ToString(), DataType = FDataTypes.Decimal.ToString(), Caption = "Qty", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Agent.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Agent", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Transporter.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Transporter", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.VoucherType.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Voucher Type", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Executive.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Executive", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.CostCenter.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Cost Center", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.RefBillNo.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Ref Bill No", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.RefBillDate.ToString(), DataType = FDataTypes.DateTime.ToString(), Caption = "Ref Bill Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.LRNo.ToString(), DataType = FDataTypes.String.ToString(), Caption ="LR No" ,Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.LRDate.ToString(), DataType = FDataTypes.DateTime.ToString(), Caption ="LR Date", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Broker.ToString(), DataType = FDataTypes.String.ToString(), Caption ="Broker", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.WayBill.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Way Bill", Position = columnsList.Count, Width = 120 });
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Vehicle.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Vehicle", Position = columnsList.Count, Width = 120 });
            // Driver is the last column, at Position 27, and every column in the list is 120 wide.
            columnsList.Add(new LandevelReportColumnsData { ColumnName = GiftReportCols.Driver.ToString(), DataType = FDataTypes.String.ToString(), Caption ="Driver", Position = columnsList.Count, Width = 120 });
            return columnsList;
        }       
    }
}
