/*
 * Builds the description of an Interest Amount currency column, 100 wide, in the
 * FI_Trans_Fin_InterestCalculationBody table, at the caller's position and address; callers read
 * it from colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct FinInterestAmount
    {
        public TransColumnPropertiesData colData;
        public FinInterestAmount(int position, string address)
        {
            // Marked both required and read-only, so the value is demanded yet not typed by the
            // user; grid and table column share the InterestAmount name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.InterestAmount.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.InterestAmount.ToString(),
                Position = position,
                Caption = "Interest Amount",
                Address = address,
                Width = 100,
                IsRequired = true,
                IsReadOnly =true,
                EditCatogery = EditCatogery.Others.ToString()
            };
        }
    }
}
