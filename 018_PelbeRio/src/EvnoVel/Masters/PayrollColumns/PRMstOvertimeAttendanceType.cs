/*
 * Describes an Attendance Type combo box for MstShiftsOTInfo, keyed AttendanceType and tagged with
 * the MstTypeId.AttendanceType id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstOvertimeAttendanceType
    {
        public FMstColumnPropertiesData colData;
        public PRMstOvertimeAttendanceType(int position, string address)
        {
            // TableColumnName is left at its default. PRMstHPIAttendanceType builds the same
            // column for MstShiftsHolidayInfo, and PCAttendanceType builds a hidden one for
            // Payroll_MstPayComponents.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.AttendanceType.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = PMstTableNames.MstShiftsOTInfo.ToString(),
                Caption = "Attendance Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.AttendanceType) },
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
