/*
 * Builds the Bool descriptor for the Wednesday column of MstWeeklyHolidaysHeaderData, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstWednesday
    {
        public FMstColumnPropertiesData colData;
        public PRMstWednesday(int position, string address)
        {
            // Position and Address are stored as passed, with no range or null check.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Wednesday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Wednesday.ToString(),
                Caption = "Wednesday",
                Position = position,
                Address = address,
            };
        }
    }
}
