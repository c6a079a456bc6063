using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Builds the same hidden inclusive-tax checkbox as FIInclusive, reading InclusiveTax from the
    /// HSN/SAC details and editable always.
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
                TableName = FTables.Mst_HsnSac_Details.ToString(),
                TableColumnName = FTableColumns.InclusiveTax.ToString(),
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
