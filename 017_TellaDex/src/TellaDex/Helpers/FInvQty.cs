/*
 * Describes a hidden, read-only quantity column named BillQty and captioned InvQty, 60 wide.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FInvQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// There is no ref overload; the position is used exactly as given.
        /// </summary>
        public FInvQty(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.BillQty.ToString(),
              DataType = FDataTypes.Quantity.ToString(),
              Caption = "InvQty",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 60.0
          };
    }
}
