/*
 * Builds a read-only Amount column captioned Roundoff, stored in the TransDesc table under the
 * AccClosed edit category. The constructor fills colData from position and address.
 */
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccRoundoff
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccRoundoff(int position, string address)
        {
            // The storage column is FTableColumns.TransDescClosedDesc, and no IsHidden value is
            // set, so visibility keeps the descriptor's initial value.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = CalroVio.Enums.FCols.Roundoff.ToString(),
                Caption = "Roundoff",
                DataType = CalroVio.Enums.FDataTypes.Amount.ToString(),
                TableName = CalroVio.Enums.FTables.TransDesc.ToString(),
                TableColumnName = CalroVio.Enums.FTableColumns.TransDescClosedDesc.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery=EditCatogery.AccClosed.ToString(),
            };
        }        
    }
}
