/*
 * Describes a DynamicFunction column named AccERPColNames.DelRows, 40 units high, with the tooltip
 * text "Del". It sits at the caller's position inside the section given by address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPDelRows
    {
        public TransColumnPropertiesData colData;

        public AccERPDelRows(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DelRows.ToString(),
                DataType = FDataTypes.DynamicFunction.ToString(),
                Position = position,
                Address = address,
                Height = 40,
                ToolTip = "Del"
            };
        }
    }
}
