/*
 * Defines the hidden, read-only copy voucher number id column, bound to the CopyVNoId field of
 * FHeader and tagged with Rev_17_3.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FCopyVNoId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only a plain position overload exists here, so a caller stepping a shared counter with
        /// ref on neighbouring columns has to increment it itself after this one.
        /// </summary>
        public FCopyVNoId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CopyVNoId.ToString(),
                Caption = "Copy VNo Id",
                DataType = FDataTypes.TXT_MULTI_LINE.ToString(),
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.CopyVNoId.ToString(),
                Version = System.Convert.ToInt32(FVersion.Rev_17_3),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
}
