/*
 * Builds the properties of one read-only numeric column, 110 wide and named from
 * FCols.AccTaxSumIGST with no caption, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumIGST
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumIGST(int position, string address)
        {
            // Each call builds a new properties object.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumIGST.ToString(),
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,
                Width=110,IsReadOnly = true
            };
        }
    }
}
