/*
 * Describes the Contra A/C column, a grid-type field for BContraAccountId that is both required
 * and read-only.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_BContraAccId
    {
        public TransDataModel colData;

        /// <summary>
        /// No Width, TableName or TableColumnName is set, so those keep the model defaults; callers
        /// supply only position and address.
        /// </summary>
        public Soc_BContraAccId(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.BContraAccountId.ToString(),
                DataType = FDataTypes.Grid.ToString(),
                Caption = "Contra A/C",
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true
            };
        }
    }
}
