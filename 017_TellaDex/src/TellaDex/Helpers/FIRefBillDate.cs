/*
 * Defines the Ref Bill Date column as a DAT_TIME field bound to the RefBillDate column of FHeader,
 * with no visibility, read-only or width settings of its own.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIRefBillDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column takes the caller's current position, and the counter then moves on by one.
        /// </summary>
        public FIRefBillDate(ref int position, string address) : this(position++, address)
        {
        }

        public FIRefBillDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RefBillDate.ToString(),
                Caption = "Ref Bill Date",
                DataType = FDataTypes.DAT_TIME.ToString(),
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.RefBillDate.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
