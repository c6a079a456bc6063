/*
 * Builds the read-only Numeric column stored as JobcardServiceTypeId and captioned Service Type,
 * 200 wide.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBServiceTypeId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The detail panel passes position 6, after the next service date column.
        /// </summary>
        public AutoSr_JBServiceTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.JobcardServiceTypeId.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Service Type",
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
