/*
 * Declares four independent enums numbered implicitly from 0 in declaration order. Several names,
 * such as LeaveTypeId and AddDays, appear in more than one of them but remain separate members of
 * separate types with their own values.
 */
using System.ComponentModel;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Field-like names and FI_Trans_ names share one sequence: PayLocationId is 0,
    /// FI_Trans_Payroll_LeaveAppHeader is 7 and LeaveDetails is 11.
    /// </summary>
    public enum LAEnum {PayLocationId,LeaveTypeId,Days,FromDate,ToDate,MonthId,YearId,
        FI_Trans_Payroll_LeaveAppHeader,FI_Trans_Payroll_LeaveAppBody,FI_Trans_Payroll_LeavesLedger,FI_Trans_Payroll_Header,LeaveDetails}

    /// <summary>
    /// EmployeeId = 0, LeaveTypeId = 1 and AddDays = 2, which differ from the values of the same
    /// names in the enums around it.
    /// </summary>
    public enum LeaveOpeningEnum { EmployeeId,LeaveTypeId,AddDays }

    public enum PRTansCols {UAN,BPayComponents,EmployeeCode, Executive, Remarks, AdjLeaveType, IsHL, BFromDate, BToDate, BDays, BLeaveType, BalLeaves,PendingLeaves, GetEmployeeDetails, LoanAccount, AdvanceAccount, Exclusive, Hold,
        Employee,EmployeeId, BEmployeeCode,BJoiningDate,BankName,PFNo,PANNo,BAccountNo,DesignationId,DepartmentId, WorkingDays,MonthlyWD,BLeaves,AdjLeaves,LeaveDetails, LOPDays, PaidDays, OverTime,
        GrossSalary, ActualSalary, Earnings,EarningsAmt,Deductions,DeductionsAmt, LoanAmt, EmpEarnings, AdvanceAmt, NetSalary, Roundoff, FinalSalary,EmplrEarningAmt,EmpEarningAmt,EmplrEarnings,CTC,BasicAmount,ApplyToAll, Alias, GrossAmount, BasicPercent, Absolute, Calculated, PayComponents, Validation, EffectiveFrom, Amount, BAmount,SlabValue, FormulaAmount, FormulaVariant, MonetaryAmount, Description, PayComponentId,PayComponentTypeId, BasisId, PayStructureId, BPayStructureId, EmploymentId, Narration,Save, Clear, GSF, Browse,LeaveTypeId,AddDays ,PayLocationId,PSPayComponents,Entitlements,RoundoffAmt,YearId,MonthId,OpeningLeaves,MonthlyLeaves,LeavesTaken,BalanceLeaves,TotalNoofDays}

    /// <summary>
    /// Seven members, ending with FI_Trans_PayrollPayslipLeavesDetails = 6. The semicolon after the
    /// closing brace is permitted and has no effect.
    /// </summary>
    public enum PRTransTables { FI_Trans_PayrollAssignSalariesBodyData,FI_Trans_PayrollAssignSalariesPayComponents, FI_Trans_Payroll_LeavesLedger,FI_Trans_Payroll_Header, FI_Trans_PayrollPayslipBodyData,FI_Trans_PayrollPayslipPayComponents, FI_Trans_PayrollPayslipLeavesDetails };  
}
