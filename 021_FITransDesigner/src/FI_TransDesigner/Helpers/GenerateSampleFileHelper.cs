using FI_TransDesigner.TransData;
using System;
using System.Data;
using ZenviRex.Helpers;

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

        public void Dispose()
        {
        }
    }
}
