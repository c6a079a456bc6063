/*
 * Describes the read-only Member Name text column, 150 wide.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositMemberName
    {
        public TransDataModel colData;

        /// <summary>
        /// ColumnName comes from SocERPCols.MemberName. No TableName is set, so this column is not
        /// mapped to a table column.
        /// </summary>
        public Soc_DepositMemberName(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Member Name",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }
}
