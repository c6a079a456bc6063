/*
 * Describes a Hold action cell as a DynamicFunction column 40 units high. It carries only its
 * name, type, tooltip and the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPHold
    {
        public TransColumnPropertiesData colData;

        public AccERPHold(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Hold.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                Height = 40,
                ToolTip = "Hold"
            };
        }
    }
}
