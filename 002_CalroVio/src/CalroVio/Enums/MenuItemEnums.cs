namespace CalroVio.Enums
{
    // Menu item groups named as Enums.X by the menu helpers of the other parts, with the members
    // they use. The menu table's ids for these items are not in the sources: the members take
    // their position as value, so callers that cast them to int (switch on a menu item id) match
    // only once the values are set to the menu table's ids.
    public enum AccMenuItemId
    {
        GRN
    }

    public enum AccMenuItemRptId
    {
        ProductStockLogReport
    }

    public enum AccOtherMenuItemId
    {
        OtherViews
    }

    public enum AccountBaseMaster
    {
        AccDetails,
        AttendanceDetails,
        AttendanceShift,
        BranchWiseDashboard,
        ESICDetails,
        ESICMaster,
        IBT,
        ManpowerDistribution,
        NearExpMaster,
        NRAttendance,
        Payroll,
        PayrollStructure,
        PFDetails,
        PFMaster,
        ProcessingDays,
        ProductionSheet,
        ProductMaster,
        ProductStock,
        ProductWiseDashboard,
        SalesAgent,
        StockReport,
        TaskManagement,
        TPLTradingMaster,
        TradersSMMaster
    }

    public enum AccountMstMenuItemId
    {
        DistributorwiseVillage,
        FinanceMstModifyAccGroups,
        FinanceMstModifyLedgerModel,
        HandheldSaleTM,
        HandheldST,
        IPBill,
        IPBilling,
        IPRate,
        ItemMovement,
        ItemSchemeMapping,
        LedgerAccounts,
        Ledgers,
        MarketingActivity,
        MRD,
        OPInvoice,
        ProductCompositions,
        ProductHHMst,
        ProductIngredients,
        Quantity,
        Sales,
        TaxDetails,
        VisitEntry
    }

    public enum AccountTransactions
    {
        CreditNote,
        DebitNote,
        HandheldPrint,
        HandheldPurchase,
        HandheldSale,
        HandheldSaleReturn,
        HandheldStockIssue,
        HandheldStockTransfer,
        InternalOrderIssue,
        IssueWithOutPrescription,
        IssueWithPrescription,
        MaterialRequest,
        MRN,
        PharmacyAccident,
        PharmacyIPInvoice,
        PharmacyIPRaise,
        PharmacyOPInvoice,
        PharmacyOPRaise,
        PharmacyOTInvoice,
        PharmacyPB,
        PhysicalStockUpdation,
        PrePurchasePrescriptionSale,
        PrePurchaseSaleReturn,
        PrescriptionSale,
        ProjectEntry,
        PurchaseInvoice,
        SalesInvoice,
        SalesInvoiceFT,
        SalesInvoiceMD,
        SalesOrder,
        SalesOrderClosing,
        SalesReturn,
        StockConversion,
        StockIssue,
        StockOpDesigner,
        StockTransfer
    }

    public enum AddOnMenuItemId
    {
        GSTR1,
        GSTR1A,
        GSTR1A_RegIn,
        GSTR1_RegIn,
        ToolsReport
    }

    public enum AutomotiveSubMenuItemId
    {
        CallCenterGST
    }

    public enum CYRARELMenuItemId
    {
        DropDown,
        Production
    }

    public enum CYRARELTransMenuItemId
    {
        ProductionDaily,
        ProductionDailyWeb
    }

    public enum CYRARELViewsMenuItemId
    {
        DashBoardUpdate
    }

    public enum ERPMenuItemId
    {
        FI_PAYROLL,
        FranchiseApp
    }

    public enum ERPViewsMenuItemId
    {
        PayrollRetentionPolicyUpdation,
        TaskShow
    }

    public enum FAandEMenuItemId
    {
        HHTables
    }

    public enum FinanceMenuItemId
    {
        FinanceDashboard,
        FinanceMst,
        FinanceMstGST,
        FinanceMstMWZW,
        FinancePayments,
        FinancePayroll,
        FinanceSeasonMst,
        FinanceSub,
        FinanceSubGST,
        FinanceTran,
        FinanceTrans2,
        FinanceTrans2_Sub
    }

    public enum FMCGMenuItemId
    {
        DeliveryNotes,
        FarmTool,
        ToolsReport
    }

    public enum FMCGViewsMenuItemId
    {
        DataSync
    }

    public enum MenuItemReportId
    {
        ZRAPurchase,
        ZRASales,
        ZRAStockSummary
    }

    public enum MenuItemTypeId
    {
        Masters,
        Reports,
        Transactions
    }

    public enum ModuleMenuItemId
    {
        UserDashBoard
    }

    public enum MWZWMenuItemId
    {
        AttendanceHoursMst,
        DailyProcessing,
        DailySalary,
        MonthlyProcessing,
        MonthlySalary,
        PayrollHoursMst,
        StaffMst,
        StaffPayRate
    }

    public enum MWZWSubMenuItemId
    {
        ComplianceReports,
        ComplianceSettings,
        DailyProcess,
        DailyProcessing,
        DailySalary,
        MonthlyProcess,
        MonthlyProcessing,
        MonthlySalary,
        PaySlip,
        ProcessReports
    }

    public enum MWZWToolMenuItemId
    {
        EmployeeBulkUpdate
    }

    public enum PharmacyMenuItem
    {
        PrescriptionSale
    }

    public enum SalesMenuItem
    {
        DeliveryPersonnel,
        Invoicing,
        KitchenOrder,
        Orders,
        Production,
        ReceiptNumberIndent
    }

    public enum SalesMstMenuItem
    {
        Mst_ProductMaster
    }

    public enum ToolsMenuItemId
    {
        FixedAssetDepreciation
    }

    public enum UserMenuItemData
    {
        POS_SI,
        POS_SR,
        SI,
        SR
    }

    public enum SocietiesERPMenuEnums
    {
        ShareMemberUpload,
        SocietiesConfiguration,
        LoanOpenings,
        ShareMemberCreation,
        LoanApplication,
        CashPayments,
        BankPayments,
        CashReceipts,
        BankReceipts,
        LoanBearingReceipts,
        Deposits,
        DepositInterestCalculations,
        DepositAccountClosing,
        Transfers,
        LoanInterestCalculations,
        AuthorizationReport,
        AuthorizeAndUnAuthorizeAndDeleteVoucherReport,
        DuesListReport,
        AdditionalShares,
        ShareTransfers,
        ShareDividendTransfers,
        ShareWithdrawals,
        Notices,
        SanctionSchedule,
        DepositOpeningsUpload,
        OrnamentDetailsUpload,
        DepositDetailsUpload,
        AccountLedgers,
        LoanChargesTabUpload
    }
}
