/*
 * Names integer ids for use in code. MstTypeId gives each id a DescriptionAttribute display text.
 * It then adds a long run of further names with no text of their own: some are set to an earlier
 * member, so they always carry its number, and others set a number directly. Small literals,
 * negative values and values above one million sit beside the four-digit ids. OldSPNames sets no
 * numbers, so its members take 0, 1, 2 and so on in declaration order. Neither enum holds state or
 * needs any call order; when editing, what matters is which names share a value and how each value
 * is derived.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// This defines the TypeIds
    /// </summary>
    /// <remarks>Developers can append their details as per the requirement for Domain specific forms.</remarks>
    public enum MstTypeId
    {
        // Accounts
        [Description("Control Accounts")]
        ControlAccounts = 1000,
        /// <summary>
        /// Ids within a block leave gaps: 1000 is followed by 1002, so 1001 belongs to no member.
        /// Enum.IsDefined(typeof(MstTypeId), 1001) is false, yet a cast such as (MstTypeId)1001
        /// still compiles and runs, carrying the bare number.
        /// </summary>
        [Description("Accounts")]
        Accounts = 1002,
        /// <summary>
        /// The display text need not match the member name: CustomerAccounts shows as "Sundry
        /// Debtors". Customer, CustomerArea, CustomerMst and Customers below are set to this
        /// member, so all five are the single value 1003 and compare equal at run time.
        /// </summary>
        [Description("Sundry Debtors")]
        CustomerAccounts = 1003,
        /// <summary>
        /// SupplierAccounts (1004) is the target of SundryCreditors, SupplierMst and
        /// SmartInvoiceSupplier further down. Each of those is written as this member's name rather
        /// than a literal, so changing this number moves all three with it.
        /// </summary>
        [Description("Sundry Creditors")]
        SupplierAccounts = 1004,
        [Description("Cash Accounts")]
        CashAccounts = 1005,
        [Description("Bank Accounts")]
        BankAccounts = 1006,
        /// <summary>
        /// SalesAccounts (1007) is reached through SalesAccount and MstSalesAccount. Sales, in the
        /// alias list, is not one of them; it has its own literal, 1000379.
        /// </summary>
        [Description("Sales Accounts")]
        SalesAccounts = 1007,
        /// <summary>
        /// PurchaseAccounts (1008) is reached through PurchaseAccount, MstPurchaseAccount and
        /// EMS_PURCHASE_ACCOUNT, all set by name.
        /// </summary>
        [Description("Purchase Accounts")]
        PurchaseAccounts = 1008,
        [Description("Suspense Accounts")]
        SuspenseAccounts = 1009,
        [Description("Liabilities")]
        Liabilities = 1010,
        [Description("Assets")]
        Assets = 1011,
        [Description("Incomes")]
        Incomes = 1012,
        [Description("Other Incomes")]
        OtherIncomes = 1013,
        [Description("Expenses")]
        Expenses = 1014,
        [Description("Other Expenses")]
        OtherExpenses = 1015,
        [Description("Opening Stock Assets")]
        OpeningStockAssets = 1021,
        [Description("Closing Stock Assets")]
        ClosingStockAssets = 1024,
        [Description("Stock Accounts")]
        StockAccounts = 1025,
        [Description("Opening Stock Trading")]
        OpeningStockTrading = 1027,
        [Description("Closing Stock Trading")]
        ClosingStockTrading = 1030,
        /// <summary>
        /// Gains, ProfitAndLoss and ProfitAndLossAccounts all resolve to 1035. The accounts-tree
        /// head values further down, BalanceSheetHeads (2) and TradingAccountHeads (3), are
        /// separate small literals and do not point here.
        /// </summary>
        [Description("Profit and Loss Appropriation")]
        ProfitandLossAppropriation = 1035,
        [Description("Bank OD Accounts")]
        BankODAccounts = 1040,

        // Common
        [Description("Branches")]
        Branches = 1101,
        /// <summary>
        /// Locations (1102) is reused by Location, LocationGroup, MstLocation, InventoryLocation
        /// and CustomerSupplierType. LocationsOfBranch is not one of them and has its own literal,
        /// 1000290.
        /// </summary>
        [Description("Locations")]
        Locations = 1102,
        /// <summary>
        /// PriceLists (1104) backs PriceList, PriceListMst, PriceListType, MrpType,
        /// MstSalesPriceType and EMS_PQ_PRICE_LIST, so all of these are 1104.
        /// </summary>
        [Description("Price Lists")]
        PriceLists = 1104,
        [Description("Voucher Types")]
        VoucherTypes = 1105,
        [Description("Executives")]
        Executives = 1106,
        [Description("Tax Classes")]
        TaxClasses = 1107,
        [Description("Tax Rates")]
        TaxRates = 1108,
        [Description("Departments")]
        Departments = 1109,
        [Description("Divisions")]
        Divisions = 1110,
        [Description("Projects")]
        Projects = 1111,
        [Description("Profit Centres")]
        ProfitCentres = 1112,
        [Description("Cost Centres")]
        CostCentres = 1113,
        [Description("Warehouses")]
        Warehouses = 1114,
        [Description("Reasons")]
        Reasons = 1116,
        /// <summary>
        /// SalesMan (1117) has no alias below. SalesmanGroup and SalesmanMasterType are separate
        /// literals (1000381 and 1000382), so a test for SalesMan does not match them.
        /// </summary>
        [Description("SalesMan")]
        SalesMan = 1117,
        [Description("Agents")]
        Agents = 1181,
        [Description("Transporters")]
        Transporters = 1182,
        [Description("Disc Structure")]
        DiscStructure = 1196,
        [Description("Coupons")]
        Coupons = 1197,
        /// <summary>
        /// PaymentModes below is set to this member and equals 1198. PaymentMode, one letter
        /// shorter, is the literal 891 and a different value.
        /// </summary>
        [Description("PayModes")]
        PayModes = 1198,
        [Description("Gift Vouchers")]
        GiftVouchers = 1199,

        // Inventory
        [Description("Products")]
        Products = 1119,
        /// <summary>
        /// Unit, UnitGroup, UnitMstID, UnitId_ME, UQC, AltUnit, BaseUnitTypeId, ProductUnits,
        /// ProductionUnit, Quantity, EMS_DET_UNIT and EMS_RAW_UNIT are all set to Units, so each
        /// holds 1120 and follows this member if it is renumbered.
        /// </summary>
        [Description("Units")]
        Units = 1120,
        [Description("Product Brands")]
        ProductBrands = 1121,
        [Description("Product Categories")]
        ProductCategories = 1123,
        [Description("Product Sub Categories")]
        ProductSubCategories = 1124,
        [Description("Product Types")]
        ProductTypes = 1125,
        [Description("Product Sub Types")]
        ProductSubTypes = 1126,
        [Description("Product Styles")]
        ProductStyles = 1127,
        [Description("Product Variants")]
        ProductVariants = 1130,
        [Description("Product Colors")]
        ProductColors = 1133,
        [Description("Product Sizes")]
        ProductSizes = 1136,
        [Description("Product Size Sets")]
        ProductSizeSets = 1137,
        /// <summary>
        /// ProductHSN (1138) is the value behind HSNCode, Prod_HSN_Codes, Classification and
        /// ZraClassificationCode.
        /// </summary>
        [Description("Product HSN")]
        ProductHSN = 1138,
        [Description("ConversionProcess")]
        ConversionProcess = 1139,
        [Description("Racks")]
        Racks = 1141,

        [Description("Acc EAN or PLU Generation Mst")]
        AccEANorPLUGenerationMst = 1143,

        // HR
        [Description("Designations")]
        Designations = 1155,

        // Restaurant & Mobile Shop
        [Description("Services")]
        Services = 1156,

        // Restaurant
        [Description("Floors")]
        Floors = 1157,
        [Description("Blocks")]
        Blocks = 1158,

        // Barcode
        [Description("Barcode Price Types")]
        BarcodePriceTypes = 1159,

        // TMS
        [Description("SubLedger")]
        SubLedger = 1160,
        [Description("Hamali")]
        Hamali = 1161,
        [Description("Followup Mode")]
        FollowupMode = 1162,
        [Description("Followup Result")]
        FollowupResult = 1163,
        [Description("Followup Type")]
        FollowupType = 1164,

        // FMCG
        [Description("FMCG Schemes")]
        FMCGSchemes = 1165,
        [Description("Customer Category")]
        CustomerCategory = 1166,

        /// <summary>
        /// Display texts repeat across members. "Shifts" is on both GeneralShifts (1175) and
        /// Payroll_Shifts (1713), and the same holds for "Departments", "Designations",
        /// "Periodicities" and "Students". Going from a text back to a member therefore cannot
        /// settle on one value.
        /// </summary>
        [Description("Shifts")]
        GeneralShifts = 1175,

        // Tax
        [Description("TDS Natures")]
        TDSNatures = 1151,

        // Document Structure Fields
        [Description("Document Structure")]
        DocumentStructures = 1171,

        /// <summary>
        /// CompanyCurrency and Currencies, declared in the library block, are both 1187. C# allows
        /// two names on one value: they are identical at run time, one switch cannot hold case
        /// labels for both, and ToString on 1187 returns one of the two names with no promise of
        /// which.
        /// </summary>
        [Description("Company Currency")]
        CompanyCurrency = 1187,
        [Description("Exchange Rate Types")]
        ExchangeRateTypes = 1188,

        [Description("Tax Types")]
        TaxTypes = 1191,

        [Description("Genders")]
        Genders = 1192,

        /// <summary>
        /// Month, in the alias list, is set to this member, so it is 1193 too.
        /// </summary>
        [Description("Months")]
        Months = 1193,

        // Security
        [Description("Users")]
        Users = 9901,
        /// <summary>
        /// The security ids sit at 9901 and 9902, apart from the four-digit master blocks.
        /// UserRoles is reached through UserRole, _UserRole and FI_UserRoles. FI_UserRole goes to
        /// UserRoleTypes (1200) instead, so the two FI_ names differ by one letter and by value.
        /// </summary>
        [Description("User Roles")]
        UserRoles = 9902,

        /// <summary>
        /// ItemsMst (1565) has no alias. frmItemMst, further down, is the separate literal 1000251.
        /// </summary>
        [Description("Items Mst")]
        ItemsMst = 1565,

        /// <summary>
        /// ProductEANPLUGeneration is set to this member (1566). AccEANorPLUGenerationMst (1143) is
        /// a different value despite the similar text.
        /// </summary>
        [Description("EAN or PLU Generation Mst")]
        EANorPLUGenerationMst = 1566,

        [Description("Import Items Master")]
        ImportItemsMaster = 1567,
        [Description("Import EAN or PLU Generation Mst")]
        ImportEANorPLUGenerationMst = 1568,

        [Description("Schemes And Incentives")]
        SchemesAndIncentives = 1571,

        // Education Management System
        [Description("State")]
        EduMgmtState = 1610,
        /// <summary>
        /// City is set to EduMgmtCity (1611). The state entry just above (1610) is the target of
        /// State, STATE, States, StateMap, EMS_STATE, IndianStates and _1610, so all of those are
        /// 1610.
        /// </summary>
        [Description("City")]
        EduMgmtCity = 1611,
        [Description("Area")]
        EduMgmtArea = 1613,
        [Description("InstituteType")]
        EduMgmtInstituteType = 1616,
        [Description("InstituteMedium")]
        EduMgmtInstituteMedium = 1618,
        [Description("Academic Periods")]
        EduMgmtAcademicPeriods = 1622,
        [Description("Academic Terms")]
        EduMgmtAcademicTerms = 1623,
        [Description("Academic Years")]
        EduMgmtAcademicYears = 1624,
        [Description("Fee Components")]
        EduMgmtFeeComponents = 1626,
        [Description("Fee structures")]
        EduMgmtFeeStructures = 1628,
        [Description("Subject Types")]
        EduMgmtSubjectsType = 1630,
        [Description("Subjects")]
        EduMgmtSubjects = 1631,
        [Description("Exam Types")]
        EduMgmtExamTypes = 1633,
        [Description("Exam Types")]
        EduMgmtExams = 1634,
        [Description("Class Periods")]
        EduMgmtClassPeriods = 1640,
        [Description("Holiday Lists")]
        EduMgmtHolidayLists = 1644,
        [Description("Teachers")]
        EduMgmtTeachers = 1646,
        [Description("Staff")]
        EduMgmtStaff = 1647,
        [Description("Castes")]
        EduMgmtCastes = 1650,
        [Description("Students")]
        EduMgmtStudents = 1653,
        /// <summary>
        /// Declaration order does not follow the numbers: EduMgmtSections (1636) and EduMgmtClasses
        /// (1638) come after EduMgmtStudents (1653). Enum.GetValues returns members sorted by
        /// value, not in the order written here, so a list built from it puts 1636 before 1653.
        /// </summary>
        [Description("Sections")]
        EduMgmtSections = 1636,
        [Description("Classes")]
        EduMgmtClasses = 1638,
        [Description("Document Types")]
        EduMgmtDocumentTypes = 1648,
        [Description("Route")]
        EduMgmtRoute = 1658,
        [Description("Marks Grade")]
        EduMgmtMarksGrade = 1659,
        [Description("Late Fee Structures")]
        EduMgmtLateFeeStructures = 1660,
        [Description("Marks Grade Structures")]
        EduMgmtMarksGradeStructures = 1661,
        [Description("Admission Types")]
        EduMgmtAdmissionTypes = 1649,
        [Description("Room Numbers")]
        EduMgmtRoomNumbers = 1642,
        /// <summary>
        /// Students (1643) and EduMgmtStudents (1653) share the display text "Students" but are
        /// different values. ECMStudents (1000106) is a third, separate value.
        /// </summary>
        [Description("Students")]
        Students = 1643,
        [Description("Caste")]
        Caste = 1669,
        [Description("Scheme Definitions")]
        SchemeDefinitions = 1673,
        [Description("Stages")]
        Stages = 1692,
        /// <summary>
        /// ProductClassMstTypeId is set to ProductClass, so both are 1693.
        /// </summary>
        [Description("Product Class")]
        ProductClass = 1693,

        // Students
        [Description("Occupancy Types")]
        OccupancyTypes = 1762,

        // Library Management System
        [Description("Languages")]
        Languages = 1662,
        [Description("Publishers")]
        Publishers = 1663,
        [Description("Periodicities")]
        Periodicities = 1664,
        [Description("Cards")]
        Cards = 1666,
        /// <summary>
        /// Currencies repeats 1187 from CompanyCurrency. Currency, Currencyaccounting,
        /// CountryMaster, MT_Currency and EMS_CURRENCY are set to Currencies, so each is 1187 as
        /// well. CurrencyMasterType keeps its own literal, 1000198.
        /// </summary>
        [Description("Currencies")]
        Currencies = 1187,
        [Description("Books")]
        Books = 1670,

        [Description("Loyality Card Issue")]
        LoyalityCardIssue = 1677,

        [Description("Barcode Policy")]
        BarcodePolicy = 1685,

        [Description("Grade Mst")]
        GradeMst = 1690,

        // Payroll
        [Description("Pay Location Types")]
        Payroll_PayLocationTypes = 1702,
        /// <summary>
        /// PayLocation, PayLocations and PrHd_PayLocation are set to this member (1703).
        /// PayRollLocationType points to the location types entry (1702) instead.
        /// </summary>
        [Description("Pay Locations")]
        Payroll_PayLocations = 1703,
        [Description("Periodicities")]
        Payroll_Periodicities = 1705,
        [Description("Pay Periods")]
        Payroll_PayPeriods = 1706,
        /// <summary>
        /// PREmpSetup is set to PayrollYears, so both are 1707.
        /// </summary>
        [Description("PayRoll Years")]
        PayrollYears = 1707,
        [Description("PayRoll HolidayLists")]
        Payroll_HolidayList = 1709,
        [Description("Attendance Types")]
        Payroll_AttendanceTypes = 1712,
        [Description("Shifts")]
        Payroll_Shifts = 1713,
        /// <summary>
        /// LeaveType, LeaveTypes, PayrollLeaveTypes and PrLvTyp_LeaveType are set to this member
        /// and are 1716. _1702_Payroll_Master_ManageLeaveTypes is the literal 1702, which is a
        /// different value.
        /// </summary>
        [Description("Leave Types")]
        Payroll_LeaveTypes = 1716,
        [Description("Leave Structure")]
        Payroll_LeaveStructure = 1717,
        [Description("Pay Component Types")]
        Payroll_PayComponentTypes = 1721,
        /// <summary>
        /// PayComponentId, PayComponents and PayComponents_1722 are all set to this member and
        /// equal 1722.
        /// </summary>
        [Description("Pay Component")]
        Payroll_PayComponent = 1722,
        [Description("Pay Structures")]
        Payroll_PayStructures = 1723,
        /// <summary>
        /// Department is set here (1726), while DepartmentMst goes to Departments (1109). The
        /// literal _1726_Payroll_Master_ManageComponents also equals 1726, so it compares equal to
        /// Payroll_Departments.
        /// </summary>
        [Description("Departments")]
        Payroll_Departments = 1726,
        [Description("Designations")]
        Payroll_Designations = 1730,
        [Description("Employment Types")]
        Payroll_EmploymentTypes = 1732,
        [Description("Employee Types")]
        Payroll_EmployeeTypes = 1733,
        /// <summary>
        /// Employee and Mst_Employee both point here, giving 1734.
        /// </summary>
        [Description("Employees")]
        Payroll_Employees = 1734,
        [Description("Loan Types")]
        Payroll_LoanTypes = 1740,
        [Description("Advance Types")]
        Payroll_AdvanceTypes = 1741,
        [Description("Visa Types")]
        Payroll_VisaTypes = 1742,
        [Description("Gratuity Types")]
        Payroll_GratuityTypes = 1743,
        [Description("Hotel Sections")]
        HotelSections = 1754,
        [Description("Tables")]
        Tables = 1755,
        [Description("Waiters")]
        Waiters = 1756,
        [Description("Captains")]
        Captains = 1757,
        [Description("Hotel Room Types")]
        HotelRoomTypes = 1764,
        [Description("Hotel Rooms")]
        HotelRooms = 1765,
        [Description("Hotel Floors")]
        HotelFloors = 1767,

        [Description("Hotel Document Types")]
        HotelDocumentTypes = 1769,
        [Description("Room Planning")]
        RoomPlanning = 1773,

        /// <summary>
        /// RoomTypes (1817), HotelRoomTypes (1764) and HSPRoomTypes (1841) are three separate
        /// values. Code checking one does not match the others.
        /// </summary>
        [Description("RoomTypes")]
        RoomTypes = 1817,
        [Description("Rooms")]
        Rooms = 1819,

        /// <summary>
        /// EmployeeShifts (1812) sits between 1819 and 1805 in the source. Only the numbers decide
        /// ordering at run time, not this position.
        /// </summary>
        [Description("EmployeeShifts")]
        EmployeeShifts = 1812,

        [Description("Patients")]
        Patients = 1805,

        [Description("Doctors")]
        Doctors = 1810,
        [Description("Reference Doctors")]
        ReferenceDoctors = 1811,
        [Description("Diseases")]
        Diseases = 1815,
        [Description("Medicines")]
        Medicines = 1818,
        [Description("Investigations")]
        Investigations = 1820,
        [Description("HSPCharges")]
        HSPCharges = 1821,
        [Description("HSPServices")]
        HSPServices = 1822,
        [Description("HSPOperations")]
        HSPOperations = 1823,
        [Description("Investigation Packages")]
        InvestigationPackages = 1824,
        [Description("Hospital Departments")]
        HSPDepartments = 1825,
        [Description("Hospital Insurances")]
        HSPInsurances = 1827,
        [Description("Specializations")]
        Specializations = 1828,
        [Description("Hospital Designations")]
        HSPDesignations = 1830,
        [Description("Hospital Document Types")]
        HSPDocumentTypes = 1838,
        [Description("Hospital Rooms")]
        HSPRooms = 1840,
        [Description("Hospital Room Types")]
        HSPRoomTypes = 1841,
        [Description("Hospital Beds")]
        HSPBeds = 1843,
        [Description("Hospital Wards")]
        HSPWards = 1845,

        // Manufacturing

        [Description("Production Managers")]
        ProductionManager = 1981,
        [Description("JobWorks")]
        JobWorks = 1985,

        // EDO

        [Description("Budget")]
        Budget = 1902,
        [Description("Tasks")]
        Tasks = 1926,
        [Description("Score")]
        Score = 1928,
        [Description("Incentives")]
        Incentives = 1930,

        // Automobles Management

        [Description("Vehicle Models")]
        Auto_VehicleModels = 1940,
        /// <summary>
        /// VehicleType and Mst_ASM_ProductDetails_VehicleType are set to this member and are 1941.
        /// Vehicle and Vehicles go to Auto_Vehicles (1942).
        /// </summary>
        [Description("Vehicle Types")]
        Auto_VehicleTypes = 1941,
        [Description("Vehicles")]
        Auto_Vehicles = 1942,
        [Description("Enquiry Levels")]
        Auto_EnquiryLevels = 1943,
        [Description("Appointment Types")]
        Auto_AppointmentTypes = 1944,
        [Description("Complaints")]
        Auto_Complaints = 1952,
        [Description("Claims")]
        Auto_Claims = 1955,
        [Description("Service Executives")]
        Auto_ServiceExecutives = 1958,
        /// <summary>
        /// Auto_ServiceSchedule (1951) is declared after 1958. ServiceSchedule and ServiceSchedules
        /// are set to it.
        /// </summary>
        [Description("Service Schedule")]
        Auto_ServiceSchedule = 1951,
        /// <summary>
        /// FY and STYears are set to Years (1959). Year is the separate literal 1000460, and YearId
        /// goes to FinancialYear (1148), so these year names hold three different values.
        /// </summary>
        [Description("Years")]
        Years = 1959,
        [Description("Days")]
        Days = 1960,

        // CBS or Cabs
        [Description("Cabs Vehicle Types")]
        CabsVehicleTypes = 9982,
        /// <summary>
        /// The cabs block uses 9982 to 9985, next to the 99xx security and SMS ids. This keeps it
        /// clear of the 1xxx masters.
        /// </summary>
        [Description("Cabs Locations")]
        CabsLocations = 9983,
        [Description("Packages")]
        Packages = 9984,
        [Description("Cabs")]
        Cabs = 9985,

        // infinity Retail fields

        [Description("Branch Zones")]
        BranchZones = 1145,
        [Description("Storage Bin Types")]
        StorageBinTypes = 1146,
        [Description("Storage Bins")]
        StorageBins = 1147,
        /// <summary>
        /// Financial_Year, FusilFinancialYears and YearId are set to FinancialYear and are all
        /// 1148.
        /// </summary>
        [Description("Financial Year")]
        FinancialYear = 1148,
        [Description("Product Fits")]
        ProductFits = 1149,
        [Description("Product Fashions")]
        ProductFashions = 1150,
        /// <summary>
        /// ProductPatterns repeats 1151, the value of TDSNatures in the tax block. Pattern and
        /// Pattern_Show, set to this member, therefore also equal TDSNatures, and ToString on 1151
        /// can come back as either member name.
        /// </summary>
        [Description("Product Patterns")]
        ProductPatterns = 1151,

        // Chit Fund Management System
        [Description("Member Info")]
        ChitFundMemberInfo = 1890,
        [Description("Chit Names")]
        ChitNames = 1891,
        [Description("Mst Finance Type")]
        MstFinanceType = 1892,

        /// <summary>
        /// SMSURI (9970) has no alias in the list below.
        /// </summary>
        [Description("SMSURI")]
        SMSURI = 9970,

        /// <summary>
        /// CardType is set to this member, so it equals 9972.
        /// </summary>
        [Description("Loyalti Card Type")]
        LoyaltiCardType = 9972,

        // ECMAcademicYears should be an unique ID
        [Description("ECM Academic Years")]
        ECMAcademicYears = 1000102,
        /// <summary>
        /// The ECM ids step by two from 1000102, with 1000122 unused. The literals in the alias
        /// list start at 1000127, above the last ECM value 1000126, so none of them lands on an ECM
        /// id.
        /// </summary>
        [Description("ECM Courses")]
        ECMCourses = 1000104,
        [Description("ECM Students")]
        ECMStudents = 1000106,
        [Description("ECM Document Types")]
        ECMDocumentTypes = 1000108,
        [Description("ECM Admission Types")]
        ECMAdmissionTypes = 1000110,
        [Description("ECM Castes")]
        ECMCastes = 1000112,
        [Description("ECM Countries")]
        ECMCountries = 1000114,
        [Description("ECM Universities")]
        ECMUniversities = 1000116,
        [Description("ECM Medium Of Instructions")]
        ECMMediumOfInstructions = 1000118,
        [Description("ECM Joining Years")]
        ECMJoiningYears = 1000120,
        [Description("ECM Fee Components")]
        ECMFeeComponents = 1000124,
        [Description("ECM Fee Structures")]
        ECMFeeStructures = 1000126,

        [Description("Workers")]
        Workers = 1883,

        // Construction fields
        [Description("Items")]
        Items = 1885,
        [Description("TMS JobWorks")]
        TMSJobWorks = 1887,

        [Description("BarcodeType")]
        BarcodeType = 1962,

        /// <summary>
        /// RackType (1142) sits next to Racks (1141) by number, though it is declared far from it.
        /// </summary>
        [Description("RackType")]
        RackType = 1142,

        // Societies
        [Description("Members Creation")]
        SocietiesMembersCreation = 6001,
        /// <summary>
        /// LoanType is set to this member (6003), and LoanSubType to SocietiesLoanSubTypes (6005).
        /// </summary>
        [Description("LoanTypes")]
        SocietiesLoanTypes = 6003,
        [Description("Loan Sub Types")]
        SocietiesLoanSubTypes = 6005,
        /// <summary>
        /// The display text is "Interest Types". InterestType and InterestTypes below are both set
        /// to this member and equal 6007.
        /// </summary>
        [Description("Interest Types")]
        SocietiesInstallmentTypes = 6007,
        [Description("Penal Types")]
        SocietiesPenalTypes = 6010,

        /// <summary>
        /// A negative value is valid for an int-based enum. Enum.GetValues orders values by
        /// unsigned magnitude, so -100 and the other negatives (-113, -115, -118, -120) are listed
        /// after 1000479, not before 1.
        /// </summary>
        [Description("Dummy Member Creations")]
        Soc_DummyMemberCreations = -100,

        [Description("Ornaments")]
        Soc_Ornaments = 6018,

        /// <summary>
        /// AccountMemo in the alias list is set to this member, so it is 6020.
        /// </summary>
        [Description("Notice Types")]
        Soc_NoticeType = 6020,

        //users
        [Description("User Role Types")]
        UserRoleTypes = 1200,

        /// <summary>
        /// MartialStatus (1720) is not the same value as MaritalStatus and MsTMaritalStatus further
        /// down, which are both 917.
        /// </summary>
        [Description("MartialStatus")]
        MartialStatus = 1720,

        /// <summary>
        /// EmpType is set to PR_EmployeeType (1724). Payroll_EmployeeTypes is the separate value
        /// 1733.
        /// </summary>
        [Description("Employee Type")]
        PR_EmployeeType = 1724,
        [Description("Basis Type")]
        PR_BasisType = 1725,
        [Description("Payroll Component Types")]
        PR_PayComponentTypes = 1735,
        [Description("Monetary")]
        PR_Monetary = 1736,
        [Description("Basis")]
        PR_Basis = 1737,
        [Description("Components")]
        PR_Components = 1738,

        // Automobles Management
        [Description("Fuel Status")]
        Auto_FuelStatus = 1953,
        /// <summary>
        /// Auto_IssueTypeId is set to this member and equals 1956.
        /// </summary>
        [Description("Issue Type")]
        Auto_ServiceIssueType = 1956,
        /// <summary>
        /// AgentType, ServiceType and ServiceTypes are set to Auto_ServiceType, so all three hold
        /// 1957.
        /// </summary>
        [Description("Service Type")]
        Auto_ServiceType = 1957,

        /// <summary>
        /// Mst_DateRangeOptions is set to FI_DateFormat, so it is 1968.
        /// </summary>
        [Description("FI_DateFormat")]
        FI_DateFormat = 1968,
        [Description("Payment Method")]
        PaymentMethod = 1969,
        /// <summary>
        /// ZRACountryOfOrginId is set here and is 1970. CountryOfOrigin is set to StorageBins
        /// instead, so the two are different values.
        /// </summary>
        [Description("Country Code")]
        CountryCode = 1970,
        /// <summary>
        /// ZRAPackageUnitId is set to this member and equals 1971.
        /// </summary>
        [Description("Packaging Unit")]
        PackagingUnit = 1971,
        [Description("Debit Note Reason")]
        DebitNoteReason = 1972,
        /// <summary>
        /// ZraImportsStatus is set to this member, giving 1973.
        /// </summary>
        [Description("Import Status")]
        ImportStatus = 1973,

        /// <summary>
        /// Batch, BatchIDs, FMCGBatch and BatchMaster are all set to this member, so each is -120.
        /// </summary>
        [Description("Dummy Batch Creations")]
        FMCG_DummyBatchCreations = -120,

        // Named by the setup and release-update parts.
        AgentType = Auto_ServiceType,
        /// <summary>
        /// ConsigneeReceiptType (-118), ModeOfPayment (-115) and ScreenBasedGroups (-113) are
        /// negatives distinct from -100 and -120. None of them equals any other member.
        /// </summary>
        ConsigneeReceiptType = -118,
        /// <summary>
        /// FluidStatus and FuelTypes are both set to Auto_FuelStatus, so they are 1953.
        /// </summary>
        FluidStatus = Auto_FuelStatus,
        /// <summary>
        /// Ledger and AccountLedgerId are both the literal 110, so they are one value. Neither is
        /// set to the other by name, so editing one does not move the other.
        /// </summary>
        Ledger = 110, // MstTypeGroups.AccountsGroup: the TCS account combo's group
        ModeOfPayment = -115,
        ProductUnits = Units,
        ScreenBasedGroups = -113,
        /// <summary>
        /// These numbered names are plain literals, not references, so they do not follow if a
        /// payroll member is renumbered. Each lands on an existing value: 1702 is
        /// Payroll_PayLocationTypes, so _1702_Payroll_Master_ManageLeaveTypes ==
        /// Payroll_PayLocationTypes at run time.
        /// </summary>
        _1702_Payroll_Master_ManageLeaveTypes = 1702,
        _1726_Payroll_Master_ManageComponents = 1726,
        /// <summary>
        /// 1732 equals Payroll_EmploymentTypes and 1733 equals Payroll_EmployeeTypes, so each of
        /// these two names compares equal to that payroll member.
        /// </summary>
        _1732_PayRoll_Master_ManageBasis = 1732,
        _1733_PayRoll_Master_ManageBasisType = 1733,
        /// <summary>
        /// 1740 to 1743 equal Payroll_LoanTypes, Payroll_AdvanceTypes, Payroll_VisaTypes and
        /// Payroll_GratuityTypes in that order.
        /// </summary>
        _1740_PayRoll_Master_ManageComponentTypes = 1740,
        _1741_PayRoll_Master_ManageEmployeeTypes = 1741,
        _1742_PayRoll_Master_ManageEmployeeMaster = 1742,
        _1743_PayRoll_Master_ManageSalaryRevision = 1743,
        // Named by callers in the other parts.
        Account = 1000127,
        AccountLedgerId = 110, // MstTypeGroups.AccountsGroup: the payroll 'Employee Account' picker's group
        AccountMemo = Soc_NoticeType,
        AccountMst = Accounts,
        AccountNameEntryMaster = 1000131,
        /// <summary>
        /// AccountsMstList, AccountMst, Other and Gr_Proc are all set to Accounts and hold 1002.
        /// </summary>
        AccountsMstList = Accounts,
        Agent = Agents,
        AllAccounts = 101, // the same ladder's last selector, the accounts group plus one more type
        /// <summary>
        /// The selector numbers 1 to 6, 11 and 22 to 26 are plain literals. Several coincide with
        /// other small members below: 2 with BalanceSheetHeads, 3 with TradingAccountHeads, 22 with
        /// LoansAndAdvances and 25 with CapitalAccount. Each such pair is a single value.
        /// </summary>
        AllAccountsWithPartyBalances = 1, // the accounts selector of the name-search ladder (as in 019 ProfitAndLossReportViewModel): AccountsGroup
        ALlBankODAccountsWithPartyBalances = 24, // the same ladder's BANKODASSETSACCOUNTSGROUP
        AllCashBankOD = 6, // the same ladder's cash, bank and OD selector
        AllControlAccountsWithPartyBalances = 25, // the same ladder's CONTROLACCOUNTSGROUP
        /// <summary>
        /// 22 is also LoansAndAdvances, so the two names are interchangeable at run time, and a
        /// switch cannot label both.
        /// </summary>
        AllCustomerAccountsWithCashBankODAccounts = 22, // the same ladder's CUSTOMERSWITHCASHBANKODACCOUNTS
        AllIncomeAccountsWithPartyBalances = 11, // the same ladder's income accounts selector
        AllNonPartyAccountsWithPartyBalances = 3, // the same ladder's non-party accounts selector
        AllPartiesWithCashBankOD = 5, // the same ladder's parties with cash, bank and OD selector
        AllPartiesWithPartyBalances = 2, // the same ladder's parties selector
        AllPurchaseAccountsWithInventoryWithPartyBalances = 26, // the same ladder's PURCHASEACCOUNTSWITHINVENTORYGROUP
        AllSupplierAccountsWithCashBankODAccounts = 23, // the same ladder's SUPPLIERSWITHCASHBANKODACCOUNTS
        AllTaxAccountsWithPartyBalances = 4, // the same ladder's tax accounts selector
        AltUnit = Units,
        Assortment = 1000148,
        AttendanceType = Payroll_AttendanceTypes,
        Att_AttendaceType = Payroll_AttendanceTypes,
        AutoModel = 1000151,
        Auto_IssueTypeId = Auto_ServiceIssueType,
        // The head rows of the profit and loss report: the accounts tree's 'Balance Sheet' (TreeId 2)
        // and 'Profit and Loss' (TreeId 3), children of 'All' (1) in the release's AccountsTree seed.
        BalanceSheetHeads = 2,
        BarcodePriceType = BarcodePriceTypes,
        BaseUnitTypeId = Units,
        Batch = FMCG_DummyBatchCreations,
        BatchIDs = FMCG_DummyBatchCreations,
        BinType = StorageBinTypes,
        BRANCH = Branches,
        Branch = Branches,
        BranchesOfUser = 1000161,
        BranchesTo = Branches,
        BranchId = 1000163,
        BranchList = Branches,
        BranchMstId = Branches,
        BranchTypes = Branches, // 1101, as the same comment gives it
        Brand = ProductBrands,
        BrandGroup = ProductBrands,
        BrandId = ProductBrands,
        Brands_Show = ProductBrands,
        CabDepartmentType = 1000171,
        /// <summary>
        /// 25 also belongs to AllControlAccountsWithPartyBalances, so CapitalAccount ==
        /// AllControlAccountsWithPartyBalances.
        /// </summary>
        CapitalAccount = 25, // the FI trial balance's heads are the accounts tree's rows (release AccountsTree seed): 'Capital'
        CardType = LoyaltiCardType,
        Categories = ProductCategories,
        Category = ProductCategories,
        CategoryGroup = ProductCategories,
        CategoryId = ProductCategories,
        CategoryMstTypeId = CustomerCategory,
        Category_Show = ProductCategories,
        ChassisPrefix = 1000180,
        City = EduMgmtCity,
        Classification = ProductHSN, // the ZRA item classification, kept in the product's HSN
        ClassStructure = 1000183,
        ClosingStock = 1000184,
        ClosingStocks = 1000185,
        Color = ProductColors,
        ColorGroup = ProductColors,
        Colors = 1000188,
        Colour = ProductColors,
        Colours_Show = ProductColors,
        CompBranch = Branches,
        CostCenter = CostCentres,
        CostCenterBudgetMasterType = 1000193,
        CountryMaster = Currencies,
        CountryOfOrigin = StorageBins, // 1147, as the same comment gives it
        Currency = Currencies,
        Currencyaccounting = Currencies,
        CurrencyMasterType = 1000198,
        /// <summary>
        /// 20 and 21 are used by no other member, unlike 22 and 25 nearby.
        /// </summary>
        CurrentAssets = 20, // the accounts tree's 'Current Assets'
        CurrentLiabilities = 21, // the accounts tree's 'Current Liabilities'
        CurrentProfits = 1000201,
        Customer = CustomerAccounts,
        CustomerArea = CustomerAccounts,
        CustomerMst = CustomerAccounts,
        Customers = CustomerAccounts,
        CustomerSupplierType = Locations, // 1102, as the same comment gives it
        CYRARELDefBrand = ProductBrands,
        CYRARELDefCategory = ProductCategories,
        CYRARELDefColour = ProductColors,
        CYRARELDefSize = ProductSizes,
        CYRARELDefSubCategory = ProductSubCategories,
        CYRARELDefType = ProductTypes,
        CYRARELReporting_Options = 1000213,
        Department = Payroll_Departments,
        DepartmentMst = Departments,
        Design = 1000216,
        Designation = Payroll_Designations,
        Documents = 1000218,
        DocumentType = 1000219,
        Employee = Payroll_Employees,
        EmployeeDesignationMasterType = 1000221,
        EmpType = PR_EmployeeType,
        EMS_AGENT = Agents,
        EMS_CURRENCY = Currencies,
        EMS_DET_UNIT = Units,
        EMS_EXECUTIVE = Executives,
        EMS_PQ_PRICE_LIST = PriceLists,
        EMS_PURCHASE_ACCOUNT = PurchaseAccounts,
        EMS_RAW_UNIT = Units,
        EMS_STATE = EduMgmtState,
        EMS_TRANSPORTER = Transporters,
        EnquiryLevel = Auto_EnquiryLevels,
        Executive = Executives,
        ExecutiveId = Executives,
        Fashion = ProductFashions,
        Fashion_Show = ProductFashions,
        Financial_Year = FinancialYear,
        Fit = ProductFits,
        FitItemCategoryMasterType = 1000239,
        FitItemGroupMasterType = 1000240,
        Fits_Show = ProductFits,
        /// <summary>
        /// FixedAssets is set to Products (1119), not to Assets (1011).
        /// </summary>
        FixedAssets = Products,
        // FI_Branches, FI_UserDetails, FI_UserRole(s): the branches, users, role types and roles, under the types the setup
        // scripts (011 MstScript) store them.
        FI_Branches = Branches,
        FI_Category = 1000244,
        FI_UserDetails = Users,
        FI_UserRole = UserRoleTypes,
        FI_UserRoles = UserRoles,
        FMCGBatch = FMCG_DummyBatchCreations,
        FmcgProductGroup = Products,
        FORMTYPESID = 1000250,
        frmItemMst = 1000251,
        frmSmBarcdMst = 1000252,
        FuelTypes = Auto_FuelStatus,
        FusilBranches = Branches,
        FusilFinancialYears = FinancialYear,
        FY = Years,
        Gains = ProfitandLossAppropriation,
        Gender = Genders,
        GeneralLedger = 1000259,
        GiftVoucher = GiftVouchers,
        Gr_Proc = Accounts,
        /// <summary>
        /// GSPModeOfTransportation and GSP_ModeOfTransportation are separate literals with the same
        /// 912, and likewise 913 for the two vehicle-type names. So each pair is one value.
        /// </summary>
        GSPModeOfTransportation = 912, // FMstTypeId.ModeOfTransportation
        GSPVehicleType = 913, // FMstTypeId.VehicleType
        GSP_ModeOfTransportation = 912, // FMstTypeId.ModeOfTransportation
        GSP_VehicleType = 913, // FMstTypeId.VehicleType
        GSTInvoiceModeType = 890, // FMstTypeId.InvoiceMode
        Hamalies = Hamali,
        HolidayLists = Payroll_HolidayList,
        HrmsDesignationMasterType = 1000269,
        HSNCode = ProductHSN,
        InsuranceTypes = 1000272,
        InterestType = SocietiesInstallmentTypes,
        InterestTypes = SocietiesInstallmentTypes,
        InventoryLocation = Locations,
        InventoryMasters = 1000276,
        /// <summary>
        /// InvoiceModes and GSTInvoiceModeType both write 890, so they compare equal.
        /// </summary>
        InvoiceModes = 890, // FMstTypeId.InvoiceMode
        ItemCode = Products,
        ITEMNAMETYPESID = 1000279,
        ItemNonStock = Products,
        Item_Master = Products,
        LeaveType = Payroll_LeaveTypes,
        LeaveTypes = Payroll_LeaveTypes,
        LoansAndAdvances = 22, // the accounts tree's 'Loans and Advances'
        LoanSubType = SocietiesLoanSubTypes,
        LoanType = SocietiesLoanTypes,
        Location = Locations,
        LocationGroup = Locations,
        LocationsOfBranch = 1000290,
        Machine = 1000291,
        /// <summary>
        /// MaritalStatus and MsTMaritalStatus are both 917 and differ from MartialStatus (1720).
        /// </summary>
        MaritalStatus = 917, // FMstTypeId.MaritalStatus
        MCFG = 1000293,
        MDEF = 1000294,
        Member = 1000295,
        MemberBasedOnMstTypeGroup = SocietiesMembersCreation,
        MemberNos = SocietiesMembersCreation,
        MemberReg = SocietiesMembersCreation,
        Members = 1000299,
        MO = 1000300,
        Model = Auto_VehicleModels,
        Module_General = 1000302,
        Month = Months,
        MrpType = PriceLists,
        MS = 1000305,
        MstBin = StorageBins,
        MstCustomerGroup = 1000307,
        MstLocation = Locations,
        MsTMaritalStatus = 917, // FMstTypeId.MaritalStatus
        MstPurchaseAccount = PurchaseAccounts,
        MstSalesAccount = SalesAccounts,
        MstSalesPriceType = PriceLists,
        mstTypeId_BranchSKU = Branches,
        Mst_ASM_ProductDetails_VehicleModel = Auto_VehicleModels,
        Mst_ASM_ProductDetails_VehicleType = Auto_VehicleTypes,
        Mst_DateRangeOptions = FI_DateFormat,
        Mst_Employee = Payroll_Employees,
        MT_Currency = Currencies,
        MT_ExchangeRateType = ExchangeRateTypes,
        NATURE_OF_ITEM = 1000320,
        Offbalancesheet = 1000321,
        Office = 1000322,
        OpeningStock = 1000323,
        ORNAMENTS = Soc_Ornaments,
        Other = Accounts,
        OtherCode = 1000326,
        /// <summary>
        /// 104 and AllAccounts' 101 are not used by any other member.
        /// </summary>
        Party = 104, // MstTypeGroups.PartiesGroup: the 'Party' filters and lists
        PartyType = 1000328,
        Pattern = ProductPatterns,
        Pattern_Show = ProductPatterns,
        PayComponentId = Payroll_PayComponent,
        PayComponents = Payroll_PayComponent,
        PayComponents_1722 = Payroll_PayComponent,
        PayLocation = Payroll_PayLocations,
        PayLocations = Payroll_PayLocations,
        /// <summary>
        /// PaymentMode is 891 while PaymentModes is PayModes (1198). The two names differ by one
        /// letter and refer to different values.
        /// </summary>
        PaymentMode = 891, // FMstTypeId.ZRAPaymentMode
        PaymentModes = PayModes,
        PayrollLeaveStructure = Payroll_LeaveStructure,
        PayrollLeaveTypes = Payroll_LeaveTypes,
        PayRollLocationType = Payroll_PayLocationTypes,
        PayrollPayStructure = Payroll_PayStructures,
        PayStructure = Payroll_PayStructures,
        PenalWaveType = SocietiesPenalTypes,
        Periodicity = Payroll_Periodicities,
        Person = 1000345,
        postdAccount = 1000346,
        PREmpSetup = PayrollYears,
        PrHd_PayLocation = Payroll_PayLocations,
        PriceList = PriceLists,
        PriceListMst = PriceLists,
        PriceListType = PriceLists,
        PrLvTyp_LeaveType = Payroll_LeaveTypes,
        PRODUCT = Products,
        Product = Products,
        ProductCategory = 1000355,
        ProductClassMstTypeId = ProductClass,
        ProductColor = ProductColors,
        ProductEANPLUGeneration = EANorPLUGenerationMst,
        ProductG = Products,
        ProductGroup = Products,
        ProductGroupMstID = Products,
        ProductionUnit = Units,
        ProductSize = ProductSizes,
        ProductsRegForm = Products,
        ProductStageMst = Stages,
        ProductsType = Products,
        ProductSubCategory = ProductSubCategories,
        Products_Show = Products,
        ProductType = ProductTypes,
        Prod_HSN_Codes = ProductHSN,
        Prod_Products = Products,
        ProfitAndLoss = ProfitandLossAppropriation,
        ProfitAndLossAccounts = ProfitandLossAppropriation,
        PurchaseAccount = PurchaseAccounts,
        Quantity = Units,
        RoundoffBarcodeRate = 899, // FMstTypeId.RoundoffBarcodeRates
        RoundoffBarcodeRates = 899, // FMstTypeId.RoundoffBarcodeRates
        Sales = 1000379,
        SalesAccount = SalesAccounts,
        SalesmanGroup = 1000381,
        SalesmanMasterType = 1000382,
        Select_School_Features = 1000383,
        // The masters the automobile menu helper opens and lays out: the menu rows' (and Auto_) ids.
        ServiceExecutive = Auto_ServiceExecutives,
        ServiceExecutives = Auto_ServiceExecutives,
        ServiceSchedule = Auto_ServiceSchedule,
        ServiceSchedules = Auto_ServiceSchedule,
        ServiceStaff = Auto_ServiceExecutives,
        ServiceType = Auto_ServiceType,
        ServiceTypes = Auto_ServiceType,
        Shift = GeneralShifts,
        Size = ProductSizes,
        SizeSet = ProductSizeSets,
        SizeSetGroup = ProductSizeSets,
        Sizes_Show = ProductSizes,
        SmartInvoiceSupplier = SupplierAccounts,
        SocSectionAccounts = SocietiesMembersCreation,
        Stage = Stages,
        /// <summary>
        /// C# names are case-sensitive, so STATE and State are two members, as are BRANCH/Branch
        /// and PRODUCT/Product. Each pair shares one value, so a case-insensitive Enum.Parse gives
        /// 1610, 1101 or 1119 whichever spelling it matches.
        /// </summary>
        STATE = EduMgmtState,
        State = EduMgmtState,
        StateMap = EduMgmtState,
        States = EduMgmtState,
        StorageBin = StorageBins,
        StorageBinsOfLocation = 1000404,
        StorageBinType = StorageBinTypes,
        STYears = Years,
        Style = ProductStyles,
        StyleGroup = ProductStyles,
        SubCategory = ProductSubCategories,
        SubCategoryGroup = ProductSubCategories,
        SubType = ProductSubTypes,
        SubTypeGroup = ProductSubTypes,
        Sub_Category_Show = ProductSubCategories,
        Sub_Types_Show = ProductSubTypes,
        SundryCreditors = SupplierAccounts,
        SupplierMst = SupplierAccounts,
        TabWise = 1000417,
        TaxClass = TaxClasses,
        TaxClassGroup = TaxClasses,
        TaxClassId = TaxClasses,
        TaxCodes = 1000421,
        Taxes = 1000422,
        TaxGroup = 1000423,
        TaxInvoiceTemplate = 1000424,
        TaxRate = TaxRates,
        TaxRateGroup = TaxRates,
        TaxRateId = TaxRates,
        TaxType_App = TaxTypes,
        TerminalMasterType = 1000429,
        /// <summary>
        /// 3 is also AllNonPartyAccountsWithPartyBalances, so the two names cannot be told apart at
        /// run time.
        /// </summary>
        TradingAccountHeads = 3,
        TransitBin = StorageBins,
        Transporter = Transporters,
        TripDepotMasterType = 1000433,
        Type = 1000434,
        TypeGroup = ProductTypes,
        Types_Show = ProductTypes,
        Unit = Units,
        UnitGroup = Units,
        UnitId_ME = Units,
        UnitMstID = Units,
        /// <summary>
        /// Unit, UnitGroup and UQC take Units (1120), but this name takes Products, so it does not
        /// equal them.
        /// </summary>
        UnitOfMeasurements = Products, // 1119, a type whose combos create no master from typed text
        UQC = Units,
        USERBRANCHESLIST = 1000443,
        UserRole = UserRoles,
        UserWiseBranch = 1000445,
        UserWiseTie = Branches,
        Variant = ProductVariants,
        VariantGroup = ProductVariants,
        VariantVehicle = 1000449,
        Vehicle = Auto_Vehicles,
        VehicleColor = ProductColors,
        VehicleManufacturer = 1000452,
        VehicleModel = Auto_VehicleModels,
        VehicleModels = Auto_VehicleModels,
        Vehicles = Auto_Vehicles,
        VehicleType = Auto_VehicleTypes,
        ViewByAccountNoLookup = 1000457,
        VoucherType = VoucherTypes,
        WarehouseMasterType = 1000459,
        /// <summary>
        /// Year is the literal 1000460, not Years (1959) or FinancialYear (1148).
        /// </summary>
        Year = 1000460,
        YearId = FinancialYear,
        ZraClassificationCode = ProductHSN, // the ZRA item classification, kept in the product's HSN
        ZRACountryOfOrginId = CountryCode,
        ZraImportsStatus = ImportStatus,
        ZRAPackageUnitId = PackagingUnit,
        /// <summary>
        /// _1101 and _1610 are set by name, so they follow Branches and EduMgmtState rather than
        /// holding fixed numbers.
        /// </summary>
        _1101 = Branches,
        _1610 = EduMgmtState,
        _Branch = Branches,
        _UserRole = UserRoles,
        Company = 1000470,
        mst_Soc_Memberslist = SocietiesMembersCreation,
        VoucherSeries = 1000472,
        MemberType = 1000473,
        IndianStates = EduMgmtState,
        ProductGroups = Products,
        CREDIT_ACCOUNT = Products, // 1119, the type the on-demand account combos test their items for (cost categories and cost centres are not of it)
        Item_Type = Products,
        GodFather = 1000478,
        GroupMaster = 1000479,
        /// <summary>
        /// As the last member, BatchMaster needs no trailing comma. It is set to
        /// FMCG_DummyBatchCreations, so it is -120.
        /// </summary>
        BatchMaster = FMCG_DummyBatchCreations
    }

    /// <summary>
    /// This defines the Old SP Names
    /// </summary>
    /// <remarks>This enumerator is for developers from older MinoVio versions. This is not applicable for the latest.</remarks>
    public enum OldSPNames
    {
        /// <summary>
        /// No member sets a value, so USP_CommonMst is 0 and each later member is one more than the
        /// one before it.
        /// </summary>
        USP_CommonMst,
        /// <summary>
        /// USP_UserMst is 1. Inserting a member above any entry shifts the number of every entry
        /// after it, while appending at the end leaves earlier numbers as they are.
        /// </summary>
        USP_UserMst,
        USP_ProductMst,
        USP_AccountMst,
        USP_CustomerAccountMst,
        USP_Mst_GetAccMstbyGivenGroups,
        USP_MstCommonActivities,
        USP_Tools,
        USP_LoginMenu,
        USP_Printing,
        USP_DBOperations,
        USP_GetPreferedNIProduct,
        USP_SizeSetMst,
        USP_UserRoleMst,
        USP_TaxRatesMst,
        USP_CurrencyMst,
        USP_CurrencyExchangeRate,
        USP_BarcodePolicyMst,
        USP_Synchronization,
        USP_LocationsMst,
        USP_BranchesMst,
        USP_AdmissionTypeMst,
        USP_ClassMst,
        USP_StudentMst,
        USP_StorageBinMst,
        USP_SizeMst,
        USP_ExecutiveMst,
        USP_OLSSynchronization,
        USP_OLSSyncStatusCheck,
        USP_OLSSyncForInfinity,
        USP_OLSSyncForSTInfinity,
        USP_Inf_Sync_Dow_Trans,
        USP_Inf_Sync_Dow_EditTrans,
        USP_Inf_Sync_Dow_DelTrans,
        USP_Inf_Sync_UP_Trans,
        USP_Inf_Sync_UP_EditTrans,
        USP_Inf_Sync_UP_DelTrans,
        USP_Inf_Sync_Dow_FBTrans,
        USP_Inf_Sync_Dow_TBTrans,
        USP_Inf_Sync_Dow_EditFBTrans,
        USP_Inf_Sync_Dow_EditTBTrans,
        USP_Inf_Sync_Dow_STPendings,
        USP_Inf_Sync_Dow_STPenSetoff,
        USP_Inf_Sync_Dow_MstTypeGroupsData,
        USP_ConversionProcessMst,
        USP_DiscStructureMst,
        USP_AccountMstSearch,
        USP_AccountingStatements,
        USP_GettingMaxId,
        USP_SMSURIMst,
        USP_SMItemMst,
        USP_OLSSynchronizationForST,
        USP_GeneralShiftsMst,
        USP_EduMgmtTransportation,
        USP_Configuration,
        USP_SMSKUAutoGeneration,
        USP_Authorization,
        USP_AccPLUAutoGeneration,
        USP_ADVConfigurationData,
        USP_MstDataUsingMstId,
        USP_ProductMstPreferences,
        USP_PendingStocks,
        USP_CompanyInfo,
        USP_UserWiseBranches,
        USP_ProductMstSearchBySerializedNos,
        USP_Top50PartyMstData,
        USP_PDCAccount,
        USP_Top50UserWiseBranches,
        USP_ReleaseNoAndDataBase,
        USP_Top50MasterAliasCommonMst,
        USP_GeneralSettings,
        USP_UserWiseBranchesListWithoutPro,
        USP_ProductMstListWithPro,
        USP_ProductMstByParentId,
        USP_Top50ProductMstByIsNonScrap,
        USP_AllAccountTreeCommonMst,
        USP_ProductMstByIsNonRawMaterials,
        USP_AccountMstListWithPro,
        USP_ClientRegistration,
        USP_AMCRenewalDate,
        USP_SyncForLoyalityCard,
        USP_SyncForSchemesAndOffers,
        USP_SyncForLoyalityPointsDef,
        USP_OLSSyncForDataReplication,
        USP_OLSSynchronizationForRatios,
        USP_SyncForLCodeId,
        USP_ProductEANandPLUMst,
        USP_OLSSyncForSalesRateWithPLU,
        USP_RPT_OLSSyncStockSearchReportForSM,
        USP_WA_Tools,
        USP_WA_SubCategoryMst,
        USP_WA_TypeMst,
        USP_Top50PartyMstDataWOBalance,
        USP_CustomersListSearch,
        USP_AccMstListByGivenTypeIds,
        USP_IC_ProdMstListByIsInvByCmnMst,
        USP_IC_Top50ProdMstListByIsInvByCmnMst,
        USP_IC_Top50StaticAndAltBarcodeProdList,
        USP_IC_ProdMstByIsNonInvWoRawMaterial,
        USP_IC_Top50ProdMstByIsNonInveWoRawMaterial,
        USP_IC_Top50CommonMstData,
        USP_IC_Top50ProdMstListByParentIdByCode,
        USP_IC_ProdMstListBySerNoByParentId,
        USP_IC_ProdMstLisByParentId,
        USP_IC_ProductCmnMstList,
        USP_IC_ProdCmnMstListForBranchWise,
        USP_IC_Top50ProdMstByCodeForCmnMst,
        USP_Top50ProduMstByLocationForCmnMst,
        USP_IC_Top50ProdMstByIsRawMaterial,
        USP_IC_Top50ProdMstByIsRawMaterialsByName,
        USP_Top50ProdMstByIsFinishedProd,
        USP_IC_Top50ProdMstByIsFinishedProdByName,
        USP_IC_Top50ProdBaseOnProdType,
        USP_IC_NonRawMaterialProdListBySection,
        USP_IC_ProdListBySection,
        USP_IC_Top50ProdListByCodeWithSection,
        USP_IC_NonRawMaterialProdByCodeSection,
        USP_IC_ProdMstByIsInvWithParentId,
        USP_TR_BranchWiseLocations,
        USP_TR_ConfigurationSave,
        USP_UpdateClientReginfo,
        USP_RemoveBRSDetails,
        USP_IC_Top50ProductsBasedOnParty,
        USP_ProductMstBaseUnit,
        USP_OLSDataReplicationWithDate,
        USP_GetUserRightsData,
        USP_MstConfigHelper,
        USP_TR_AuthVouchersStatusUpdation,
        USP_FI_RPT_STMTForTB,
        USP_FI_RPT_STMTForPL,
        USP_FI_RPT_STMTForBS,
        USP_FI_RPT_STMTForTPL,
        USP_FI_RPT_FIFOSTMT,
        USP_FI_RPT_FIFOSTMTForBranchWise,
        USP_GSTR3BReport,
        USP_GSTR3BBranchWiseReport,
        USP_GSTR1Report,
        USP_GSTR1AllBranchesHSN,
        USP_GSTR1BranchWiseHSN,
        USP_GSTR1Docs,
        USP_GSTR1ReportWithZeroRates,
        USP_GSTR1BranchWiseReport,
        USP_GSTR1BranchWiseWithZeroRates,
        USP_GSTR2Report,
        USP_GSTR9Report,
        USP_GiftVouchers,
        USP_AuthConfig,
        USP_PartyReceipts,
        USP_AuthorizationPendingsReport,
        USP_CheckProductIsNonInventory,
        USP_OLSSynchronizationForCustomer,
        USP_HSNValidationData,
        USP_FI_BalanceSheetReport,
        USP_FI_ProfitAndLossReport,
        /// <summary>
        /// Counting from 0 at USP_CommonMst, this member is 154.
        /// </summary>
        USP_UserRights_GetReports,

        // Named by callers in the other parts.
        AccountsCostCentreReport,
        aspsp_GetMulitpleIds,
        aspsp_MainTrans,
        aspsp_MainTransBranchCode,
        aspsp_MasterData,
        aspsp_MstByCategory,
        aspsp_MstFromDB,
        aspsp_PartyMst,
        aspsp_PartyMstWithAccessMst,
        aspsp_Trans,
        AVA_GSTRHSN,
        BFI_MstParty,
        BussinessTrans,
        DBM_GetGV,
        ERP_DATA_ITGRID_SP_PROC_QUERYMODE,
        ERP_InsUpd_ScreenConfiguration,
        FITradingAndProfitAndLossReport,
        FI_SP_FIN_Calculations,
        FSP_COMMONGetMasterData,
        FSP_USE_FI_Server_Other_Operations,
        FSP_USE_FI_Server_User_Operations,
        GetAccount_Hierarchy,
        GetCompanyWiseStockDetailedReport,
        GetGSTR3BReport,
        GetMst,
        GetMstList,
        GetMstTieRelationByMstDataForFilter,
        GetOldTransReport,
        GetPartyMstFromTypeIdListWithProperties,
        /// <summary>
        /// The lower-case spelling is the member's exact name. Enum.Parse without ignoreCase
        /// matches only this casing, and ToString returns it as written.
        /// </summary>
        getreportdata,
        GetStockDetailedReport,
        GetTaxLiabilityStatementReport,
        Get_GSTR3BSumByBranchAndMonth,
        Get_GSTR3BSumByMonth,
        gspMstBaseUnit,
        GSTR9SP,
        LandevelApiDataProcess,
        LoadGLJournalReports,
        Login_LoginStatus_SP,
        MastersSP,
        Master_Data,
        MstGroupSP,
        MstInsUpdDel,
        MstSP,
        mst_get_MasterDataForWHSkus,
        mst_get_MasterDataForWHSkusNonePOSOIO,
        mst_get_MasterDataForWHSkusNonePOSOIORaw,
        mst_get_MasterDataForWHSkusRaw,
        mst_get_MstDataByDataTypesAndName,
        mst_get_MstDataByName,
        mst_get_MstDataIdAndName,
        mst_get_MstProductsById,
        mst_get_MstProductsByLocationId,
        mst_get_MstProductsByLocations,
        mst_get_MstProductsByParentIds,
        mst_get_MstProductsData,
        mst_get_MstProductsDataForInv,
        mst_get_MstProductsDataForNonInv,
        mst_get_MstProductsDataForRatesRep,
        mst_get_MstProductsDataWipData,
        mst_get_MstProductsForBarcodeMergingByParentIds,
        mst_get_MstRawMaterialsData,
        mst_get_ProductsMasterDataForWhSkuCreationByParentId,
        mst_get_RawMaterialsPlugInMstData,
        mst_get_ReportsMasterData,
        mst_get_Top50ProductsMasterDataBasedOnCounters,
        mst_get_Top50ProductsMasterDataForInventory,
        MST_SP_INSSELUPDDELMst,
        MST_SP_SELForMST,
        MST_SP_SelMstItemsWithOutBOM,
        MST_SP_SelMstTypeData,
        PartyMstSP,
        PRC_Commonmasters,
        PRC_ProductMstCrudOperations,
        PrintMasterSp,
        Proc_GetMaxProductCode,
        Proc_GetMaxProductPLUCodeForAccounting,
        PROC_PREFER,
        PR_MST_GetDataById,
        RptTrailBalance,
        RTMstData,
        SpFgetMstPermissionDetails,
        SpFIFillListWithIds,
        spForExecInBatchService,
        spGetProductMstListByGenericGroupId,
        spGetProductMstListByGenericGroupIdForLikeReports,
        spGetProductMstListByGenericParentGroupId,
        spGetProductMstListByIsInventory,
        spGetProductMstListBySerializedNumber,
        spItemMstOpsWApi,
        SPIU_SyncStockTransferMst,
        SPIU_Sync_Mst,
        spMstOpsWApi,
        SPnVoucherTransAndNarration,
        spSaveMst,
        spSydarexMstTransaction,
        spTransferOps,
        sp_mst_treeview_items,
        sp_mst_user_role_items,
        Sp_OverWriteData,
        sp_results,
        StockValuationFIFOCompanyWise,
        StockValuationFIFOReport,
        syn_rpt_GetUserWiseBranches,
        TRANSACTION,
        UIConnectionToFactoryInAuthorization,
        UsersManagementSp,
        User_HSNValidation,
        USP_CreatePivot,
        USP_CreateTemplateDatabaseBackUp,
        USP_GetAuthorisationUsingXML,
        USP_GetDefaultCompany,
        USP_GetProductCategoryById,
        USP_GetStockAuthorisationUsingXML,
        USP_GetUnAuthorisationUsingXML,
        usp_InsertHideMenu,
        XnTrans_SpDataRWT,
        Zp_PrflAndLsTAccon,
        Zp_Rp_StockValuation_FIFO_BS_Ops,
        Zp_Rp_StockValuation_FIFO_BS_Ops_Com,
        _Auth_BranchPin,
        _Item_Validate,
        _Mst_GetMasterData,
        _Mst_GetMisc,
        _Mst_SearchPartyMst,
        GetCommonXMLResult,
        GetMasterUsingName,
        _FI_GSTR1ZRRB2BXml,
        _FI_GSTR1B2BXml,
        _FI_GSTR1HSNXml,
        _FI_GSTR1DocsXml,
        _FI_GSTR1ZRRB2BCDNRXml,
        _FI_GSTR1B2BCDNRXml,
        _FI_GSTR1HSNB2BCDNRXml,
        /// <summary>
        /// MCServiceSP is the last member, at 289, so OldSPNames has 290 members. Adding new names
        /// after it keeps every existing number.
        /// </summary>
        MCServiceSP
    }
}
