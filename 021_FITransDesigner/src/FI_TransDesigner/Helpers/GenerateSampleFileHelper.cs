using CalroVio.Enums;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZenviRex.Helpers;
using Excel = Microsoft.Office.Interop.Excel;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Browse-and-import of the opening and import screens: picks an Excel workbook and adds each
    /// row of one of its sheets (first row = column names) to a body grid, copying the cells whose
    /// column names the grid has.
    /// </summary>
    public class GenerateSampleFileHelper : IDisposable
    {
        private readonly FMstBrowseAndImportProcessHelper _excel = new FMstBrowseAndImportProcessHelper();

        /// <summary>
        /// The workbook chosen by the user; empty when the dialog is cancelled.
        /// </summary>
        public string OpenDialogBox()
        {
            return _excel.OpenDialogBox();
        }

        /// <summary>
        /// Adds one grid row per row of sheet sheetName of the workbook.
        /// </summary>
        public void BrowseAndImportExcelByColumnNames(BFD bfd, string fileName, string sheetName)
        {
            DataTable dt = _excel.ReadExcelFile(sheetName, fileName);
            FIDevExpHelper dexph = new FIDevExpHelper();
            var bodyDict = dexph.GetBodyDict(bfd);
            foreach (DataRow row in dt.Rows)
            {
                FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(bodyDict));
                foreach (DataColumn column in dt.Columns)
                {
                    if (rowData._MyDict.ContainsKey(column.ColumnName))
                    {
                        rowData.AssignKeyValue(column.ColumnName, row[column]);
                    }
                }
                dexph.AddItemsToSource(bfd, rowData);
            }
        }

        /// <summary>
        /// The import sample file of a transaction screen, saved where the user chooses: the sheet
        /// "B1" that the import reads, with the columns of the screen's import configuration on its
        /// first row. Nothing is saved when the import is not configured.
        /// </summary>
        public void GenerateSampleFileForTransactionsWithTabs(LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            SaveSampleWorkbook(fmData.MenuItemName, ImportSampleSheets(new LandevelImportHelper().GetImportFeaturesData(fmData.MenuItemId, configData)));
        }

        /// <summary>
        /// The sheet "B1" with the configured header and body columns, as the import reads them;
        /// none when no column is configured.
        /// </summary>
        internal static List<KeyValuePair<string, List<string>>> ImportSampleSheets(ImportFeaturesData ifd)
        {
            List<string> columns = ifd.headerList.Select(x => x.ColumnName).Concat(ifd.bodyList.Select(x => x.ColumnName)).Distinct().ToList();
            List<KeyValuePair<string, List<string>>> sheets = new List<KeyValuePair<string, List<string>>>();
            if (columns.Count > 0)
            {
                sheets.Add(new KeyValuePair<string, List<string>>("B1", columns));
            }
            return sheets;
        }

        /// <summary>
        /// The sample file of the EFRIS stock list import, saved where the user chooses (fileName
        /// is the name offered): the sheet "Stock List" with the columns the import reads.
        /// </summary>
        public void GenerateSampleFileForEFRIS(string fileName)
        {
            List<KeyValuePair<string, List<string>>> sheets = new List<KeyValuePair<string, List<string>>>();
            sheets.Add(new KeyValuePair<string, List<string>>("Stock List", new List<string> { "My Product Code", "Package Measure Unit", "Stock", "Headquarter/Branch Name" }));
            SaveSampleWorkbook(fileName, sheets);
        }

        /// <summary>
        /// Saves a workbook with one sheet a pair (its name, then its column names in the first row)
        /// where the user chooses.
        /// </summary>
        private void SaveSampleWorkbook(string fileName, List<KeyValuePair<string, List<string>>> sheets)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel Files|*.xlsx";
            dialog.FileName = fileName;
            if (sheets.Count == 0 || dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                WriteSampleWorkbook(dialog.FileName, sheets);
                new MSGHelper().MessageBox(MessageType.Information, "File saved: " + dialog.FileName);
            }
            catch (Exception ex)
            {
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Writes the workbook of the sheets to fileName.
        /// </summary>
        internal static void WriteSampleWorkbook(string fileName, List<KeyValuePair<string, List<string>>> sheets)
        {
            Excel.Application app = new Excel.Application();
            Excel.Workbook workbook = app.Workbooks.Add();
            Excel.Worksheet sheet = (Excel.Worksheet)workbook.Worksheets[1];
            for (int t = 0; t < sheets.Count; t++)
            {
                if (t > 0)
                {
                    sheet = (Excel.Worksheet)workbook.Worksheets.Add(After: sheet);
                }
                sheet.Name = sheets[t].Key;
                for (int j = 0; j < sheets[t].Value.Count; j++)
                {
                    sheet.Cells[1, j + 1].Value = sheets[t].Value[j];
                    sheet.Cells[1, j + 1].Font.Bold = true;
                }
            }
            workbook.SaveAs(fileName);
            workbook.Close(false);
            app.Quit();
        }

        public void Dispose()
        {
        }
    }
}
