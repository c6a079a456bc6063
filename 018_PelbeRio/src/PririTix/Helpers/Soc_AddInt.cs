/*
 * Describes a read-only amount column captioned Actual Int Amount, mapped to ActualInterestAmount
 * in FI_Trans_Soc_DepositIntCalculations.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_AddInt
    {
        public TransDataModel colData;

        /// <summary>
        /// No Width appears in the initializer, so the model keeps its own default.
        /// Soc_DepositActualNetInterest builds the same column but takes the width from the caller.
        /// </summary>
        public Soc_AddInt(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.ActualInterestAmount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Actual Int Amount",
                Position = position,
                Address = address,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.ActualInterestAmount.ToString(),
                IsReadOnly = true
            };
        }
    }
}
