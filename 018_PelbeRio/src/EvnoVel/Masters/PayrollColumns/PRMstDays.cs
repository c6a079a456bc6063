/*
 * Builds the descriptor for Days in MstPayRollPeriod as a Decimal field 200 wide, at the caller's
 * position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstDays
    {
        public FMstColumnPropertiesData colData;
        public PRMstDays(int position, string address)
        {
            // PRMstShiftsDays also captions its column Days but uses ShiftDays and
            // MstShiftsAttendanceInfo; the two are separate descriptors.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.Days.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstPayRollPeriod.ToString(),
                TableColumnName = PRColNames.Days.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
