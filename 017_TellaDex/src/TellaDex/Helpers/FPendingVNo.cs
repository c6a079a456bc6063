/*
 * Describes a hidden, read-only text column bound to the PendingRefVNo column name, captioned "P
 * VNo" and 100 wide.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FPendingVNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Post-increments the caller's counter, so a column placed at 9 leaves 10 for the next
        /// one.
        /// </summary>
        public FPendingVNo(ref int position, string address) : this(position++, address)
        {
        }

        public FPendingVNo(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.PendingRefVNo.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Caption = "P VNo",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 100.0
          };
    }
}
