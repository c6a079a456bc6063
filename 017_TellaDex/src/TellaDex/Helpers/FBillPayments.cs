/*
 * Builds the grid column definition for a payments figure: a numeric column that is hidden and
 * read-only, placed at the caller's position and address, with no table or table column name.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct FBillPayments
    {
        public TransColumnPropertiesData colData;
        public FBillPayments(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Payments.ToString(),
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                Position = position,
                Address = address,
                Caption = "Payments",
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
}
