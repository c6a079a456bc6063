/*
 * Builds the read-only DateTime column captioned Delivery Date, 200 wide, at the position and
 * address the caller gives.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBDelDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The detail panel passes position 8, the eighth value of its pre-incremented counter.
        /// </summary>
        public AutoSr_JBDelDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DeliveryDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Delivery Date",
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
