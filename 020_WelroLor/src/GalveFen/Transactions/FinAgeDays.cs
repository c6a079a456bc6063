/*
 * Builds the description of a read-only integer Age Days column, 100 wide, in the
 * FI_Trans_Fin_InterestCalculationBody table, at the caller's position and address; callers read
 * it from colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct FinAgeDays
    {
        public TransColumnPropertiesData colData;
        public FinAgeDays(int position, string address)
        {
            // Grid column name and table column name both come from FinColNames.AgeDays, so the
            // grid and the table field share one name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AgeDays.ToString(),
                DataType = FDataTypes.FInt.ToString(),
                TableName = FinTables.FI_Trans_Fin_InterestCalculationBody.ToString(),
                TableColumnName = FinColNames.AgeDays.ToString(),
                Position = position,
                Caption = "Age Days",
                Address = address,
                Width = 100,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Others.ToString()
            };
        }
    }
}
