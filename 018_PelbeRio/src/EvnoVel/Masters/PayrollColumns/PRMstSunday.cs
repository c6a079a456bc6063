/*
 * Builds the Bool descriptor for the Sunday column of MstWeeklyHolidaysHeaderData, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstSunday
    {
        public FMstColumnPropertiesData colData;
        public PRMstSunday(int position, string address)
        {
            // Like the other six weekday descriptors, it sets no Width, leaving the property's
            // default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Sunday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Sunday.ToString(),
                Caption = "Sunday",
                Position = position,
                Address = address,
            };
        }
    }
}
