/*
 * Builds a hidden Amount column captioned Bill Disc and bound to a column of the AccSalesHeader
 * table. colData holds the descriptor, built from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPBillDisc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPBillDisc(int position, string address)
        {
            // TableName and TableColumnName pair this grid column with AccSalesHeader.BillDisc,
            // and both are written as enum member names.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BillDisc.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                IsHidden = true,
                Caption = "Bill Disc",
                Position = position,
                Address = address,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.BillDisc.ToString(),
            };
        }
    }
}
