/*
 * Builds the screen layout for a trial balance report as two lists of column descriptions: the
 * input options a user fills in, and the result columns shown in the grid. ReportDesign stores the
 * menu item id and wraps both lists in one FusilUserReportData. Each entry takes its Position from
 * the list's Count just before it is added, so positions run 0, 1, 2 and so on in the order of the
 * Add calls. Moving an Add call therefore renumbers every entry after it.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
namespace GarbeVik
{
    /// <summary>
    /// The design is a struct, and ReportDesign writes _menuItemId, so the write only lands in the
    /// instance the method is called on.
    /// </summary>
    public struct FITrialBalanceDesign
    {
        int _menuItemId;
        /// <summary>
        /// Both builders are called fresh on each call, so every returned FusilUserReportData gets
        /// new lists. Unlike ProfitAndLossDesign, no UseSP or SPName is set here.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new FusilUserReportData() { reportOptionsList = GetReportOptionsList(), reportColumnsList = GetReportColumnsList() };
        }
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> reportOptionsList = new List<FusilReportColumnsData>();
            // Count is read before Add runs, so Financial Year gets Position 0 and From Date gets
            // 1. Branch then gets 3, SF 4, View 5 and Pivot 6.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.FinancialYear.ToString(),
                Caption = "Financial Year",
                DataType = FusilDataTypes.ComboSearch.ToString(),
                Position = reportOptionsList.Count,
                MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.FusilFinancialYears) }
            });
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportOptionsList.Count,
            });
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "ToDate",
                Caption = "To Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportOptionsList.Count,
            });
            // MultiSelection = 1 lets the user pick more than one branch. Financial Year leaves
            // that member unset.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = FusilDataTypes.ComboSearch.ToString(),
                MultiSelection = 1,
                Position = reportOptionsList.Count,
                MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.FusilBranches) }
            });
            // The SF option stands as named. It is a Boolean input at Position 4.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "SF",
                Caption = "SF",
                DataType = FusilDataTypes.Boolean.ToString(),
                Position = reportOptionsList.Count,
            });
            // View and Pivot have no Caption. Their DataType is the literal "Button" rather than a
            // FusilDataTypes member.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = reportOptionsList.Count,
            });
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Pivot",
                DataType = "Button",
                Position = reportOptionsList.Count,
            });
            return reportOptionsList;
        }
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();
            // Result columns use the same Count-based numbering: AccountName 0, AccountId 1, Dr 2,
            // Cr 3, DebitInCC 4, CreditInCC 5.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "AccountName",
                Caption = "Account",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 380
            });
            // AccountId is hidden, so its value travels with each row without being shown.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "AccountId",
                Caption = "AccountId",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                IsHidden = true,
                Width = 120
            });
            // The column names here are Dr and Cr, while ProfitAndLossDesign uses Debit and
            // Credit. Anything that matches these columns by name must use Dr and Cr for this
            // report.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Dr",
                Caption = "Debit",
                DataType = FusilDataTypes.Decimal5.ToString(),
                Position = reportColumnsList.Count,
                Width =100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Cr",
                Caption = "Credit",
                DataType = FusilDataTypes.Decimal5.ToString(),
                Position = reportColumnsList.Count,
                Width = 100
            });
            // The two CC amount columns are hidden, like AccountId. They still hold positions 4
            // and 5.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "DebitInCC",
                Caption = "Debit In CC",
                DataType = FusilDataTypes.Decimal5.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "CreditInCC",
                Caption = "Credit In CC",
                DataType = FusilDataTypes.Decimal5.ToString(),
                IsHidden = true,
                Position = reportColumnsList.Count,
                Width = 100
            });
            return reportColumnsList;
        }
    }
}
