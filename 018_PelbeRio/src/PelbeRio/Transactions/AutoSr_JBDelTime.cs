/*
 * Builds the Delivery Time column, 200 wide and read-only, typed as a String rather than a
 * DateTime.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBDelTime
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The detail panel places it last, at position 9, with the header tab address.
        /// </summary>
        public AutoSr_JBDelTime(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DeliveryTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Delivery Time",
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
}
