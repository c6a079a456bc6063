/*
 * Describes an Attendance Type combo box for MstShiftsHolidayInfo, keyed AttendanceType and tagged
 * with the MstTypeId.AttendanceType id.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstHPIAttendanceType
    {
        public FMstColumnPropertiesData colData;
        public PRMstHPIAttendanceType(int position, string address)
        {
            // PRMstOvertimeAttendanceType uses the same key and lookup id but points at
            // MstShiftsOTInfo instead. Here, TableColumnName is left at its default.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.AttendanceType.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = PMstTableNames.MstShiftsHolidayInfo.ToString(),
                Caption = "Attendance Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.AttendanceType) },
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
