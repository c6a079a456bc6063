/*
 * Defines a date-range report. The control class passes its construction and header button
 * handling straight to DynamicUserReports. The struct builds the report definition: From Date and
 * To Date options, a View button, four display columns, and a query. The query unions rows from
 * two metadata tables, one keyed by transaction and one by master record. Its '@@#FromDate@@#' and
 * '@@#ToDate@@#' tokens carry the same names as the two date options.
 */
using System.Windows;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Collections.Generic;

namespace SyvoDex.Transactions
{
    public class ZRASmartInvoiceLogReportUC : DynamicUserReports
    {
        public ZRASmartInvoiceLogReportUC(int menuItemId,LandevelUserReportData reportData) : base(menuItemId, reportData, true)
        {
            
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            base.HeaderButtonProcess(sender, e,columnData, rowData);
           
        }
       
    }
  
    public struct ZRASmartInvoiceLogReportDesignUC
    {
        /// <summary>
        /// Builds the definition from the three helpers each time it is called. Each call therefore
        /// returns new lists.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData reportData = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };
            return reportData;
        }
        private string GetQuery()
        {
            // UNION ALL keeps duplicate rows. The second branch aliases MstId as TransId so both
            // branches line up column for column. CONVERT(DATE, Date) drops the time part, so a
            // row stamped late on the ToDate day still falls inside BETWEEN, which includes both
            // ends. Style 105 formats Date as dd-mm-yyyy text. HDate keeps the raw value, because
            // ORDER BY applies to the whole union and needs a true date to sort newest first.
            string query = @"Select TransId, dbo.VoucherSeriesNo(TransId) as VoucherNo, Date as HDate, 
CONVERT(VARCHAR(10), Date, 105) as Date,
Type as Type,MetaData as MetaData
from FI_Trans_ZRA_TransMetaData
Where CONVERT(DATE, Date) between '@@#FromDate@@#' and '@@#ToDate@@#'
Union all
 Select MstId as TransId, dbo.MstName(MstId) as VoucherNo, Date as HDate, 
CONVERT(VARCHAR(10), Date, 105) as Date,
Type as Type,MetaData as MetaData
from FI_Trans_ZRA_MstMetaData
Where CONVERT(DATE, Date) between '@@#FromDate@@#' and '@@#ToDate@@#'
order by HDate desc";
            return query;
        }
     
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportOptions = new List<LandevelReportColumnsData>();
            // Position is read before each Add, giving From Date 0, To Date 1 and View 2.
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "FromDate", Caption = "From Date", DataType = "Date", Position = reportOptions.Count });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "ToDate", Caption = "To Date", DataType = "Date", Position = reportOptions.Count });
            reportOptions.Add(new LandevelReportColumnsData { ColumnName = "View", DataType = "Button", Position = reportOptions.Count });
            return reportOptions;
        }

        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> reportColumns = new List<LandevelReportColumnsData>();
            // Only Date, VoucherNo, Type and MetaData are shown; TransId and HDate from the query
            // get no display column. Type and MetaData set no Caption.
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "Date", Caption = "Date", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "VoucherNo", Caption = "Voucher No", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width = 100 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "Type", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width=150 });
            reportColumns.Add(new LandevelReportColumnsData { ColumnName = "MetaData", DataType = LandevelDataTypes.Text.ToString(), Position = reportColumns.Count, Width=550 });
           
            return reportColumns;
        }
    }
}
