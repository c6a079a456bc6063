/*
 * Describes a hidden, read-only text column for the pending reference bill date, captioned "P Ref
 * Bill Date" and 100 wide. The date is typed as VarChar, not as a date type.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FPendingRefBillDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Post-increments the caller's counter, so a column placed at 5 leaves 6 for the next one.
        /// </summary>
        public FPendingRefBillDate(ref int position, string address) : this(position++, address)
        {
        }

        public FPendingRefBillDate(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.PendingRefBillDate.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Caption = "P Ref Bill Date",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 100.0
          };
    }
}
