/*
 * Describes a hidden, read-only product-description text column, 150 wide, at the given position
 * and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIProductDescription
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Uses the same settings as FIProductCode apart from the column name.
        /// </summary>
        public FIProductDescription(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.ProductDescription.ToString(),
              DataType = FDataTypes.VarChar.ToString(),
              Position = position,
              Address = address,
              Width = 150.0,
              IsReadOnly = true,
              IsHidden = true
          };
    }
}
