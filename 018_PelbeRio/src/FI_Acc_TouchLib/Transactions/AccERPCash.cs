/*
 * Builds a cash-amount touch column, drawn bold at size 14 and stored in AccSalesHeader.CashAmt.
 * The constructor builds colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCash
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCash(int position, string address)
        {
            // Unlike AccERPCard, this column sets no IsHidden and adds a Cash caption.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.Cash.ToString(),
                Caption = "Cash",
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                IsTouchColumn=true,
                FontWeight="Bold",
                FontSize=14,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CashAmt.ToString(),
            };
        }

    }
}
