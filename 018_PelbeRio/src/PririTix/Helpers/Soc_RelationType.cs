/*
 * Describes a Relation Type text column, 170 wide, mapped to RelationType in
 * FI_Trans_Soc_DepositNomineeDetails.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_RelationType
    {
        public TransDataModel colData;

        /// <summary>
        /// It is plain text rather than a combo like Soc_Salutation, so no MstTypeGroup or
        /// CommonMst is attached. Position and address come from the caller.
        /// </summary>
        public Soc_RelationType(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.RelationType.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Relation Type",
                Position = position,
                Address = address,
                Width = 170,
                TableName = SocTables.FI_Trans_Soc_DepositNomineeDetails.ToString(),
                TableColumnName = SocERPCols.RelationType.ToString()
            };
        }
    }
}
