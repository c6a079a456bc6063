/*
 * Builds a read-only, 100-wide inventory-quantity column captioned System Qty and stored in the
 * StockTrans table. The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct FSystemQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public FSystemQty(int position, string address)
        {
            // The grid name comes from AccERPColNames while the storage column is
            // FTableColumns.ByteNineFour.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.SystemQty.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                TableName = FTables.StockTrans.ToString(),
                TableColumnName = FTableColumns.ByteNineFour.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "System Qty",
                Width = 100,
            };
        }
    }
}
