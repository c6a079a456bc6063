/*
 * Builds the properties of one read-only numeric column captioned "Loyality Eligibility Points",
 * at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBEligibilityPoints
    {
        public TransColumnPropertiesData colData;
        public LCBEligibilityPoints(int position, string address)
        {
            // The column name is the literal "BPoints" rather than an enum member, and no width is
            // set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BPoints",
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "Loyality Eligibility Points",
                IsReadOnly = true
            };
        }

    }
}
