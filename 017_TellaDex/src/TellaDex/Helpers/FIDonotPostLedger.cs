/*
 * Describes a hidden checkbox column named after FCols.DNPostLedger; its tooltip says it posts
 * only inventory, like OS, and it has no caption, only that tooltip.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIDonotPostLedger
    {
        public TransColumnPropertiesData colData;

        public FIDonotPostLedger(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DNPostLedger.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,

                ToolTip = "Only Inventory Posting Like OS.",
                IsHidden = true
            };
        }
    }
}
