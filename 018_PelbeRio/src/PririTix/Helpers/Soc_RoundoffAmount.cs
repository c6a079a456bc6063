/*
 * Describes a read-only amount column captioned Roundoff Amt, mapped to RoundoffAmt in
 * FI_Trans_Soc_DepositIntCalculations.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_RoundoffAmount
    {
        public TransDataModel colData;

        /// <summary>
        /// The grid and table column share the name from SocERPCols.RoundoffAmt. No width is set,
        /// so the model default applies, and callers supply only position and address.
        /// </summary>
        public Soc_RoundoffAmount(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.RoundoffAmt.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Roundoff Amt",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.RoundoffAmt.ToString()
            };
        }
    }
}
