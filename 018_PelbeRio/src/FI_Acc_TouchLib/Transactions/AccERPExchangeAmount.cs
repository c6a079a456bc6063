/*
 * Builds a read-only Amount column captioned Exchange and stored in AccSalesHeader.ExchangeAmt.
 * The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPExchangeAmount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPExchangeAmount(int position, string address)
        {
            // No IsHidden is set, unlike most of the other AccSalesHeader amount columns, such as
            // the card and UPI columns.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ExchangeAmount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption="Exchange",
                IsReadOnly=true,
                TableName=AccERPTables.AccSalesHeader.ToString(),
                TableColumnName=AccERPTableColumns.ExchangeAmt.ToString(),
            };
        }

    }
}
