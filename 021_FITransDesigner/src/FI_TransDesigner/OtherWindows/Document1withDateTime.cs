/*
 * Builds the properties of one read-only text column captioned "Document 1" and 250 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document1withDateTime
    {
        public TransColumnPropertiesData colData;
        public Document1withDateTime(int position, string address)
        {
            // Unlike Document1, this column is tied to a table: it binds to the
            // DocumentWithDateTime1 column of the Documents table, with both names taken from
            // FTables and FTableColumns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Document1WithDateTime.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 1",
                TableName=  FTables.Documents.ToString(),
                TableColumnName = FTableColumns.DocumentWithDateTime1.ToString(),
                Width = 250,
                IsReadOnly = true
            };
        }

    }
}
