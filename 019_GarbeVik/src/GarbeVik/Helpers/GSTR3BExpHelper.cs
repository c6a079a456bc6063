/*
 * Wraps three report export entry points around ExportReportDataWithHeaderAndFooterValuesToExcel.
 * Each one creates a fresh exporter, passes its column definitions, report name, row and footer
 * collections and header input to one generator method, and returns that method's result
 * unchanged. No state is kept between calls, so the methods can be called in any order.
 */
using GarbeVik.Models;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;

namespace GarbeVik.Helpers
{
    public class GSTR3BExpHelper
    {
        /// <summary>
        /// To Export Report process.
        /// </summary>
        public string ExportReportProcess(List<ExportColumnsData> columnsDataMembersList,
            string reportName,
            IEnumerable<object> reportDataCollection,
            IEnumerable<object> reportFooterDataCollection,
            object headerData,
            LandevelUserReportData reportData)
        {
            // A new exporter is created on every call, so nothing from an earlier export carries
            // over into this one.
            ExportReportDataWithHeaderAndFooterValuesToExcel exportReportDataWithHeaderAndFooterValuesToExcel
                = new ExportReportDataWithHeaderAndFooterValuesToExcel();
            // The returned string goes back to the caller as is; a null or empty result is not
            // checked here.
            string excelFilePath = exportReportDataWithHeaderAndFooterValuesToExcel
                .GenerateReportAsExcelFile(columnsDataMembersList, reportName,
                reportDataCollection, reportFooterDataCollection, headerData, reportData);
            return excelFilePath;
        }

        /// <summary>
        /// Takes a plain list of header strings instead of a header object and
        /// LandevelUserReportData, and returns the interop Workbook rather than a string.
        /// </summary>
        public Workbook ExportReportProcessNew(List<ExportColumnsData> columnsDataMembersList,
            string reportName,
            IEnumerable<object> reportDataCollection,
            IEnumerable<object> reportFooterDataCollection,
            List<string> headerList)
        {
            ExportReportDataWithHeaderAndFooterValuesToExcel exportReportDataWithHeaderAndFooterValuesToExcel
                = new ExportReportDataWithHeaderAndFooterValuesToExcel();
            Workbook excelFilePath = exportReportDataWithHeaderAndFooterValuesToExcel
                .GenerateReportAsExcelFileNew(columnsDataMembersList, reportName,
                reportDataCollection, reportFooterDataCollection, headerList);
            return excelFilePath;
        }


        // Report Export to Excel
        public _Workbook GSTR3BViewReportDataProcess(List<ExportColumnsData> columnsDataMembersList,
            string reportName, IEnumerable<object> reportDataCollection,
            IEnumerable<object> reportFooterDataCollection, object headerData,
            LandevelUserReportData reportData)
        {
            // Takes the same inputs as ExportReportProcess but calls GenerateReportAsExcelFileData
            // and returns the _Workbook interface, so saving, showing or releasing the workbook is
            // left to the caller.
            ExportReportDataWithHeaderAndFooterValuesToExcel exportReportDataWithHeaderAndFooterValuesToExcel
               = new ExportReportDataWithHeaderAndFooterValuesToExcel();
            _Workbook workBook = exportReportDataWithHeaderAndFooterValuesToExcel
                .GenerateReportAsExcelFileData(columnsDataMembersList, reportName,
                reportDataCollection, reportFooterDataCollection, headerData, reportData);
            return workBook;
        }
    }
}
