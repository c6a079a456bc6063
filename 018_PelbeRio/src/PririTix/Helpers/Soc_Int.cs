/*
 * Describes a required amount column captioned Interest Amount, mapped to InterestAmount in
 * FI_Trans_Soc_DepositIntCalculations.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_Int
    {
        public TransDataModel colData;

        /// <summary>
        /// It sets neither IsReadOnly nor EditCatogery. No width is set either, so the model
        /// default applies.
        /// </summary>
        public Soc_Int(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.InterestAmount.ToString(),
                IsRequired = true,
            };
        }
    }
}
