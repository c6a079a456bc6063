/*
 * Builds the properties of one read-only DoubleNumber column, 100 wide and uncaptioned, for the
 * SGST rate at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumSGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumSGSTRate(int position, string address)
        {
            // Apart from the name, these settings are the same as those of the IGST rate column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumSGSTRate.ToString(),
                DataType =FDataTypes.DoubleNumber.ToString(),
                Position = position,Address =  address,
                Width=100,IsReadOnly = true
            };
        }
    }
}
