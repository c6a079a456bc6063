/*
 * Builds the definition of a report that lists gold loans, each with the date interest was last
 * calculated. ReportDesign gathers the result from three helpers: an empty options list, five
 * display columns and a SQL batch. The batch first stages loan transactions and their dates in a
 * temporary table. It then reduces them to one row per loan holding the latest date, and finally
 * drops the table.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
namespace PririTix.Transactions
{
    public struct LoanAndInterestCalculationReportDesign
    {

         int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            // The argument is stored in this struct instance's field before the helpers are
            // called.
            _menuItemId = menuItemId;
            var reportdesign = new LandevelUserReportData 
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetReportQuery()
            };
            return reportdesign;

        }
        /// <summary>
        /// The batch has three statements. The first fills #loanDetails. Loans with vouchers under
        /// menu items 6106 or 6101 in FI_Trans_Soc_LRHeader contribute their IntCalulatedDate rows.
        /// Through UNION ALL, transactions from FI_Trans_Soc_Header whose id is absent from that
        /// set contribute their LoanDate. The second statement keeps only loans whose configured
        /// type equals MstIdsEnum.Gold, groups by transaction, and formats MAX(IntCalulatedDate)
        /// with style 105. For example, a loan with three calculation rows yields one row carrying
        /// the latest of the three.
        /// </summary>
        private string GetReportQuery()
        {
            // The enum value is converted to Int64, so it enters the SQL text as a plain number.
            return $" SELECT t1.LoanNo as TransId, dbo.VoucherSeriesNo(t1.LoanNo) as VNo, t1.IntCalulatedDate  as IntCalulatedDate,\r\n" +
                $"v.MenuItemId as menuId\r\n" +
                $"into #loanDetails\r\n"+
                $"FROM dbo.FI_Trans_Soc_LRHeader t1 \r\n"+
                $"join Voucher v on t1.TransId =v.TransId\r\n" +
                $"where v.MenuItemId in(6106,6101)\r\n" +
                $"Union all\r\n"+
                $"SELECT t1.TransId as  TransId,dbo.VoucherSeriesNo(t1.TransId) as VNo, t1.LoanDate  as IntCalulatedDate,\r\n" +
                $"v.MenuItemId as menuId\r\n" +
                $"FROM dbo.FI_Trans_Soc_Header t1 \r\n" +
                $"join dbo.FHeader h on t1.TransId =h.TransId\r\n" +
                $"join Voucher v on h.TransId =v.TransId\r\n" +
                $"Where t1.TransId not in(Select LoanNo from dbo.FI_Trans_Soc_LRHeader lhh \r\n" +
                $"join Voucher v on lhh.TransId =v.TransId and v.MenuItemId in(6106,6101)) \r\n" +
                $"\r\n" +
                $"select dbo.VoucherSeriesNo(a.TransId) as TransId,\r\n" +
                $"dbo.VoucherSeriesNo(a.TransId) as LoanNo, \r\n" +
                $"dbo.MstName(h.TaxClassId) as MemberNo,\r\n" +
                $"dbo.MstCode(h.TaxClassId) as MemberName,\r\n" +
                $"dbo.MstName(h.CopyVNoId) as LoanAccount,\r\n" +
                $"convert(varchar, MAX(IntCalulatedDate) , 105) as LastIntCalulatedDate\r\n" +
                $"from #loanDetails a\r\n" +
                $"join dbo.FHeader h on a.TransId = h.TransId\r\n" +
                $"join dbo.Soc_LoanConfiguration lc on h.CopyVNoId = lc.LoanAccId\r\n" +
                $"where lc.LoanTypeId = {Convert.ToInt64(MstIdsEnum.Gold)}\r\n" +
                $"group by a.TransId ,h.TaxClassId,h.CopyVNoId\r\n" +
                $"drop table #loanDetails";
        }
        /// <summary>
        /// The list is empty, so the report defines no options.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var reportOptions = new List<LandevelReportColumnsData>()
            { 
             
            };

            return reportOptions;
        }
        /// <summary>
        /// Columns are shown in Position order, 0 through 4.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var reportColumns = new List<LandevelReportColumnsData>()
            {
                 new LandevelReportColumnsData()
                {

                    // Each ColumnName repeats an alias from the final SELECT in GetReportQuery, so
                    // a name should be changed in both places together.
                    ColumnName = "LoanNo",
                    Caption = "Loan No",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = 0,
                    Width = 100,
                   
                },

                new LandevelReportColumnsData()
                {

                    ColumnName = "LastIntCalulatedDate",
                    Caption = "Last Int Calulated Date",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = 1,
                    Width = 100,
                    TotalSum = true
                },

                 new LandevelReportColumnsData()
                {

                    ColumnName = "LoanAccount",
                     Caption = "Loan Account",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = 2,
                    Width = 200,
                   
                },

                new LandevelReportColumnsData()
                {

                   ColumnName = "MemberNo",
                    Caption = "Member No",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = 3,
                    Width = 100,
                },

                new LandevelReportColumnsData()
                {

                   ColumnName = "MemberName",
                   Caption = "Member Name",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = 4,
                    Width = 150,
                },

            };

            // The returned list holds five column definitions, all typed as strings, including the
            // date, which the query already formats as text.
            return reportColumns;
        }
    }
}
