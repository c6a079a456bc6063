/*
 * Describes a read-only double column captioned Total Charges and flagged as a popup column; no
 * table or column mapping is set, so it carries only the name FCols.CDTotalCharges.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FICDTotalCharges
    {
        public TransColumnPropertiesData colData;

        public FICDTotalCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CDTotalCharges.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Charges",
                IsReadOnly = true,

                IsPopupColumn = true
            };
        }
    }
}
