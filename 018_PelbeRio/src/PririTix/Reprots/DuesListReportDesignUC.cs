using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik.Models;

namespace PririTix.Reprots
{
    /// <summary>
    /// Layout of the loans' dues list (DuesListReportUC): the as-at date that cuts off the overdue
    /// and penal figures and the View button as options, and one column for each value that the
    /// report's query and its EMI calculation put on a loan's row.
    /// </summary>
    public struct DuesListReportDesignUC
    {
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            return new LandevelUserReportData { reportOptionsList = GetReportOptionsList(), reportColumnsList = GetReportColumnsList() };
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> options = new List<LandevelReportColumnsData>();
            options.Add(new LandevelReportColumnsData { ColumnName = "AsAt", Caption = "As At", DataType = LandevelDataTypes.DateTime.ToString(), Position = options.Count });
            options.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = options.Count });
            return options;
        }

        /// <summary>
        /// Column names are the names of the query's columns (the values the report fills in keep
        /// the names it writes them under).
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columns = new List<LandevelReportColumnsData>();
            string text = LandevelDataTypes.String.ToString(), amount = LandevelDataTypes.Amount.ToString(), number = LandevelDataTypes.Int.ToString();
            string[,] layout =
            {
                { "Date", "Date", text }, { "VoucherNo", "Loan No", text }, { "MemberNo", "Member No", text },
                { "MemberName", "Member Name", text }, { "MobileNo", "Mobile No", text }, { "LoanAmount", "Loan Amount", amount },
                { "InterestRate", "Interest Rate", amount }, { "Tenure", "Tenure", number }, { "EMIAmount", "EMI Amount", amount },
                { "PaidEMIs", "Paid EMIs", number }, { "OverDues", "Over Dues", number }, { "Dues", "Dues", number },
                { "PaidPrinciple", "Paid Principle", amount }, { "PaidInterest", "Paid Interest", amount },
                { "PaidPenalInterest", "Paid Penal Interest", amount }, { "PendingPrinciple", "Pending Principle", amount },
                { "PendingOverDuePrinciple", "Over Due Principle", amount }, { "PendingInterest", "Pending Interest", amount },
                { "PendingOverDueInterest", "Over Due Interest", amount }, { "PendingPenalInterest", "Pending Penal Interest", amount },
                { "PendingOverDuePenalInterest", "Over Due Penal Interest", amount }
            };
            for (int i = 0; i < layout.GetLength(0); i++)
            {
                columns.Add(new LandevelReportColumnsData { ColumnName = layout[i, 0], Caption = layout[i, 1], DataType = layout[i, 2], Position = columns.Count, Width = 110 });
            }
            // The loan's voucher id travels with its row.
            columns.Add(new LandevelReportColumnsData { ColumnName = "LoanNo", DataType = number, IsHidden = true, Position = columns.Count });
            return columns;
        }
    }
}
