/*
 * Builds a read-only, 100-wide inventory-quantity column captioned Diff Add and stored in the
 * StockTrans table. The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct FDiffAdd
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public FDiffAdd(int position, string address)
        {
            // The storage column is FTableColumns.ByteSixTwo, which differs from the ByteSixThree
            // column that FDiffLess names.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiffAdd.ToString(),
                DataType = FDataTypes.InvQty.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Add",
                Width = 100,
                IsReadOnly=true,
                TableName=FTables.StockTrans.ToString(),
                TableColumnName=FTableColumns.ByteSixTwo.ToString(),
            };
        }

    }
}
