/*
 * Defines the read-only, 80-wide Bal Qty column of kind NUM_SEQ_QTY. It names no table column, and
 * only its position and address come from the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIBalQty
    {
        public TransColumnPropertiesData colData;
        public FIBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BalQty.ToString(),
                DataType = FDataTypes.NUM_SEQ_QTY.ToString(),
                Caption = "Bal Qty",
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true
            };
        }
    }
}
