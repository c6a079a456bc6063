/*
 * Describes a report's layout as two lists: the filter controls and the result columns, which set
 * expense rows beside income rows. ReportDesign stores the menu item id and then calls
 * GetReportOptionsList and GetReportColumnsList. It wraps both lists in one
 * LandevelUserReportData. In both builders each entry takes its Position from the list's count
 * just before it is added, so positions start at 0 and follow the order of the Add calls. Moving
 * an Add line therefore renumbers every entry after it.
 */
using CalroVio;
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;
using System;

namespace GarbeVik
{
    public struct FITradingAndProfitAndLossDesign
    {
        int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            // Because this is a struct, the assignment lands only on the instance ReportDesign is
            // called on, not on any copy of it.
            _menuItemId = menuItemId;
            LandevelUserReportData report = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList()
            };
            return report;
        }
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> parameters = new List<LandevelReportColumnsData>();

            // Position is evaluated before Add runs, so this first entry gets 0. MstType converts
            // the MstTypeId enum to a long to choose the lookup that fills the combo.
            parameters.Add(new LandevelReportColumnsData() { ColumnName = FCols.FinancialYearId.ToString(), Caption = "Financial Year", DataType = LandevelDataTypes.Combo.ToString(), Position = parameters.Count, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.FinancialYear) } });
            // The date and branch entries are hidden, so only the year combo and the two buttons
            // appear among the filters.
            parameters.Add(new LandevelReportColumnsData() { ColumnName = FCols.FromDate.ToString(), IsHidden = true, Caption = "From Date", DataType = LandevelDataTypes.DateTime.ToString(), Position = parameters.Count });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = FCols.ToDate.ToString(), IsHidden = true, Caption = "To Date", DataType = LandevelDataTypes.DateTime.ToString(), Position = parameters.Count });
            // MultiSelection is 1 here and on no other filter, so branch is the only filter that
            // allows several values.
            parameters.Add(new LandevelReportColumnsData() { ColumnName = FCols.BranchId.ToString(), IsHidden = true, Caption = "Branch", DataType = LandevelDataTypes.Combo.ToString(), MultiSelection = 1, Position = parameters.Count, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.USERBRANCHESLIST) } });
            // These button entries use plain strings for DataType and have no Caption, unlike the
            // data filters above. They land at positions 4 and 5.
            parameters.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = parameters.Count });
            parameters.Add(new LandevelReportColumnsData { ColumnName = "Pivot", DataType = "Button", Position = parameters.Count });

            return parameters;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> parameters = new List<LandevelReportColumnsData>();

            // The expense side takes positions 0 to 4. Of these, only the account and amount
            // columns are visible, and TotalSum marks the amount for a total.
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "ExpenseAccountGroup", Caption = "Expense Acc Group",IsHidden=true, DataType = LandevelDataTypes.Integer.ToString(), Position = parameters.Count, Width = 120 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "ExpenseTypeName", Caption = "Expense Acc Type",IsHidden=true, DataType = LandevelDataTypes.Integer.ToString(), Position = parameters.Count, Width = 120 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "ExpenseAccount", Caption = "Expense Acc", DataType = LandevelDataTypes.Integer.ToString(), Position = parameters.Count, Width = 180 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "ExpensesAmount", Caption = "Expense Amt", DataType = LandevelDataTypes.Decimal.ToString(), TotalSum = true, Position = parameters.Count, Width = 100 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "ExpensesAmountInCC", Caption = "Expenses Amount InCC",IsHidden=true, DataType = LandevelDataTypes.Decimal.ToString(), Position = parameters.Count, Width = 100 });

            // The income side mirrors the expense side and takes positions 5 to 9. Its account and
            // amount columns are visible, and its amount is totalled.
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "AccountGroup", Caption = "Income Acc Group",IsHidden=true, DataType = LandevelDataTypes.Integer.ToString(), Position = parameters.Count, Width = 100 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "TypeName", Caption = "Income Acc Type", DataType = LandevelDataTypes.Integer.ToString(),IsHidden=true, Position = parameters.Count, Width = 100 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "AccountName", Caption = "Income Acc", DataType = LandevelDataTypes.Integer.ToString(), Position = parameters.Count, Width = 180 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "IncomesAmount", Caption = "Income Amt", DataType = LandevelDataTypes.Decimal.ToString(), TotalSum = true, Position = parameters.Count, Width = 100 });
            parameters.Add(new LandevelReportColumnsData() { ColumnName = "IncomesAmountInCC", Caption = "Income Amt In CC",IsHidden=true, DataType = LandevelDataTypes.Decimal.ToString(), Position = parameters.Count, Width = 100 });
            return parameters;
        }

    }
}
