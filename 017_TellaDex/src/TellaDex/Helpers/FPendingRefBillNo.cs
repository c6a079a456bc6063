/*
 * Describes a hidden, read-only text column for the pending reference bill number, captioned "P
 * Ref Bill No" and 100 wide, with a ref overload for sequential layout.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FPendingRefBillNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Post-increments the caller's counter, so a column placed at 5 leaves 6 for the next one.
        /// </summary>
        public FPendingRefBillNo(ref int position, string address) : this(position++, address)
        {
        }

        public FPendingRefBillNo(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.PendingRefBillNo.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Caption = "P Ref Bill No",
              Position = position,
              Address = address,
              IsReadOnly = true,
              IsHidden = true,
              Width = 100.0
          };
    }
}
