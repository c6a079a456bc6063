/*
 * Describes the ESD port number as a plain textbox column named after FCols.ESDHeaderPortNo,
 * placed at the caller's position and address, with no required flag or width set.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct ESDHPortNo
    {
        public TransColumnPropertiesData colData;

        public ESDHPortNo(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ESDHeaderPortNo.ToString(),
                DataType = FDataTypes.Textbox.ToString(),
                Position = position,
                Address = address,
                Caption = "Port No"
            };
        }
    }
}
