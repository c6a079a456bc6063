/*
 * Builds the properties of one read-only DoubleNumber column, 100 wide, for the CGST rate at the
 * caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumCGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumCGSTRate(int position, string address)
        {
            // Of the tax-summary columns, only this one sets EditCatogery, and it sets it to the
            // Matching member's text.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumCGSTRate.ToString(),
                DataType =FDataTypes.DoubleNumber.ToString(),
                Position = position,Address =  address,
                Width=100,IsReadOnly = true, EditCatogery = EditCatogery.Matching.ToString()
            };
        }
    }
}
