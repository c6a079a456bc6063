/*
 * Describes a hidden, read-only VarChar column bound to PendingRefVNoDate, captioned "P VNo Date"
 * and 100 wide.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FPendingVNoDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Post-increments the caller's counter, so a column placed at 9 leaves 10 for the next
        /// one.
        /// </summary>
        public FPendingVNoDate(ref int position, string address) : this(position++, address)
        {
        }

        public FPendingVNoDate(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.PendingRefVNoDate.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Caption = "P VNo Date",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 100.0
          };
    }
}
