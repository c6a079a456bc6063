/*
 * Defines a Roundoff Type master combo over ROUNDOFF_TYPE, bound to RoundoffTypeId in FSecHeader.
 * Compared with FIRoundoffType, it names the column RoundoffTypeId, sets no Version, popup flag or
 * background, and has no ref overload.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct JWFHRoundoffType
    {
        public TransColumnPropertiesData colData;
        public JWFHRoundoffType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RoundoffTypeId.ToString(),
                Caption = "Roundoff Type",
                DataType = FDataTypes.MST_CMB.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.RoundoffTypeId.ToString(),
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ROUNDOFF_TYPE) },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Name.ToString()
            };
        }
    }
}
