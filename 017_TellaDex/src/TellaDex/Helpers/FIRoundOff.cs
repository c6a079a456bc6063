/*
 * Defines the read-only Roundoff amount column, bound to RoundoffAmt in FSecHeader and styled with
 * bold 14-point text on light pink. JWFRoundoff uses the same column name and table column without
 * the styling or popup flag, so both map to one field.
 */
using System.Windows.Media;
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIRoundoff
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column takes the current position, and the caller's counter is then incremented.
        /// </summary>
        public FIRoundoff(ref int position, string address) : this(position++, address)
        {
        }

        public FIRoundoff(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Roundoff.ToString(),
                Caption = "Roundoff",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.RoundoffAmt.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Name.ToString(),
                IsPopupColumn = true,
                Background = Colors.LightPink.ToString(),
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }
}
