/*
 * Builds the Bool descriptor for IsHolidayAttendance in MstAttendanceTypeInfo, 200 wide, placed at
 * the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstIsHolidayAttendance
    {
        public FMstColumnPropertiesData colData;
        public PRMstIsHolidayAttendance(int position, string address)
        {
            // ColumnName and TableColumnName come from the same PRColNames member, while the
            // caption is a separate literal, so renaming the enum member does not change the
            // caption.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.IsHolidayAttendance.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstAttendanceTypeInfo.ToString(),
                TableColumnName = PRColNames.IsHolidayAttendance.ToString(),
                Caption = "Is Holiday Attendance",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
