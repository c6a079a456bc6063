using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Required name field of the ESD settings, stored in the WsName column.
    /// </summary>
    public struct ESDHName
    {
        public TransColumnPropertiesData colData;

        public ESDHName(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.WsName.ToString(),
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
