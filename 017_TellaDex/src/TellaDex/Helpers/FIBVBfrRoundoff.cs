using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Read-only bill value before roundoff, stored in BVBfrRoundoff of FSecHeader
    /// and shown bold at size 14 on a peach background.
    /// </summary>
    public struct FIBVBfrRoundoff
    {
        public TransColumnPropertiesData colData;

        public FIBVBfrRoundoff(ref int position, string address) : this(position++, address)
        {
        }

        public FIBVBfrRoundoff(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BvBfrRoundoff.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                Caption = "BV Bfr Roundoff",

                // Popup Attributes 
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.BVBfrRoundoff.ToString(),
                IsPopupColumn = true,
                IsReadOnly = true,

                Background = Colors.PeachPuff.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
