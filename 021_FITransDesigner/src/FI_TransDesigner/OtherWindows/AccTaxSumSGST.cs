/*
 * Builds the properties of one read-only numeric column, 110 wide and named from
 * FCols.AccTaxSumSGST with no caption, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumSGST
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumSGST(int position, string address)
        {
            // Apart from the name, these settings are the same as those of the CGST and IGST
            // columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumSGST.ToString(),
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,
                Width=110,IsReadOnly = true
            };
        }
    }
}
