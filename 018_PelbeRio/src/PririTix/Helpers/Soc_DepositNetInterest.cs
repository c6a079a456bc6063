/*
 * Describes an amount column named NetInterest, captioned Net Int Amount, stored into
 * InterestAmount of FI_Trans_Soc_DepositIntCalculations, with the width from the caller.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositNetInterest
    {
        public TransDataModel colData;

        /// <summary>
        /// It is not read-only, and EditCatogery holds the text CreatedOnly. Soc_NetInt, by
        /// contrast, maps NetInterest to NetInterest and is read-only.
        /// </summary>
        public Soc_DepositNetInterest(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.NetInterest.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Net Int Amount",
                Position = position,
                Address = address,
                Width = width,
                TableName = SocTables.FI_Trans_Soc_DepositIntCalculations.ToString(),
                TableColumnName = SocERPCols.InterestAmount.ToString(),
                EditCatogery = EditCatogery.CreatedOnly.ToString()
            };
        }
    }
}
