/*
 * Builds the main-unit quantity column descriptor, with a ref overload for callers that lay out
 * columns using a running position counter.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Defines a required, editable main-unit quantity column stored in the Qty column of
    /// FProducts.
    /// </summary>
    public struct FIQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The position++ post-increment places the column at the caller's current value and then
        /// increments it. For example, 4 places the column at 4 and leaves 5 for the next column.
        /// </summary>
        public FIQty(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// No caption is set here, unlike the pending-quantity columns.
        /// </summary>
        public FIQty(
          int position,
          string address) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.MainUnitQty.ToString(),
              DataType = FDataTypes.Quantity.ToString(),
              TableName = FTables.FProducts.ToString(),
              TableColumnName = FTableColumns.Qty.ToString(),
              Position = position,
              Address = address,
              IsRequired = true,
              Width = 60.0,
              EditCatogery = EditCatogery.CreateIfNot.ToString()
          };
    }
}
