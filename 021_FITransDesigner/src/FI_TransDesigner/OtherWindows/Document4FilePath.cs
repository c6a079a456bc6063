/*
 * Builds the properties of one hidden, read-only text column named from
 * FTransCols.Document4FilePath, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace FI_TransDesigner.OtherWindows
{
    public struct Document4FilePath
    {
        public TransColumnPropertiesData colData;
        public Document4FilePath(int position, string address)
        {
            // It reuses the "Document 4" caption, the 250 width and the read-only flag of the
            // Document4 column, and IsHidden is the one extra setting.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FTransCols.Document4FilePath.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "Document 4",
                Width = 250,
                IsReadOnly = true,
                IsHidden=true
            };
        }

    }
}
