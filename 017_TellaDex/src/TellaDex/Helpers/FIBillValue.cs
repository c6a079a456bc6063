/*
 * Defines the read-only Bill Value column, styled larger than its neighbours with height 30, bold
 * 16-point text and a light pink background taken from the WPF Colors value as a string.
 */
using System.Windows.Media;
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIBillValue
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column takes the current position, and the caller's counter then goes up by one.
        /// </summary>
        public FIBillValue(ref int position, string address) : this(position++, address)
        {
        }

        public FIBillValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BillValue.ToString(),
                Caption = "Bill Value",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Height = 30,
                FontSize = 16,
                FontWeight = "Bold",
                EditCatogery = EditCatogery.Name.ToString(),
                Background = Colors.LightPink.ToString()
            };
        }
    }
}
