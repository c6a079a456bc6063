/*
 * Describes a read-only decimal column captioned Paid Int Amount, mapped to TotalPaidIntAmount in
 * FI_Trans_Soc_DepositClosingHeader, with the width from the caller.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepositTotalPaidIntAmount
    {
        public TransDataModel colData;

        /// <summary>
        /// It uses the same table and data type as the preclosing columns but is read-only and sets
        /// no EditCatogery, so that property keeps the model default.
        /// </summary>
        public Soc_DepositTotalPaidIntAmount(int position, string address, double width)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.TotalPaidIntAmount.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Paid Int Amount",
                Position = position,
                Address = address,
                Width = width,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_DepositClosingHeader.ToString(),
                TableColumnName = SocERPCols.TotalPaidIntAmount.ToString()
            };
        }
    }
}
