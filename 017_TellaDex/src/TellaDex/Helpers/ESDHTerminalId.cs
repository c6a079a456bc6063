/*
 * Describes the ESD terminal id as a plain textbox column named after FCols.ESDHeaderTerminalID
 * and captioned TerminalId, at the caller's position and address; nothing else is set.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct ESDHTerminalId
    {
        public TransColumnPropertiesData colData;

        public ESDHTerminalId(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ESDHeaderTerminalID.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Position = position,
                Address = address,
                Caption = "TerminalId"
            };
        }
    }
}
