/*
 * Builds a read-only, 100-wide inventory-quantity column captioned RM Qty and stored in the
 * StockTrans table. The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPRMQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPRMQty(int position, string address)
        {
            // The storage column is FTableColumns.ByteSixOne, the same StockTrans column that
            // FPhysicalQty names.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.RMQty.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                Position = position,
                Address = address,
                Caption = "RM Qty",
                IsReadOnly = true,
                Width = 100,
                TableName=FTables.StockTrans.ToString(),
                TableColumnName=FTableColumns.ByteSixOne.ToString(),
            };
        }

    }
}
