/*
 * Builds the Bool descriptor for IsOverTimeAttendance in MstAttendanceTypeInfo, 200 wide, at the
 * caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstIsOverTimeAttendance
    {
        public FMstColumnPropertiesData colData;
        public PRMstIsOverTimeAttendance(int position, string address)
        {
            // No IsRequired or IsReadOnly flag is set, so the defaults of FMstColumnPropertiesData
            // apply, as in its two sibling attendance flags.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.IsOverTimeAttendance.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableName = PMstTableNames.MstAttendanceTypeInfo.ToString(),
                TableColumnName = PRColNames.IsOverTimeAttendance.ToString(),
                Caption = "Is OverTime Attendance",
                Position = position,
                Address = address,
                Width=200,
            };
        }
    }
}
