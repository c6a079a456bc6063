/*
 * Builds the Bool descriptor for the Friday column of MstWeeklyHolidaysHeaderData, with position
 * and address from the caller.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstFriday
    {
        public FMstColumnPropertiesData colData;
        public PRMstFriday(int position, string address)
        {
            // Width is not set, so it keeps the property's default, as in the other weekday
            // descriptors.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Friday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Friday.ToString(),
                Caption = "Friday",
                Position = position,
                Address = address,
            };
        }
    }
}
