using CalroVio.Enums;
using FI_MessageLib.Helper;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using ZenviRex.Controls;
using Excel = Microsoft.Office.Interop.Excel;

namespace BranoVo.Classes.CommonHelpers
{
    /// <summary>
    /// Writes the Excel files of the masters import (MastersImportUC): the sample file, one sheet
    /// per tab named after it with the tab grid's column headers, which the import reads back;
    /// and the errors file, the flagged rows of a tab with their error; also the sample files of
    /// given column names (MstGenerateSampleFileHelper, the advanced import) and the export of a
    /// master type's masters.
    /// </summary>
    public class GenerateSampleFile
    {
        /// <summary>
        /// The sample file of the tabs' grids, saved where the user chooses (fileName offered).
        /// </summary>
        public void GenerateMastersSampleFile(TabControl tabControl, string fileName)
        {
            List<TabItem> tabs = tabControl.Items.OfType<TabItem>().Where(x => x.Content is DataGrid).ToList();
            SaveWorkbook(fileName, tabs, tab => new List<ImportMastersData>(), false);
        }

        /// <summary>
        /// The rows flagged in the tab's grid, each with its error in the last column.
        /// </summary>
        public void GenerateErrorsSampleFile(TabItem tabItem, List<ImportMastersData> invalidRows)
        {
            SaveWorkbook(tabItem.Header + "Errors", new List<TabItem> { tabItem }, tab => invalidRows, true);
        }

        /// <summary>
        /// A sample file of one sheet (sheetName) whose first row holds the given column names,
        /// saved where the user chooses (fileName offered).
        /// </summary>
        public void GenerateSampleFileByColumnNames(List<string> columnNames, string fileName, string sheetName)
        {
            SaveWorkbook(fileName, 1, t => sheetName, t => new List<string>(columnNames), t => new List<ImportMastersData>());
        }

        /// <summary>
        /// A sample file of one sheet per name in sheetNames, each headed by the column names at
        /// the same place in columnNames, saved where the user chooses (fileName offered).
        /// </summary>
        public void GenerateSampleFileBySheets(string fileName, List<string> sheetNames, List<List<string>> columnNames)
        {
            SaveWorkbook(fileName, sheetNames.Count, t => sheetNames[t], t => columnNames[t], t => new List<ImportMastersData>());
        }

        /// <summary>
        /// The given masters in the sheet "Masters" under the headers the masters import reads
        /// (Name, Type, Group, Code, Description), saved where the user chooses (fileName offered).
        /// </summary>
        public void GenerateMastersFile(List<ImportMastersData> masters, string fileName)
        {
            SaveWorkbook(fileName, 1, t => "Masters", t => new List<string> { "Name", "Type", "Group", "Code", "Description" }, t => masters);
        }

        private void SaveWorkbook(string fileName, List<TabItem> tabs, Func<TabItem, List<ImportMastersData>> rowsOf, bool withErrors)
        {
            SaveWorkbook(fileName, tabs.Count, t => tabs[t].Header.ToString(), t =>
            {
                List<string> headers = ((DataGrid)tabs[t].Content).Columns.Select(x => x.Header.ToString()).ToList();
                if (withErrors)
                {
                    headers.Add("Error");
                }
                return headers;
            }, t => rowsOf(tabs[t]));
        }

        private void SaveWorkbook(string fileName, int sheetCount, Func<int, string> sheetNameOf, Func<int, List<string>> headersOf, Func<int, List<ImportMastersData>> rowsOf)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel Files|*.xlsx";
            dialog.FileName = fileName;
            if (sheetCount == 0 || dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                Excel.Application app = new Excel.Application();
                Excel.Workbook workbook = app.Workbooks.Add();
                Excel.Worksheet sheet = (Excel.Worksheet)workbook.Worksheets[1];
                for (int t = 0; t < sheetCount; t++)
                {
                    if (t > 0)
                    {
                        sheet = (Excel.Worksheet)workbook.Worksheets.Add(After: sheet);
                    }
                    sheet.Name = sheetNameOf(t);
                    List<string> headers = headersOf(t);
                    for (int j = 0; j < headers.Count; j++)
                    {
                        sheet.Cells[1, j + 1].Value = headers[j];
                        sheet.Cells[1, j + 1].Font.Bold = true;
                    }
                    int i = 2;
                    foreach (ImportMastersData row in rowsOf(t))
                    {
                        for (int j = 0; j < headers.Count; j++)
                        {
                            sheet.Cells[i, j + 1].Value = GetValue(row, headers[j]);
                        }
                        i++;
                    }
                }
                workbook.SaveAs(dialog.FileName);
                workbook.Close(false);
                app.Quit();
                new MSGHelper().MessageBox(MessageType.Information, "File saved: " + dialog.FileName);
            }
            catch (Exception ex)
            {
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// The row's value under the column header that the import reads it from.
        /// </summary>
        private string GetValue(ImportMastersData row, string header)
        {
            switch (header)
            {
                case "Name": return row.Name;
                case "Type": return row.Type == null ? string.Empty : row.Type.Name;
                case "Group": return row.Group == null ? string.Empty : row.Group.Name;
                case "Code": return row.Code;
                case "Description": return row.Description;
                case "Error": return row.ToolTip;
                default: return string.Empty;
            }
        }
    }
}
