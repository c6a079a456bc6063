namespace CalroVio.Enums
{
    // Menu item groups named as Enums.X by the menu helpers of the other parts, with the members
    // they use; callers cast them to int and compare them with menu item ids. A member with a
    // positive value holds the id of the dbo.Menu row it names (WelneTor's MenuScript; the comment
    // gives the row). A negative value means the id is not in the sources: it is a placeholder,
    // unique across these enums and MenuItemId, that matches no menu item (-10001 downwards).
    public enum AccMenuItemId
    {
        GRN = -10001
    }

    public enum AccMenuItemRptId
    {
        ProductStockLogReport = -10002
    }

    public enum AccOtherMenuItemId
    {
        OtherViews = -10003
    }

    public enum AccountBaseMaster
    {
        AccDetails = -10004,
        AttendanceDetails = -10005,
        AttendanceShift = -10006,
        BranchWiseDashboard = -10007,
        ESICDetails = -10008,
        ESICMaster = -10009,
        IBT = -10010,
        ManpowerDistribution = -10011,
        NearExpMaster = -10012,
        NRAttendance = -10013,
        Payroll = -10014,
        PayrollStructure = -10015,
        PFDetails = -10016,
        PFMaster = -10017,
        ProcessingDays = -10018,
        ProductionSheet = -10019,
        ProductMaster = -10020,
        ProductStock = -10021,
        ProductWiseDashboard = -10022,
        SalesAgent = -10023,
        StockReport = -10024,
        TaskManagement = -10025,
        TPLTradingMaster = -10026,
        TradersSMMaster = -10027
    }

    public enum AccountMstMenuItemId
    {
        DistributorwiseVillage = -10028,
        FinanceMstModifyAccGroups = -10029,
        FinanceMstModifyLedgerModel = -10030,
        HandheldSaleTM = -10031,
        HandheldST = -10032,
        IPBill = -10033,
        IPBilling = -10034,
        IPRate = -10035,
        ItemMovement = -10036,
        ItemSchemeMapping = -10037,
        LedgerAccounts = -10038,
        Ledgers = -10039,
        MarketingActivity = -10040,
        MRD = -10041,
        OPInvoice = -10042,
        ProductCompositions = -10043,
        ProductHHMst = -10044,
        ProductIngredients = -10045,
        Quantity = -10046,
        Sales = -10047,
        TaxDetails = -10048,
        VisitEntry = -10049
    }

    public enum AccountTransactions
    {
        CreditNote = -10050,
        DebitNote = -10051,
        HandheldPrint = -10052,
        HandheldPurchase = -10053,
        HandheldSale = -10054,
        HandheldSaleReturn = -10055,
        HandheldStockIssue = -10056,
        HandheldStockTransfer = -10057,
        InternalOrderIssue = -10058,
        IssueWithOutPrescription = -10059,
        IssueWithPrescription = -10060,
        MaterialRequest = -10061,
        MRN = 8088, // FI Accounting 'Material Receipts'
        PharmacyAccident = -10062,
        PharmacyIPInvoice = -10063,
        PharmacyIPRaise = -10064,
        PharmacyOPInvoice = -10065,
        PharmacyOPRaise = -10066,
        PharmacyOTInvoice = -10067,
        PharmacyPB = -10068,
        PhysicalStockUpdation = -10069,
        PrePurchasePrescriptionSale = -10070,
        PrePurchaseSaleReturn = -10071,
        PrescriptionSale = -10072,
        ProjectEntry = -10073,
        PurchaseInvoice = 8090, // FI Accounting 'Purchase Vouchers'
        SalesInvoice = 8130, // FI Accounting 'Sales Invoices'
        SalesInvoiceFT = -10074,
        SalesInvoiceMD = -10075,
        SalesOrder = 8126, // FI Accounting 'Sales Orders'
        SalesOrderClosing = -10076,
        SalesReturn = 8136, // FI Accounting 'Sales Returns'
        StockConversion = 8048, // FI Accounting 'Stock Conversion'
        StockIssue = -10077,
        StockOpDesigner = -10078,
        StockTransfer = 8046 // FI Accounting 'Stock Transfers'
    }

    public enum AddOnMenuItemId
    {
        GSTR1 = -10079,
        GSTR1A = -10080,
        GSTR1A_RegIn = -10081,
        GSTR1_RegIn = -10082,
        ToolsReport = -10083
    }

    public enum AutomotiveSubMenuItemId
    {
        CallCenterGST = -10084
    }

    public enum CYRARELMenuItemId
    {
        DropDown = -10085,
        Production = -10086
    }

    public enum CYRARELTransMenuItemId
    {
        ProductionDaily = -10087,
        ProductionDailyWeb = -10088
    }

    public enum CYRARELViewsMenuItemId
    {
        DashBoardUpdate = -10089
    }

    public enum ERPMenuItemId
    {
        FI_PAYROLL = -10090,
        FranchiseApp = -10091
    }

    public enum ERPViewsMenuItemId
    {
        PayrollRetentionPolicyUpdation = -10092,
        TaskShow = -10093
    }

    public enum FAandEMenuItemId
    {
        HHTables = -10094
    }

    public enum FinanceMenuItemId
    {
        FinanceDashboard = -10095,
        FinanceMst = -10096,
        FinanceMstGST = -10097,
        FinanceMstMWZW = -10098,
        FinancePayments = -10099,
        FinancePayroll = -10100,
        FinanceSeasonMst = -10101,
        FinanceSub = -10102,
        FinanceSubGST = -10103,
        FinanceTran = -10104,
        FinanceTrans2 = -10105,
        FinanceTrans2_Sub = -10106
    }

    public enum FMCGMenuItemId
    {
        DeliveryNotes = -10107,
        FarmTool = -10108,
        ToolsReport = -10109
    }

    public enum FMCGViewsMenuItemId
    {
        DataSync = -10110
    }

    public enum MenuItemReportId
    {
        ZRAPurchase = -10111,
        ZRASales = -10112,
        ZRAStockSummary = -10113
    }

    public enum MenuItemTypeId
    {
        Masters = 1, // dbo.Menu root 'Masters'
        Reports = 3, // dbo.Menu root 'Reports'
        Transactions = 2 // dbo.Menu root 'Transactions'
    }

    public enum ModuleMenuItemId
    {
        UserDashBoard = -10114
    }

    public enum MWZWMenuItemId
    {
        AttendanceHoursMst = -10115,
        DailyProcessing = -10116,
        DailySalary = -10117,
        MonthlyProcessing = -10118,
        MonthlySalary = -10119,
        PayrollHoursMst = -10120,
        StaffMst = -10121,
        StaffPayRate = -10122
    }

    public enum MWZWSubMenuItemId
    {
        ComplianceReports = -10123,
        ComplianceSettings = -10124,
        DailyProcess = -10125,
        DailyProcessing = -10126,
        DailySalary = -10127,
        MonthlyProcess = -10128,
        MonthlyProcessing = -10129,
        MonthlySalary = -10130,
        PaySlip = -10131,
        ProcessReports = -10132
    }

    public enum MWZWToolMenuItemId
    {
        EmployeeBulkUpdate = -10133
    }

    public enum PharmacyMenuItem
    {
        PrescriptionSale = -10134
    }

    public enum SalesMenuItem
    {
        DeliveryPersonnel = -10135,
        Invoicing = -10136,
        KitchenOrder = -10137,
        Orders = -10138,
        Production = -10139,
        ReceiptNumberIndent = -10140
    }

    public enum SalesMstMenuItem
    {
        Mst_ProductMaster = -10141
    }

    public enum ToolsMenuItemId
    {
        FixedAssetDepreciation = -10142
    }

    public enum UserMenuItemData
    {
        POS_SI = -10143,
        POS_SR = -10144,
        SI = -10145,
        SR = -10146
    }

    public enum SocietiesERPMenuEnums
    {
        ShareMemberUpload = 6014, // 'Member Openings' (Soc_MemberOpeningsUC)
        SocietiesConfiguration = 6012, // 'Societies Configuration'
        LoanOpenings = 6016, // 'Loan Openings'
        ShareMemberCreation = 6001, // 'Members Creation'
        LoanApplication = 6101, // 'Loans' (Soc_LoansUC)
        CashPayments = 6104, // 'Cash Payments'
        BankPayments = 6103, // 'Bank Payments'
        CashReceipts = 6110, // 'Cash Receipts'
        BankReceipts = 6109, // 'Bank Receipts'
        LoanBearingReceipts = 6107, // 'Loan Receipts' (Soc_LoanReceiptsUC)
        Deposits = 6120, // 'Deposits'
        DepositInterestCalculations = 6122, // 'Deposits Interest Calculations'
        DepositAccountClosing = 6124, // 'Deposits Account Closing'
        Transfers = 6111, // 'Transfers'
        LoanInterestCalculations = 6106, // 'Loan Interest Calculations'
        AuthorizationReport = 6140, // 'Pending Authorizations'
        AuthorizeAndUnAuthorizeAndDeleteVoucherReport = 6142, // 'Delete Authorize And UnAuthorize Vouchers'
        DuesListReport = 6143, // 'Dues List Report'
        AdditionalShares = 6113, // 'Additional Shares'
        ShareTransfers = 6115, // 'Share Transfers'
        ShareDividendTransfers = 6126, // 'Share Dividend' (Soc_ShareDividendUC)
        ShareWithdrawals = 6117, // 'Share Withdrawals'
        Notices = 6119, // 'Notices'
        SanctionSchedule = 6118, // 'Loan Top Up' (Soc_LoanTopUpUC)
        DepositOpeningsUpload = 6022, // 'Deposit Openings'
        OrnamentDetailsUpload = 6024, // 'Ornament Details Import'
        DepositDetailsUpload = 6026, // 'Deposit Details Import'
        AccountLedgers = 6028, // 'Accounts Ledger Import'
        LoanChargesTabUpload = 6023 // 'Charges Details Import' (Soc_LoanChargesTabImportUC)
    }
}
