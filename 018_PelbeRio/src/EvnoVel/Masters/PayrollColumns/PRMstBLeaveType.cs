/*
 * Two column descriptors for a payroll leave-info grid, both stored in the
 * Payroll_MstEmpLeavesInfoData table. Each struct's constructor fills one FMstColumnPropertiesData
 * with a fixed name, type, caption, table mapping and width. It takes only the grid position and
 * address from the caller, who then reads colData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstBLeaveType
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// The leave type is an auto-complete column whose choices come from the PayrollLeaveTypes
        /// master type group; that enum value is converted to Int64 to become the group Id.
        /// </summary>
        public PRMstBLeaveType(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.LeaveTypeId.ToString(),
                DataType = FDataTypes.MstAutoComplete.ToString(),
                Caption = "Leave Type",
                Position = position,
                MstTypeGroup=new MstType() { Id= Convert.ToInt64(MstTypeId.PayrollLeaveTypes) },
                TableName = PMstTableNames.Payroll_MstEmpLeavesInfoData.ToString(),
                TableColumnName = PRColNames.LeaveTypeId.ToString(),
                Address = address,
                Width = 200,

            };
        }
    }

    public struct PRMstBNoofLeaves
    {
        public FMstColumnPropertiesData colData;
        public PRMstBNoofLeaves(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.NoOfLeaves.ToString(),
                DataType = FDataTypes.Float.ToString(),
                Caption = "No of Leaves",
                Position = position,
                Address = address,
                TableName = PMstTableNames.Payroll_MstEmpLeavesInfoData.ToString(),
                TableColumnName = PRColNames.NoOfLeaves.ToString(),
                Width = 200,

            };
        }
    }
}
