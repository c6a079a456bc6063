/*
 * Declares two enums for EvnoVel.Masters.Helpers, neither with explicit values, so each member's
 * value is its zero-based position in its list. The first enum reads as a list of storage names
 * and the second as a long list of field and action names. They are independent types, so a member
 * of one cannot be compared with or assigned to the other without a cast.
 */
using System.ComponentModel;

namespace EvnoVel.Masters.Helpers
{
    /// <summary>
    /// Thirty-four members, from MstPayRollLocationProperties = 0 through Payroll_MstLeaveTypesData
    /// = 33. The trailing comma after the last member is allowed and adds nothing.
    /// </summary>
    public enum PMstTableNames
    {
        MstPayRollLocationProperties,
        MstHolidayListAcademicYear,
        MstPeriodicityQty,
        MstPayRollPeriod,
        MstAcademicYearHeader,
        MstWeeklyHolidaysHeaderData,
        MstWeeklyHolidaysBodyData,
        MstPublicHolidaysData,
        MstBulkHolidaysBodyData,
        MstAttendanceTypeInfo,
        MstShiftTimings,
        MstShiftsAttendanceInfo,
        MstShiftsOTInfo,
        MstShiftsHolidayInfo,
        MstLeaveTypeProperties,
        MstPayStructureComponents,
        ChitFundAgrementBody,
        MstEmpPersonalInfo,
        MstEmpPermanentAddress,
        MstEmpLabourContractInfo,
        MstRegistrationInfo,
        MstBankInfo,
        MstEmpHealthCardInfo,
        MstEmpLabourCardInfo,
        Payroll_MstEmpSalaryDetails,
        Payroll_MstPayComponentTypeFinanceInfo,
        Payroll_MstEmpLeavesInfoData,
        Payroll_MstPayComponentTypeProperties,
        Payroll_MstPayComponents,
        Payroll_MstPayComponentsSlabsData,
        Payroll_MstEmpPayPositionsData,
        Payroll_MstEmpPFAccountDetails,
        Payroll_MstEmpLeavesStructureData,        
        Payroll_MstLeaveTypesData,

        
    }

    /// <summary>
    /// One sequence runs from HolidayName = 0 across every line below. The uneven indentation and
    /// the comma that leads the final line are only layout and do not affect the numbering.
    /// </summary>
    public enum PRColNames
    {
        HolidayName, PayRollLocationTypeId, AcademicYearId, BranchId, UnitId, Qty, PeriodicityId, FromDate, ToDate, RestBaseDays, Select,
         Days,
               BaseDays, StartDate, EndDate, PayRollYear, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, GetDates, Date,
               Day, Enable, NoticePeriod, Description, PayRate, IsDefaultAttendance, IsOverTimeAttendance,
               IsHolidayAttendance, Comments, FromTime, GraceinTime,
               /// <summary>
               /// ToTIme keeps its capital I, and C# names are case-sensitive, so a case-sensitive
               /// parse of the string "ToTime" will not find it.
               /// </summary>
               ToTIme, GraceoutTime, ShiftDuration, AnySpecialpayonHolidays, AttendanceSequence, Sequence, CalcSequence,AttendanceType, AttendanceTypeId,
               MaxDuration, MaxHours,ShiftDays,ShiftPayRate, Encashable, CarryForward,
               LeaveType, NoOfDays, IsYearly, PayComponenttypeId, ComponentTypeId, TimeDependent, RoundOffTypeId, BasisTypeId, DefineFormula, BaseFormula, BaseFormulaWithId, MonetaryId, EmployeeWiseLedger, EmployeeAccount, ExpensesAccount, OtherInfo, PayComponentId, PayComponentTypeId, DisableCalc, BasisId, DebitAccountId, CreditAccountId, ComponentId, ChitNameId, FatherName, FirstName, LastName, BloodGroup, MartialStatus, Spouse, Height, Weight, PFNumber, ESINumber, Nationality, PAN, DrivingLicenseNo, AccountNo, MobileNo, MarriageDate, ResidentialStatus, PlaceOfBirth, Email, EmployeeTypeId, PaymentAccountId, EmployeeId, DOB, GenderId, Address1, Address2, City, State, Country, PIN, Phone, ContractType, DateOfContract, ExpiryDate, DesignationId, LicenceNo, DepartmentId, CategoryTypeId, CategoryId, EffectiveFrom,
               EffectiveTo, PayStructureId,
              AccountName1, AccountName2, BankName1, AccountNo1, AccountNo2, BranchDetails1, IFSCCode1, MICRCode1, BankBranch1,
              OrganisationName, HealthCardName, HealthCardNo, IssueDate,
              NoneedESI, UAN,
              NoNeedPF, EmpPFNumber, JoiningDate, FamilyPFNo,
              LabourCardNo, IssuedBy, LWFIssueDate, LWFExpiryDate, LWFNationality, LWFComments,
              Salary, SEffectiveFrom,
              TDS,
              Preview,
              LeaveStructureId, LeaveTypeId,
              NoOfLeaves, BPayComponents,
              MinimumAmount, MaximumAmount,Formula, MaximumLimit,
              /// <summary>
              /// Members appended at the end, through Status, get the highest values and leave the
              /// numbers of all earlier members unchanged.
              /// </summary>
              Remarks,NoOfLeavesperMonth
              ,ConfirmationDate,ProbationPeriod,JoinedOn,Status


    }
}
