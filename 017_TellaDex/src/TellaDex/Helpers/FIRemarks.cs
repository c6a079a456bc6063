/*
 * Defines the Remarks column as multi-line text bound to the Remarks field of FHeader, with no
 * other settings.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FIRemarks
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This overload gives the column the current position and leaves the caller's counter one
        /// higher.
        /// </summary>
        public FIRemarks(ref int position, string address) : this(position++, address)
        {
        }

        public FIRemarks(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Remarks.ToString(),
                Caption = "Remarks",
                DataType = FDataTypes.TXT_MULTI_LINE.ToString(),
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.Remarks.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
