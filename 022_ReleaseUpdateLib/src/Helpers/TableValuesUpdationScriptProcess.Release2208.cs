/*
 * Builds the SQL text for one release step by appending fixed statements to a script passed in and
 * returning the combined string. The incoming text stays first. After it come a three-row insert
 * into dbo.FusilLedgerTabIds, the output of two TableScriptHelper2 calls (one given a long list of
 * stored procedure names, one given five function names), and finally a guarded drop of one
 * trigger. Nothing is executed here: the method only concatenates text, so what runs and when is
 * up to whatever executes the returned string. The builder is local to each call, so the method
 * keeps no state between calls.
 */
using System;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableValuesUpdationScriptProcess
    {
        /// <summary>
        /// Takes the script built so far and returns a new string with this step's statements after
        /// it. The argument itself is left unchanged, because strings are immutable and its text is
        /// only copied into the builder. If script is null, StringBuilder.AppendLine(null) writes
        /// only a line break, so the result starts with an empty line instead of throwing. An empty
        /// string gives the same leading blank line. The returned text is therefore never shorter
        /// than the statements this method adds, whatever the input.
        /// </summary>
        private string Get2208VersionTableValuesUpdationScript(string script)
        {
            // A new builder for each call means no text leaks from one call into another. Every
            // fragment below is added with AppendLine, so each ends with Environment.NewLine. That
            // keeps the last token of one statement from running into the first token of the next
            // when fragments are joined.
            StringBuilder sb = new StringBuilder();
            // The incoming script goes first so that everything this release adds comes after the
            // statements already collected. Reordering these appends would change the order in
            // which the combined SQL runs. AppendLine puts a line break after it, so the insert
            // below starts on its own line even when script does not end with one.
            sb.AppendLine(script);
            // A single INSERT with a multi-row VALUES list adds three rows: ids 24, 25 and 26,
            // each paired with its text key. The Environment.NewLine breaks between rows only lay
            // the statement out over four lines; SQL Server treats them as whitespace, as it does
            // the leading space. Only the last row has no trailing comma, which the VALUES syntax
            // requires. With no column list, each pair is matched to the table's columns in their
            // defined order, so the table must take a number and then a string. Unlike the trigger
            // drop below, nothing checks for existing rows first.
            sb.AppendLine(" insert into dbo.FusilLedgerTabIds values " + Environment.NewLine +
                "(24, 'BuyBackAmt')," + Environment.NewLine +
                "(25, 'FinancierBalance')," + Environment.NewLine +
                "(26, 'CSBalanceTotal')");
            // All procedure names go to SPDropValidation in one array, and whatever that call
            // returns is appended as a single fragment followed by a line break. The names are
            // passed exactly as written, without a schema prefix, so any schema handling is left
            // to the helper. A fresh TableScriptHelper2 is created here and another for the
            // function list, so no instance is reused between the two calls. To add or remove a
            // procedure for this release, edit this array; the surrounding appends do not need to
            // change.
            sb.AppendLine(new TableScriptHelper2().SPDropValidation(new[] { "USP_MstAcademicYear", "USP_CityMst", "USP_RouteMst", "USP_AreaMst", "USP_MstFeeComponents", "USP_MstFeeStructure",
                "USP_SubjectsMst", "USP_MstHolidayLists", "USP_MstMarksGradeStructure", "USP_AssignExamTimeTable", "USP_AssignTimeTableToClass", "USP_AssignGradeStructures",
                "USP_StudentAttendenceDaily", "USP_EduMgmtAttendanceReports", "USP_StudentClassTransfer", "USP_EduMgmtStudentSectionTransfer", "USP_EduMgmtStudents", "USP_StudentAttendancePeriodic",
                "USP_ExamwiseAttendance", "USP_IssueHallTickets", "USP_MarksEntrySubjectWise", "USP_ClassWiseMarksEntry", "USP_MarksEntryStudentWise", "USP_EduMgmtStudentAdmission", "USP_GetStudentRegVNo",
                "USP_StudentClassTransferDelete", "USP_AdditionalFeeReceivables", "USP_SchoolMaterialIssue", "USP_EduMgmtFeeCollection", "USP_EduMgmtExamFeeCollectionReport", "USP_TransportationFeeCancellation",
                "USP_AssignMarksStructure", "USP_StudentSMSSentDetailsReport", "USP_EduMgmt_StdWiseClasses", "USP_Retail", "USP_RetailSalesReports", "USP_RetailSalesInvoices", "USP_RetailSales",
                "USP_RetailPurchaseVouchersSB", "USP_RetailSchemeDefinitionMst", "USP_RetailHelperSP", "USP_CouponsMst", "USP_InterBranch", "USP_InterBranchNew", "USP_EduMgmtLibraryManagement",
                "USP_SetPrices", "USP_ChitFundMemberMst", "USP_PayRollLocationsMst", "USP_PayRollPeriodMst", "USP_PeriodicityMst", "USP_PayRollDesignations", "USP_GoldFinanceAgreements",
                "USP_AttendanceTypeMst", "USP_GoldFinanceAgreementsClosing", "USP_ShiftsMst", "USP_PayComponentTypeMst", "USP_LeaveTypesMst", "USP_PayStructureMst", "USP_ProductionInventory",
                "USP_ProductionPurchase", "USP_ProductionSales", "USP_ProductionListingReport", "USP_ProductMstProperties", "USP_Auth_Helper", "USP_ProductionFWR", "USP_ProductionFWRPendings",
                "USP_ProductionFWRSales", "USP_ProductionFWRReports", "USP_ProductionFWRProduction", "USP_ProductionFWRPendingsHelper", "USP_ProductionFWRSalesOrdersPendings", "USP_BonusPoints",
                "USP_ImportCustomers", "USP_ProductionFWRInterBranch", "USP_MstSubjectsType", "USP_UniqueBCHelper", "USP_EditedVoucherHistoryHelper", "USP_SMPurchase", "USP_SMBarcodeHelper",
                "USP_SMSales", "USP_SMInventory", "USP_SMListingReports", "USP_SMInventoryReports", "USP_SMStockBalancesReports", "USP_SMPhysicalStockCheckReport", "USP_Payroll", "USP_PayrollEmployee",
                "USP_PayrollEditLoanAndAdvanceAmount", "USP_PayrollGetEmployeeList", "USP_PayrollListingReports", "USP_PayrollZReports", "USP_EmployeesMst", "USP_FinanceListingReport", "USP_VoucherReNumbering",
                "USP_AdvancedVoucherReNumbering", "USP_ProductionRNoReports", "USP_GettingUpdatedBarcodes", "USP_StockBalanceReports", "USP_POSTouchReports", "USP_AdhocSalesReports", "USP_InterBranchReports",
                "USP_AccountingBalancesAgeingReport", "USP_AccountingSearchReports", "USP_HotelDailySalesReport", "USP_KOTPendingReports", "USP_DepositSlips", "USP_AccountingStockSearchReport", "USP_StockSearchReportRatioUpdation",
                "USP_SchemesAndOffers", "USP_SMStockValuationReports", "USP_StockZeroBalanceReports", "USP_NormalSchemes", "USP_ECMUniversitiesMst", "USP_ECMStudentMst", "USP_ECMEnquiryForm", "USP_ECMApplicationForm",
                "USP_ECMFeeCollection", "USP_ECMOtherProcessReport", "USP_ECMReports", "USP_ECMListingReports", "USP_RePosting", "USP_KOTTS", "USP_TableStatus", "USP_Appointments", "USP_InvestigationMst", "USP_DiagnosisIR",
                "USP_OutPatient", "USP_HSP_IPRegistration", "USP_ECMOtherProcess", "USP_ECMSendingAndReceivingProcesses", "USP_FinanceDashBoard", "USP_SupplierBalAgeingReports", "USP_SalesSummaryReport", "USP_SMSearchPanel",
                "USP_SMDayEndReport", "USP_AccountingDeliveryReturns", "USP_SMPendings", "USP_SMPOSPendingHoldedReport", "USP_SMPrintBarcodes", "USP_Parking", "USP_ParkingConfiguration", "USP_ParkingListingReports", "USP_MessPOS",
                "USP_SMHoldTransactionCancellation", "USP_MultiVoucherPrintingHelper", "USP_SaleTransactions", "USP_RPT_Acc_BranchWiseLotsStatusReport", "USP_UserStatusReport", "USP_SMPOS", "USP_ClearLogDataForTransactions",
                "USP_PurchaseCForm", "USP_PurchaseCFormListingReport", "USP_ProductMstSearchWithProperties", "USP_AccountMstSearchWithProperties", "USP_AccountingSalesAdhocReport", "USP_FIFOStatements",
                "USP_StockTransferToBranch", "USP_SalesWithReturnedDetailedReport", "USP_KOTPendings", "USP_ProductionClose", "USP_Production", "USP_ChitFundReceiptsManually", "USP_PayrollPeriodicAttendence", "USP_OTPeriodicAttendence",
                "USP_PayrollLeavesProcess", "USP_PayrollLeavesProcessListingReport", "USP_PayrollPaySlip", "USP_PayrollGetPayComponent", "USP_ProductTypeBillDiscRate", "USP_PayrollMonthWiseReports", "USP_TR_Pay_UnHold", "USP_CustomerMstDetails",
                "USP_FinanceDashBoardConfig", "USP_AdhocSales", "USP_SyncFAndBMasters", "USP_SyncFAndBTransactions", "USP_KOTHomeDelivery", "USP_DayEndSync", "USP_StockLedgerReports", "USP_GroupWiseLedgerReport", "USP_CombineKOTBills",
                "USP_LoyalityBalanceReport", "USP_SalesPrice", "USP_SchemesAndIncentives", "USP_SchemesReport", "USP_SMSummaryReports", "USP_SalesIncentivesReport", "USP_MenuValidation", "USP_PartyMstSearch", "USP_PayrollNAPSAReports",
                "USP_AdhocSalesWithTaxes", "USP_CTMGatePass", "USP_CTMPendings", "USP_CTMTransportionReports", "USP_CTMComissionReports", "USP_SampleSP", "USP_SMModifyBarcodes", "USP_BudgetMst", "USP_BudgetSanctionedWorks",
                "USP_BudgetReports", "USP_BudgetLists", "USP_BudgetValidations", "USP_SMMst", "USP_SMBarcodes", "USP_PMSScoreMst", "USP_GetLastVSForReprint", "USP_PMSTasksMst", "USP_EduMgmtCollectionReports", "USP_EduMgmtStdRegFormReport",
                "USP_HMGroupCheckIn", "USP_HMGroupCheckOut", "USP_DayEndCash", "USP_AutoPDIReports", "USP_PMSShopPerformance", "USP_SMSearchReports", "USP_LedgerWithAllAccounts", "USP_RSRoomTransfer", "USP_SMImportItems",
                "USP_PMSIncentivesMst", "USP_SalesOrderPaymentSummaryReport", "USP_StockLedgerWithAllProducts", "USP_CollectionsReport", "USP_PurchaseVouchersReport", "USP_FinanceLedgerReport", "USP_StockLedgerReport", "USP_StockLedgerWithBarcodesReport",
                "USP_PartyReceiptsReport", "USP_BankBookReport", "USP_DayBookReport", "USP_PVBarcodesReport", "USP_StockValuationReport", "USP_ReceivableBalances", "USP_PayableBalances", "USP_CustomerBalances", "USP_SupplierBalances",
                "USP_SalesReturns", "USP_SalesBook", "USP_NetProfit", "USP_SMSplitBarcodes", "USP_BarcodeProductsStockMovingReports", "USP_ImportConversionProcessMst", "USP_PendingSaleOrdersReport", "USP_GetMergeTabels", "USP_TMS_ItemsMst",
                "USP_TMS_BaseMaster", "USP_Tms_Bookings", "USP_Tms_Trans", "USP_TMSListingReports", "USP_StudentCSTransfer", "USP_EMCollectionsReports", "USP_ItemWiseProfitSummaryReport", "USP_SalesTimeRangeReport", "USP_ProductMstTaxes",
                "USP_LuggageBookings", "USP_LuggageDeliveries", "USP_LuggageBookingsReport", "USP_OutletDayEnd", "USP_StockValuationWtAvgBarcodesReport", "USP_ProductMstPriceListWiseFiltering", "USP_ProductMstSearchUnitData",
                "USP_ItemWiseProfitibilityFIFOReport", "USP_DayEndClosingReport", "USP_DayEndClosingReportUserWiseData", "USP_AccountsBarcodeHelperSP1", "USP_ProductionRawMaterialEstmReport", "USP_ProductMstProperties2", "USP_GetMstProperties",
                "USP_AccountingPOSSaving", "USP_CopyVoucherNo", "USP_ProductMstPhoto", "USP_ProductMstAltUnits", "USP_ProductMstAttributes", "USP_InventoryPendingStock", "USP_Top50CommonMstData", "USP_SerialNoProductList", "USP_ProductMstDeliveryAddress",
                "USP_ProductMstRates", "USP_ProductMstTaxesData", "USP_CurrencyProperties", "USP_InvoiceNoData", "USP_TR_AgainstVNoValidation", "USP_ProductMstBalance", "USP_AccountingPOSReprint", "USP_POSReturnsPendingInvoice", "USP_HoldTransactionCancellation",
                "USP_SalesInvoicesUPLUGReport", "USP_StockTransferMultipleBranchesReport", "USP_SalesEdit", "USP_SalesPendings", "USP_AccountingSalesSaving", "USP_BranchWiseLocationsAndBins", "USP_AccountMstBalance", "USP_BarcodeProductMstBalance", "USP_CheckForAuthorization",
                "USP_PartyReceiptsSaving", "USP_PartyReceiptsEdit", "USP_FinanceSaving", "USP_FinanceEdit", "USP_UserLoginFilterMenu", "USP_GetModuleWiseMenus", "USP_UserLoginUserDefinedMenu", "USP_BranchCodeForRequiredBranch", "USP_UserLoginCommonMst", "USP_DashBoardConfiguration", "USP_MonthlyUserValues", "USP_DBCPayablesReceivables", "USP_DBCTransactionsNet", "USP_DBCDerivedScreens", "USP_UserRequiredBranches",
                "USP_ProductSearchCommonMst", "USP_ProductMstByIsInventory", "USP_ProductMstByIsNonInventory", "USP_Top50ProductMstBySerializedNos", "USP_Top50ProductMstByIsInventory", "USP_StaticAndAltBarcodeProducts",
                "USP_Top50FinishedProducts", "USP_ProductMstByIsFinishedProducts", "USP_IsFinishedProductsLocationWise", "USP_ProductMstForProductsByCode", "USP_ProductMstByIsRawMaterials", "USP_HotelDayEndClosingReport",
                "USP_CopyVNoValidation", "USP_ProformaSalesReport", "USP_GetKOTData", "USP_KOTCreation", "USP_SalesRateDifferenceForBarcodeReport", "USP_GetBarcodesListForSalesReturn", "USP_MonthlyDifferenceReports",
                "USP_PhysicalStockAdj", "USP_GetTotalBalQty", "USP_HMGroupCheckIn1", "USP_PMSMonthlyIncentives", "USP_PMSMonthlyIncentivesEdit", "USP_PMSMonthlyIncentivesDelete", "USP_PMSMonthlyIncentivesReport", "USP_PMSDetails",
                "USP_PMSTTSales", "USP_PMSTTShopPerformance", "USP_LoyalityPointsIssue", "USP_LoyalityReports", "USP_StudentClassTransferForOptSub", "USP_LoyalityPointsDefination", "USP_CTMLRSummaryReportPayment", "USP_ExamResultReport", "USP_GiftVouchersMst", "USP_GiftVoucherIssue", 
                "USP_GiftVouchersIssueReport", "USP_AccSMBarcodeHelper", "USP_SalesReturnsBook", "USP_PurchaseReturnBookReport", "USP_ImportItemRates", "USP_VoucherCharcter", "USP_SalesBookWithGSTReport", "USP_SalesBookWithIGSTReport",
                "USP_SalesReturnBookWithIGSTReport", "USP_PurchaseBookWithGSTReport", "USP_SalesReturnsBookWithGSTReport", "USP_BulkEmailConfiguration", "USP_PurchaseBookWithIGSTReport", "USP_HSP_PatientsMst", "USP_LoyalityCustomerInfo", "USP_ReIndexDatabase_UpdateStats",
                "USP_HSP_MedicinesMst", "USP_GetVoucherDataForJsonFile", "USP_InventoryPendingsByVNAndMenu", "USP_HSP_InventoryPendingsByVNAndMenu", "USP_RoomAllocationMst", "USP_HSP_RoomTransferMst", "USP_FinanceBooksReport", "USP_SMDayEndClosingReport",
                "USP_HSP_InvestigationsTransaction", "USP_AccPOSReturnBarcodes", "USP_HSP_InvestigationsReports", "USP_HSP_InvestigationsPendingReports", "USP_ValidateOnDelete", "USP_SalesMovementReports", "USP_ParkingInfo", "USP_YearEndVoucherSeriesConfiguration",
                "USP_SMPOSExchange", "USP_DayEndClosingReportForReturns", "USP_DayEndClosingReportForUserWiseReturns", "USP_StockCheckBarcodesHelper", "USP_AdhocProductWiseCashSalesReport", "USP_BarcodeProductSalesRate", "USP_NetSalesSummaryWithExcessReport", "USP_StockBalancesAllWithExcessReport",
                "USP_AccShiftSystem", "USP_DayEndOpeningAndClosingData", "USP_LoyalityOpeningPointsDefination", "USP_LoyalityOpeningBalanceReports", "USP_HSP_RoomsMst", "USP_HSP_MedicinesPendingRequests", "USP_HSP_RoomTypesMst", "USP_HSP_PatientReceipts",
                "USP_HSP_FinalBillTransaction", "USP_HSP_GetPatientRoom", "USP_HSP_AppointmentsBookings", "USP_HSP_InvestigationsResult", "USP_HSP_OutPatients", "USP_HSP_ABCancellations", "USP_HSP_MedicinesReturnsReport", "USP_AccountingSplitBarcodes",
                "USP_HSP_PendingOtherServicesReports", "USP_ChassisWiseVehicleSalesReport", "USP_HSP_CollectionReport", "USP_HSP_OperationsBookings", "USP_HSP_MedicinesSalesSaving", "USP_HSP_DischargeSummary", "USP_HSP_FinalBillReport",
                "USP_HSP_MedicinesSalesDelete", "USP_HSP_ExchangeProductsDataByBillNo", "USP_HSP_ExchangeProductBarcodeHelper", "USP_HSP_InvestigationsPendingsCollection", "USP_HallConfiguration", "USP_HallInAndOut", "USP_HallListingReports",
                "USP_HallReports", "USP_KOTReportsWithTime", "USP_KOTBillWiseReportsWithTime", "USP_KOTPendingReportsWithTime", "USP_KOTCollectionReportsWithTime", "USP_KOTReportsWithTimeAndDate", "USP_HSP_MedicinesSalesEdit",
                "USP_HSP_MedicinesSalesUpdate", "USP_HSP_FinalBillInvestigationsBody", "USP_KOTHomeDeliveryWithTime", "USP_HotelDayEndClosingReportWithTime", "USP_DayEndClosingReportWithTime", "USP_AdhocRSForCashBills", "USP_HotelDayEndCollectionReport",
                "USP_PaddyReport", "USP_FormNReport", "USP_SMPOSReturns", "USP_PrintBarcodesForSM", "USP_ProductHelper", "USP_CollectionsReportWithSO", "USP_DayEndClosingBankPayments", "USP_AccPackaging", "USP_ImportProductEANandPLUMst",
                "USP_PendingsValidation", "USP_PayrollEmployeeRevision", "USP_PayrollPendingReports", "USP_PayrollDeductionsReports", "USP_EmployeeProperties", "USP_AccMstSearchWithProperties", "USP_AccMstSearchWithPropBasedonParentId",
                "USP_RateUpdationBarcodeWiseReport", "USP_ShiftEndClosingUserWiseData", "USP_PendingDeliveries", "USP_CashBookReport", "USP_CashBookReportNew", "USP_PhysicalStockCheck", "USP_KOTCollCreation", "USP_HSP_InsuranceMst", "USP_HSP_OPWithNextAppointment",
                "USP_LoyalityCardIssueEdit", "USP_StockSearchForReorderReport", "USP_StockSearchReportForSM", "USP_RPT_Acc_StockSearchReportForSM", "USP_BRSPendingReport", "USP_FetchMRPInOS", "USP_StockTransferRequestStatusReport",
                "USP_IC_StaticAndAltBarcodeProdList", "USP_IC_Top50CmnMstDataBasedOnBranch", "USP_IC_WOSerialNoProdMstByPriceList", "USP_IC_ProdMstByParentIdByPriceList", "USP_IC_ProdMstListByPriceList", "USP_IC_SerialNOProdMstByParentIdByPriceList",
                "USP_IC_SerialNoProdMstByPriceList", "USP_IC_Top50InvProdByParentId", "USP_IC_Top50GroupsData", "USP_TR_GetCompanyCurrency", "USP_TR_GetLoyalityDefData", "USP_TR_AccountingPOSEdit", "USP_TR_CheckPendings", "USP_TR_GetTransIdForAgnInvoice",
                "USP_TR_LocationWiseBins", "USP_TR_InterBranch", "USP_TR_PendingsForPRQCByBranchAndCurrencyId", "USP_TR_Pendings", "USP_TR_GetPendingForDeliveries", "USP_TR_CheckForCanceledVouchers", "USP_TR_VoucherEditInsertion",
                "USP_TR_AccountingPOSUpdate", "USP_TR_StockBranch", "USP_TR_StockRecievedBranch", "USP_TR_ValidateSalesInvoiceEditAndDel", "USP_TR_ValidatePOSExchangeEditAndDel", "USP_TR_AccountingSalesUpdate", "USP_TR_AccountingPOSDelete",
                "USP_TR_AccPOSReturnsEditAndUpdate", "USP_TR_ValidateAccountingInputQtyEditAndDelete", "USP_TR_PurchaseVouchersSaveAndEdit", "USP_TR_PurchaseIndentSaveAndEdit", "USP_TR_Pay_OverTime", "USP_TR_InventorySaveAndEdit",
                "USP_TR_AccountingPurchaseDelete", "USP_TR_PurchaseVouchersUpdate", "USP_TR_PurchaseIndentUpdate", "USP_TR_GetTransIdIsValid", "USP_TR_Finance_UpdateDelete", "USP_TR_Fin_GetBranchListData", "USP_TR_Fin_CopyVoucherData",
                "USP_TR_Delete", "USP_TR_PurchaseDeleteValidation", "USP_TR_StockBranchForSaveAndEdit", "USP_TR_ProductPendingBalanceStocks", "USP_TR_TokenSystem", "USP_TR_ExchangeProductsDataByBillNo", "USP_TR_KOT", "USP_TR_KOTBills",
                "USP_RPT_Pay_EmployeeLoanLedgerReport", "USP_RPT_Pay_PFContributionReport", "USP_RPT_HTL_CompanyWiseCheckOutReport", "USP_RPT_TokenSystemListingReport", "USP_HotelVoucherReNumbering", "USP_BH_BarcodeHelper", "USP_MST_MasterAliasListUsingMstId",
                "USP_BA_BillsAdjustments", "USP_BranchWiseFastMovingProducts", "USP_AccountsBarcodeHelperSP2", "USP_StockTransfersReportData", "USP_GetRefBillNumberValidation", "USP_GetRMAProductsDataForPV", "USP_BarcodeProductMstReturnBalance",
                "USP_BH_BarcodeHelper1", "USP_EmpCodeAutoGeneration", "USP_AccountingPOSNewSaving", "USP_AccountingPOSNewEdit", "USP_AccountingPOSNewUpdate", "USP_AccountingPOSNewDelete", "USP_OutletDayEndReportData", "USP_ProductionVariantReport",
                "USP_IC_ProdMstByParentIdByParty", "USP_PayrollEmployeeLoans", "USP_UniqueBCCombiningDataHelper", "USP_SMUniqueBCCombiningDataHelper", "USP_EduMgmtFeeStatusReport", "USP_LotsStatusRep", "USP_GetMarginPercentageFromMaster",
                "USP_NetProfitabilityDetailedReport", "USP_HotelDayEndCloseReportStats", "USP_JobCardInvoiceWithGSTReport", "USP_VendorWiseBalanceReports", "USP_StudentExamTimeTable", "USP_GetColorSettingData",
                "USP_RPT_Acc_NetSalesSummaryReport", "USP_RPT_Acc_StockBalancesSummaryReport", "USP_RPT_Acc_StockBalancesSummaryWithZeroStockReport", "USP_RPT_Acc_StockBalanceWithBarcodesReport", "USP_RPT_Acc_StockBalancesColorSizeWiseReport", "USP_RPT_Acc_StockBalncesAllReport",
                "USP_RPT_Acc_BranchWiseStockBalanceWithBarcodesReport", "USP_RPT_Acc_StockInOutReport", "USP_RPT_Acc_RateWiseStockValuationReport", "USP_RPT_Acc_RateWiseSupplierWiseStockValuationReport", "USP_RPT_Acc_PriceListBasedStockValuationReport", "USP_RPT_Acc_StockValuationFIFOReport", "USP_RPT_Acc_StockValuationWtAvgReport",
                "USP_RPT_Acc_NetSalesSummaryWithstockValuationReport", "USP_RPT_Acc_StockBalancesWithBarcodesReport", "USP_RPT_Acc_SalesCommisionReport", "USP_RPT_Pay_AdhocEarAndDedReport", "USP_RPT_Pay_HoldPayslipsReport",
                "USP_RPT_Pay_LeaveBalanceReport", "USP_RPT_Pay_EmployeeReport", "USP_TR_JewellerySalesUpdate", "USP_TR_JewellerySalesDelete", "USP_TR_JewelleryOpeningStockDelete", "USP_TR_JewelleryExchangeDataByBillNo", "USP_TR_ValidateJewellerySalesInvoiceEditAndDel", "USP_TR_PurchaseReturnsDataOnPVNo",
                "USP_RPT_JewelleryListingReport", "USP_RPT_Acc_StockLedgerJewelleryReport", "USP_RPT_Acc_JewelleryStockBalncesAllReport", "USP_RPT_JewelleryStockTransferReport", "USP_RPT_Acc_HspMedicineSales", "USP_RPT_HotelDayEndClosingReport",
                "USP_JewellerySalesSaving", "USP_JewelleryOpeningStockSaving", "USP_JewelleryPendingsByVNAndMenu", "USP_JewelleryBarcodeHelper", "USP_JewelleryPendings", "USP_JewelleryBarcodeScanningProcess", "USP_HSP_MedicinesSummaryReportData",
                "USP_HSP_INPatientReportData", "USP_HSP_RoomStatus", "USP_HSPMedicinesReportData", "USP_LedgerWithAllAccountsSummary", "USP_LedgerWithAllAccountsGroup", "USP_TCS_Helper", "USP_TCS_PartyHelper", "USP_DMS_CommonHelper", "USP_DMS_GetPendings",
                "USP_POSCustomerInfo", "USP_AccountingFIPOSTouch", "USP_FusilPOSTouch", "USP_FISchemes", "USP_IC_GetAllMasterCommonMstData", "USP_TableStatusWithDerivedMenu", "USP_PurchaseOrdersReport", "USP_PurchaseIndentReport", "USP_SalesOrdersReport",
                "USP_BillsAdjustmentsbyLCardNo", "USP_PointOfSalesPartyReceiptsReport", "USP_PoliceStationReport", "USP_AccountMstBalanceByLCardNo", "USP_BarcodePropertiesUpdationReports", "USP_CopyVoucherNoForJewellery", "USP_AlternativeUnitWiseReport", "USP_HotelRoomAdvanceAmountUpdation",
                "USP_BH_ExchangeProductBarcodeHelper", "USP_CustomerSalesVsBalancesReport", "USP_BulkPayrollPaySlip", "USP_SalesVSStockReport", "USP_BarcodeWiseStockMovementReport", "USP_CloakRoomAndLockerBookings", "USP_CRAndLRBookingsAndDeliveryReport", "USP_ProductMstSearch2",
                "USP_SalesBookTaxes", "USP_PurchasePlanning", "USP_AccountingBalances", "USP_TaxReports", "USP_GSTTaxReport", "USP_AccountingBooksReports", "USP_LedgerReports", "USP_AccountingPartyWiseSalesReports", "USP_AccountingInventoryReports",
                "USP_AccountingSalesAnalysis", "USP_RandomStockSearchReport", "USP_AutoInsuranceEstimation", "USP_StockSearchReports", "USP_GroupCheckIn", "USP_BarcodeScanningProcess", "USP_ProductionStockReports", "USP_ProductionTaxPayments",
                "USP_AccountingBranchWiseStatements", "USP_AccountingSalesBooks", "USP_AccountingStockBalancesReports", "USP_ProductionTunnageReports", "USP_DayEndPOS", "USP_ProductMstGroupWiseFiltering", "USP_VehicleAgingReport", "USP_AccountsStatement",
                "USP_MachineBreakDownRegister", "USP_AccountingMappingConfiguration", "USP_AccountingSearchPanel", "USP_JewellerySearchPanel", "USP_StockInterBranch", "USP_ServerDateAndTime", "USP_RoomAvailabilityReport", "USP_RoomBillForamt", "USP_InventoryPendings",
                "USP_AccountingNetSalesReports", "USP_ClosingStocks", "USP_ProductionPendings", "USP_FinanceBalanceReport", "USP_HotelDayEndReports", "USP_BarcodeAgeingReports", "USP_GetBarcodesList", "USP_HotelTableTransfers", "USP_KOTTableDisplay",
                "USP_ImportDerived", "USP_AccountingSalesAdvance", "USP_MonthlyCommissionStructure", "USP_UserValues", "USP_SalesInvoiceReport", "USP_SalesInvoicesWithSupplierReport", "USP_NetSalesSummaryReport", "USP_UserShiftWiseCRAndLRBookingsAndDeliveryReport",
                "USP_AccountingSearchPanelForRates", "USP_CloakRoomAndLockerHelper", "USP_CRAndLRHelper", "USP_HotelRoomCheckIn", "USP_AccountsBarcodeHelperForImport", "USP_RoomShift", "USP_Acc_CreditVoucherRegister", "USP_ArticleMst",
                "USP_EduMgmtExamFeeCollection", "USP_ProformaSalesStatusReport", "USP_GetStudentDetailsBasedOnVN", "USP_SMProductsHelper", "USP_ModifyProductofBarcode" , "USP_STReqSalesQtyData"}));
            // Five function names go to FunctionDropValidation, the same way the procedure list
            // goes to SPDropValidation above. The first name is written as dbo.DiffDatesBetween,
            // while the other four use the bracketed [dbo].[...] form. All are passed through
            // unchanged, so the helper receives both notations. Its result is appended after the
            // procedure output, so in the combined text the procedure fragment always comes before
            // the function fragment.
            sb.AppendLine(new TableScriptHelper2().FunctionDropValidation(new[] { "dbo.DiffDatesBetween", "[dbo].[GetAdmissionNo]", "[dbo].[GetDefaultCostCentre]", "[dbo].[GetTransMenuName]", "[dbo].[GetMstConversionFactor]" }));
            // The trigger drop is guarded. OBJECT_ID returns NULL when no object has that name, so
            // the subquery on sys.triggers finds no row, IF EXISTS is false and DROP TRIGGER is
            // skipped. This lets the combined script run both on databases that still have
            // [dbo].[trgAfterDelete] and on ones where it is already gone. The N prefix makes the
            // name a Unicode literal, matching the nvarchar argument OBJECT_ID takes. IF governs
            // only the single statement after it, which here is the DROP on the next line.
            sb.AppendLine(" IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[trgAfterDelete]')) " + Environment.NewLine +
                " DROP TRIGGER [dbo].[trgAfterDelete] ");
            // The returned text ends with the line break added by the last AppendLine. For script
            // = "A", the result reads A, then the INSERT over four lines, then the
            // SPDropValidation output, then the FunctionDropValidation output, then the two-line
            // trigger guard, each fragment starting on a new line. No GO separators are added
            // here, so the fragments are joined only as plain lines of one string.
            return sb.ToString();
        }

    }
}
