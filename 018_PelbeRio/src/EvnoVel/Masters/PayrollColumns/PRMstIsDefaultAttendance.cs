/*
 * Builds the Bool descriptor for IsDefaultAttendance in MstAttendanceTypeInfo, 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstIsDefaultAttendance
    {
        public FMstColumnPropertiesData colData;
        public PRMstIsDefaultAttendance(int position, string address)
        {
            // Only the column naming differs from PRMstIsHolidayAttendance and
            // PRMstIsOverTimeAttendance; table, type and width match, and ColumnName and
            // TableColumnName come from the same enum member.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.IsDefaultAttendance.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstAttendanceTypeInfo.ToString(),
                TableColumnName = PRColNames.IsDefaultAttendance.ToString(),
                Caption = "Is Default Attendance",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
