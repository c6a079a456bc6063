/*
 * Describes an Account No column of Customer type, 110 wide, stored in AccountNoId of
 * FI_Trans_Soc_DepositIntCalculations, with BaseOnColumnName set to BPayableAccId.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_NPAccountNumber
    {
        public TransDataModel colData;

        /// <summary>
        /// BaseOnColumnName matches the column name produced by Soc_BPayaAccId, so changing either
        /// SocERPCols member breaks the match. The grid name AccountNo differs from the table
        /// column AccountNoId.
        /// </summary>
        public Soc_NPAccountNumber(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.AccountNo.ToString(),
                DataType = FDataTypes.Customer.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                Width = 110,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.AccountNoId.ToString(),
                BaseOnColumnName = SocERPCols.BPayableAccId.ToString(),
            };
        }
    }
}
