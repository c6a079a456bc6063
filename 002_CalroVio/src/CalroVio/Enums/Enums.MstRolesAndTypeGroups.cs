/*
 * Declares two int-backed enums whose members are fixed numeric ids: MstRoleId with five role
 * values from 101 to 105, and MstTypeGroups for the type groups. MstTypeGroups begins with a block
 * of group entries numbered 101 to 125, then single-category ids from 701 upward, each tagged with
 * a Description attribute. Its tail adds alias names that reuse an existing member's value by
 * naming it, plus some new numbers from 1000130 upward, none with a Description. Because aliases
 * refer to their base member by name, changing a base member's number moves every alias defined
 * from it.
 */
namespace CalroVio.Enums
{
    /// <summary>
    /// Every member has an explicit number, so reordering or inserting members never shifts
    /// existing values. The values 101 to 105 overlap the first MstTypeGroups entries; for example,
    /// AllAccounts and BankAccountsGroup are both 101 as int. Yet the two enum types do not convert
    /// to each other without a cast, so a role id cannot be passed where a type group is expected.
    /// </summary>
    public enum MstRoleId
    {
        /// <summary>
        /// AllAccounts is the only MstRoleId member with a Description, so a reflection lookup of
        /// DescriptionAttribute on Common, CommonMasters, GeneralType or User finds none.
        /// </summary>
        [System.ComponentModel.Description("All Accounts")]
        AllAccounts = 101,

        // Named by callers in the other parts.
        Common = 102,
        CommonMasters = 103,
        GeneralType = 104,
        /// <summary>
        /// User is 105 here and is unrelated to MstTypeGroups.Users (9901) and UserRoles (9902);
        /// the names look alike, but the types and the numbers differ.
        /// </summary>
        User = 105
    }
    /// <summary>
    /// No underlying type is given, so values are int; the largest literal here, 1000511, fits
    /// easily. Some members are declared out of numeric order, such as RackType 1142 near the end
    /// and Auto_ServiceSchedule 1951 after 1958. That is harmless because each value is explicit.
    /// Enum.GetValues, however, returns members sorted by value rather than in declaration order.
    /// </summary>
    public enum MstTypeGroups
    {
        /// <summary>
        /// The 101 to 125 block is numbered contiguously, and 126 is not used anywhere in this
        /// enum. These numbers are separate from the 1000-range single categories: for example,
        /// BankAccountsGroup is 101 while BankAccounts is 1006.
        /// </summary>
        [System.ComponentModel.Description("Bank Accounts Group")]
        BankAccountsGroup = 101,
        [System.ComponentModel.Description("Cash And Bank Accounts Group")]
        CashBankAccountsGroup = 102,
        /// <summary>
        /// CashBankAccountsGroup (102) and BankCashAccountsGroup (103) differ only in word order,
        /// yet they are separate values. The aliases CashBankAccount, CashorBank, CBAccounts,
        /// AllCBAccounts, CashBank and CASSHBANKACCOUNTS all resolve to 102, and none of the
        /// aliases below resolves to 103.
        /// </summary>
        [System.ComponentModel.Description("Bank And Cash Accounts Group")]
        BankCashAccountsGroup = 103,
        [System.ComponentModel.Description("Parties Group")]
        PartiesGroup = 104,
        [System.ComponentModel.Description("Parties Group With Cash And Bank Accounts")]
        PartiesGroupWithCashBankAccounts = 105,
        [System.ComponentModel.Description("Customer Accounts With Cash And Bank Accounts")]
        CustomerAccountsWithCashBankAccounts = 106,
        [System.ComponentModel.Description("Supplier Accounts With Cash And Bank Accounts")]
        SupplierAccountsWithCashBankAccounts = 107,
        [System.ComponentModel.Description("Control Accounts Group")]
        ControlAccountsGroup = 108,
        [System.ComponentModel.Description("Purchase Accounts With Inventory Group")]
        PurchaseAccountsWithInventoryGroup = 109,
        [System.ComponentModel.Description("Accounts Group")]
        AccountsGroup = 110,
        /// <summary>
        /// AccountsWithBankODGroup (111) and BankAccountsWithBankODAccounts (121) are distinct
        /// values. The only alias that targets either of them is BankOCCAccounts, which resolves to
        /// 121.
        /// </summary>
        [System.ComponentModel.Description("Accounts With Bank OD Group")]
        AccountsWithBankODGroup = 111,
        [System.ComponentModel.Description("NonParties Accounts Group")]
        NonPartiesAccountsGroup = 112,
        [System.ComponentModel.Description("Tax Accounts Group")]
        TaxAccountsGroup = 113,
        [System.ComponentModel.Description("Incomes Accounts Group")]
        IncomesAccountsGroup = 114,
        [System.ComponentModel.Description("Doctors Group")]
        DoctorsGroup = 115,
        [System.ComponentModel.Description("Profit And Loss Group")]
        ProfitAndLossGroup = 116,
        /// <summary>
        /// From here through DateRangeWithFY, each Description repeats the identifier without
        /// spaces. Text read from these attributes therefore looks like the raw member name, unlike
        /// the spaced descriptions around them.
        /// </summary>
        [System.ComponentModel.Description("AllBranches")]
        AllBranches = 117,
        [System.ComponentModel.Description("ProductsGroup")]
        ProductsGroup = 118,
        [System.ComponentModel.Description("AllProducts")]
        AllProducts = 119,
        [System.ComponentModel.Description("AccountsGroupWithoutCashBank")]
        AccountsGroupWithoutCashBank = 120,
        /// <summary>
        /// BankOCCAccounts in the alias block resolves to this value, 121.
        /// </summary>
        [System.ComponentModel.Description("BankAccountsWithBankODAccounts")]
        BankAccountsWithBankODAccounts = 121,
        [System.ComponentModel.Description("CYRARELBarcodeMst")]
        CYRARELBarcodeMst = 122,
        [System.ComponentModel.Description("CYRARELBarcodeMstDetailed")]
        CYRARELBarcodeMstDetailed = 123,
        /// <summary>
        /// DateRangeWithFY is 124. The alias DateRange does not point here; it resolves to
        /// FI_DateFormat (1968), as do ReportDateType and ReportTransDateRanges.
        /// </summary>
        [System.ComponentModel.Description("DateRangeWithFY")]
        DateRangeWithFY = 124,
        [System.ComponentModel.Description("All Bins")]
        AllBins = 125,
        /// <summary>
        /// CustomerMst (701) stands alone between the group block and the 1000 range. It is a
        /// different value from CustomerAccounts (1003): Customer, CUSTOMERS, MstCustomer, Debtors
        /// and the other customer-named aliases all resolve to 1003, never to 701.
        /// </summary>
        [System.ComponentModel.Description("CustomerMst")]
        CustomerMst = 701,
        /// <summary>
        /// ControlAccounts opens the 1000 range. Numbers in this range have gaps, for example 1001
        /// and 1002 are unused. The aliases DepositAccount and Soc_GroupMaster both resolve to
        /// 1000.
        /// </summary>
        [System.ComponentModel.Description("Control Accounts")]
        ControlAccounts = 1000,
        [System.ComponentModel.Description("Customer Accounts")]
        CustomerAccounts = 1003,
        [System.ComponentModel.Description("Supplier Accounts")]
        SupplierAccounts = 1004,
        [System.ComponentModel.Description("Cash Accounts")]
        CashAccounts = 1005,
        /// <summary>
        /// BankAccounts (1006) is also the value of ARCards, Card, CS_Card, UPI, AccUPICash, BRSAC,
        /// LedgerGroup and SalesmanWise_Accounts. Code that switches on the number therefore cannot
        /// tell these names apart, because they are the same value.
        /// </summary>
        [System.ComponentModel.Description("Bank Accounts")]
        BankAccounts = 1006,
        [System.ComponentModel.Description("Sales Accounts")]
        SalesAccounts = 1007,
        [System.ComponentModel.Description("Purchase Accounts")]
        PurchaseAccounts = 1008,
        [System.ComponentModel.Description("Suspense Accounts")]
        SuspenseAccounts = 1009,
        [System.ComponentModel.Description("Liabilities")]
        Liabilities = 1010,
        [System.ComponentModel.Description("Assets")]
        Assets = 1011,
        /// <summary>
        /// Incomes (1012) and IncomesAccountsGroup (114) are separate values. The alias INCOMES and
        /// NominalDirectincomes resolve to 1012, while Income, IncomesGroup, SalesandIncome and
        /// Merchandise resolve to 114.
        /// </summary>
        [System.ComponentModel.Description("Incomes")]
        Incomes = 1012,
        [System.ComponentModel.Description("Other Incomes")]
        OtherIncomes = 1013,
        [System.ComponentModel.Description("Expenses")]
        Expenses = 1014,
        [System.ComponentModel.Description("Other Expenses")]
        OtherExpenses = 1015,
        [System.ComponentModel.Description("Opening Stock Assets")]
        OpeningStockAssets = 1021,
        [System.ComponentModel.Description("Closing Stock Assets")]
        ClosingStockAssets = 1024,
        /// <summary>
        /// StockAccounts is 1025, and the alias OpeningStock resolves here. It does not resolve to
        /// OpeningStockAssets (1021) or OpeningStockTrading (1027).
        /// </summary>
        [System.ComponentModel.Description("Stock Accounts")]
        StockAccounts = 1025,
        [System.ComponentModel.Description("Opening Stock Trading")]
        OpeningStockTrading = 1027,
        [System.ComponentModel.Description("Closing Stock Trading")]
        ClosingStockTrading = 1030,
        [System.ComponentModel.Description("Profit and Loss Appropriation")]
        ProfitandLossAppropriation = 1035,
        [System.ComponentModel.Description("Bank OD Accounts")]
        BankODAccounts = 1040,
        /// <summary>
        /// Branches (1101) is the target of Branch, Branchs, BranchInformation, BranchTID,
        /// Company_Branch, MstBranch, ToBranch, UnitEstablishmentMaster, BranchLocation and
        /// dcBranch. AllBranches is a different value, 117.
        /// </summary>
        [System.ComponentModel.Description("Branches")]
        Branches = 1101,
        [System.ComponentModel.Description("Locations")]
        Locations = 1102,
        [System.ComponentModel.Description("Price Lists")]
        PriceLists = 1104,
        [System.ComponentModel.Description("Voucher Types")]
        VoucherTypes = 1105,
        /// <summary>
        /// Executives is 1106. The alias Employees resolves here, whereas Employee resolves to
        /// Payroll_Employees (1734), so the singular and plural names give different numbers.
        /// </summary>
        [System.ComponentModel.Description("Executives")]
        Executives = 1106,
        [System.ComponentModel.Description("Tax Classes")]
        TaxClasses = 1107,
        [System.ComponentModel.Description("Tax Rates")]
        TaxRates = 1108,
        [System.ComponentModel.Description("Departments")]
        Departments = 1109,
        [System.ComponentModel.Description("Divisions")]
        Divisions = 1110,
        [System.ComponentModel.Description("Cost Centres")]
        CostCentres = 1113,
        [System.ComponentModel.Description("Reasons")]
        Reasons = 1116,
        /// <summary>
        /// SalesMan is 1117, and AccMasters, AssociateOutlets and Salesman are defined from it by
        /// name. If SalesMan were renumbered to, say, 1118, all three aliases would follow to 1118
        /// without any edit of their own.
        /// </summary>
        [System.ComponentModel.Description("SalesMan")]
        SalesMan = 1117,
        /// <summary>
        /// Products (1119) is the target of many aliases, including Product, PRODUCTS, MstProduct,
        /// ProductAlias, FinishedGoods and SocietyDepositAccounts. It is distinct from
        /// ProductsGroup (118), AllProducts (119), Items (1885) and the separate number ITEM
        /// (1000297).
        /// </summary>
        [System.ComponentModel.Description("Products")]
        Products = 1119,
        [System.ComponentModel.Description("Units")]
        Units = 1120,
        [System.ComponentModel.Description("Product Brands")]
        ProductBrands = 1121,
        [System.ComponentModel.Description("Product Categories")]
        ProductCategories = 1123,
        [System.ComponentModel.Description("Product Sub Categories")]
        ProductSubCategories = 1124,
        [System.ComponentModel.Description("Product Types")]
        ProductTypes = 1125,
        [System.ComponentModel.Description("Product Sub Types")]
        ProductSubTypes = 1126,
        [System.ComponentModel.Description("Product Styles")]
        ProductStyles = 1127,
        [System.ComponentModel.Description("Product Variants")]
        ProductVariants = 1130,
        [System.ComponentModel.Description("Product Colors")]
        ProductColors = 1133,
        /// <summary>
        /// ProductSizes (1136) receives Size, Sizes, SizeMaster, SizeRange, BaseSize, HSize,
        /// FSizeTag, StockFSizes and MstSize. ProductSizeSets (1137) has no aliases.
        /// </summary>
        [System.ComponentModel.Description("Product Sizes")]
        ProductSizes = 1136,
        [System.ComponentModel.Description("Product Size Sets")]
        ProductSizeSets = 1137,
        [System.ComponentModel.Description("Conversion Process")]
        ConversionProcess = 1139,
        /// <summary>
        /// Racks is 1141, and RACK, Rack and SectionRack resolve to it. RackType, declared much
        /// later, is 1142, so the two sit next to each other numerically despite being far apart in
        /// the source.
        /// </summary>
        [System.ComponentModel.Description("Racks")]
        Racks = 1141,
        [System.ComponentModel.Description("Branch Zones")]
        BranchZones = 1145,
        [System.ComponentModel.Description("Storage Bin Types")]
        StorageBinTypes = 1146,
        /// <summary>
        /// StorageBins (1147) receives BIN, Bin, DMBin, NaveBins and StorageBin. AllBins is 125,
        /// and BinProperties is its own number, 1000503.
        /// </summary>
        [System.ComponentModel.Description("Storage Bins")]
        StorageBins = 1147,
        [System.ComponentModel.Description("Product Fits")]
        ProductFits = 1149,
        [System.ComponentModel.Description("Product Fashions")]
        ProductFashions = 1150,
        [System.ComponentModel.Description("Product Patterns")]
        ProductPatterns = 1151,
        /// <summary>
        /// Designation (1155), Payroll_Designations (1730) and HSPDesignations (1830) are three
        /// unrelated values, and no alias targets any of them.
        /// </summary>
        [System.ComponentModel.Description("Designation")]
        Designation = 1155,
        [System.ComponentModel.Description("Barcode Price Types")]
        BarcodePriceTypes = 1159,
        [System.ComponentModel.Description("SubLedger")]
        SubLedger = 1160,
        [System.ComponentModel.Description("Hamali")]
        Hamali = 1161,
        [System.ComponentModel.Description("Followup Mode")]
        FollowupMode = 1162,
        [System.ComponentModel.Description("Followup Result")]
        FollowupResult = 1163,
        [System.ComponentModel.Description("Followup Type")]
        FollowupType = 1164,
        [System.ComponentModel.Description("Document Structures")]
        DocumentStructures = 1171,
        [System.ComponentModel.Description("General Shifts")]
        GeneralShifts = 1175,
        [System.ComponentModel.Description("Agents")]
        Agents = 1181,
        [System.ComponentModel.Description("Transporters")]
        Transporters = 1182,
        [System.ComponentModel.Description("Currencies")]
        Currencies = 1187,
        [System.ComponentModel.Description("ExchangeRate Types")]
        ExchangeRateTypes = 1188,
        [System.ComponentModel.Description("TaxTypes")]
        TaxTypes = 1191,
        [System.ComponentModel.Description("Genders")]
        Genders = 1192,
        [System.ComponentModel.Description("Months")]
        Months = 1193,
        /// <summary>
        /// DiscStructures (1196) is also the value of DiscStructure, FDiscStructure,
        /// StockFDiscStructure, MstDiscountStructure and AccountType_CYRARELSalesMaps.
        /// </summary>
        [System.ComponentModel.Description("Disc Structures")]
        DiscStructures = 1196,
        [System.ComponentModel.Description("Coupons")]
        Coupons = 1197,
        [System.ComponentModel.Description("Pay Modes")]
        PayModes = 1198,
        [System.ComponentModel.Description("Gift Vouchers")]
        GiftVouchers = 1199,
        /// <summary>
        /// State (1610) receives STATE, StateMaster, State_StateId and MSTType__State. C# is
        /// case-sensitive, so State and STATE are two identifiers with one value.
        /// </summary>
        [System.ComponentModel.Description("State")]
        State = 1610,
        [System.ComponentModel.Description("City")]
        City = 1611,
        [System.ComponentModel.Description("Area")]
        Area = 1613,
        [System.ComponentModel.Description("Institute Types")]
        InstituteTypes = 1616,
        [System.ComponentModel.Description("Institute Mediums")]
        InstituteMediums = 1618,
        [System.ComponentModel.Description("Academic Periods")]
        AcademicPeriods = 1622,
        [System.ComponentModel.Description("Academic Terms")]
        AcademicTerms = 1623,
        [System.ComponentModel.Description("Academic Years")]
        AcademicYears = 1624,
        [System.ComponentModel.Description("Fee Components")]
        FeeComponents = 1626,
        [System.ComponentModel.Description("Fee Structures")]
        FeeStructures = 1628,
        [System.ComponentModel.Description("Subject Types")]
        SubjectTypes = 1630,
        [System.ComponentModel.Description("Subjects")]
        Subjects = 1631,
        [System.ComponentModel.Description("ExamTypes")]
        ExamTypes = 1633,
        [System.ComponentModel.Description("Exams")]
        Exams = 1634,
        [System.ComponentModel.Description("Sections")]
        Sections = 1636,
        [System.ComponentModel.Description("Classes")]
        Classes = 1638,
        [System.ComponentModel.Description("Class Periods")]
        ClassPeriods = 1640,
        [System.ComponentModel.Description("Room Numbers")]
        RoomNumbers = 1642,
        [System.ComponentModel.Description("EduMgmt Holiday Lists")]
        EduMgmtHolidayLists = 1644,
        [System.ComponentModel.Description("Teachers")]
        Teachers = 1646,
        [System.ComponentModel.Description("Staff")]
        Staff = 1647,
        [System.ComponentModel.Description("Document Types")]
        DocumentTypes = 1648,
        [System.ComponentModel.Description("Admission Types")]
        AdmissionTypes = 1649,
        [System.ComponentModel.Description("Castes")]
        Castes = 1650,
        [System.ComponentModel.Description("Students")]
        Students = 1653,
        [System.ComponentModel.Description("Subject Groups")]
        SubjectGroups = 1655,
        [System.ComponentModel.Description("Specialisations")]
        Specialisations = 1656,
        [System.ComponentModel.Description("Admission Quota Types")]
        AdmissionQuotaTypes = 1657,
        [System.ComponentModel.Description("Routes")]
        Routes = 1658,
        [System.ComponentModel.Description("Marks Grades")]
        MarksGrades = 1659,
        [System.ComponentModel.Description("Late Fee Structures")]
        LateFeeStructures = 1660,
        [System.ComponentModel.Description("Marks Grade Structures")]
        MarksGradeStructures = 1661,
        [System.ComponentModel.Description("Sales Commission Structure")]
        SalesCommissionStructure = 1671,
        [System.ComponentModel.Description("Scheme Definitions")]
        SchemeDefinitions = 1673,
        [System.ComponentModel.Description("Barcode Policy")]
        BarcodePolicy = 1685,
        [System.ComponentModel.Description("Grades")]
        Grades = 1690,
        [System.ComponentModel.Description("Stages")]
        Stages = 1692,
        [System.ComponentModel.Description("Product Class")]
        ProductClass = 1693,
        /// <summary>
        /// The Payroll_ entries here run from 1702 to 1743. Further payroll ids declared near the
        /// end (1720, 1724, 1725 and 1735 to 1738) fall inside this range, so Enum.GetValues
        /// interleaves them with these.
        /// </summary>
        [System.ComponentModel.Description("Pay LocationTypes")]
        Payroll_PayLocationTypes = 1702,
        [System.ComponentModel.Description("Pay Locations")]
        Payroll_PayLocations = 1703,
        [System.ComponentModel.Description("Payroll Periodicities")]
        Payroll_Periodicities = 1705,
        [System.ComponentModel.Description("Pay Periods")]
        Payroll_PayPeriods = 1706,
        [System.ComponentModel.Description("Payroll Years")]
        PayrollYears = 1707,
        [System.ComponentModel.Description("Holiday Lists")]
        Payroll_HolidayLists = 1709,
        [System.ComponentModel.Description("Attendance Types")]
        Payroll_AttendanceTypes = 1712,
        [System.ComponentModel.Description("Shifts")]
        Payroll_Shifts = 1713,
        [System.ComponentModel.Description("Leave Types")]
        Payroll_LeaveTypes = 1716,
        [System.ComponentModel.Description("Leave Structure")]
        Payroll_LeaveStructure = 1717,
        /// <summary>
        /// Payroll_PayComponentTypes (1721) and PR_PayComponentTypes (1735) are different values.
        /// The alias ComponentType resolves to 1721.
        /// </summary>
        [System.ComponentModel.Description("Pay ComponentTypes")]
        Payroll_PayComponentTypes = 1721,
        [System.ComponentModel.Description("Pay Components")]
        Payroll_PayComponents = 1722,
        [System.ComponentModel.Description("Pay Structures")]
        Payroll_PayStructures = 1723,
        [System.ComponentModel.Description("Payroll Departments")]
        Payroll_Departments = 1726,
        [System.ComponentModel.Description("Payroll Designations")]
        Payroll_Designations = 1730,
        [System.ComponentModel.Description("Employment Types")]
        Payroll_EmploymentTypes = 1732,
        /// <summary>
        /// Payroll_EmployeeTypes (1733) and Payroll_EmployeeType (1724, declared later) differ only
        /// by a trailing s but are different numbers.
        /// </summary>
        [System.ComponentModel.Description("Employee Types")]
        Payroll_EmployeeTypes = 1733,
        [System.ComponentModel.Description("Employees")]
        Payroll_Employees = 1734,
        [System.ComponentModel.Description("Loan Types")]
        Payroll_LoanTypes = 1740,
        [System.ComponentModel.Description("Advance Types")]
        Payroll_AdvanceTypes = 1741,
        [System.ComponentModel.Description("VisaTypes")]
        Payroll_VisaTypes = 1742,
        [System.ComponentModel.Description("Gratuity Types")]
        Payroll_GratuityTypes = 1743,
        [System.ComponentModel.Description("Hotel Sections")]
        HotelSections = 1754,
        [System.ComponentModel.Description("Tables")]
        Tables = 1755,
        [System.ComponentModel.Description("Waiters")]
        Waiters = 1756,
        [System.ComponentModel.Description("Captains")]
        Captains = 1757,
        [System.ComponentModel.Description("Occupancy Types")]
        OccupancyTypes = 1762,
        [System.ComponentModel.Description("Hotel Room Types")]
        HotelRoomTypes = 1764,
        [System.ComponentModel.Description("Hotel Rooms")]
        HotelRooms = 1765,
        [System.ComponentModel.Description("Hotel Floors")]
        HotelFloors = 1767,
        [System.ComponentModel.Description("Hotel Document Types")]
        HotelDocumentTypes = 1769,
        [System.ComponentModel.Description("Room Planning")]
        RoomPlanning = 1773,
        /// <summary>
        /// The HSP entries occupy 1805 to 1845 with gaps. HSPDoctors (1810) is separate from
        /// DoctorsGroup (115).
        /// </summary>
        [System.ComponentModel.Description("HSP Patients")]
        HSPPatients = 1805,
        [System.ComponentModel.Description("HSP Doctors")]
        HSPDoctors = 1810,
        [System.ComponentModel.Description("HSP Referal Doctors")]
        HSPReferalDoctors = 1811,
        [System.ComponentModel.Description("HSP Diseases")]
        HSPDiseases = 1815,
        [System.ComponentModel.Description("HSP Medicines")]
        HSPMedicines = 1818,
        [System.ComponentModel.Description("HSP Investigations")]
        HSPInvestigations = 1820,
        [System.ComponentModel.Description("HSP Charges")]
        HSPCharges = 1821,
        [System.ComponentModel.Description("HSP Services")]
        HSPServices = 1822,
        [System.ComponentModel.Description("Operations")]
        Operations = 1823,
        [System.ComponentModel.Description("Investigation Packages")]
        InvestigationPackages = 1824,
        [System.ComponentModel.Description("HSP Departments")]
        HSPDepartments = 1825,
        [System.ComponentModel.Description("Insurances")]
        Insurances = 1827,
        [System.ComponentModel.Description("HSP Specializations")]
        HSPSpecializations = 1828,
        [System.ComponentModel.Description("HSP Designations")]
        HSPDesignations = 1830,
        [System.ComponentModel.Description("HSP Document Types")]
        HSPDocumentTypes = 1838,
        [System.ComponentModel.Description("HSP Rooms")]
        HSPRooms = 1840,
        [System.ComponentModel.Description("HSP Room Types")]
        HSPRoomTypes = 1841,
        [System.ComponentModel.Description("HSP Beds")]
        HSPBeds = 1843,
        [System.ComponentModel.Description("HSP Wards")]
        HSPWards = 1845,
        [System.ComponentModel.Description("Workers")]
        Workers = 1883,
        [System.ComponentModel.Description("Items")]
        Items = 1885,
        [System.ComponentModel.Description("Job Works")]
        JobWorks = 1887,
        [System.ComponentModel.Description("MemberInfo")]
        MemberInfo = 1890,
        [System.ComponentModel.Description("Chit Names")]
        ChitNames = 1891,
        [System.ComponentModel.Description("Finance Type")]
        FinanceType = 1892,
        [System.ComponentModel.Description("Budget")]
        Budget = 1902,
        [System.ComponentModel.Description("Tasks")]
        Tasks = 1926,
        [System.ComponentModel.Description("Score")]
        Score = 1928,
        [System.ComponentModel.Description("Incentives")]
        Incentives = 1930,
        /// <summary>
        /// Auto_ entries span 1940 to 1958 but are not declared in order: Auto_ServiceSchedule
        /// (1951) follows 1958, and Auto_FuelStatus 1953, Auto_ServiceIssueType 1956 and
        /// Auto_ServiceType 1957 appear much later. AutoWCClaims and Auto_ClaimsType both resolve
        /// to Auto_Claims (1955).
        /// </summary>
        [System.ComponentModel.Description("Vehicle Models")]
        Auto_VehicleModels = 1940,
        [System.ComponentModel.Description("Vehicle Types")]
        Auto_VehicleTypes = 1941,
        [System.ComponentModel.Description("Vehicles")]
        Auto_Vehicles = 1942,
        [System.ComponentModel.Description("Enquiry Levels")]
        Auto_EnquiryLevels = 1943,
        [System.ComponentModel.Description("Complaints")]
        Auto_Complaints = 1952,
        [System.ComponentModel.Description("Claims")]
        Auto_Claims = 1955,
        [System.ComponentModel.Description("Service Executives")]
        Auto_ServiceExecutives = 1958,
        /// <summary>
        /// Auto_ServiceSchedule is 1951 even though it is declared after 1958; explicit values make
        /// declaration position irrelevant to the number.
        /// </summary>
        [System.ComponentModel.Description("Service Schedule")]
        Auto_ServiceSchedule = 1951,
        /// <summary>
        /// Users (9901) and UserRoles (9902) sit well above the 19xx ranges, and SMSURI and
        /// LoyaltiCardType follow at 9970 and 9972.
        /// </summary>
        [System.ComponentModel.Description("Users")]
        Users = 9901,
        [System.ComponentModel.Description("User Roles")]
        UserRoles = 9902,
        [System.ComponentModel.Description("SMS URI")]
        SMSURI = 9970,
        [System.ComponentModel.Description("Loyalti Card Type")]
        LoyaltiCardType = 9972,
        /// <summary>
        /// The ECM entries use even numbers from 1000102 to 1000126, with 1000122 skipped. The new
        /// alias-block numbers start at 1000130, so none of them collides with an ECM value.
        /// </summary>
        [System.ComponentModel.Description("ECM Acadamic Years")]
        ECMAcadamicYears = 1000102,
        [System.ComponentModel.Description("ECM Courses")]
        ECMCourses = 1000104,
        [System.ComponentModel.Description("ECM Students")]
        ECMStudents = 1000106,
        [System.ComponentModel.Description("ECM Document Types")]
        ECMDocumentTypes = 1000108,
        [System.ComponentModel.Description("ECM Admission Types")]
        ECMAdmissionTypes = 1000110,
        [System.ComponentModel.Description("ECM Castes")]
        ECMCastes = 1000112,
        [System.ComponentModel.Description("ECM Countries")]
        ECMCountries = 1000114,
        [System.ComponentModel.Description("ECM Universities")]
        ECMUniversities = 1000116,
        [System.ComponentModel.Description("ECM Medium Of Instructions")]
        ECMMediumOfInstructions = 1000118,
        [System.ComponentModel.Description("ECM Joining Years")]
        ECMJoiningYears = 1000120,
        [System.ComponentModel.Description("ECM Fee Components")]
        ECMFeeComponents = 1000124,
        [System.ComponentModel.Description("ECM Fee Structures")]
        ECMFeeStructures = 1000126,
        /// <summary>
        /// After the ECM block the 19xx range resumes with RoundoffType (1960) and runs
        /// contiguously to ImportStatus (1973). RoundOff, RoundOffType, RoundoffTypes and
        /// ROUNDOFF_TYPE all resolve to 1960.
        /// </summary>
        [System.ComponentModel.Description("Roundoff Type")]
        RoundoffType = 1960,
        [System.ComponentModel.Description("Instrument Type")]
        InstrumentType = 1961,
        [System.ComponentModel.Description("Barcode Type")]
        BarcodeType = 1962,
        [System.ComponentModel.Description("Cheque Status")]
        ChequeStatus = 1963,
        [System.ComponentModel.Description("Production Sections")]
        ProductionSections = 1964,
        [System.ComponentModel.Description("Transport Mode")]
        TransportMode = 1965,
        [System.ComponentModel.Description("EWayBill Vehicle Type")]
        EWayBillVehicleType = 1966,
        /// <summary>
        /// The identifier is GSTRegType while its Description reads differently. The aliases
        /// GSTRegTypeGroupId and TaxpayerTypes resolve to the same 1967.
        /// </summary>
        [System.ComponentModel.Description("GST TaxPayer Type")]
        GSTRegType = 1967,
        /// <summary>
        /// RackType is 1142, right after Racks (1141), and no alias targets it.
        /// </summary>
        [System.ComponentModel.Description("RackType")]
        RackType = 1142,
        [System.ComponentModel.Description("Deposit Types")]
        Soc_DepositTypes = 6011,
        [System.ComponentModel.Description("Interest Method")]
        Soc_InterestMethod = 6012,
        [System.ComponentModel.Description("Salutations")]
        Soc_Salutations = 6015,
        /// <summary>
        /// FiancialYear (1148) fills the gap between StorageBins (1147) and ProductFits (1149). It
        /// is referenced by this exact spelling.
        /// </summary>
        [System.ComponentModel.Description("Financial Year")]
        FiancialYear = 1148,
        [System.ComponentModel.Description("MartialStatus")]
        MartialStatus = 1720,
        [System.ComponentModel.Description("Employee Type")]
        Payroll_EmployeeType = 1724,
        [System.ComponentModel.Description("Basis Type")]
        Payroll_BasisType = 1725,
        [System.ComponentModel.Description("Payroll Component Types")]
        PR_PayComponentTypes = 1735,
        [System.ComponentModel.Description("Monetary")]
        Payroll_Monetary = 1736,
        [System.ComponentModel.Description("Basis")]
        Payroll_Basis = 1737,
        [System.ComponentModel.Description("Components")]
        Payroll_Components = 1738,
        [System.ComponentModel.Description("Fuel Status")]
        Auto_FuelStatus = 1953,
        [System.ComponentModel.Description("Issue Type")]
        Auto_ServiceIssueType = 1956,
        [System.ComponentModel.Description("Service Type")]
        Auto_ServiceType = 1957,
        /// <summary>
        /// FI_DateFormat (1968) is the target of DateRange, ReportDateType and
        /// ReportTransDateRanges.
        /// </summary>
        [System.ComponentModel.Description("FI_DateFormat")]
        FI_DateFormat = 1968,
        [System.ComponentModel.Description("Payment Method")]
        PaymentMethod = 1969,
        [System.ComponentModel.Description("Country Code")]
        CountryCode = 1970,
        [System.ComponentModel.Description("Packaging Unit")]
        PackagingUnit = 1971,
        [System.ComponentModel.Description("Debit Note Reason")]
        DebitNoteReason = 1972,
        /// <summary>
        /// ImportStatus is the last explicit value before the two members that have no initializer,
        /// so it fixes their numbers.
        /// </summary>
        [System.ComponentModel.Description("Import Status")]
        ImportStatus = 1973,

        // Named by the setup and release-update parts.
        CYRAREL_ProductionMaster,
        /// <summary>
        /// CYRAREL_ProductionMaster and Documents have no initializer, so each takes the previous
        /// member's value plus one. ImportStatus is 1973, which gives CYRAREL_ProductionMaster 1974
        /// and Documents 1975. Inserting or renumbering a member just above them would shift both.
        /// Neither has a Description.
        /// </summary>
        Documents,
        // Named by callers in the other parts.
        AccMasters = SalesMan,
        /// <summary>
        /// Inside an enum declaration, another member named in an initializer is treated as its int
        /// value, so no cast is needed, and the reference works regardless of declaration order.
        /// Each alias is a full member sharing its target's number. Enum.Parse of Account or
        /// Accounts yields 110, but ToString on 110 returns one of the names sharing it, with no
        /// guarantee which. A switch with case labels for both Account and Accounts does not
        /// compile, because the two labels are the same value.
        /// </summary>
        Account = AccountsGroup,
        AccountFinalsanddirectparty = PartiesGroup,
        /// <summary>
        /// AccountGroups is its own number, 1000130, and is unrelated to AccountsGroup (110)
        /// despite the similar spelling.
        /// </summary>
        AccountGroups = 1000130,
        AccountingStock = PurchaseAccountsWithInventoryGroup,
        Accounts = AccountsGroup,
        AccountsAndBanks = 1000133,
        AccountsFilter = AccountsGroup,
        AccountTypes = 1000135,
        /// <summary>
        /// AccountType_CYRARELSalesMaps resolves to DiscStructures (1196), not to an account group.
        /// </summary>
        AccountType_CYRARELSalesMaps = DiscStructures,
        ACCOUNT_GROUP = AccountsGroup,
        Account_Inc_Exp_Ledgers = AccountsGroup,
        ACCOUNT_LEDGER = AccountsGroup,
        Account_Liabilities = Liabilities,
        AccProducts = Products,
        AccUPICash = BankAccounts,
        ACwundered = PartiesGroup,
        AllCBAccounts = CashBankAccountsGroup,
        Analysis = SalesAccounts,
        AO = SupplierAccounts,
        AppCode = 1000147,
        ApplicableMedList = 1000148,
        ARCards = BankAccounts,
        Asset = 1000150,
        AssociateOutlets = SalesMan,
        Attribute = 1000152,
        AutoTransReasons = Reasons,
        AutoWCClaims = Auto_Claims,
        Auto_ClaimsType = Auto_Claims,
        AV = PurchaseAccounts,
        BAccounts = AccountsGroup,
        Bank = BankAccounts,
        BankAccount = BankAccounts,
        /// <summary>
        /// BankOCCAccounts is the only name that reuses BankAccountsWithBankODAccounts (121).
        /// </summary>
        BankOCCAccounts = BankAccountsWithBankODAccounts,
        Bank_Account = BankAccounts,
        BarCodes = 1000162,
        BarCodeTypes = BarcodeType,
        BaseSize = ProductSizes,
        BillDetailsLedger = AccountsGroup,
        /// <summary>
        /// BillDisc is Expenses (1014), as are Expense, ExpenseAccount, ExpensseDefinitionLeadger,
        /// GeneralExpenses, LedgerGroup3, MstSalesDiscAccount, SalesOrderTypes and _Expenses.
        /// IndirectExpenses instead resolves to OtherExpenses (1015).
        /// </summary>
        BillDisc = Expenses,
        BIN = StorageBins,
        Bin = StorageBins,
        Branch = Branches,
        BranchInformation = Branches,
        Branchs = Branches,
        BranchTID = Branches,
        Branch_SundryCreditors = SupplierAccounts,
        Brand = ProductBrands,
        BrandMasterType = ProductBrands,
        BRSAC = BankAccounts,
        BRSStatus = ChequeStatus,
        Card = BankAccounts,
        Cash = CashAccounts,
        CashAccount = CashAccounts,
        CashAtHand = CashAccounts,
        CashBankAccount = CashBankAccountsGroup,
        CashInHand = CashAccounts,
        CashorBank = CashBankAccountsGroup,
        CashWithdrawalForm = CashAccounts,
        Cash_Account = CashAccounts,
        CASSHBANKACCOUNTS = CashBankAccountsGroup,
        Category = ProductCategories,
        CategoryMasterType = ProductCategories,
        CBAccounts = CashBankAccountsGroup,
        CC = PartiesGroup,
        CCTransactionTypeMaster = InstrumentType,
        ChargesAccount = AccountsGroup,
        ChartOfAccounts_Income = IncomesAccountsGroup,
        Color = ProductColors,
        Colour = ProductColors,
        ColourMaster = ProductColors,
        Colours = ProductColors,
        CommonMasters_Colour = ProductColors,
        Company_Branch = Branches,
        ComplaintType = Auto_Complaints,
        /// <summary>
        /// Component, ComponentBasis, ComponentBasisType and ComponentMonetaryType map to
        /// Payroll_Components (1738), Payroll_Basis (1737), Payroll_BasisType (1725) and
        /// Payroll_Monetary (1736) in turn.
        /// </summary>
        Component = Payroll_Components,
        ComponentBasis = Payroll_Basis,
        ComponentBasisType = Payroll_BasisType,
        ComponentMonetaryType = Payroll_Monetary,
        ComponentType = Payroll_PayComponentTypes,
        ContraAcc = AccountsGroup,
        COpAccounts = PartiesGroup,
        COPSalesPurchaseAccounts = PurchaseAccounts,
        CostCenter = CostCentres,
        /// <summary>
        /// Country resolves to CountryCode (1970) and is separate from ECMCountries (1000114).
        /// </summary>
        Country = CountryCode,
        CPairs = PurchaseAccounts,
        CPurchaseAccounts = PurchaseAccounts,
        CRDR = AccountsGroup,
        Creditors = SupplierAccounts,
        CS_Card = BankAccounts,
        Currency = Currencies,
        /// <summary>
        /// Customer and the customer- and debtor-named aliases that follow resolve to
        /// CustomerAccounts (1003). CustomersAndOthers, CustomerSupplier and CustomerTypes instead
        /// resolve to PartiesGroup (104).
        /// </summary>
        Customer = CustomerAccounts,
        CustomerLedgers = CustomerAccounts,
        CUSTOMERS = CustomerAccounts,
        Customers = CustomerAccounts,
        CustomersAndOthers = PartiesGroup,
        CustomerSupplier = PartiesGroup,
        CustomerTypes = PartiesGroup,
        CYRARELCashAcs = CashAccounts,
        /// <summary>
        /// DateRange is FI_DateFormat (1968), not DateRangeWithFY (124).
        /// </summary>
        DateRange = FI_DateFormat,
        DealerMaster = CustomerAccounts,
        Debtor = CustomerAccounts,
        Debtors = CustomerAccounts,
        DebtorsAccount = CustomerAccounts,
        DefaultLedgerAccount = PurchaseAccounts,
        DeliveryIncharge = Executives,
        DepositAccount = ControlAccounts,
        /// <summary>
        /// DepositNomineeDetails, Mr_Mrs_Miss and MSTType_Person_Salutation all resolve to
        /// Soc_Salutations (6015).
        /// </summary>
        DepositNomineeDetails = Soc_Salutations,
        DESIGN = 1000235,
        DF_STMonths = Months,
        DiscStructure = DiscStructures,
        DivAndContraAccount = 1000238,
        DMBin = StorageBins,
        DutiesAndTaxes = TaxAccountsGroup,
        /// <summary>
        /// Employee resolves to Payroll_Employees (1734), while Employees on the next line resolves
        /// to Executives (1106).
        /// </summary>
        Employee = Payroll_Employees,
        Employees = Executives,
        ExchangeAC = AccountsGroup,
        EXECUTIVE = Executives,
        Executive = Executives,
        ExecutiveName = Executives,
        Expense = Expenses,
        ExpenseAccount = Expenses,
        ExpensseDefinitionLeadger = Expenses,
        Fashions = ProductFashions,
        FBrand = ProductBrands,
        FCategory = ProductCategories,
        FColour = ProductColors,
        FDebitNoteReason = DebitNoteReason,
        FDiscStructure = DiscStructures,
        FinanceAccounts = 1000256,
        Financial = PartiesGroup,
        FinishedGoods = Products,
        FinPU = PartiesGroup,
        FITFashionMaster = ProductFashions,
        FITFit = ProductFits,
        FITPatternMaster = ProductPatterns,
        Fits = ProductFits,
        FITSubTypeMaster = ProductSubTypes,
        FI_Account = AccountsGroup,
        FollowUpMode = FollowupMode,
        FollowUpResult = FollowupResult,
        FollowUpType = FollowupType,
        FProductAlias = Products,
        FSalesReturnReason = Reasons,
        FSizeTag = ProductSizes,
        FSubCategory = ProductSubCategories,
        FType = ProductTypes,
        FYEAccount = AccountsGroup,
        GeneralExpenses = Expenses,
        GnrlALL_SALES = SalesAccounts,
        gpAccountsDebtors = CustomerAccounts,
        gpAccountsLedger = AccountsGroup,
        /// <summary>
        /// GroupId1003 and GroupId1007 carry their current values in their names, 1003 and 1007. If
        /// CustomerAccounts or SalesAccounts were renumbered, these names would no longer match
        /// their values.
        /// </summary>
        GroupId1003 = CustomerAccounts,
        GroupId1007 = SalesAccounts,
        GroupSalesAccounts = SalesAccounts,
        GroupSundryDebtors = CustomerAccounts,
        GSTRegTypeGroupId = GSTRegType,
        HBrand = ProductBrands,
        HCategory = ProductCategories,
        HColour = ProductColors,
        HOLocations = Locations,
        HSize = ProductSizes,
        HSubCategory = ProductSubCategories,
        HType = ProductTypes,
        /// <summary>
        /// Income resolves to IncomesAccountsGroup (114), while INCOMES resolves to Incomes (1012).
        /// The two names differ in more than letter case, so they give different numbers.
        /// </summary>
        Income = IncomesAccountsGroup,
        INCOMES = Incomes,
        IndirectExpenses = OtherExpenses,
        IndirectIncome = OtherIncomes,
        InterestMethod = Soc_InterestMethod,
        InventoryLedgers = PurchaseAccountsWithInventoryGroup,
        /// <summary>
        /// ITEM is its own number, 1000297, distinct from Items (1885) and from the ITEM_ aliases,
        /// which resolve to the product entries.
        /// </summary>
        ITEM = 1000297,
        ItemManagement = Products,
        ITEM_ALIAS = Products,
        ITEM_BRAND = ProductBrands,
        ITEM_CATEGORY = ProductCategories,
        ITEM_SUB_CATEGORY = ProductSubCategories,
        ITEM_SUB_TYPE = ProductSubTypes,
        ITEM_TYPE = ProductTypes,
        JournalAccount = AccountsGroup,
        Ledger = AccountsGroup,
        LedgerForming = AccountsGroup,
        LedgerGroup = BankAccounts,
        LedgerGroup3 = Expenses,
        LedgerItems = PartiesGroup,
        Ledgers = AccountsGroup,
        LedgerType = AccountsGroup,
        Ledger_SalesAndIncome = IncomesAccountsGroup,
        Location = Locations,
        MAIN_PARTIES = PartiesGroup,
        Main_Product = Products,
        /// <summary>
        /// MEMBER_MASTER takes its number from MstTypeId.SocietiesMembersCreation, a member of
        /// another enum type. The explicit int cast is required because a constant of a different
        /// enum type does not convert implicitly to this enum's underlying type.
        /// </summary>
        MEMBER_MASTER = (int)MstTypeId.SocietiesMembersCreation,
        Merchandise = IncomesAccountsGroup,
        ModeOfTransport = TransportMode,
        MonthsList = Months,
        Mr_Mrs_Miss = Soc_Salutations,
        MstAccCategListPurchase = PurchaseAccounts,
        MstAccCategListSundryCreditors = SupplierAccounts,
        MstBankAccount = BankAccounts,
        MstBaseUnit = Units,
        MstBranch = Branches,
        MstCashAccount = CashAccounts,
        MstCustomer = CustomerAccounts,
        MstDiscountStructure = DiscStructures,
        MstEFRISPaymentMethod = PaymentMethod,
        MstExecutive = Executives,
        MstLoyalityAccount = AccountsGroup,
        MstPriceList = PriceLists,
        MstProduct = Products,
        MstPurchaseParty = SupplierAccounts,
        /// <summary>
        /// MstSalesAccount has its own number, 1000337. The similar names SalesAccount,
        /// SALESACCOUNT and Sales_Accounts all resolve to SalesAccounts (1007).
        /// </summary>
        MstSalesAccount = 1000337,
        MstSalesDiscAccount = Expenses,
        MstSalesPriceType = PriceLists,
        MstSalesTaxOnInputAccount = TaxAccountsGroup,
        MstSalesVoucherType = VoucherTypes,
        MstSize = ProductSizes,
        MstSundry_Purchases = SupplierAccounts,
        NaveBins = StorageBins,
        NominalDirectincomes = Incomes,
        NominalReceipts = PurchaseAccounts,
        /// <summary>
        /// OpeningStock resolves to StockAccounts (1025).
        /// </summary>
        OpeningStock = StockAccounts,
        OtherCreditors = AccountsGroup,
        OtherMainGroup = AccountsGroup,
        OtherReasons = Reasons,
        OutputGST = SalesAccounts,
        PARTY = PartiesGroup,
        Party = PartiesGroup,
        PartyForDmsLedger = PartiesGroup,
        /// <summary>
        /// PartyType (1000355) is its own value, whereas PARTY, Party and PartyGroup resolve to
        /// PartiesGroup (104).
        /// </summary>
        PartyType = 1000355,
        Patterns = ProductPatterns,
        PayHeaders = 1000357,
        PaymentCard = 1000358,
        PaymentDetail = AccountsGroup,
        PaymentHeader = PartiesGroup,
        PaymentMethodBranch = PaymentMethod,
        PayStructures = Payroll_PayStructures,
        Person = 1000363,
        PriceCode = 1000364,
        PriceList = PriceLists,
        /// <summary>
        /// PriceTypes resolves to BarcodePriceTypes (1159), while PriceList, MstPriceList and
        /// MstSalesPriceType resolve to PriceLists (1104).
        /// </summary>
        PriceTypes = BarcodePriceTypes,
        ProdServices = Products,
        Product = Products,
        ProductAlias = Products,
        ProductAliasTypeGroup = Products,
        /// <summary>
        /// PRODUCTBARCODE and PRODUCTBARCODEQTY take consecutive new numbers, 1000371 and 1000372.
        /// They are unrelated to BarCodes (1000162), Barcode (1000510) and BarCodeTypes, which
        /// resolves to BarcodeType (1962).
        /// </summary>
        PRODUCTBARCODE = 1000371,
        PRODUCTBARCODEQTY = 1000372,
        ProductBrand = ProductBrands,
        ProductCategory = ProductCategories,
        ProductColour = ProductColors,
        ProductFashion = ProductFashions,
        ProductFit = ProductFits,
        ProductionSection = ProductionSections,
        ProductMasterType = Products,
        ProductPattern = ProductPatterns,
        ProductProduct = Products,
        PRODUCTS = Products,
        ProductSize = ProductSizes,
        ProductSubCategory = ProductSubCategories,
        ProductSubType = ProductSubTypes,
        ProductType = ProductTypes,
        ProductTypeTypeId = ProductTypes,
        Purchase = PurchaseAccounts,
        PurchaseAcc = PurchaseAccounts,
        PurchaseAccount = PurchaseAccounts,
        PURCHASEACCOUNTS = PurchaseAccounts,
        PurchaseGroups = PurchaseAccounts,
        Purchases = PurchaseAccounts,
        PURCHASE_ACCOUNTS = PurchaseAccounts,
        Purchase_Accounts = PurchaseAccounts,
        RACK = Racks,
        Rack = Racks,
        ReasonType = Reasons,
        ReceipeMedList = 1000399,
        ReceiptAndPaymentAccount = AccountsGroup,
        RegisteredUserAc = PartiesGroup,
        ReportDateType = FI_DateFormat,
        ReportTransDateRanges = FI_DateFormat,
        RoundOff = RoundoffType,
        Roundoffdaccount = AccountsGroup,
        RoundOffType = RoundoffType,
        RoundoffTypes = RoundoffType,
        ROUNDOFF_TYPE = RoundoffType,
        SALES = SalesAccounts,
        Sales = SalesAccounts,
        SALESACCOUNT = SalesAccounts,
        SalesAccount = SalesAccounts,
        SALESACCOUNTS = SalesAccounts,
        SalesAccountTypeGroup = SalesAccounts,
        SalesandIncome = IncomesAccountsGroup,
        SalesAndPurchaseAccounts = PurchaseAccounts,
        SalesLedgers = SalesAccounts,
        Salesman = SalesMan,
        SalesmanWise_Accounts = BankAccounts,
        /// <summary>
        /// SalesOrderTypes resolves to Expenses (1014), not to a sales entry.
        /// </summary>
        SalesOrderTypes = Expenses,
        SalesTypes = SalesAccounts,
        Sales_Accounts = SalesAccounts,
        Sales_GBDealers = CustomerAccounts,
        SchemeTypes = 1000424,
        SDBSales = SalesAccounts,
        SectionRack = Racks,
        Service = 1000427,
        ServiceTypes = Auto_ServiceType,
        Size = ProductSizes,
        SizeMaster = ProductSizes,
        SizeRange = ProductSizes,
        Sizes = ProductSizes,
        /// <summary>
        /// SocietyDepositAccounts resolves to Products (1119).
        /// </summary>
        SocietyDepositAccounts = Products,
        Soc_GroupMaster = ControlAccounts,
        STATE = State,
        StateMaster = State,
        State_StateId = State,
        StockAllStocks = Products,
        StockFDiscStructure = DiscStructures,
        StockFSizes = ProductSizes,
        StockGroups = PurchaseAccountsWithInventoryGroup,
        StockInHand = PurchaseAccountsWithInventoryGroup,
        StorageBin = StorageBins,
        SubCategory = ProductSubCategories,
        SubCategoryMaster = ProductSubCategories,
        SundryCreditor = SupplierAccounts,
        SundryCreditors = SupplierAccounts,
        SundryCreditorsDebtors = PartiesGroup,
        SundryDebitors = CustomerAccounts,
        SUNDRYDEBTORS = CustomerAccounts,
        SundryDebtors = CustomerAccounts,
        Sundry_Creditors = SupplierAccounts,
        Sundry_Debtors = CustomerAccounts,
        Supplier = SupplierAccounts,
        SupplierAccount = SupplierAccounts,
        SupplierGroup = SupplierAccounts,
        SupplierOrCustomer = PartiesGroup,
        SuppliersDebitors = PartiesGroup,
        SuppliersDebtors = PartiesGroup,
        TaxableMaster = TaxAccountsGroup,
        TaxClass = TaxClasses,
        TaxClassification = TaxClasses,
        TAX_CLASSIFICATION = TaxClasses,
        ToBranch = Branches,
        Tool = 1000465,
        TradingCustomers = CustomerAccounts,
        TransModeGroupId = TransportMode,
        Transporter = Transporters,
        TypeMaster = ProductTypes,
        Types = ProductTypes,
        Unit = Units,
        UnitEstablishmentMaster = Branches,
        UnitTypes = Units,
        UPI = BankAccounts,
        VehiclePurchaseAccounts = PurchaseAccounts,
        VehicleServiceStandardAccounts = AccountsGroup,
        VehicleSuppliers = SupplierAccounts,
        /// <summary>
        /// VehicleType and VehTypeGroupId resolve to EWayBillVehicleType (1966), not to
        /// Auto_VehicleTypes (1941).
        /// </summary>
        VehicleType = EWayBillVehicleType,
        VehTypeGroupId = EWayBillVehicleType,
        Vendor = SupplierAccounts,
        Voucher = VoucherTypes,
        VOUCHER_TYPE = VoucherTypes,
        ZIPCODE = 1000483,
        /// <summary>
        /// A C# identifier cannot start with a digit, so these names carry a leading underscore.
        /// Their digits match their current values: 1120 for Units, 1693 for ProductClass and 1971
        /// for PackagingUnit.
        /// </summary>
        _1120BaseUnit = Units,
        _1693ProductClass = ProductClass,
        _1971PackagingUnit = PackagingUnit,
        /// <summary>
        /// _30_Masters is a new number, 1000487, and has no base member.
        /// </summary>
        _30_Masters = 1000487,
        _A01_Account = AccountsGroup,
        _A02_CurrentLiability = TaxAccountsGroup,
        _Account = AccountsGroup,
        _BasicPurchaseAccounts = PurchaseAccounts,
        _Creditors = SupplierAccounts,
        _Expenses = Expenses,
        /// <summary>
        /// TaxpayerTypes, like GSTRegTypeGroupId, resolves to GSTRegType (1967).
        /// </summary>
        TaxpayerTypes = GSTRegType,
        BranchLocation = Branches,
        CashBank = CashBankAccountsGroup,
        MSTType__State = State,
        MSTType_Person_Salutation = Soc_Salutations,
        MSTType_Gender = Genders,
        PaidAccounts = AccountsGroup,
        /// <summary>
        /// ServiceList, MemberType and BinProperties take consecutive new numbers, 1000501 to
        /// 1000503.
        /// </summary>
        ServiceList = 1000501,
        MemberType = 1000502,
        BinProperties = 1000503,
        PartyGroup = PartiesGroup,
        IncomesGroup = IncomesAccountsGroup,
        dcBranch = Branches,
        VoucherType = VoucherTypes,
        ExecutiveRole = Executives,
        PurchaseGroup = PurchaseAccounts,
        /// <summary>
        /// Barcode (1000510) and BarCodes (1000162) are separate new numbers. Pdt_Exten (1000511)
        /// is the highest literal in the enum.
        /// </summary>
        Barcode = 1000510,
        Pdt_Exten = 1000511,
        SDBShipped_to = CustomerAccounts,
        DebtorsGroup = CustomerAccounts,
        /// <summary>
        /// Sundry_Creditors and SUNDRY_CREDITORS are distinct identifiers that share the value
        /// 1004. Enum.Parse with ignoreCase set yields 1004 for either spelling.
        /// </summary>
        SUNDRY_CREDITORS = SupplierAccounts
    }
}
