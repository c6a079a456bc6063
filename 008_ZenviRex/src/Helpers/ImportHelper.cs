using CalroVio.Enums;
using FI_MessageLib.Helper;
using Microsoft.Win32;
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace BranoVo.Classes.CommonHelpers
{
    /// <summary>
    /// Reads the sheet of a masters import file (MastersImportUC): picks the file, finds each
    /// column by its header in the first row and reads the cells as text.
    /// </summary>
    public class ImportHelper
    {
        /// <summary>
        /// The Excel file chosen by the user; empty when the dialog is cancelled.
        /// </summary>
        public string OpenDialogBox()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel Files|*.xlsx;*.xls";
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }

        /// <summary>
        /// The 1-based column of the range whose header (first row) is the column name, ignoring
        /// case and surrounding spaces; 0 when the sheet has no such column.
        /// </summary>
        public int GetColumnIndex(Excel.Range range, string columnName)
        {
            int columnsCount = range.Columns.Count;
            for (int j = 1; j <= columnsCount; j++)
            {
                if (string.Equals(GetEmptyStringDataFromExcellByColumnIndex(range, 1, j), columnName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return j;
                }
            }
            return 0;
        }

        /// <summary>
        /// False, after telling the user, when a required column was not found.
        /// </summary>
        public bool validColumn(int columnIndex, string columnName)
        {
            if (columnIndex <= 0)
            {
                new MSGHelper().MessageBox(MessageType.Error, columnName + " column is not found in the file.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The cell's text without surrounding spaces; empty for an empty cell.
        /// </summary>
        public string GetEmptyStringDataFromExcellByColumnIndex(Excel.Range range, int rowIndex, int columnIndex)
        {
            object value = range.Cells[rowIndex, columnIndex].Value2;
            return value == null ? string.Empty : value.ToString().Trim();
        }

        /// <summary>
        /// As GetEmptyStringDataFromExcellByColumnIndex for a column that may be absent (index 0):
        /// empty then.
        /// </summary>
        public string GetStringValuesWithColumnIndexChecking(Excel.Range range, int rowIndex, int columnIndex)
        {
            return columnIndex > 0 ? GetEmptyStringDataFromExcellByColumnIndex(range, rowIndex, columnIndex) : string.Empty;
        }
    }
}
