/*
 * Describes a hidden button column named after FCols.BC with a Barcode tooltip; it sets no
 * caption, only that tooltip.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIBC
    {
        public TransColumnPropertiesData colData;
        public FIBC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BC.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,

                ToolTip = "Barcode",
                IsHidden = true
            };
        }
    }
}
