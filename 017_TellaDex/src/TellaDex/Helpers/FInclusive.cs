using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Builds the same hidden inclusive-tax checkbox as FIInclusive, storing Inclusive in
    /// FSecHeader and editable always.
    /// </summary>
    public struct FInclusive
    {
        public TransColumnPropertiesData colData;

        public FInclusive(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Inclusive.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),

                // Popup Attributes
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.Inclusive.ToString(),
                Position = position,
                Address = address,

                // Misc
                IsHidden = true,
                ToolTip = "Inclusive",
                EditCatogery = EditCatogery.EditAlways.ToString()
            };
        }
    }
}
