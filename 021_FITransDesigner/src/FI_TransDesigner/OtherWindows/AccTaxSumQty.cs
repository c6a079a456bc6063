/*
 * Builds the properties of one read-only column of the Qty data type, captioned "Qty" and 100
 * wide, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    public struct AccTaxSumQty
    {
        public TransColumnPropertiesData colData;
        public AccTaxSumQty(int position, string address)
        {
            // Qty is its own data type here, while the AV and GST amount columns use Number.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccTaxSumQty.ToString(),
                DataType =FDataTypes.Qty.ToString(),
                Position = position,Address =  address,Caption = "Qty",Width=100,IsReadOnly = true
            };
        }

    }
}
