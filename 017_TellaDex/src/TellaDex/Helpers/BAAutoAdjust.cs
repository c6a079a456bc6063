using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes a visible image-button captioned "Auto Adjust". Its edit category is Auto.
    /// </summary>
    public struct BAAutoAdjust
    {
        public TransColumnPropertiesData colData;
        public BAAutoAdjust(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BAAutoAdjust.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Adjust",
                ToolTip = "Auto Adjust",
                EditCatogery = EditCatogery.Auto.ToString(),
            };
        }
    }
}
