/*
 * Builds a read-only, 100-wide inventory-quantity column captioned FG Qty and stored in the
 * StockTrans table. The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPFGQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPFGQty(int position, string address)
        {
            // The storage column is FTableColumns.ByteNineThree, written as its enum member name.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FGQty.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                Position = position,
                Address = address,
                Caption = "FG Qty",
                Width = 100,
                IsReadOnly=true,
                TableName=FTables.StockTrans.ToString(),
                TableColumnName=FTableColumns.ByteNineThree.ToString()
            };
        }

    }
}
