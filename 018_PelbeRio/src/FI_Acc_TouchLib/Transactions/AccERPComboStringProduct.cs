/*
 * Builds a read-only, 200-wide column with the MstTypeId data type and no caption. The constructor
 * fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPComboStringProduct
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPComboStringProduct(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.ComboStringProduct.ToString(),
                DataType = FDataTypes.MstTypeId.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }

    }
}
