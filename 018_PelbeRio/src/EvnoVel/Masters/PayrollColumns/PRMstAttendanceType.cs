/*
 * Builds a ComboBox descriptor for AttendanceType in MstShiftsAttendanceInfo, tying it to a
 * master-type group and placing it at the caller's position and address.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;
using CalveRel.Constants;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstAttendanceType
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// MstTypeGroup gets a new MstType whose Id is the long value of
        /// MstTypeId.Att_AttendaceType, obtained by Convert.ToInt64 on the enum member;
        /// TableColumnName stays unset.
        /// </summary>
        public PRMstAttendanceType(int position, string address)
        {
            // The enum member Att_AttendaceType must be used as spelled.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.AttendanceType.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = PMstTableNames.MstShiftsAttendanceInfo.ToString(),
                Caption = "Attendance Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Att_AttendaceType) },
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
