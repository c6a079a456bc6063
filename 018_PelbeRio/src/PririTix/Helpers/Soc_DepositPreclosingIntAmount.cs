/*
 * Describes a decimal column captioned Pre closing Int Amount, mapped to PreclosingIntAmount in
 * FI_Trans_Soc_DepositClosingHeader, with the width from the caller.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositPreclosingIntAmount
    {
        public TransDataModel colData;

        /// <summary>
        /// The data type is Decimal rather than Amount, unlike the interest columns bound to
        /// FI_Trans_Soc_DepositIntCalculations. It is not read-only, and EditCatogery is the text
        /// CreatedOnly.
        /// </summary>
        public Soc_DepositPreclosingIntAmount(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.PreclosingIntAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Pre closing Int Amount",
                Position = position,
                Address = address,
                Width = width,
                TableName = SocTables.FI_Trans_Soc_DepositClosingHeader.ToString(),
                TableColumnName = SocERPCols.PreclosingIntAmount.ToString(),
                EditCatogery = EditCatogery.CreatedOnly.ToString()
            };
        }
    }
}
