/*
 * Builds the read-only Decimal column for current kilometres, 200 wide, placed by the caller's
 * position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBCurrentKms
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary. The detail panel passes position 3 with the header tab
        /// address.
        /// </summary>
        public AutoSr_JBCurrentKms(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CurrentKms.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Current Kms",
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
