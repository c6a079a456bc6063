/*
 * Builds the grid column description for a customer-creation action cell. It is a DynamicFunction
 * column named after FCols.CC, 40 units high, placed at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccCustomerCreation
    {
        public TransColumnPropertiesData colData;

        public AccCustomerCreation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CC.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                Height = 40,
                ToolTip = "Customer Creation"
            };
        }
    }
}
