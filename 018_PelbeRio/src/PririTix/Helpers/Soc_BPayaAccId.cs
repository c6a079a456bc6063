/*
 * Describes the Payable A/C column, a grid-type field for BPayableAccId that is required and
 * read-only.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_BPayaAccId
    {
        public TransDataModel colData;

        /// <summary>
        /// Soc_NPAccountNumber names BPayableAccId as its BaseOnColumnName. Changing this
        /// ColumnName therefore changes whether that reference still matches.
        /// </summary>
        public Soc_BPayaAccId(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.BPayableAccId.ToString(),
                DataType = FDataTypes.Grid.ToString(),
                Caption = "Payable A/C",
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true
            };
        }
    }
}
