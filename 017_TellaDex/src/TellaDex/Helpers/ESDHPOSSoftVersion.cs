/*
 * Describes the POS software version header column, with a fixed name, string type and caption,
 * and a caller-given position and address.
 */
using CalveRel;
using CalveRel.Constants;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    public struct ESDHPOSSoftVersion
    {
        public TransColumnPropertiesData colData;
        public ESDHPOSSoftVersion(int position, string address)
        {
            // The name comes from ESDHeaderVersion while the caption reads POS SoftVersion.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ESDHeaderVersion.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "POS SoftVersion"
            };
        }
    }
}
