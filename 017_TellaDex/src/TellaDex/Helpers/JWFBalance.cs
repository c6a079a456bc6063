/*
 * Defines a read-only numeric Balance column at the caller's position and address, naming no table
 * column and setting no width or styling.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct JWFBalance
    {
        public TransColumnPropertiesData colData;
        public JWFBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Balance.ToString(),
                Caption = "Balance",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
}
