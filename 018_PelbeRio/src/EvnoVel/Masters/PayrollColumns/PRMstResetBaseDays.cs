/*
 * Builds the Bool descriptor for RestBaseDays in MstPayRollPeriod, 325 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstResetBaseDays
    {
        public FMstColumnPropertiesData colData;
        public PRMstResetBaseDays(int position, string address)
        {
            // ColumnName and TableColumnName both use the RestBaseDays enum name, so code matching
            // this column must use that name rather than the type name.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.RestBaseDays.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstPayRollPeriod.ToString(),
                TableColumnName = PRColNames.RestBaseDays.ToString(),
                Caption = "Rest BaseDays",
                Position = position,
                Address = address,
                Width=325,
            };
        }
    }
}
