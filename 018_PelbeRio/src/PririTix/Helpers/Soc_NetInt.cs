/*
 * Describes a read-only amount column captioned Net Int Amount, mapped to NetInterest in
 * FI_Trans_Soc_DepositIntCalculations.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_NetInt
    {
        public TransDataModel colData;

        /// <summary>
        /// Unlike Soc_DepositNetInterest, which stores NetInterest into InterestAmount and takes a
        /// width, this column maps NetInterest to NetInterest and keeps the default width.
        /// </summary>
        public Soc_NetInt(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.NetInterest.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Net Int Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.NetInterest.ToString()
            };
        }
    }
}
