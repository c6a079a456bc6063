/*
 * Defines a deposit report screen and the default design it can restore.
 * DepositAndInterestCalculationReportUC passes its menu item id and report data to
 * DynamicUserReports and runs the report once it is constructed. When defaults are restored,
 * DepositAndInterestCalculationReportDesign builds a new LandevelUserReportData with an empty
 * options list, six display columns and one SQL query. The query's output aliases must match the
 * ColumnName values in GetReportColumnsList, or the grid has nothing to bind.
 * LoanAndInterestCalculationReportUC is wired the same way but takes its defaults from
 * LoanAndInterestCalculationReportDesign.
 */
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Windows;
using ZenviRex.Controls;
using CalroVio.Enums;
using System.Collections.Generic;
using System.Data;

namespace PririTix.Transactions
{
    public class DepositAndInterestCalculationReportUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the design for the same menu item.
        /// </summary>
        private int menuItemId;
        private CustomContextMenu _contextMenu;
        private LandevelUserReportData _reportData;

        public DepositAndInterestCalculationReportUC(int fmmenuItemId, LandevelUserReportData reportData)
            : base(fmmenuItemId, reportData, true, null)
        {
            menuItemId = fmmenuItemId;
            _contextMenu = new CustomContextMenu();
            _reportData = reportData;
            // Runs after the fields are assigned, so the report loads as part of construction.
            ViewReportProcess();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {


            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            // A click without column data stops here; the base handler runs only when a column is
            // known.
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override object RestoreDefaultConfig()
        {
            // Returns a newly built design on every call, not the _reportData passed in at
            // construction.
            return new DepositAndInterestCalculationReportDesign().ReportDesign(menuItemId);
        }
    }

    /// <summary>
    /// Value type with one field; ReportDesign stores the menu item id before it assembles the
    /// options, columns and query.
    /// </summary>
    public struct DepositAndInterestCalculationReportDesign
    {
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetReportQuery(),

            };
        }

        private string GetReportQuery()
        {
            // The first step fills the temp table with every interest calculation row (deposit
            // number and calculated date). For deposit headers with no calculation row yet, it
            // adds the header's own TransId and date. The second step groups by deposit and takes
            // the MAX date, formatted with SQL Server style 105 (dd-mm-yyyy). It keeps only
            // deposits that join to FHeader, the deposit header and a Voucher row whose MenuItemId
            // is 6120. The temp table is dropped at the end.
            string query = @" SELECT t1.DepositNo as TransId, t1.IntCalulatedDate  as IntCalulatedDate
into #DepositDetails1
FROM dbo.FI_Trans_Soc_DepositIntCalculations t1 
Union all
SELECT t1.TransId as  TransId, t1.IntCalulatedDate  as IntCalulatedDate
FROM dbo.FI_Trans_Soc_DepositHeader t1 
Where TransId not in(Select DepositNo from dbo.FI_Trans_Soc_DepositIntCalculations)

SELECT dbo.VoucherSeriesNo(t1.TransId) as LoanNo, 
dbo.MstName(h.TaxClassId) as MemberNo,
dbo.MstCode(h.TaxClassId) as MemberName,
dbo.MstName(h.CopyVNoId) as LoanAccount,
dbo.MstName(sd.IntrestTypeId) as IntrestTypeId,
convert(varchar, MAX(t1.IntCalulatedDate) , 105)   as LastIntCalulatedDate 
from #DepositDetails1 t1
join dbo.FHeader h on t1.TransId = h.TransId
join FI_Trans_Soc_DepositHeader sd on t1.TransId = sd.TransId
join dbo.Voucher v on t1.TransId = v.TransId and v.MenuItemId in(6120)
group by t1.TransId ,h.TaxClassId,h.CopyVNoId,sd.IntrestTypeId
drop table #DepositDetails1";

            return query;
        }

        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            // The report has no filter options, so this list is empty.
            return new List<LandevelReportColumnsData>();
        }


        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // Position reads the list's count before each Add, so the six columns get positions 0
            // to 5 in the order added. All are typed as strings, because the query already returns
            // the date as text.
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            columnsList.Add(new LandevelReportColumnsData {
                ColumnName="LoanNo", Caption="Deposit No",DataType=LandevelDataTypes.String.ToString(), Position = columnsList.Count,Width=100
            });
            columnsList.Add(new LandevelReportColumnsData {
                ColumnName="LastIntCalulatedDate", Caption="Last Int Calulated Date",DataType=LandevelDataTypes.String.ToString(), Position = columnsList.Count,Width=100
            });
            columnsList.Add(new LandevelReportColumnsData {
                ColumnName="LoanAccount", Caption="Loan Account",DataType=LandevelDataTypes.String.ToString(), Position = columnsList.Count,Width=200
            });
            columnsList.Add(new LandevelReportColumnsData {
                ColumnName="MemberNo", Caption="Member No",DataType=LandevelDataTypes.String.ToString(), Position = columnsList.Count,Width=100
            });
            columnsList.Add(new LandevelReportColumnsData {
                ColumnName="MemberName", Caption="Member Name",DataType=LandevelDataTypes.String.ToString(), Position = columnsList.Count,Width=150
            });
            columnsList.Add(new LandevelReportColumnsData {
                ColumnName="IntrestTypeId", Caption="Intrest Type",DataType=LandevelDataTypes.String.ToString(), Position = columnsList.Count,Width=150
            });

            return columnsList;
        }
    }

    public class LoanAndInterestCalculationReportUC : DynamicUserReports
    {
        private int menuItemId;
        private CustomContextMenu _contextMenu;
        private LandevelUserReportData _reportData;

        public LoanAndInterestCalculationReportUC(int fmmenuItemId, LandevelUserReportData reportData)
            : base(fmmenuItemId, reportData, true, null)
        {
            menuItemId = fmmenuItemId;
            _contextMenu = new CustomContextMenu();
            _reportData = reportData;
            ViewReportProcess();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {

            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override object RestoreDefaultConfig()
        {
            // Same wiring as the deposit screen; defaults come from
            // LoanAndInterestCalculationReportDesign.
            return new LoanAndInterestCalculationReportDesign().ReportDesign(menuItemId);
        }
    }

}
