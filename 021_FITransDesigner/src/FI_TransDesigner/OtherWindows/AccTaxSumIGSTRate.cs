/*
 * Builds the properties of one read-only DoubleNumber column, 100 wide and uncaptioned, for the
 * IGST rate at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumIGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumIGSTRate(int position, string address)
        {
            // Unlike the CGST rate column, this one sets no EditCatogery.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumIGSTRate.ToString(),
                DataType =FDataTypes.DoubleNumber.ToString(),
                Position = position,Address =  address,
             Width=100,IsReadOnly = true
            };
        }
    }
}
