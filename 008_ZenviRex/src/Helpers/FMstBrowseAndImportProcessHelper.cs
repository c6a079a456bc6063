using BranoVo.Classes.CommonHelpers;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Picks the workbook of a masters import (NewImportProcess) and reads one of its sheets: the
    /// first row holds the column names, every further row becomes a row of text values.
    /// </summary>
    public class FMstBrowseAndImportProcessHelper
    {
        private readonly ImportHelper _cells = new ImportHelper();

        /// <summary>
        /// The Excel file chosen by the user; empty when the dialog is cancelled.
        /// </summary>
        public string OpenDialogBox()
        {
            return _cells.OpenDialogBox();
        }

        /// <summary>
        /// The sheet named sheetName of the workbook as a table; empty (no columns) when the
        /// workbook has no such sheet.
        /// </summary>
        public DataTable ReadExcelFile(string sheetName, string fileName)
        {
            DataTable dt = new DataTable(sheetName);
            Excel.Application app = new Excel.Application();
            Excel.Workbook workbook = app.Workbooks.Open(fileName);
            try
            {
                foreach (Excel.Worksheet sheet in workbook.Worksheets)
                {
                    if (sheet.Name == sheetName)
                    {
                        Excel.Range range = sheet.UsedRange;
                        int columns = range.Columns.Count;
                        for (int j = 1; j <= columns; j++)
                        {
                            string name = _cells.GetEmptyStringDataFromExcellByColumnIndex(range, 1, j);
                            dt.Columns.Add(string.IsNullOrEmpty(name) || dt.Columns.Contains(name) ? "Column" + j : name);
                        }
                        for (int i = 2; i <= range.Rows.Count; i++)
                        {
                            DataRow dr = dt.NewRow();
                            for (int j = 1; j <= columns; j++)
                            {
                                dr[j - 1] = _cells.GetEmptyStringDataFromExcellByColumnIndex(range, i, j);
                            }
                            dt.Rows.Add(dr);
                        }
                        break;
                    }
                }
            }
            finally
            {
                workbook.Close(false);
                app.Quit();
            }
            return dt;
        }
    }
}
