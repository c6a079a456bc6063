/*
 * Describes an Attendance Sequence text box for table MstShiftsHolidayInfo, keyed
 * AttendanceSequence, with a width of 200.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstHPIAttendanceSequence
    {
        public FMstColumnPropertiesData colData;
        public PRMstHPIAttendanceSequence(int position, string address)
        {
            // TableName is filled, but TableColumnName is not set and keeps the
            // FMstColumnPropertiesData default. Position and address pass through.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.AttendanceSequence.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = PMstTableNames.MstShiftsHolidayInfo.ToString(),
                Caption = "Attendance Sequence",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
