/*
 * Builds the description of an Invoice Date column, 130 wide, in the
 * FI_Trans_Fin_InterestCalculationBody table, at the caller's position and address; callers read
 * it from colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct FinInvoiceDate
    {
        public TransColumnPropertiesData colData;
        public FinInvoiceDate(int position, string address)
        {
            // Marked both required and read-only with the FDate type; grid and table column share
            // the InvoiceDate name, and it is wider than the 100-wide interest columns.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.InvoiceDate.ToString(),
                DataType = FDataTypes.FDate.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.InvoiceDate.ToString(),
                Position = position,
                Caption = "Invoice Date",
                Address = address,
                Width = 130,
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Others.ToString()
            };
        }
    }
}
