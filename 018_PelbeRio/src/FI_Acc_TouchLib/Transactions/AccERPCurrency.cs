/*
 * Describes a Currency cell as a DynamicFunction column 40 units high, at the caller's position
 * and address. It sets no caption, so the tooltip is its only text.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCurrency
    {
        public TransColumnPropertiesData colData;

        public AccERPCurrency(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.Currency.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                Height = 40,
                ToolTip = "Currency"
            };
        }
    }
}
