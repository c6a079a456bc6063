/*
 * Builds the Bool descriptor for the Saturday column of MstWeeklyHolidaysHeaderData, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstSaturday
    {
        public FMstColumnPropertiesData colData;
        public PRMstSaturday(int position, string address)
        {
            // ColumnName and TableColumnName both come from PRColNames.Saturday; Width is left at
            // its default, as in the other weekday descriptors.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Saturday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Saturday.ToString(),
                Caption = "Saturday",
                Position = position,
                Address = address,
            };
        }
    }
}
