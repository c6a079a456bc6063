/*
 * Builds the properties of one read-only numeric column captioned "Each Point Value", at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBEachPointValue
    {
        public TransColumnPropertiesData colData;
        public LCBEachPointValue(int position, string address)
        {
            // The column name is the literal "BPointValue" rather than an enum member, and no
            // width is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BPointValue",
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "Each Point Value",
                IsReadOnly = true
            };
        }

    }
}
