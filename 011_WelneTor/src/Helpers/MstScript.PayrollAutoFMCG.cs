/*
 * Builds seed SQL for the dbo.Mst master table: each method returns one multi-row INSERT statement
 * as a string and executes nothing itself. Every row takes its MstId from the numeric value of a
 * MstIdsEnum member and its Name from that member's description, so the enum supplies both the ids
 * and the display text. Within a method the date and time are read once and repeated on every row.
 * Hierarchical sets put a group row first (ParentId 0, GroupId 1), followed by child rows whose
 * ParentId is that group's MstId. Nothing in the methods ties one call to another, and the
 * returned statements carry no existence check, so running one twice inserts the same MstId values
 * again.
 */
using System;
using CalroVio;
using System.Windows;

using System.Data.OleDb;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        #region Payroll
        /// <summary>
        ///       Insert into dbo.Mst
	    ///	(MstId
        ///	,[Name]
        /// ,TypeId
        ///	,ParentId
        ///	,Code
        ///	,[Description]
        ///	,Inactive
        ///	,GroupId
        ///	,RoleId
        ///	,UserId
        ///	,CreatedDate
        ///	,CreatedTime )

        ///	Values 	
        ///	('10009100000247', 'Accrual', 1716,  0, '', '', 0, 1, 1716, 1,'2017-01-01', '11:11'), 
        ///	('10009100000248', 'Hours', 1716,  10009100000247, '', '', 0, 0, 1716, 1,'2017-01-01', '11:11'), 
        ///	('10009100000249', 'Days',  1716,  10009100000247, '', '', 0, 0, 1716, 1,'2017-01-01', '11:11') 
       /// </summary>
        public string Payroll_GetLeaveTypesMstScript()
        {
            // Reads the date once so that every row in the statement carries the same CreatedDate.
            // The helper's result is pasted between single quotes exactly as returned, so it must
            // already be text that the database accepts for that column.
            string strDate = GetDateYYYYmmDD();
            // Read once alongside the date for the same reason. Calling the helper once per row
            // could give rows different times if the clock moved between calls.
            string strTime = GetTimeByTimeFormat();
            // The tuple values follow the header's column order: MstId, Name, TypeId, ParentId,
            // Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime. The
            // Accrual group row has ParentId 0 and GroupId 1. The Hours and Days rows use the
            // group's id as ParentId and set GroupId to 0. If the group converts to N, the Hours
            // row reads (Hours id, 'Hours description', 1716, N, '', '', 0, 0, 1716, 1, date,
            // time).
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                    + ",ParentId, Code, Description"
                    + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.LeaveTypesGroupAccrual) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.LeaveTypesGroupAccrual) + "', 1716, 0, '', '', 0, 1, 1716, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.LeaveTypeHours) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.LeaveTypeHours) + "', 1716, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.LeaveTypesGroupAccrual) + ", '', '', 0, 0, 1716, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.LeaveTypeDays) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.LeaveTypeDays) + "', 1716, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.LeaveTypesGroupAccrual) + ", '', '', 0, 0, 1716, 1,'" + strDate + "', '" + strTime + "')";
        }

        /// <summary>
        /// Inserts one parent, PayComponentGroupAddition, with seven children, all using TypeId and
        /// RoleId 1738. The deduction and benefit entries are also among the children, so every
        /// component in this set sits under the same addition group.
        /// </summary>
        public string Payroll_GetComponentsMstScript()
        {
            // As in every method here, the date and time are fetched before any tuple is built, so
            // all eight rows share one timestamp.
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
         // Tuples are joined by a comma plus Environment.NewLine, and the last tuple has no
         // trailing comma. A row added at the end needs a comma placed after the row before it, or
         // the statement will not parse.
         return " Insert Into dbo.Mst(MstId, Name, TypeId"
                    + ",ParentId, Code, Description"
                    + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + "', 1738, 0, '', '', 0, 1, 1738, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.EarningPaid) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.EarningPaid) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.EarningNotPaid) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.EarningNotPaid) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.DeductionSalaryRelated) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.DeductionSalaryRelated) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitEmployee) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitEmployee) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitEmployer) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitEmployer) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitEmployee_Employer) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitEmployee_Employer) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.NonCashBenefit) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.NonCashBenefit) + "', 1738, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupAddition) + ", '', '', 0, 0, 1738, 1,'" + strDate + "', '" + strTime + "')";
        }
        /// <summary>
        /// Inserts the entitlement basis set under TypeId 1737: GroupEntitlementBasis as the group
        /// row and three child bases (AtAnyTime, ProRata, InAdvance) that point to it through
        /// ParentId.
        /// </summary>
        public string Payroll_GetBasisMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // Each Name literal is the enum description placed between single quotes unchanged. A
            // description must therefore contain no single quote, or the literal would end early
            // and the statement would not stay valid.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                    + ",ParentId, Code, Description"
                    + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupEntitlementBasis) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupEntitlementBasis) + "', 1737, 0, '', '', 0, 1, 1737, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.EntitlementBasisAtAnyTime) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.EntitlementBasisAtAnyTime) + "', 1737, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupEntitlementBasis) + ", '', '', 0, 0, 1737, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.EntitlementBasisProRata) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.EntitlementBasisProRata) + "', 1737, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupEntitlementBasis) + ", '', '', 0, 0, 1737, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.EntitlementBasisInAdvance) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.EntitlementBasisInAdvance) + "', 1737, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupEntitlementBasis) + ", '', '', 0, 0, 1737, 1,'" + strDate + "', '" + strTime + "')";
        }
        /// <summary>
        /// One statement inserts two separate groups. The first is GroupBenefitCategory (TypeId
        /// 1735) with Regular and Special children. The second is PayComponentGroupBusinessUsage
        /// (TypeId 1736) with Medical and Transport children. Moving a row from one block to the
        /// other means changing its ParentId, TypeId and RoleId together.
        /// </summary>
        public string Payroll_GetComponentTypesMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // The fourth tuple starts the second group. It therefore takes ParentId 0 and GroupId
            // 1 again, even though it sits in the middle of the list.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                    + ",ParentId, Code, Description"
                    + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupBenefitCategory) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupBenefitCategory) + "', 1735, 0, '', '', 0, 1, 1735, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitTypeRegular) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitTypeRegular) + "', 1735, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupBenefitCategory) + ", '', '', 0, 0, 1735, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitTypeSpecial) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitTypeSpecial) + "', 1735, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupBenefitCategory) + ", '', '', 0, 0, 1735, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupBusinessUsage) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.PayComponentGroupBusinessUsage) + "', 1736, 0, '', '', 0, 1, 1736, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitTypeMedical) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitTypeMedical) + "', 1736, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupBusinessUsage) + ", '', '', 0, 0, 1736, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                    + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.BenefitTypeTransport) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.BenefitTypeTransport) + "', 1736, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PayComponentGroupBusinessUsage) + ", '', '', 0, 0, 1736, 1,'" + strDate + "', '" + strTime + "')";
        }

        /// <summary>
        /// The rows inserted are the resignation type group (TypeId 1724) and its two children,
        /// Resignation and Termination, each linked to the group through ParentId.
        /// </summary>
        public string Payroll_GetEmployeeTypesMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // Convert.ToInt64 turns each enum member into its underlying number, and the
            // concatenation writes that number as decimal digits. The MstId and ParentId columns
            // thus receive unquoted numeric literals.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupResignationType) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupResignationType) + "', 1724, 0, '', '', 0, 1, 1724, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.ResignationTypeResignation) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.ResignationTypeResignation) + "', 1724, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupResignationType) + ", '', '', 0, 0, 1724, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.ResignationTypeTermination) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.ResignationTypeTermination) + "', 1724, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupResignationType) + ", '', '', 0, 0, 1724, 1,'" + strDate + "', '" + strTime + "')";
        }

        /// <summary>
        /// Inserts the overtime type group (TypeId 1725) with three children: None, Regular and
        /// Double. The None entry is stored as an ordinary row like the other two.
        /// </summary>
        public string Payroll_GetBasisTypeMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // Trace for the Double row: if GroupOvertimeType converts to G and OTTypeDouble to D,
            // the tuple reads (D, 'OTTypeDouble description', 1725, G, '', '', 0, 0, 1725, 1,
            // date, time). As the final tuple, it has no trailing comma.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupOvertimeType) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupOvertimeType) + "', 1725, 0, '', '', 0, 1, 1725, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.OTTypeNone) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.OTTypeNone) + "', 1725, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupOvertimeType) + ", '', '', 0, 0, 1725, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.OTTypeRegular) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.OTTypeRegular) + "', 1725, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupOvertimeType) + ", '', '', 0, 0, 1725, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.OTTypeDouble) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.OTTypeDouble) + "', 1725, " + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupOvertimeType) + ", '', '', 0, 0, 1725, 1,'" + strDate + "', '" + strTime + "')";
        }
        #endregion

        #region Auto
        /// <summary>
        /// Inserts three service types (Schedule, Minor and Major) under TypeId 1957 as a flat
        /// list. Every row has ParentId 0 and GroupId 0, so no row is marked as a group and none
        /// points at another.
        /// </summary>
        public string Auto_GetAutoServiceTypeMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // As in every method here, RoleId repeats the row's TypeId, UserId is 1, Inactive is
            // 0, and Code and Description are empty strings. A new row that keeps these values
            // matches its neighbours.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.MasterServiceTypeSchedule) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.MasterServiceTypeSchedule) + "', 1957, 0, '', '', 0, 0, 1957, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.MasterServiceTypeMinor) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.MasterServiceTypeMinor) + "', 1957, 0, '', '', 0, 0, 1957, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.MasterServiceTypeMajor) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.MasterServiceTypeMajor) + "', 1957, 0, '', '', 0, 0, 1957, 1,'" + strDate + "', '" + strTime + "')";
        }
        /// <summary>
        /// Inserts the fuel status set under TypeId 1953. GroupFuelStatus is flagged with GroupId
        /// 1, but the four status rows keep ParentId 0 rather than the group's id. In this
        /// statement they are linked to the group only by sharing its TypeId and RoleId.
        /// </summary>
        public string Auto_GetFuelStatusTypeMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // Trace for the InTransit row: with FuelStatusInTransit converting to F, it reads (F,
            // 'FuelStatusInTransit description', 1953, 0, '', '', 0, 0, 1953, 1, date, time).
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupFuelStatus) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupFuelStatus) + "', 1953, 0, '', '', 0, 1, 1953, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.FuelStatusInTransit) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.FuelStatusInTransit) + "', 1953, 0, '', '', 0, 0, 1953, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.FuelStatusManualReceipt) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.FuelStatusManualReceipt) + "', 1953, 0, '', '', 0, 0, 1953, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.FuelStatusInHouse) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.FuelStatusInHouse) + "', 1953, 0, '', '', 0, 0, 1953, 1,'" + strDate + "', '" + strTime + "'), " + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.FuelStatusIssued) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.FuelStatusIssued) + "', 1953, 0, '', '', 0, 0, 1953, 1,'" + strDate + "', '" + strTime + "')";
        }
        /// <summary>
        /// The rows inserted are the schedule slot entries under TypeId 1956: GroupScheduleSlot and
        /// ScheduleSlotAll. Both have ParentId 0 and GroupId 0, so the group-named row is not
        /// flagged as a group here.
        /// </summary>
        public string Auto_GetServiceTypeMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // With only two tuples, the separator appears once, after the first tuple. The second
            // tuple closes the statement.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupScheduleSlot) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupScheduleSlot) + "', 1956, 0, '', '', 0, 0, 1956, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.ScheduleSlotAll) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.ScheduleSlotAll) + "', 1956, 0, '', '', 0, 0, 1956, 1,'" + strDate + "', '" + strTime + "')";
        }
        #endregion


        #region Default Group Masters
        /// <summary>
        /// Inserts eight top-level group rows, each with its own TypeId and a RoleId equal to it:
        /// cost center 1942, department 1940, payroll type 1958, local nationality 1941,
        /// designation 1943, team 1952, medical provider 1955 and role 1944. Every row has ParentId
        /// 0 and GroupId 1, and no children are inserted with them.
        /// </summary>
        public string Auto_GetDefaultGroupMasters()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // Unlike the single-TypeId methods, each tuple here carries a different TypeId. Adding
            // a group means choosing its TypeId and copying the same number into RoleId.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupCostCenter) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupCostCenter) + "', 1942, 0, '', '', 0, 1, 1942, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupDepartment) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupDepartment) + "', 1940, 0, '', '', 0, 1, 1940, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupPayrollType) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupPayrollType) + "', 1958, 0, '', '', 0, 1, 1958, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupLocalNationality) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupLocalNationality) + "', 1941, 0, '', '', 0, 1, 1941, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupDesignation) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupDesignation) + "', 1943, 0, '', '', 0, 1, 1943, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupTeam) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupTeam) + "', 1952, 0, '', '', 0, 1, 1952, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupMedicalProvider) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupMedicalProvider) + "', 1955, 0, '', '', 0, 1, 1955, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.GroupRole) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.GroupRole) + "', 1944, 0, '', '', 0, 1, 1944, 1,'" + strDate + "', '" + strTime + "')";
        }
        #endregion

        #region FMCG
        /// <summary>
        /// Inserts four FMCG masters (Uom, PriceBand, Department and Brand), all sharing TypeId and
        /// RoleId 1165 with ParentId 0 and GroupId 0. They form one flat list, told apart only by
        /// MstId and Name.
        /// </summary>
        public string FMCG_GetDefaultMstScript()
        {
            string strDate = GetDateYYYYmmDD();
            string strTime = GetTimeByTimeFormat();
            // The script is rebuilt from the enum on each call, so a changed description shows up
            // in the next statement. Rows already written by an earlier run keep their old Name,
            // because the statement only inserts.
            return " Insert Into dbo.Mst(MstId, Name, TypeId"
                  + ",ParentId, Code, Description"
                  + ",Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " /// Level Zero
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.Uom) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.Uom) + "', 1165, 0, '', '', 0, 0, 1165, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.PriceBand) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.PriceBand) + "', 1165, 0, '', '', 0, 0, 1165, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.Department) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.Department) + "', 1165, 0, '', '', 0, 0, 1165, 1,'" + strDate + "', '" + strTime + "')," + Environment.NewLine
                  + " (" + Convert.ToInt64(CalroVio.Enums.MstIdsEnum.Brand) + ", '" + GetEnumDescription(CalroVio.Enums.MstIdsEnum.Brand) + "', 1165, 0, '', '', 0, 0, 1165, 1,'" + strDate + "', '" + strTime + "')";
        }
        #endregion

    }
}
