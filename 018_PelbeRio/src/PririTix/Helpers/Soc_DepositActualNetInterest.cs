/*
 * Describes a read-only amount column captioned Actual Int Amount, mapped to ActualInterestAmount
 * in FI_Trans_Soc_DepositIntCalculations, with the width passed in.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositActualNetInterest
    {
        public TransDataModel colData;

        /// <summary>
        /// Same settings as Soc_AddInt except that Width comes from the width argument; for
        /// example, passing 120 makes the column 120 wide. Both ColumnName and TableColumnName are
        /// ActualInterestAmount.
        /// </summary>
        public Soc_DepositActualNetInterest(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.ActualInterestAmount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Actual Int Amount",
                Position = position,
                Address = address,
                Width = width,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.ActualInterestAmount.ToString()
            };
        }
    }
}
