/*
 * Builds a read-only, 100-wide inventory-quantity column captioned Diff Less and stored in the
 * StockTrans table. The constructor fills colData from position and address.
 */
using CalroVio.Enums;


namespace FI_Acc_TouchLib.Transactions
{
    public struct FDiffLess
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public FDiffLess(int position, string address)
        {
            // The storage column is FTableColumns.ByteSixThree, which differs from the ByteSixTwo
            // column that FDiffAdd names.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffLess.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Less",
                Width = 100,
                IsReadOnly=true,
                TableName=FTables.StockTrans.ToString(),
                TableColumnName=FTableColumns.ByteSixThree.ToString(),
            };
        }

    }
}
