/*
 * Builds the text counterpart of the reference bill date column, with the same caption switch.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Column definition for the reference bill number, stored in the transaction header FHeader's
    /// RefBillNo column.
    /// </summary>
    public struct AccERPRefBillNo
    {
        public TransColumnPropertiesData colData;
        public AccERPRefBillNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RefBillNo.ToString(),
                Caption = "Ref Bill No",
                DataType = FDataTypes.String.ToString(),
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.RefBillNo.ToString(),
                Position = position,
                Address = address
            };

            // When EFRISValidation returns true, the caption reads FDN No instead of Ref Bill No.
            // ColumnName and TableColumnName stay RefBillNo either way.
            if (new ZRAHelper().EFRISValidation())
            {
                colData.Caption = "FDN No";
            }
        }
    }
}
