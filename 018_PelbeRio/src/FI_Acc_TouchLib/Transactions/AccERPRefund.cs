/*
 * Builds a read-only Amount column for the refund, stored in AccSalesHeader.Refund. The
 * constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPRefund
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPRefund(int position, string address)
        {
            // No caption or IsHidden value is set, so those keep the descriptor's initial values.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.Refund.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                IsReadOnly=true,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.Refund.ToString(),
            };
        }

    }
}
