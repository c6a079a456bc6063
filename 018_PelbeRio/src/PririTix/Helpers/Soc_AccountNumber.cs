/*
 * Describes the Account No column as a lookup combo, 200 wide, mapped to AccountNo in
 * FI_Trans_Soc_DepositHeader and flagged to require a context menu.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_AccountNumber
    {
        public TransDataModel colData;

        /// <summary>
        /// ColumnName and TableColumnName both come from SocERPCols.AccountNo, so the grid column
        /// and the table column share one name.
        /// </summary>
        public Soc_AccountNumber(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.AccountNo.ToString(),
                DataType = FDataTypes.LookUpCombo.ToString(),
                Caption = "Account No",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_DepositHeader.ToString(),
                TableColumnName = SocERPCols.AccountNo.ToString(),
                RequiredContextMenu = true,
            };
        }
    }
}
