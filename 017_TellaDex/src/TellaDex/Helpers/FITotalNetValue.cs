/*
 * Defines the hidden, read-only Sale NetValue column with bold 14-point text on light sky blue,
 * and names no table column. FITotalValue matches it apart from column name, caption and a light
 * salmon background.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FITotalNetValue
    {
        public TransColumnPropertiesData colData;
        public FITotalNetValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.TotalNetValue.ToString(),
                Caption = "Sale NetValue",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                EditCatogery = EditCatogery.Name.ToString(),
                IsPopupColumn = true,
                Background = Colors.LightSkyBlue.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
