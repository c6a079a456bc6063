/*
 * Builds the properties of one read-only numeric column captioned "Max Redim Points", at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBMaxRedimPoints
    {
        public TransColumnPropertiesData colData;
        public LCBMaxRedimPoints(int position, string address)
        {
            // The column name is the literal "BMaxRedimPoints" rather than an enum member, and no
            // width is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BMaxRedimPoints",
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "Max Redim Points",
                IsReadOnly = true
            };
        }

    }
}
