/*
 * Builds the properties of one read-only numeric column, 110 wide and named from
 * FCols.AccTaxSumCGST, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumCGST
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumCGST(int position, string address)
        {
            // No caption is set here, unlike the AV, Unit, HSN and Qty columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumCGST.ToString(),
                DataType =FDataTypes.Number.ToString(),
                Position = position,Address =  address,
                Width=110,IsReadOnly = true
            };
        }

    }
}
