/*
 * Builds a 100-wide inventory-quantity column captioned Physical Qty and stored in StockTrans. The
 * constructor fills colData from position and address and assigns the StockClosed edit category.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct FPhysicalQty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public FPhysicalQty(int position, string address)
        {
            // No IsReadOnly is set, unlike the diff and system quantity columns. The storage
            // column is ByteSixOne, the same column AccERPRMQty names.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.PhysicalQty.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                TableName = FTables.StockTrans.ToString(),
                TableColumnName = FTableColumns.ByteSixOne.ToString(),
                Position = position,
                Address = address,
                Caption = "Physical Qty",
                Width = 100,
                EditCatogery=EditCatogery.StockClosed.ToString(),
            };
        }
    }
}
