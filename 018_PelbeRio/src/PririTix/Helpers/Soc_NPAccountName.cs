/*
 * Describes a hidden, read-only AccountName text column, 110 wide.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_NPAccountName
    {
        public TransDataModel colData;

        /// <summary>
        /// It has the same column name and caption as Soc_AccountName but is hidden, narrower at
        /// 110 instead of 200, and has no table mapping.
        /// </summary>
        public Soc_NPAccountName(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.AccountName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Account Name",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
}
