/*
 * Builds the properties of one read-only text column captioned "Document 4" and 250 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document4withDateTime
    {
        public TransColumnPropertiesData colData;
        public Document4withDateTime(int position, string address)
        {
            // Unlike Document4, this column is tied to a table: it binds to the
            // DocumentWithDateTime4 column of the Documents table, with both names taken from
            // FTables and FTableColumns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Document4WithDateTime.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 4",
                TableName=  FTables.Documents.ToString(),
                TableColumnName = FTableColumns.DocumentWithDateTime4.ToString(),
                Width = 250,
                IsReadOnly = true
            };
        }

    }
}
