/*
 * Describes the POS model header column: the constructor fills one TransColumnPropertiesData with
 * a fixed name, string type and caption, taking position and address from the caller.
 */
using CalveRel;
using CalveRel.Constants;
using CalroVio.Enums;

namespace TellaDex.Helpers
{

    public struct ESDHPOSModel
    {
        public TransColumnPropertiesData colData;

        public ESDHPOSModel(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ESDHeaderPosModel.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "POS Model"
            };
        }
    }
}
