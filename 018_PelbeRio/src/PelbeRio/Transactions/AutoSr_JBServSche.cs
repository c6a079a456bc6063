/*
 * Builds a read-only Numeric column stored as ServiceScheduleId but captioned Service Name, 200
 * wide.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public struct AutoSr_JBServSche
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The detail panel puts it first, at position 1, with the header tab address.
        /// </summary>
        public AutoSr_JBServSche(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ServiceScheduleId.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Service Name",
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
}
