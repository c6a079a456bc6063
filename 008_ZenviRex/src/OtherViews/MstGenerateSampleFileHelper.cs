using System.Collections.Generic;
using BranoVo.Classes.CommonHelpers;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// Sample file of an import screen: one sheet whose first row holds the column names the
    /// import reads back by name (the screens' BrowseAndImportExcelByColumnNames with the same
    /// sheet name).
    /// </summary>
    public class MstGenerateSampleFileHelper
    {
        public void GenerateSampleFileByColumnNamesList(List<string> columnNames, string fileName, string sheetName)
        {
            new GenerateSampleFile().GenerateSampleFileByColumnNames(columnNames ?? new List<string>(), fileName, sheetName);
        }
    }
}
