/*
 * Describes a hidden, read-only quantity column for the pending balance, captioned "P Bal Qty" and
 * 100 wide. A ref overload lets callers build columns in sequence.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FPendingBalanceQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The post-increment places the column at the current counter and advances it; starting
        /// from 10, the column sits at 10 and the counter ends at 11.
        /// </summary>
        public FPendingBalanceQty(ref int position, string address) : this(position++, address)
        {
        }

        public FPendingBalanceQty(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.PendingBalanceQty.ToString(),
              DataType = FDataTypes.Quantity.ToString(),
              Caption = "P Bal Qty",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 100.0
          };
    }
}
