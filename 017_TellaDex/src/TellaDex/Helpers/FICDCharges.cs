/*
 * Describes a read-only double column captioned Charges and flagged as a popup column;
 * FICDDeductions and FICDTotalCharges differ from it only in name and caption.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FICDCharges
    {
        public TransColumnPropertiesData colData;

        public FICDCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CDCharges.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Charges",
                IsReadOnly = true,

                IsPopupColumn = true
            };
        }
    }
}
