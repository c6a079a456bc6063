/*
 * Describes a Mobile No text column, 170 wide, mapped to MobileNo in
 * FI_Trans_Soc_DepositNomineeDetails.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_MobileNo
    {
        public TransDataModel colData;

        /// <summary>
        /// DataType is Text rather than Int. The column shares the nominee table and the 170 width
        /// with Soc_Name, Soc_RelationType and Soc_NomineeAge.
        /// </summary>
        public Soc_MobileNo(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.MobileNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Mobile No",
                Position = position,
                Address = address,
                Width = 170,
                TableName = SocTables.FI_Trans_Soc_DepositNomineeDetails.ToString(),
                TableColumnName = SocERPCols.MobileNo.ToString()
            };
        }
    }
}
