/*
 * Two column descriptors for a leave-structure section in Payroll_MstEmpLeavesStructureData: an
 * effective-from date and a leave-structure picker. Each constructor fixes name, type, caption,
 * table mapping and a width of 150, taking position and address from the caller.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.MastersData;
using EvnoVel.Masters.Helpers;
using System;

namespace EvnoVel.Masters.PayrollColumns
{
    public struct PRMstLeaveEffectiveFrom
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Grid and table columns are both EffectiveFrom here, whereas the salary descriptor uses
        /// SEffectiveFrom for its grid column.
        /// </summary>
        public PRMstLeaveEffectiveFrom(int position, string address)
        {
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Effective From",
                TableName = PMstTableNames.Payroll_MstEmpLeavesStructureData.ToString(),
                TableColumnName = PRColNames.EffectiveFrom.ToString(),
                Position = position,
                Address = address,
                Width=150,

            };
        }
    }
    public struct PRMstLeaveStructureId
    {
        public FMstColumnPropertiesData colData;
        public PRMstLeaveStructureId(int position, string address)
        {
            // Choices for this auto-complete come from the PayrollLeaveStructure master type
            // group, whose enum value is converted to Int64 as the group Id.
            this.colData = new FMstColumnPropertiesData()
            {
                ColumnName = PRColNames.LeaveStructureId.ToString(),
                DataType = FDataTypes.MstAutoComplete.ToString(),
                Caption = "Leave Structure",
                MstTypeGroup=new MstType() { Id= Convert.ToInt64(MstTypeId.PayrollLeaveStructure) },
                TableName = PMstTableNames.Payroll_MstEmpLeavesStructureData.ToString(),
                TableColumnName = PRColNames.LeaveStructureId.ToString(),
                Position = position,
                Address = address,
                Width=150,

            };
        }
    }
}
