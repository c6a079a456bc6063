/*
 * Builds the descriptor for AttendanceSequence in MstShiftsAttendanceInfo, String-typed and 200
 * wide, at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstAttendanceSequence
    {
        public FMstColumnPropertiesData colData;
        public PRMstAttendanceSequence(int position, string address)
        {
            // TableColumnName is not set here; PRMstOvertimeAttendanceSequence builds the same
            // column name and caption against MstShiftsOTInfo instead.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AttendanceSequence.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstShiftsAttendanceInfo.ToString(),
                Caption = "Attendance Sequence",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
