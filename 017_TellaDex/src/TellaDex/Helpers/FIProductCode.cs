/*
 * Describes a hidden, read-only product-code text column, 150 wide, at the given position and
 * address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIProductCode
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// There is no ref overload, so the caller supplies and advances the position itself.
        /// </summary>
        public FIProductCode(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.ProductCode.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Position = position,
              Address = address,
              Width = 150.0,
              IsReadOnly = true,
              IsHidden = true
          };
    }
}
