/*
 * Describes a read-only text column captioned Account Name, 200 wide; the constructor fills the
 * struct's single colData field.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_AccountName
    {
        public TransDataModel colData;

        /// <summary>
        /// Position and address come from the caller. No TableName or TableColumnName is set here,
        /// so this column has no table mapping.
        /// </summary>
        public Soc_AccountName(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.AccountName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Account Name",
                Position = position,
                IsReadOnly = true,
                Address = address,
                Width = 200
            };
        }
    }
}
