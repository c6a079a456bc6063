/*
 * Editable Clear Date column for the "Previous Statements" tab, at Position 11 there, mapped to
 * ClearDate of FBRSBody2.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    public struct BRSB2ClearDate
    {
        public TransColumnPropertiesData colData;
        public BRSB2ClearDate(int position, string address)
        {
            // Same settings as BRSBClearDate except the table, so the two tabs save clear dates to
            // separate tables.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.ClearDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = FinTables.FBRSBody2.ToString(),
                TableColumnName = FinColNames.ClearDate.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Date",
                Width=150
            };
        }
    }
}
