/*
 * Builds the column definition for a hidden, read-only boolean IsScheme column. It maps to the
 * IsScheme column of FI_Trans_FMCG_Products, at the caller's position and address.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace BrasaVio.Transactions
{
    public struct FMCGIsScheme
    {
        public TransColumnPropertiesData colData;

        public FMCGIsScheme(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.IsScheme.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.IsScheme.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                ToolTip = "Is Scheme",
                EditCatogery = EditCatogery.AlwaysStringEditor.ToString()
            };
        }
    }
}
