/*
 * Builds the descriptor for ShiftDays in MstShiftsAttendanceInfo as a Decimal field 200 wide,
 * captioned Days, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstShiftsDays
    {
        public FMstColumnPropertiesData colData;
        public PRMstShiftsDays(int position, string address)
        {
            // The caption Days differs from the ShiftDays column name; lookups by ColumnName need
            // ShiftDays.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.ShiftDays.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstShiftsAttendanceInfo.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
