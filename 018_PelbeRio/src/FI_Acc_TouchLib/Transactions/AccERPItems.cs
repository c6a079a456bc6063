/*
 * Describes an Items action cell as a DynamicFunction column 40 units high. Apart from the
 * caller's position and address, it sets only its name and tooltip.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPItems
    {
        public TransColumnPropertiesData colData;

        public AccERPItems(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Items.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                Height = 40,
                ToolTip = "Items"
            };
        }
    }
}
