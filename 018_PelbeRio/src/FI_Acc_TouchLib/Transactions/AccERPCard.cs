/*
 * Builds a hidden card-amount column for touch entry, drawn bold at size 14 and stored in
 * AccSalesHeader. The constructor builds the descriptor in colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCard
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCard(int position, string address)
        {
            // The grid name comes from FCols.Card, while the storage column is
            // AccERPTableColumns.CardAmt, so the two names differ.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.Card.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                IsTouchColumn=true,
                IsHidden=true,
                FontWeight="Bold",
                FontSize=14,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CardAmt.ToString(),
            };
        }

    }
}
