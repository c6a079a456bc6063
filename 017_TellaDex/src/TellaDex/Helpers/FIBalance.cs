/*
 * Describes a read-only double column captioned Balance at the caller's position and address;
 * unlike the popup columns nearby it sets no popup flag, table or version.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIBalance
    {
        public TransColumnPropertiesData colData;

        public FIBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Balance.ToString(),
                Caption = "Balance",
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
}
