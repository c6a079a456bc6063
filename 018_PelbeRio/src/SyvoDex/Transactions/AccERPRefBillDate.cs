/*
 * Builds the date column for the reference bill date and changes its caption when a ZRAHelper
 * check passes.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Column definition for the reference bill date, stored in the transaction header FHeader's
    /// RefBillDate column.
    /// </summary>
    public struct AccERPRefBillDate
    {
        public TransColumnPropertiesData colData;
        public AccERPRefBillDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RefBillDate.ToString(),
                Caption = "Ref Bill Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.RefBillDate.ToString(),
                Position = position,
                Address = address
            };

            // A new ZRAHelper is made on each construction. When EFRISValidation returns true, the
            // caption becomes FDN Date. The column name, data type and stored column stay the
            // same, so only the label differs.
            if (new ZRAHelper().EFRISValidation())
            {
                colData.Caption = "FDN Date";
            }
        }
    }
}
