/*
 * Builds the properties of one hidden, read-only text column named from
 * FTransCols.Document1FilePath, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document1FilePath
    {
        public TransColumnPropertiesData colData;
        public Document1FilePath(int position, string address)
        {
            // It reuses the "Document 1" caption, the 250 width and the read-only flag of the
            // Document1 column, and IsHidden is the one extra setting.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Document1FilePath.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 1",
                Width = 250,
                IsReadOnly = true,
                IsHidden=true
            };
        }

    }
}
