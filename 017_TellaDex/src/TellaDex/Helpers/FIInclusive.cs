using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Hidden inclusive-tax checkbox stored in the Inclusive column of FSecHeader,
    /// editable always; FInclusive builds the same settings.
    /// </summary>
    public struct FIInclusive
    {
        public TransColumnPropertiesData colData;

        public FIInclusive(ref int position, string address) : this(position++, address)
        {
        }

        public FIInclusive(int position, string address)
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
