/*
 * Defines the hidden, read-only Sale Value column, a numeric popup column with bold 14-point text
 * on light salmon. It names no table column, so only position and address come from the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FITotalValue
    {
        public TransColumnPropertiesData colData;
        public FITotalValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.TotalValue.ToString(),
                Caption = "Sale Value",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                EditCatogery = EditCatogery.Name.ToString(),
                IsPopupColumn=true,               
                Background=Colors.LightSalmon.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
