/*
 * Defines the Ref Bill No column as multi-line text bound to the RefBillNo field of FHeader; only
 * position and address vary between uses.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIRefBillNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ hands over the current value, so a counter at 4 yields a column at 4 and
        /// becomes 5.
        /// </summary>
        public FIRefBillNo(ref int position, string address) : this(position++, address)
        {
        }

        public FIRefBillNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RefBillNo.ToString(),
                Caption = "Ref Bill No",
                DataType = FDataTypes.TXT_MULTI_LINE.ToString(),
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.RefBillNo.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
