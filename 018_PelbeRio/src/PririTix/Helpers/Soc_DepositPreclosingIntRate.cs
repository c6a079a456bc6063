/*
 * Describes a decimal column captioned Pre closing Int Rate, mapped to PreclosingIntRate in
 * FI_Trans_Soc_DepositClosingHeader, with the width from the caller.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositPreclosingIntRate
    {
        public TransDataModel colData;

        /// <summary>
        /// It matches Soc_DepositPreclosingIntAmount in table, data type and EditCatogery, and
        /// differs only in column name and caption. For example, width 90 gives a 90-wide column.
        /// </summary>
        public Soc_DepositPreclosingIntRate(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.PreclosingIntRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Pre closing Int Rate",
                Position = position,
                Address = address,
                Width = width,
                TableName = SocTables.FI_Trans_Soc_DepositClosingHeader.ToString(),
                TableColumnName = SocERPCols.PreclosingIntRate.ToString(),
                EditCatogery = EditCatogery.CreatedOnly.ToString()
            };
        }
    }
}
