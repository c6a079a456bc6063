/*
 * Describes a hidden, read-only pending-quantity column captioned "P Qty", 100 wide, with a ref
 * overload for sequential layout.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FPendingQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// With position 2, the column is placed at 2 and the caller's counter becomes 3.
        /// </summary>
        public FPendingQty(ref int position, string address) : this(position++, address)
        {
        }

        public FPendingQty(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.PendingQty.ToString(),
              DataType = FDataTypes.Quantity.ToString(),
              Caption = "P Qty",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 100.0
          };
    }
}
