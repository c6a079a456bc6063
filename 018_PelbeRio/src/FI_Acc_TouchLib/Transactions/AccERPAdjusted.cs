/*
 * Builds a hidden, read-only Amount column captioned Adjusted. The constructor fills colData from
 * position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPAdjusted
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPAdjusted(int position, string address)
        {
            // No TableName or TableColumnName is set, so this descriptor carries no storage
            // binding of its own.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.Adjusted.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption="Adjusted",
                IsHidden=true,
                IsReadOnly=true,
                Position = position,
                Address = address
            };
        }

    }
}
