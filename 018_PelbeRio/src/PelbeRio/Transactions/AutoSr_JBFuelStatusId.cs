/*
 * Builds the read-only Numeric column for the fuel status id, captioned Fuel Status, 200 wide.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBFuelStatusId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary. The detail panel passes position 2 and the header tab
        /// address.
        /// </summary>
        public AutoSr_JBFuelStatusId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.FuelStatusId.ToString(),
                Position = position,
                Address = address,
                Caption = "Fuel Status",
                DataType = FDataTypes.Numeric.ToString(),
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
