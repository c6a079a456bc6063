/*
 * Describes a grid-type column for DepositTypeId, 100 wide, that is read-only and required.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositAccType
    {
        public TransDataModel colData;

        /// <summary>
        /// The column name DepositTypeId differs from the label Account Type shown to the user. No
        /// table mapping is set here.
        /// </summary>
        public Soc_DepositAccType(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.DepositTypeId.ToString(),
                DataType = FDataTypes.Grid.ToString(),
                Caption = "Account Type",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }
}
