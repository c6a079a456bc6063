/*
 * Maps report sets to XML resource locations held in DescriptionAttribute text. The paths use the
 * WPF pack form '/Assembly;component/folder/file.xml', which names a resource compiled into an
 * assembly. The first 33 members (values 0 to 32) carry a path; the 62 members after them (33 to
 * 94) carry none, so a Description lookup on those finds no attribute. Values are implicit, and
 * the #region blocks only fold the source, so inserting a member anywhere shifts every later
 * value.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// There are 95 members in total, 0 through 94, and no two share a value.
    /// </summary>
    public enum ReportFilePath
    {
        #region Product Managent
        /// <summary>
        /// The five members in this region take 0 to 4 and point into the CYRARELSetup and
        /// ProductionSetup folders.
        /// </summary>
        [Description("/WelneTor;component/CYRARELSetup/Reports/CYRARELInventoryReports.xml")]
        CYRARELInventoryReports,
        [Description("/WelneTor;component/CYRARELSetup/Reports/CYRARELPurchaseReports.xml")]
        CYRARELPurchaseReports,
        [Description("/WelneTor;component/CYRARELSetup/Reports/CYRARELSalesReports.xml")]
        CYRARELSalesReports,
        [Description("/WelneTor;component/ProductionSetup/Reports/ProductionReports.xml")]
        ProductionReports,
        [Description("/WelneTor;component/ProductionSetup/Reports/ProductionPivotReports.xml")]
        ProductionPivotReports,
        #endregion

        #region Accounting Managent
        /// <summary>
        /// This region takes values 5 to 13 and spans the AccSetup and FinanceSetup folders.
        /// </summary>
        [Description("/WelneTor;component/AccSetup/Reports/Acc_InvertoryReports.xml")]
        Acc_InvertoryReports,
        [Description("/WelneTor;component/AccSetup/Reports/Acc_PurchaseReports.xml")]
        Acc_PurchaseReports,
        [Description("/WelneTor;component/AccSetup/Reports/Acc_SalesReports.xml")]
        Acc_SalesReports,
        [Description("/WelneTor;component/AccSetup/Reports/AllMastersReports.xml")]
        AllMastersReports,
        [Description("/WelneTor;component/FinanceSetup/Reports/FinanceBalancesReports.xml")]
        FinanceBalancesReports,
        [Description("/WelneTor;component/FinanceSetup/Reports/FinanceBooksReports.xml")]
        FinanceBooksReports,
        [Description("/WelneTor;component/FinanceSetup/Reports/FinanceLedgerReports.xml")]
        FinanceLedgerReports,
        [Description("/WelneTor;component/FinanceSetup/Reports/FinanceListingReports.xml")]
        FinanceListingReports,
        [Description("/WelneTor;component/FinanceSetup/Reports/FinanceTaxReports.xml")]
        FinanceTaxReports,
        #endregion

        #region Sales Societies ERP
        /// <summary>
        /// The Societies ERP reports take 14 and 15.
        /// </summary>
        [Description("/WelneTor;component/Soc_ERP_Setup/Reports/Soc_ListingReports.xml")]
        Soc_ListingReports,
        [Description("/WelneTor;component/Soc_ERP_Setup/Reports/Soc_PivotReports.xml")]
        Soc_PivotReports,
        #endregion

        #region Payroll Managent
        /// <summary>
        /// The payroll reports take 16 and 17. Payroll_PivotReports is a separate member from the
        /// path-less Payroll_PivotReport near the end, which is 88.
        /// </summary>
        [Description("/WelneTor;component/PayrollSetup/Reports/Payroll_ListingReports.xml")]
        Payroll_ListingReports,
        [Description("/WelneTor;component/PayrollSetup/Reports/Payroll_PivotReports.xml")]
        Payroll_PivotReports,
        #endregion

        #region Auto Manager
        /// <summary>
        /// The Auto Manager region, 18 to 26, mixes three folders: AutoSetup, ERPSetup and
        /// ASMSetup.
        /// </summary>
        [Description("/WelneTor;component/AutoSetup/Reports/Auto_ListingReports.xml")]
        Auto_ListingReports,
        [Description("/WelneTor;component/ERPSetup/Reports/ERPInventoryReports.xml")]
        ERPInventoryReports,
        [Description("/WelneTor;component/ERPSetup/Reports/ERPPurchaseReports.xml")]
        ERPPurchaseReports,
        [Description("/WelneTor;component/ERPSetup/Reports/ERPSalesReports.xml")]
        ERPSalesReports,
        [Description("/WelneTor;component/ASMSetup/Reports/ASM_InvertoryReports.xml")]
        ASM_InvertoryReports,
        [Description("/WelneTor;component/ASMSetup/Reports/ASM_PurchaseReports.xml")]
        ASM_PurchaseReports,
        [Description("/WelneTor;component/ASMSetup/Reports/ASM_SalesReports.xml")]
        ASM_SalesReports,
        [Description("/WelneTor;component/ASMSetup/Reports/ASM_PDIReports.xml")]
        ASM_PDIReports,
        [Description("/WelneTor;component/ASMSetup/Reports/ASM_CRMReports.xml")]
        ASM_CRMReports,
        #endregion

        #region FMCG ERP
        /// <summary>
        /// The FMCG reports take 27 to 29.
        /// </summary>
        [Description("/WelneTor;component/FMCGSetup/Reports/FMCG_InvertoryReports.xml")]
        FMCG_InvertoryReports,
        [Description("/WelneTor;component/FMCGSetup/Reports/FMCG_PurchaseReports.xml")]
        FMCG_PurchaseReports,
        [Description("/WelneTor;component/FMCGSetup/Reports/FMCG_SalesReports.xml")]
        FMCG_SalesReports,
        #endregion
        #region Production

        /// <summary>
        /// Values 30 and 31 sit under CYRAREL_ProductionSetup. They are separate from
        /// ProductionReports and ProductionPivotReports at 3 and 4.
        /// </summary>
        [Description("/WelneTor;component/CYRAREL_ProductionSetup/Reports/CYRAREL_ProductionReports.xml")]
        CYRAREL_ProductionReports,


        [Description("/WelneTor;component/CYRAREL_ProductionSetup/Reports/CYRAREL_ProductionPivotReports.xml")]
        CYRAREL_ProductionPivotReports,
        #endregion
        #region CYRAREL_Procurement
        /// <summary>
        /// CYRAREL_ProcurementReports, at 32, is the last member that has a path.
        /// </summary>
        [Description("/WelneTor;component/CYRAREL_ProcurementSetup/Reports/CYRAREL_ProcurementReports.xml")]
        CYRAREL_ProcurementReports,
        #endregion

        // Named by the setup and release-update parts.
        Acc_Mgt_Inventry_Register_Report,
        Acc_Mgt_Master_Register_Report,
        Acc_Mgt_Purchase_Register_Report,
        Acc_Mgt_Sales_Register_Report,
        AuditLog,
        AutoSetup,
        /// <summary>
        /// Members whose names end in Path, such as BalanceReportsPath, have no Description either;
        /// the member name is their only data.
        /// </summary>
        BalanceReportsPath,
        BarcodeCreation,
        BV_ASM_DailyLog,
        Dashboard,
        DayBookReport,
        FinAutoChequeReports,
        FinListingReports,
        FinLogReports,
        FinNaturewiseChargesReports,
        FinStatementReports,
        FMCGListingReports,
        FMCGLogReports,
        FMCGStatementReports,
        LedgerReportsPath,
        RB_ASM_1099,
        RB_ASM_Annex_VII_A,
        RB_ASM_AV_GoodsRecord,
        RB_ASM_Record_Exp_Particulars,
        ReportCc_Day,
        ReportCc_ExcessDeposits,
        ReportCommon_AccountBalance,
        ReportCommon_Day,
        ReportCommon_FundFlow_BRS,
        ReportCommon_Ledger,
        ReportCommon_ParamsAndMultiformat,
        ReportFinance_Day,
        ReportFinance_Ledger,
        ReportFinance_Statements,
        ReportInventory_Purchase,
        ReportInventory_Sales,
        ReportInventory_Stocks,
        ReportLoan_Loans_Shares,
        ReportLoan_MIS,
        ReportMaster_Purchase,
        ReportMaster_Sales,
        ReportMaster_Stock,
        ReportProcess_Planning,
        ReportProcess_Production,
        ReportProcess_Purchase,
        ReportProcess_Sales,
        ReportProcess_Stock,
        ReportRll_Service,
        ReportUser_UserRolElog,
        Service_Bookings,
        Service_Estimations,
        Service_WarrentyClaims,
        StockReportsPath,
        /// <summary>
        /// CYRARELReport is 86 and holds no path, unlike the CYRAREL report members at the top.
        /// </summary>
        CYRARELReport,
        Generic,
        Payroll_PivotReport,
        Payroll_UserReports,
        PivotReportFilePath,
        /// <summary>
        /// Production (91) is a separate member from ProductionReports (3) and holds no path.
        /// </summary>
        Production,
        Reverse,
        Soc_ReportFilePathName,
        /// <summary>
        /// WeavingReport is the last member, at 94. Appending after it keeps every existing value.
        /// </summary>
        WeavingReport
    }
}
