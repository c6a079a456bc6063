/*
 * Builds the properties of one read-only numeric column captioned "For Sale Value", at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBForSaleValue
    {
        public TransColumnPropertiesData colData;
        public LCBForSaleValue(int position, string address)
        {
            // The column name is the literal "BForSaleValue" rather than an enum member, and no
            // width is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BForSaleValue",
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "For Sale Value",
                IsReadOnly = true
            };
        }

    }
}
