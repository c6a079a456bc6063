using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required name field of the ESD settings, read by the ESD registration screen as ESDHeaderName.
    /// </summary>
    public struct ESDHName
    {
        public TransColumnPropertiesData colData;

        public ESDHName(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ESDHeaderName.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Name",
                ToolTip = "ESD Name"
            };
        }
    }
}
