/*
 * Builds the properties of one read-only Bool column captioned "By Disc Rate", at the caller's
 * position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBByDiscRate
    {
        public TransColumnPropertiesData colData;
        public LCBByDiscRate(int position, string address)
        {
            // The column name is the literal "BByDiscRate" rather than an enum member, and no
            // width is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BByDiscRate",
                DataType =FDataTypes.Bool.ToString(),
                Position = position,Address =  address,Caption = "By Disc Rate",
                IsReadOnly = true
            };
        }

    }
}
