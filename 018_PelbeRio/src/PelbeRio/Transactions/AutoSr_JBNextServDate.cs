/*
 * Builds the read-only DateTime column captioned Next Service Date, 200 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBNextServDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The detail panel passes position 5, right after the next-service kilometres column.
        /// </summary>
        public AutoSr_JBNextServDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.NextServiceDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Next Service Date",
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
