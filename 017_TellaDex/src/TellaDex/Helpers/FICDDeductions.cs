/*
 * Describes a read-only popup double column captioned Deductions, built exactly like the charges
 * column apart from its FCols name and caption, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FICDDeductions
    {
        public TransColumnPropertiesData colData;

        public FICDDeductions(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CDDeductions.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Deductions",
                IsReadOnly = true,

                IsPopupColumn = true
            };
        }
    }
}
