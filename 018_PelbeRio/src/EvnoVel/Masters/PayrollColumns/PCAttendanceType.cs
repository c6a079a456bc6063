/*
 * Builds the settings for an Attendance Type combo box, tagged with the MstTypeId.AttendanceType
 * id, mapped to column AttendanceTypeId of Payroll_MstPayComponents, and marked hidden.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PCAttendanceType
    {
        /// <summary>
        /// Only the constructor below fills this field. A parameterless new PCAttendanceType()
        /// leaves it at its default value.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public PCAttendanceType(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.AttendanceType.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Attendance Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.AttendanceType) },
                TableName = Helpers.PMstTableNames.Payroll_MstPayComponents.ToString(),
                TableColumnName = Helpers.PRColNames.AttendanceTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
        }
    }
}
