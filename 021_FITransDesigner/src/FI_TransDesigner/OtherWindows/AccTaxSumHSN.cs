/*
 * Builds the properties of one read-only text column captioned "HSN", at the caller's position and
 * address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumHSN
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumHSN(int position, string address)
        {
            // At 150 this is the widest of the tax-summary columns, which otherwise use 100 or
            // 110.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumHSN.ToString(),
                DataType =FDataTypes.Text.ToString(),
                Position = position,Address =  address,Caption = "HSN",Width=150,IsReadOnly = true
            };
        }

    }
}
