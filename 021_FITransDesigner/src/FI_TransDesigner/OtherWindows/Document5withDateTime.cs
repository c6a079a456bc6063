/*
 * Builds the properties of one read-only text column captioned "Document 5" and 250 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document5withDateTime
    {
        public TransColumnPropertiesData colData;
        public Document5withDateTime(int position, string address)
        {
            // Unlike Document5, this column is tied to a table: it binds to the
            // DocumentWithDateTime5 column of the Documents table, with both names taken from
            // FTables and FTableColumns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Document5WithDateTime.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 5",
                TableName=  FTables.Documents.ToString(),
                TableColumnName = FTableColumns.DocumentWithDateTime5.ToString(),
                Width = 250,
                IsReadOnly = true
            };
        }

    }
}
