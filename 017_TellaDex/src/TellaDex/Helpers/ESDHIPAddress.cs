using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// IP address field of the ESD settings, read by the ESD registration screen as ESDHeaderIPAddress.
    /// </summary>
    public struct ESDHIPAddress
    {
        public TransColumnPropertiesData colData;

        public ESDHIPAddress(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ESDHeaderIPAddress.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Position = position,
                Address = address,
                Caption = "IP Address"
            };
        }
    }
}
