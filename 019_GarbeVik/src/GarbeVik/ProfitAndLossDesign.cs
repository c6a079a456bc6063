/*
 * Describes the profit and loss report layout: four input options (a date range, a multi-select
 * branch combo and a View button) and five result columns. ReportDesign stores the menu item id
 * and returns both lists. It also sets UseSP to 1 and SPName to a fixed name, which the trial
 * balance design does not set. Positions come from the list Count before each Add, so they follow
 * call order from 0.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;

namespace GarbeVik
{
    public struct ProfitAndLossDesign
    {
        int _menuItemId;
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            // UseSP and SPName are fixed for every call. Only the option and column lists are
            // rebuilt each time.
            return new FusilUserReportData() { reportOptionsList = GetReportOptionsList(), reportColumnsList = GetReportColumnsList(),UseSP =1,SPName= "FSP_STMTForPL" };
        }
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> reportOptionsList = new List<FusilReportColumnsData>();
            // The date options take their ColumnName from FCols members, not string literals, so
            // renaming those enum members changes the names sent with the options. From Date is 0
            // and To Date is 1.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "From Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportOptionsList.Count,
            });
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "To Date",
                DataType = FusilDataTypes.Date.ToString(),
                Position = reportOptionsList.Count,
            });
            // Branch sits at Position 2 and allows multiple selection. Its combo is fed from the
            // same master type as in the trial balance design.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType =  FusilDataTypes.ComboSearch.ToString(),
                MultiSelection = 1,
                Position = reportOptionsList.Count,
                MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeId.FusilBranches) }
            });
            // This report has a single View button at Position 3 and no Pivot button.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = reportOptionsList.Count,
            });
            return reportOptionsList;
        }
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();
            // The Account column is 120 wide here, against 380 in the trial balance design.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "AccountName",
                Caption = "Account",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 120
            });
            // TotalSum is set to false on Debit and Credit only. The hidden CC columns leave it at
            // whatever the model's default is.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Debit",
                Caption = "Debit",
                DataType = FusilDataTypes.Decimal5.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,
                TotalSum = false
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Credit",
                Caption = "Credit",
                DataType = FusilDataTypes.Decimal5.ToString(),
                Position = reportColumnsList.Count,
                Width = 100,
                TotalSum = false
            });
            // DebitInCC and CreditInCC are hidden, at positions 3 and 4.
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
