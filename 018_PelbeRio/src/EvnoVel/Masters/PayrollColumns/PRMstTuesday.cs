/*
 * Builds the Bool descriptor for the Tuesday column of MstWeeklyHolidaysHeaderData, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstTuesday
    {
        public FMstColumnPropertiesData colData;
        public PRMstTuesday(int position, string address)
        {
            // No Width, IsRequired or IsReadOnly is set, so all three keep their defaults.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Tuesday.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstWeeklyHolidaysHeaderData.ToString(),
                TableColumnName = PRColNames.Tuesday.ToString(),
                Caption = "Tuesday",
                Position = position,
                Address = address,
            };
        }
    }
}
