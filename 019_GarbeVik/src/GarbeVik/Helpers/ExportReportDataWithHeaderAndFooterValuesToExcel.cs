/*
 * Writes a report into an Excel workbook through Office interop. The two public builders differ
 * only in how they gather header rows: one uses option captions and values plus plain-valued
 * public properties of headerData, the other uses one row of given texts. Both then call
 * WriteWorkbook, which lays out the title, headers, captions, data rows and bold footer rows while
 * advancing rowNo. Cell values come from GetValue, which follows dotted paths through
 * dictionaries, properties and fields. GenerateReportAsExcelFile also saves and closes the
 * workbook.
 */
using GarbeVik.Models;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Writes a report into one Excel sheet: the report name, the header values (the report's
    /// chosen options, the public values of a header object, or a given list of texts), the
    /// column captions, one row per report item and one row per footer item. Cell values are read
    /// from each item's property named by the column's BindingPath.
    /// </summary>
    public class ExportReportDataWithHeaderAndFooterValuesToExcel
    {
        /// <summary>
        /// Next 1-based sheet row to write. WriteWorkbook resets it to 1, and both WriteWorkbook
        /// and WriteRows advance it.
        /// </summary>
        int rowNo;

        /// <summary>
        /// Saves the report into the ExportFiles folder under the report name and the time, and
        /// returns the file path; an empty string when nothing was written.
        /// </summary>
        public string GenerateReportAsExcelFile(List<ExportColumnsData> columnsDataMembersList, string reportName,
            IEnumerable<object> reportDataCollection, IEnumerable<object> reportFooterDataCollection,
            object headerData, LandevelUserReportData reportData)
        {
            // Null means no columns or no data, so no file is written.
            _Workbook workbook = GenerateReportAsExcelFileData(columnsDataMembersList, reportName, reportDataCollection, reportFooterDataCollection, headerData, reportData);
            if (workbook == null)
                return string.Empty;

            // CreateDirectory does nothing when the folder already exists.
            string folder = AppDomain.CurrentDomain.BaseDirectory + "ExportFiles";
            System.IO.Directory.CreateDirectory(folder);
            DateTime now = DateTime.Now;
            // The name reads day-month-year(hour.minute.second) with no zero padding, so two
            // exports of one report within the same second get the same path.
            string filePath = System.IO.Path.Combine(folder, reportName + " " + now.Day + "-" + now.Month + "-" + now.Year + "(" + now.Hour + "." + now.Minute + "." + now.Second + ").xlsx");
            workbook.SaveAs(filePath);
            // Closed without saving again, since SaveAs has just written the file.
            workbook.Close(false);
            return filePath;
        }

        /// <summary>
        /// The workbook, not saved; null when there is no column or no data.
        /// </summary>
        public _Workbook GenerateReportAsExcelFileData(List<ExportColumnsData> columnsDataMembersList, string reportName,
            IEnumerable<object> reportDataCollection, IEnumerable<object> reportFooterDataCollection,
            object headerData, LandevelUserReportData reportData)
        {
            List<string[]> headerRows = new List<string[]>();
            // Hidden options are skipped, and so is any option whose value from GetValueByType is
            // empty. Each kept option becomes a caption and value row.
            if (reportData != null && reportData.reportOptionsList != null)
            {
                ReportListHelper rlh = new ReportListHelper();
                foreach (LandevelReportColumnsData option in reportData.reportOptionsList.Where(x => !x.IsHidden))
                {
                    string value = rlh.GetValueByType(option.ColumnName, reportData);
                    if (!string.IsNullOrEmpty(value))
                        headerRows.Add(new[] { option.Caption, value });
                }
            }
            if (headerData != null)
            {
                // Only non-indexer public instance properties of plain types become name and value
                // rows; nested objects and empty values are skipped.
                foreach (PropertyInfo info in headerData.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (info.GetIndexParameters().Length > 0 || !IsPlainValue(info.PropertyType))
                        continue;
                    object value = info.GetValue(headerData, null);
                    if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        headerRows.Add(new[] { info.Name, value.ToString() });
                }
            }
            return WriteWorkbook(columnsDataMembersList, reportName, reportDataCollection, reportFooterDataCollection, headerRows);
        }

        /// <summary>
        /// As GenerateReportAsExcelFileData, with the header texts written left to right in one row.
        /// </summary>
        public Workbook GenerateReportAsExcelFileNew(List<ExportColumnsData> columnsDataMembersList, string reportName,
            IEnumerable<object> reportDataCollection, IEnumerable<object> reportFooterDataCollection, List<string> headerList)
        {
            List<string[]> headerRows = new List<string[]>();
            // All texts go in one row, across columns A, B, C and so on.
            if (headerList != null && headerList.Count > 0)
                headerRows.Add(headerList.ToArray());
            return WriteWorkbook(columnsDataMembersList, reportName, reportDataCollection, reportFooterDataCollection, headerRows);
        }

        Workbook WriteWorkbook(List<ExportColumnsData> columns, string reportName, IEnumerable<object> dataCollection,
            IEnumerable<object> footerCollection, List<string[]> headerRows)
        {
            // Empty data gives null even when there are footers. Any() enumerates the data once
            // before writing starts.
            if (columns == null || columns.Count == 0 || dataCollection == null || !dataCollection.Any())
                return null;

            Application excel = new Application();
            Workbook workbook = excel.Workbooks.Add();
            Worksheet worksheet = (Worksheet)workbook.Worksheets[1];
            if (!string.IsNullOrEmpty(reportName))
                worksheet.Name = reportName.Length > 31 ? reportName.Substring(0, 31) : reportName;

            rowNo = 1;
            // The title is merged across as many columns as the report has, on row 1. A blank row
            // follows, so headers start on row 3.
            Range title = worksheet.Range[worksheet.Cells[rowNo, 1], worksheet.Cells[rowNo, columns.Count]];
            title.MergeCells = true;
            title.Value2 = reportName;
            title.Font.Bold = true;
            rowNo += 2;

            foreach (string[] header in headerRows)
            {
                for (int c = 0; c < header.Length; c++)
                    worksheet.Cells[rowNo, c + 1].Value2 = header[c];
                rowNo++;
            }
            // A blank row separates headers from captions only when there are headers. With two
            // header rows: headers on rows 3–4, captions on row 6, data from row 7. With none:
            // captions on row 3, data from row 4.
            if (headerRows.Count > 0)
                rowNo++;

            // Captions come from DesignName, in the same column order as the values.
            for (int c = 0; c < columns.Count; c++)
                worksheet.Cells[rowNo, c + 1].Value2 = columns[c].DesignName;
            worksheet.Range[worksheet.Cells[rowNo, 1], worksheet.Cells[rowNo, columns.Count]].Font.Bold = true;
            rowNo++;

            // Footer rows follow the data directly, with no blank row between.
            WriteRows(worksheet, columns, dataCollection, false);
            if (footerCollection != null)
                WriteRows(worksheet, columns, footerCollection, true);
            return workbook;
        }

        void WriteRows(Worksheet worksheet, List<ExportColumnsData> columns, IEnumerable<object> items, bool bold)
        {
            // Null items are skipped without using a row. bold is set only for footer rows.
            foreach (object item in items)
            {
                if (item == null)
                    continue;
                for (int c = 0; c < columns.Count; c++)
                    worksheet.Cells[rowNo, c + 1].Value2 = GetValue(item, columns[c].BindingPath);
                if (bold)
                    worksheet.Range[worksheet.Cells[rowNo, 1], worksheet.Cells[rowNo, columns.Count]].Font.Bold = true;
                rowNo++;
            }
        }

        /// <summary>
        /// The value of a property path such as "Accounts.Name" (a dictionary item is read by key);
        /// null when a part is missing.
        /// </summary>
        static object GetValue(object item, string bindingPath)
        {
            // Walks the path one part at a time. For "Accounts.Name" it reads Accounts from the
            // item, then Name from that. A dictionary is checked before properties, and a field is
            // tried when no property matches.
            if (string.IsNullOrEmpty(bindingPath))
                return null;
            object value = item;
            foreach (string part in bindingPath.Split('.'))
            {
                if (value == null)
                    return null;
                if (value is IDictionary<string, object> dict)
                {
                    // TryGetValue leaves null when the key is missing, so the next part returns
                    // null.
                    dict.TryGetValue(part, out value);
                    continue;
                }
                // GetProperty matches public members by exact case.
                PropertyInfo info = value.GetType().GetProperty(part);
                if (info != null)
                {
                    value = info.GetValue(value, null);
                    continue;
                }
                FieldInfo field = value.GetType().GetField(part);
                value = field != null ? field.GetValue(value) : null;
            }
            // Values that are not plain are turned into text with ToString, so a cell only ever
            // receives a primitive, enum, string, decimal, DateTime or null.
            return value != null && !IsPlainValue(value.GetType()) ? value.ToString() : value;
        }

        static bool IsPlainValue(Type type)
        {
            // Nullable types are unwrapped, so int? and DateTime? count as plain.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }
    }
}
