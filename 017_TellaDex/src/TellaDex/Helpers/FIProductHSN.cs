/*
 * Describes the read-only HSN column captioned "HSN / SAC", 150 wide and hidden or shown as the
 * caller chooses. A ref overload advances a shared position counter.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIProductHSN
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The position++ post-increment passes the current value and then increments the caller's
        /// variable. For example, 7 places the column at 7 and leaves the counter at 8.
        /// </summary>
        public FIProductHSN(ref int position, string address, bool isHiden) : this(position++, address, isHiden)
        {
        }

        public FIProductHSN(
          int position,
          string address,
          bool isHiden) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.ProductHSN.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Caption = "HSN / SAC",
              Position = position,
              Address = address,
              Width = 150.0,
              IsReadOnly = true,
              IsHidden = isHiden
          };
    }
}
