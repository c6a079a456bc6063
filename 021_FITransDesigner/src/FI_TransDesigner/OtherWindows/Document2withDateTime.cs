/*
 * Builds the properties of one read-only text column captioned "Document 2" and 250 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document2withDateTime
    {
        public TransColumnPropertiesData colData;
        public Document2withDateTime(int position, string address)
        {
            // Unlike Document2, this column is tied to a table: it binds to the
            // DocumentWithDateTime2 column of the Documents table, with both names taken from
            // FTables and FTableColumns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Document2WithDateTime.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 2",
                TableName=  FTables.Documents.ToString(),
                TableColumnName = FTableColumns.DocumentWithDateTime2.ToString(),
                Width = 250,
                IsReadOnly = true
            };
        }

    }
}
