/*
 * Describes a Leave Type combo box keyed LeaveTypeId. It is tagged with the MstTypeId.LeaveType id
 * and stored under the same column name in Payroll_MstLeaveTypesData.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using System;
using EvnoVel.Masters.Helpers;
using CalveRel.Constants;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRBFDLeaveType
    {
        public FMstColumnPropertiesData colData;
        public PRBFDLeaveType(int position, string address)
        {
            // MstTypeGroup holds the numeric value of MstTypeId.LeaveType, converted to long.
            // Nothing here checks that a matching lookup entry exists.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = Helpers.PRColNames.LeaveTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = PMstTableNames.Payroll_MstLeaveTypesData.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.LeaveType) },
                TableColumnName = Helpers.PRColNames.LeaveTypeId.ToString(),
                Caption = "Leave Type",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
}
