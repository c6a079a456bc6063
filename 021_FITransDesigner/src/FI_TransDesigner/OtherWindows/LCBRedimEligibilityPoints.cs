/*
 * Builds the properties of one read-only numeric column captioned "Redim Eligibility Points", at
 * the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct LCBRedimEligibilityPoints
    {
        public TransColumnPropertiesData colData;
        public LCBRedimEligibilityPoints(int position, string address)
        {
            // The column name is the literal "BMinRedimPoints", which is not the same as this
            // struct's name, and no width is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BMinRedimPoints",
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,Caption = "Redim Eligibility Points",
                IsReadOnly = true
            };
        }

    }
}
