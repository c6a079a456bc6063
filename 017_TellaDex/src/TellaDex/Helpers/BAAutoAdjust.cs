using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes a visible check box captioned "Auto Adjust". Its edit category is Auto.
    /// </summary>
    public struct BAAutoAdjust
    {
        public TransColumnPropertiesData colData;
        public BAAutoAdjust(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BAAutoAdjust.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Adjust",
                ToolTip = "Auto Adjust",
                EditCatogery = EditCatogery.Auto.ToString(),
            };
        }
    }
}
