/*
 * Builds the properties of one read-only text column captioned "Document 4", 250 wide and named
 * from FCols.Document4, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document4
    {
        public TransColumnPropertiesData colData;
        public Document4(int position, string address)
        {
            // No table or table column is set here, unlike the date-time variant of this column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Document4.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 4",
                Width = 250,
                IsReadOnly = true
            };
        }

    }
}
