/*
 * Describes an integer Age column named NomineeAge, 170 wide, stored in the Age column of
 * FI_Trans_Soc_DepositNomineeDetails.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_NomineeAge
    {
        public TransDataModel colData;

        /// <summary>
        /// The grid name NomineeAge differs from the table column Age. No read-only flag is set,
        /// and it shares the nominee table with the name, mobile and relation columns.
        /// </summary>
        public Soc_NomineeAge(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.NomineeAge.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Age",
                Position = position,
                Address = address,
                Width = 170,
                TableName = SocTables.FI_Trans_Soc_DepositNomineeDetails.ToString(),
                TableColumnName = SocERPCols.Age.ToString(),
            };
        }
    }
}
