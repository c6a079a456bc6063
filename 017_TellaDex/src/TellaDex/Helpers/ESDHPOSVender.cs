/*
 * Describes the POS vendor header column; each new instance gets the same name, string type and
 * caption, differing only in position and address.
 */
using CalveRel;
using CalveRel.Constants;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    public struct ESDHPOSVender
    {
        public TransColumnPropertiesData colData;

        public ESDHPOSVender(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ESDHeaderPosVendor.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "POS Vender"
            };
        }
    }
}
