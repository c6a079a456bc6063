/*
 * Describes the read-only Deposit No column of voucher type, 150 wide, mapped to DepositNo in
 * FI_Trans_Soc_DepositIntCalculations and flagged to require a context menu.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositNo
    {
        public TransDataModel colData;

        /// <summary>
        /// The grid and table column names are the same, both from SocERPCols.DepositNo. Position
        /// and address are the only inputs per call.
        /// </summary>
        public Soc_DepositNo(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.DepositNo.ToString(),
                DataType = FDataTypes.Voucher.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.DepositNo.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
}
