/*
 * Describes the POS serial number header column, built like its sibling structs, so only position
 * and address vary between instances.
 */
using CalroVio;
using CalveRel;
using CalveRel.Constants;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    public struct ESDHPOSSerialNo
    {
        /// <summary>
        /// Stays at its default value if the struct is created without this constructor.
        /// </summary>
        public TransColumnPropertiesData colData;

        public ESDHPOSSerialNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ESDHeaderPOSSerialNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "POS SerialNo"
            };
        }
    }
}
