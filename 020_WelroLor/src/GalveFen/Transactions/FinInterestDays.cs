/*
 * Builds the description of a read-only integer Interest Days column, 100 wide, in the
 * FI_Trans_Fin_InterestCalculationBody table, at the caller's position and address; callers read
 * it from colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct FinInterestDays
    {
        public TransColumnPropertiesData colData;
        public FinInterestDays(int position, string address)
        {
            // Grid column name and table column name both come from FinColNames.InterestDays, so
            // the grid and the table field share one name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.InterestDays.ToString(),
                DataType = FDataTypes.FInt.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.InterestDays.ToString(),
                Position = position,
                Caption = "Interest Days",
                Address = address,
                Width = 100,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Others.ToString()
            };
        }
    }
}
