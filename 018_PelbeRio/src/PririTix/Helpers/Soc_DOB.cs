/*
 * Describes a DOB date column, 170 wide, mapped to DOB in FI_Trans_Soc_DepositNomineeDetails, with
 * a CommonMst whose Name holds a fixed date string.
 */
using CalroVio.Enums;

using CalveRel.Constants;

using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers

{

    public struct Soc_DOB

    {

        public TransDataModel colData;



        /// <summary>
        /// The width is the double literal 170D. Each call creates a new CommonMst with only Name
        /// set, so its other members keep their defaults.
        /// </summary>
        public Soc_DOB(int position, string address)

        {

            colData = new TransDataModel

            {

                ColumnName = SocERPCols.DOB.ToString(),

                DataType = FDataTypes.Date.ToString(),

                Caption = "DOB",

                Position = position,

                Address = address,

                Width = 170D,

                TableName = SocTables.FI_Trans_Soc_DepositNomineeDetails.ToString(),

                TableColumnName = SocERPCols.DOB.ToString(),

                CommonMst = new CommonMstData { Name = "1800-01-01" }

            };

        }

    }

}
