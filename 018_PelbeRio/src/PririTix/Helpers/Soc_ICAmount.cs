/*
 * Describes a read-only amount column named Amount that maps to the BalanceAmount table column of
 * FI_Trans_Soc_DepositIntCalculations.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_ICAmount
    {
        public TransDataModel colData;

        /// <summary>
        /// The grid name Amount differs from the table column BalanceAmount. Soc_ActualAmount uses
        /// the same grid name with no table mapping and a 200 width.
        /// </summary>
        public Soc_ICAmount(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Amout",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.BalanceAmount.ToString()
            };
        }
    }
}
