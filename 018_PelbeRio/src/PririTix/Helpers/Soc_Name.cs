/*
 * Describes a Name text column, 170 wide, mapped to Name in FI_Trans_Soc_DepositNomineeDetails.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_Name
    {
        public TransDataModel colData;

        /// <summary>
        /// The grid and table column share the name from SocERPCols.Name. Position and address are
        /// the only inputs, so instances differ only in those two values.
        /// </summary>
        public Soc_Name(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.Name.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Name",
                Position = position,
                Address = address,
                Width = 170,
                TableName = SocTables.FI_Trans_Soc_DepositNomineeDetails.ToString(),
                TableColumnName = SocERPCols.Name.ToString()
            };
        }
    }
}
