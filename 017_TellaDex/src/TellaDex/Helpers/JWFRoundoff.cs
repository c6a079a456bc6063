/*
 * Defines the read-only Roundoff amount column bound to RoundoffAmt in FSecHeader, with no styling
 * or popup flag. FIRoundoff binds the same table column under the same column name.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct JWFRoundoff
    {
        public TransColumnPropertiesData colData;
        public JWFRoundoff(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Roundoff.ToString(),
                Caption = "Roundoff",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.RoundoffAmt.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Name.ToString()
            };
        }
    }
}
