/*
 * Builds the column settings for three buttons of the ESD settings, captioned Save, Clear and Get,
 * each 100 wide. Each struct's constructor fills colData from the caller's position and address,
 * and every other setting is fixed.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct ESDSave
    {
        public TransColumnPropertiesData colData;

        public ESDSave(int position, string address)
        {
            // ColumnName is a string literal rather than an FCols member, so code that looks this
            // button up by name must match the text exactly.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "ESDSave",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Save"
            };
        }
    }
    public struct ESDClear
    {
        public TransColumnPropertiesData colData;

        public ESDClear(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "ESDClear",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Clear"
            };
        }
    }
    public struct ESDGet
    {
        public TransColumnPropertiesData colData;

        public ESDGet(int position, string address)
        {
            // Same shape as ESDSave and ESDClear; only the literal name and the caption differ.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "ESDGet",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Get"
            };
        }
    }
}
