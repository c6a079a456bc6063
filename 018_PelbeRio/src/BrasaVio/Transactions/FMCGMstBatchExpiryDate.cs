/*
 * Defines the expiry date column for a batch grid: a date field 150 wide, with position, address
 * and read-only state given by the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace BrasaVio.Transactions
{
    public struct FMCGMstBatchExpiryDate
    {
        public TransColumnPropertiesData colData;

        public FMCGMstBatchExpiryDate(int position, string address,bool isreadyOnly)
        {
            // The isreadyOnly argument goes straight into IsReadOnly, and every other property is
            // fixed.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FMCGCols.ExpiryDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Expiry Date",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = isreadyOnly
            };
        }
    }
}
