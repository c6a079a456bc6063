/*
 * Builds the read-only Decimal column captioned Next Service Kms, 200 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBNextServKms
    {

        public TransColumnPropertiesData colData;
        /// <summary>
        /// The detail panel passes position 4, between current kilometres and next service date.
        /// </summary>
        public AutoSr_JBNextServKms(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.NextServiceKms.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Next Service Kms",
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
