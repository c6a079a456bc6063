/*
 * Builds a hidden Amount column for the bill discount rate, stored in AccSalesHeader. The
 * constructor builds the descriptor in colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPBillDiscRate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPBillDiscRate(int position, string address)
        {
            // The rate uses the Amount data type rather than Rate, and its storage column is
            // AccERPTableColumns.BillDiscRate.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.BillDiscRate.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                IsHidden = true,
                Caption = "Bill Disc Rate",
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.BillDiscRate.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
