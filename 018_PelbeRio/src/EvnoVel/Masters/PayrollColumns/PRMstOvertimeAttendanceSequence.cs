/*
 * Builds the descriptor for AttendanceSequence in MstShiftsOTInfo, String-typed and 200 wide, at
 * the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstOvertimeAttendanceSequence
    {
        public FMstColumnPropertiesData colData;
        public PRMstOvertimeAttendanceSequence(int position, string address)
        {
            // Column name, type, width and caption match PRMstAttendanceSequence; only TableName
            // tells the two apart.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AttendanceSequence.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = PMstTableNames.MstShiftsOTInfo.ToString(),
                Caption = "Attendance Sequence",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
