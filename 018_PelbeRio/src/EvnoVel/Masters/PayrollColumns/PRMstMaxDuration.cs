/*
 * Builds the descriptor for MaxDuration in MstShiftsAttendanceInfo as a Decimal field 200 wide, at
 * the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstMaxDuration
    {
        public FMstColumnPropertiesData colData;
        public PRMstMaxDuration(int position, string address)
        {
            // TableColumnName is not set, matching the other MstShiftsAttendanceInfo descriptors,
            // and no range is placed on the duration here.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.MaxDuration.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = PMstTableNames.MstShiftsAttendanceInfo.ToString(),
                Caption = "Max Duration",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
