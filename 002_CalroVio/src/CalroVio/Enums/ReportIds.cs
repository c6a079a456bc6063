/*
 * Gives report identifiers an int code and a display title, held in one enum whose members carry a
 * System.ComponentModel DescriptionAttribute with the title text. Most members set their number
 * explicitly, starting at 14001 and rising with some gaps and a few out-of-order stretches, so a
 * member keeps its value however the lines are ordered. One run near the end has no initializers
 * and counts on from the last explicit value above it, after which explicit numbering resumes at
 * 14907. Underscore-named aliases reuse Auto_ values, and many titles recur under different
 * prefixes, so neither a value nor a title always leads back to a single name.
 */
using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// The underlying type is int, the default for an enum. No member has the value 0, so
    /// default(ReportIds), such as an unset field or a zero read back from storage, names no
    /// report: Enum.IsDefined returns false for it and ToString gives "0". Casting any other int
    /// that no member holds, for example (ReportIds)14109, likewise gives an unnamed value rather
    /// than an exception.
    /// </summary>
    public enum ReportIds
    {
        /// <summary>
        /// Values in this first stretch are written out one by one and rise by one per member from
        /// 14001 through 14108. Because every number is explicit, moving these lines around leaves
        /// each name's value unchanged, while editing a number changes what that name means to
        /// every caller that casts between it and int.
        /// </summary>
        [Description("Party Receipts Report")]
        PartyReceiptsReport = 14001,
        [Description("Party Payments Report")]
        PartyPaymentsReport = 14002,
        [Description("Cash Receipts Report")]
        CashReceiptsReport = 14003,
        [Description("Cash Payments Report")]
        CashPaymentsReport = 14004,
        [Description("Bank Receipts Report")]
        BankReceiptsReport = 14005,
        [Description("Bank Payments Report")]
        BankPaymentsReport = 14006,
        [Description("Book Expenses Report")]
        BookExpensesReport = 14007,
        [Description("Book Incomes Report")]
        BookIncomesReport = 14008,
        [Description("Journal Entries Report")]
        JournalEntriesReport = 14009,
        [Description("Contra Entries Report")]
        ContraEntriesReport = 14010,
        /// <summary>
        /// Supplier debit notes and customer credit notes take 14011 and 14012; the opposite
        /// pairing, customer debit notes and supplier credit notes, is added much later as
        /// Fin_CustomerDebitNotesReport and Fin_SupplierCreditNotesReport at 14562 and 14563, so
        /// the four note reports do not form one consecutive range.
        /// </summary>
        [Description("Supplier Debit Notes Report")]
        SupplierDebitNotesReport = 14011,
        [Description("Customer Credit Notes Report")]
        CustomerCreditNotesReport = 14012,
        [Description("Opening Balances Report")]
        OpeningBalancesReport = 14013,
        /// <summary>
        /// LedgerReport, LedgerSummaryReport and LedgerAllAccountsReport sit at 14014 to 14016.
        /// Later ledger members such as CYRARELLedger at 14163, Fin_LedgerWithAllAccounts at 14668
        /// and LedgerWithNarrationReport at 14652 have values of their own, so code that handles
        /// ledgers by value has to list each of them.
        /// </summary>
        [Description("Ledger Report")]
        LedgerReport = 14014,
        [Description("Ledger Summary Report")]
        LedgerSummaryReport = 14015,
        [Description("Ledger All Accounts Report")]
        LedgerAllAccountsReport = 14016,
        /// <summary>
        /// The member name leaves out the word "Report" that its title carries. Names and titles
        /// are written independently throughout the enum, so code that derives a name from a title
        /// by dropping spaces, or the reverse, does not give matching results for every member.
        /// </summary>
        [Description("Ledger With Product Details Report")]
        LedgerWithProductDetails = 14017,
        [Description("Cash Book Report")]
        CashBookReport = 14018,
        [Description("Bank Book Report")]
        BankBookReport = 14019,
        /// <summary>
        /// Cash, bank and day books take 14018 to 14021. The date-wise and user-wise variants at
        /// 14120 to 14123 and SocietiesDayBook at 14701 are separate codes, so a check against
        /// these values alone does not cover them.
        /// </summary>
        [Description("Day Book Report")]
        DayBookReport = 14020,
        [Description("Day Book Summary Report")]
        DayBookSummaryReport = 14021,
        [Description("Balances All Report")]
        BalancesAllReport = 14022,
        /// <summary>
        /// Customer and supplier balances at 14023 and 14024 are distinct from
        /// Fin_PayableBalanceReport and Fin_ReceivablesBalanceReport at 14661 and 14662, whose
        /// titles speak of payables and receivables rather than customers and suppliers.
        /// </summary>
        [Description("Customer Balances Report")]
        CustomerBalancesReport = 14023,
        [Description("Supplier Balances Report")]
        SupplierBalancesReport = 14024,
        [Description("Customer Balances Ageing Report")]
        CustomerBalancesAgeingReport = 14025,
        [Description("Supplier Balances Ageing Report")]
        SupplierBalancesAgeingReport = 14026,
        /// <summary>
        /// The two bill-wise ageing titles here write "By Pendings" with a space, while
        /// Fin_CustomerBillWiseAgeingReportByPendings and its supplier twin at 14663 and 14664
        /// write "ByPendings", so the pairs differ in title text as well as in value.
        /// </summary>
        [Description("Customer Bill Wise Ageing Report By Pendings")]
        CustomerBillWiseAgeingReportByPendings = 14027,
        [Description("Supplier Bill Wise Ageing Report By Pendings")]
        SupplierBillWiseAgeingReportByPendings = 14028,
        /// <summary>
        /// ZRA-prefixed members fill 14029 to 14078, fifty values with no gaps, and their titles
        /// also begin with "ZRA", which keeps them apart from unprefixed titles such as "Stock
        /// Ledger" at 14100. More ZRA names appear later, at 14185 to 14188, 14195 to 14198 and
        /// 14341 to 14343, so this range does not hold every member with that prefix.
        /// </summary>
        [Description("ZRA Stock Ledger Report")]
        ZRAStockLedgerReport = 14029,
        [Description("ZRA Stock Balances Report")]
        ZRAStockBalancesReport = 14030,
        [Description("ZRA Stock Valuation Report")]
        ZRAStockValuationReport = 14031,
        [Description("ZRA Stock INOUT Report")]
        ZRAStockINOUTReport = 14032,
        [Description("ZRA Opening Stock Report")]
        ZRAOpeningStockReport = 14033,
        [Description("ZRA Excess Report")]
        ZRAExcessReport = 14034,
        [Description("ZRA Shortages Report")]
        ZRAShortagesReport = 14035,
        [Description("ZRA Stock Transfers Report")]
        ZRAStockTransfersReport = 14036,
        [Description("ZRA Stock Conversion Report")]
        ZRAStockConversionReport = 14037,
        [Description("ZRA Current Stock Balances Report")]
        ZRACurrentStockBalancesReport = 14038,
        [Description("ZRA Stock Transfer To Branch Report")]
        ZRAStockTransferToBranchReport = 14039,
        [Description("ZRA Pending Stock Transfer To Branch Report")]
        ZRAPendingStockTransferToBranchReport = 14040,
        [Description("ZRA Stock Received From Branch Report")]
        ZRAStockReceivedFromBranchReport = 14041,
        [Description("ZRA Zero Stock Balances Report")]
        ZRAZeroStockBalancesReport = 14042,
        [Description("ZRA Purchase Orders Report")]
        ZRAPurchaseOrdersReport = 14043,
        [Description("ZRA Material Receipts Report")]
        ZRAMaterialReceiptsReport = 14044,
        [Description("ZRA Pending Material Receipts Report")]
        ZRAPendingMaterialReceiptsReport = 14045,
        [Description("ZRA Purchase Vouchers Report")]
        ZRAPurchaseVouchersReport = 14046,
        [Description("ZRA Purchase Return Against Material Return Report")]
        ZRAPurchaseReturnAgainstMaterialReturnReport = 14047,
        [Description("ZRA Purchase Vouchers Against Material Receipts Report")]
        ZRAPurchaseVouchersAgainstMaterialReceipts = 14048,
        [Description("ZRA Material Returns Report")]
        ZRAMaterialReturnsReport = 14049,
        [Description("ZRA Pending Material Returns Report")]
        ZRAPendingMaterialReturnsReport = 14050,
        [Description("ZRA Purchase Returns Report")]
        ZRAPurchaseReturnsReport = 14051,
        [Description("ZRA Purchase Book with tax detailed Report")]
        ZRAPurchaseBookwithtaxdetailedReport = 14052,
        [Description("ZRA Purchase Book Report")]
        ZRAPurchaseBookReport = 14053,
        [Description("ZRA Itemwise Purchase Summary Report")]
        ZRAItemwisePurchaseSummaryReport = 14054,
        [Description("ZRA Sales Order Report")]
        ZRASalesOrderReport = 14055,
        [Description("ZRA Sales Invoice Report")]
        ZRASalesInvoiceReport = 14056,
        [Description("ZRA Sales Return Report")]
        ZRASalesReturnReport = 14057,
        [Description("ZRA Sales Book With Tax Detailed Report")]
        ZRASalesBookWithTaxDetailedReport = 14058,
        [Description("ZRA Sales Book Report")]
        ZRASalesBookReport = 14059,
        [Description("ZRA Net Sales Summary Report")]
        ZRANetSalesSummaryReport = 14060,
        [Description("ZRA Product wise Net Sales Summary Report")]
        ZRAProductwiseNetSalesSummaryReport = 14061,
        [Description("ZRA Party Wise Sales Summary Report")]
        ZRAPartyWiseSalesSummaryReport = 14062,
        [Description("ZRA Number of Invoices Report")]
        ZRANumberofInvoicesReport = 14063,
        [Description("ZRA Fast Moving Products Report")]
        ZRAFastMovingProductsReport = 14064,
        [Description("ZRA Slow Moving Products Report")]
        ZRASlowMovingProductsReport = 14065,
        [Description("ZRA Sales Return Book")]
        ZRASalesReturnBookt = 14066,
        [Description("ZRA Sales Vs Stock Report")]
        ZRASalesVsStockReport = 14067,
        /// <summary>
        /// This title ends with a trailing space, so an exact string comparison against it has to
        /// include that space; trimming the title first gives "ZRA Product Wise Sales Summary
        /// Report".
        /// </summary>
        [Description("ZRA Product Wise Sales Summary Report ")]
        ZRAProductWiseSalesSummary = 14068,
        [Description("ZRA CashSales Report")]
        ZRACashSalesReport = 14069,
        [Description("ZRA Customer Information Report")]
        ZRACustomerInformationReport = 14070,
        [Description("ZRA ESD Invoice Details Report")]
        ZRAESDInvoiceDetailsReport = 14071,
        [Description("ZRA Credit Note With ESD Details Report")]
        ZRACreditNoteWithESDDetailsReport = 14072,
        [Description("ZRA Sales Invoice and ESD Details Report")]
        ZRASalesInvoiceandESDDetailsReport = 14073,
        [Description("ZRA Sales Order Book")]
        ZRASalesOrderBook = 14074,
        [Description("ZRA Net Sales Summary Report by Product Group")]
        ZRANetSalesSummaryReportbyProductGroup = 14075,
        [Description("ZRA Credit Sales Report")]
        ZRACreditSalesReport = 14076,
        [Description("ZRA Credit Notes Report")]
        ZRACreditNotesReport = 14077,
        /// <summary>
        /// ZRANetSalesReportMIS at 14078 closes the ZRA run. PurchaseOrdersCancellationReport at
        /// 14079 then opens a run of unprefixed purchase, stock and sales reports that continues
        /// through 14108.
        /// </summary>
        [Description("ZRA Net Sales Report MIS")]
        ZRANetSalesReportMIS = 14078,
        [Description("Purchase Orders Cancellation Report")]
        PurchaseOrdersCancellationReport = 14079,
        [Description("Purchase Order Report")]
        PurchaseOrderReport = 14080,
        /// <summary>
        /// "Material Receipts Report" is used word for word here at 14081, again by
        /// ERP_MaterialReceiptsReport at 14480 and by FSP_FMCG_MaterialReceiptsReport at 14615. A
        /// search from this title back to a member therefore matches three names and returns
        /// whichever it reaches first.
        /// </summary>
        [Description("Material Receipts Report")]
        MaterialReceiptsReport = 14081,
        [Description("Purchase Vouchers Report")]
        PurchaseVouchersReport = 14082,
        [Description("Material Returns Report")]
        MaterialReturnsReport = 14083,
        [Description("Purchase Returns Report")]
        PurchaseReturnsReport = 14084,
        /// <summary>
        /// The title "Purchase Book Report" also belongs to ERP_PurchaseBookReport at 14515 and
        /// FMCG_PurchaseBookReport at 14642, three codes sharing one display string.
        /// </summary>
        [Description("Purchase Book Report")]
        PurchaseBookReport = 14085,
        [Description("Pending Purchase Orders Report")]
        PendingPurchaseOrdersReport = 14086,
        /// <summary>
        /// PendingMaterialReceiptsReport at 14087 shares its title with
        /// CYRARELPendingMaterialReceiptsReport at 14363 and ERP_PendingMaterialReceiptsReport at
        /// 14520, even though the second has a CYRAREL name.
        /// </summary>
        [Description("Pending Material Receipts Report")]
        PendingMaterialReceiptsReport = 14087,
        [Description("Stock Transfers Report")]
        StockTransfersReport = 14088,
        [Description("Stock Transfer To Branch Report")]
        StockTransferToBranchReport = 14089,
        [Description("Stock Received From Branch Report")]
        StockReceivedFromBranchReport = 14090,
        /// <summary>
        /// "Sales Book Report" is also the title of FMCG_SalesBookReport at 14644, while
        /// ERP_SalesBookReport at 14524 and DALDEFENSalesBook at 14323 use the shorter "Sales
        /// Book", so close titles still differ by a word.
        /// </summary>
        [Description("Sales Book Report")]
        SalesBookReport = 14091,
        [Description("Net Sales Summary Report")]
        NetSalesSummaryReport = 14092,
        [Description("Party Wise Sales Summary Report")]
        PartyWiseSalesSummaryReport = 14093,
        [Description("Product Wise Sales Summary Report")]
        ProductWiseSalesSummaryReport = 14094,
        [Description("Stock Conversion Report")]
        StockConversionReport = 14095,
        /// <summary>
        /// StockAuditReport at 14096 shares its title with FSP_FMCG_StockAuditReport at 14613 and
        /// ERP_StockAuditReport at 14632.
        /// </summary>
        [Description("Stock Audit Report")]
        StockAuditReport = 14096,
        [Description("Pending Sales Orders Report")]
        PendingSalesOrdersReport = 14097,
        [Description("Pending Deliveries Report")]
        PendingDeliveriesReport = 14098,
        [Description("Pending Stock Transfer To Branch Report")]
        PendingStockTransferToBranchReport = 14099,
        /// <summary>
        /// StockLedger and StockBalances have titles without "Report", and
        /// DALDEFENInvStockLedgerReport at 14306 and DALDEFENInvStockBalances at 14309 repeat these
        /// two titles exactly, so a reverse lookup from either title cannot tell the two values
        /// apart.
        /// </summary>
        [Description("Stock Ledger")]
        StockLedger = 14100,
        [Description("Stock Balances")]
        StockBalances = 14101,
        [Description("Current Stock Balances")]
        CurrentStockBalances = 14102,
        /// <summary>
        /// "Collection Report" recurs at ERP_CollectionReport, 14531, while
        /// DALDEFENCollectionReport at 14326 uses "CollectionReport" with no space, so exact title
        /// matching treats that one as different text.
        /// </summary>
        [Description("Collection Report")]
        CollectionReport = 14103,
        [Description("Sales Return Book")]
        SalesReturnBook = 14104,
        [Description("Product Masters Report")]
        ProductMastersReport = 14105,
        [Description("Product Masters With Rates and Taxes Report")]
        ProductMastersWithRatesandTaxesReport = 14106,
        /// <summary>
        /// Here the title is written exactly like the member name, with no spaces, unlike the
        /// spaced titles around it.
        /// </summary>
        [Description("StockInOutReport")]
        StockInOutReport = 14107,
        /// <summary>
        /// AccInvStockMovementReport is 14108 and the next member is 14110; no member holds 14109.
        /// Enum.Parse given the string "14109" still returns a ReportIds value, but Enum.IsDefined
        /// reports it as undefined.
        /// </summary>
        [Description("Stock Movement Report")]
        AccInvStockMovementReport = 14108,
        [Description("Sales Order Cancellation Report")]
        SalesOrderCancellationReport = 14110,
        [Description("Walk In Customers Report")]
        WalkInCustomersReport = 14111,
        /// <summary>
        /// The name puts "return" after "Book" while the title reads "Purchase Return Book Report";
        /// callers parse the name exactly as spelled, including its lower-case "return".
        /// </summary>
        [Description("Purchase Return Book Report")]
        PurchaseBookreturn = 14112,
        /// <summary>
        /// "Opening Stock Report" is the title of four members: OpeningStockReport at 14113,
        /// DALDEFENInvOpeningStockReport at 14303, ERP_OpeningStockReport at 14471 and
        /// FSP_FMCG_OpeningStockReport at 14607.
        /// </summary>
        [Description("Opening Stock Report")]
        OpeningStockReport = 14113,
        /// <summary>
        /// "Shortages Report" likewise recurs at ERP_ShortagesReport, 14472, and
        /// FSP_FMCG_ShortagesReport, 14608.
        /// </summary>
        [Description("Shortages Report")]
        ShortagesReport = 14114,
        [Description("Sales Orders Report")]
        SalesOrdersReport = 14115,
        /// <summary>
        /// DeliveriesReport shares the title "Deliveries Report" with DALDEFENDeliveriesReport at
        /// 14330, ERP_DeliveriesReport at 14487 and FSP_FMCG_DeliveriesReport at 14622.
        /// </summary>
        [Description("Deliveries Report")]
        DeliveriesReport = 14116,
        [Description("Delivery Returns Report")]
        DeliveryReturnsReport = 14117,
        [Description("Sales Invoice Report")]
        SalesInvoiceReport = 14118,
        [Description("Sales Returns Report")]
        SalesReturnsReport = 14119,
        [Description("Date Wise Cash Book Report")]
        DateWiseCashBookReport = 14120,
        [Description("User Wise Cash Book Report")]
        UserWiseCashBookReport = 14121,
        [Description("Date Wise Day Book Report")]
        DateWiseDayBookReport = 14122,
        /// <summary>
        /// Of the four date- and user-wise books at 14120 to 14123, only this one drops "Report"
        /// from its title.
        /// </summary>
        [Description("Date Wise Bank Book")]
        DateWiseBankBook = 14123,
        /// <summary>
        /// From 14110 up to this member at 14124 the values again rise by one per line, with no
        /// further gaps before the CYRAREL run.
        /// </summary>
        [Description("Current Stock Balances Pivot Format")]
        CurrentStockBalancesPivotFormat = 14124,
        /// <summary>
        /// From here, "CYRAREL"-prefixed members repeat reports already listed above under separate
        /// numbers. Each variant is a distinct id even where the wording matches.
        /// </summary>
        [Description("CYRAREL Shortages Report")]
        CYRARELShortagesReport = 14125,
        /// <summary>
        /// The CYRAREL run is contiguous from 14125 to 14170, forty-six values. Unlike the ERP_ and
        /// DALDEFEN members later on, every title in this run starts with the same prefix as its
        /// name, so these titles never collide with the unprefixed ones.
        /// </summary>
        [Description("CYRAREL Stock Transfer To Branch Report")]
        CYRARELStockTransferToBranchReport = 14126,
        [Description("CYRAREL Stock Received From Branch")]
        CYRARELStockReceivedFromBranch = 14127,
        /// <summary>
        /// Barcode and plain variants are separate adjacent codes here, 14128 for the ledger with
        /// barcodes and 14129 without, so choosing the barcode form means choosing the other value.
        /// </summary>
        [Description("CYRAREL StockLedger With Barcode Report")]
        CYRARELStockLedgerWithBarcodeReport = 14128,
        [Description("CYRAREL StockLedger Report")]
        CYRARELStockLedgerReport = 14129,
        [Description("CYRAREL Barcode History Report")]
        CYRARELBarcodeHistoryReport = 14130,
        [Description("CYRAREL Barcode Wise Stock In-Out Report")]
        CYRARELBarcodeWiseStockInOutReport = 14131,
        [Description("CYRAREL Current Stock Balances")]
        CYRARELCurrentStockBalances = 14132,
        [Description("CYRAREL Opening Stock Report")]
        CYRARELOpeningStockReport = 14133,
        [Description("CYRAREL Opening Stock With Barcode Report")]
        CYRARELOpeningStockWithBarcodeReport = 14134,
        [Description("CYRAREL Pending Stock Transfer To Branch Report")]
        CYRARELPendingStockTransferToBranchReport = 14135,
        [Description("CYRAREL Stock Ageing Report")]
        CYRARELStockAgeingReport = 14136,
        [Description("CYRAREL Material Return Report")]
        CYRARELMaterialReturnReport = 14137,
        /// <summary>
        /// The CYRAREL purchase book titles at 14138 and 14139 omit "Report", while
        /// CYRARELPurchaseReturnReport at 14140 keeps it.
        /// </summary>
        [Description("CYRAREL Purchase Book")]
        CYRARELPurchaseBook = 14138,
        [Description("CYRAREL Purchase Return Book")]
        CYRARELPurchaseReturnBook = 14139,
        [Description("CYRAREL Purchase Return Report")]
        CYRARELPurchaseReturnReport = 14140,
        [Description("CYRAREL Purchase Voucher Report")]
        CYRARELPurchaseVoucherReport = 14141,
        [Description("CYRAREL Vendor Wise Stock Balance Report")]
        CYRARELVendorWiseStockBalanceReport = 14142,
        [Description("CYRAREL Purchase Vouchers with Barcode Report")]
        CYRARELPurchaseVoucherswithBarcodeReport = 14143,
        [Description("CYRAREL Materila Receipts Report")]
        CYRARELMaterilaReceiptsReport = 14144,
        [Description("CYRAREL Collection Report")]
        CYRARELCollectionReport = 14145,
        [Description("CYRAREL Deliveries Report")]
        CYRARELDeliveriesReport = 14146,
        [Description("CYRAREL Deliveries Return Report")]
        CYRARELDeliveriesReturnReport = 14147,
        [Description("CYRAREL Fast Moving Product Report")]
        CYRARELFastMovingProductReport = 14148,
        [Description("CYRAREL Lots Status Report")]
        CYRARELLotsStatusReport = 14149,
        [Description("CYRAREL Net Sales Summary Report")]
        CYRARELNetSalesSummaryReport = 14150,
        [Description("CYRAREL Sales Book")]
        CYRARELSalesBook = 14151,
        [Description("CYRAREL Sales Commission Detailed Report")]
        CYRARELSalesCommissionDetailedReport = 14152,
        [Description("CYRAREL Sales Invoice Report")]
        CYRARELSalesInvoiceReport = 14153,
        [Description("CYRAREL Sales Movement With No Stock Report")]
        CYRARELSalesMovementWithNoStockReport = 14154,
        [Description("CYRAREL Sales Return Book Report")]
        CYRARELSalesReturnBookReport = 14155,
        [Description("CYRAREL SalesRate Difference For Barcodes Report")]
        CYRARELSalesRateDifferenceForBarcodesReport = 14156,
        [Description("CYRAREL Slow Moving Product Report")]
        CYRARELSlowMovingProductReport = 14157,
        [Description("CYRAREL Sales Return Report")]
        CYRARELSalesReturnReport = 14158,
        [Description("CYRAREL Stock Transfer To Branch with Barcodes Report")]
        CYRARELStockTransferToBranchwithBarcodesReport = 14159,
        [Description("CYRAREL Stock Received from Branch with Barcodes Report")]
        CYRARELStockReceivedfromBranchwithBarcodesReport = 14160,
        [Description("CYRAREL Customers Info Report")]
        CYRARELCustomersInfoReport = 14161,
        [Description("CYRAREL Section Wise Sales Report")]
        CYRARELSectionWiseSalesReport = 14162,
        /// <summary>
        /// CYRARELLedger at 14163 and CYRARELLedgerSummary at 14164 parallel LedgerReport and
        /// LedgerSummaryReport at 14014 and 14015 under different values, and their titles keep the
        /// CYRAREL prefix.
        /// </summary>
        [Description("CYRAREL Ledger")]
        CYRARELLedger = 14163,
        [Description("CYRAREL Ledger Summary")]
        CYRARELLedgerSummary = 14164,
        /// <summary>
        /// The two transfer-summary variants differ only in the term that follows "with" in their
        /// titles. ERP_StockTransferSummaryReportwithWSPReport and
        /// ERP_StockTransferSummaryReportWithPRate repeat the same pair at 14509 and 14510.
        /// </summary>
        [Description("CYRAREL Stock Transfer Summary Report with WSP Report")]
        CYRARELStockTransferSummaryReportwithWSPReport = 14165,
        [Description("CYRAREL Stock Transfer Summary Report With PRate")]
        CYRARELStockTransferSummaryReportWithPRate = 14166,
        [Description("CYRAREL Store Net Profitability Report")]
        CYRARELStoreNetProfitabilityReport = 14167,
        /// <summary>
        /// Three pivot-format members exist: CurrentStockBalancesPivotFormat at 14124 titled
        /// "Balances", this one at 14168 and ERP_CurrentStockBalancePivotFormat at 14511 both
        /// titled "Balance", so the unprefixed title differs from the ERP_ one by a single letter.
        /// </summary>
        [Description("CYRAREL Current Stock Balance Pivot Format")]
        CYRARELCurrentStockBalancePivotFormat = 14168,
        [Description("CYRAREL Branch wise Stock In Out Summary Report")]
        CYRARELBranchwiseStockInOutSummaryReport = 14169,
        [Description("CYRAREL Current Stock Balances As On Date Report")]
        CYRARELCurrentStockBalancesAsOnDate = 14170,
        /// <summary>
        /// The only member in this run without the "CYRAREL" prefix, though it sits among CYRAREL-prefixed
        /// ones.
        /// </summary>
        [Description("Branch wise stock IN OUT detailed summary report")]
        BranchwisestockINOUTdetailedsummaryreport = 14171,
        /// <summary>
        /// After the unprefixed member at 14171, CYRAREL names resume for 14172 and 14173 before
        /// unprefixed titles begin again at 14174.
        /// </summary>
        [Description("CYRAREL Barcode Rates Report")]
        CYRARELBarcodeRatesReport = 14172,
        [Description("CYRAREL Net Profitability Report based on PRate")]
        CYRARELNetProfitabilityReportbasedonPRate = 14173,
        /// <summary>
        /// From 14174 to 14181 the members are unprefixed and form one contiguous run, starting
        /// with GSPMetaData and continuing with the E Invoice and E WayBill reports.
        /// </summary>
        [Description("GSP Meta Data")]
        GSPMetaData = 14174,
        [Description("E Invoice Report")]
        EInvoiceReport = 14175,
        [Description("E Invoice Cancellation Report")]
        EInvoiceCancellationReport = 14176,
        [Description("E Invoice Signed Inv And QR Code Report")]
        EInvoiceSignedInvAndQRCodeReport = 14177,
        [Description("E Invoice Extracted Signed InvData And QR Code Information")]
        EInvoiceExtractedSignedInvDataAndQRCodeInformation = 14178,
        [Description("E WayBill Detailed Report")]
        EWayBillDetailedReport = 14179,
        [Description("Cancelled E WayBill Report")]
        CancelledEWayBillReport = 14180,
        /// <summary>
        /// CancelledEInvoiceReport at 14181 and EInvoiceCancellationReport at 14176 are different
        /// codes with differently worded titles, so code that treats cancelled e-invoices has to
        /// decide which value it means.
        /// </summary>
        [Description("Cancelled E Invoice Report")]
        CancelledEInvoiceReport = 14181,
        /// <summary>
        /// ExcessReport at 14182 is the unprefixed form; ZRAExcessReport at 14034, ERP_ExcessReport
        /// at 14474 and FSP_FMCG_ExcessReport at 14609 are separate codes, and the last two reuse
        /// the title "Excess Report".
        /// </summary>
        [Description("Excess Report")]
        ExcessReport = 14182,
        /// <summary>
        /// ProformaSalesReport shares its title with ERP_ProformaSales at 14493, although that
        /// member's name drops "Report".
        /// </summary>
        [Description("Proforma Sales Report")]
        ProformaSalesReport = 14183,
        /// <summary>
        /// CYRARELStockTransfersReport at 14184 falls outside the contiguous CYRAREL run at 14125
        /// to 14170. From here to 14198, ZRA and CYRAREL members interleave by number, so neither
        /// prefix maps to one range.
        /// </summary>
        [Description("CYRAREL Stock Transfers Report")]
        CYRARELStockTransfersReport = 14184,
        [Description("ZRA Stock Audit Report")]
        ZRAStockAuditReport = 14185,
        [Description("ZRA Deliveries Report")]
        ZRADeliveriesReport = 14186,
        [Description("ZRA Stock Out Report")]
        ZRAStockOutReport = 14187,
        [Description("ZRA Delivery Returns Report")]
        ZRADeliveryReturnsReport = 14188,
        [Description("CYRAREL Sales Order Report")]
        CYRARELSalesOrderReport = 14189,
        [Description("CYRAREL Sales Orders Cancellation Report")]
        CYRARELSalesOrdersCancellation = 14190,
        [Description("CYRAREL Purchase Order Report")]
        CYRARELPurchaseOrderReport = 14191,
        [Description("CYRAREL Purchase Orders Cancellation Report")]
        CYRARELPurchaseOrdersCancellation = 14192,
        /// <summary>
        /// CYRARELStockPlanningReport and CYRARELStockAuditExecutionReport at 14193 and 14194 have
        /// counterparts ERP_StockPlanningReport and ERP_StockAuditExecutionReport at 14477 and
        /// 14478 whose titles drop the prefix.
        /// </summary>
        [Description("CYRAREL Stock Planning Report")]
        CYRARELStockPlanningReport = 14193,
        [Description("CYRAREL Stock Audit Execution Report")]
        CYRARELStockAuditExecutionReport = 14194,
        [Description("ZRA Stock In Report")]
        ZRAStockInReport = 14195,
        [Description("ZRA Purchase Orders Cancellation Report")]
        ZRAPurchaseOrdersCancellationReport = 14196,
        [Description("ZRA Sales Orders Cancellation Report")]
        ZRASalesOrdersCancellationReport = 14197,
        [Description("ZRA Proforma Sales Report")]
        ZRAProformaSalesReport = 14198,
        /// <summary>
        /// The Mst titles run from 14199 to 14206, but ProductsRecentPriceReports at 14204 lacks
        /// the Mst prefix in its name and DayEndCash at 14205 sits between them, so a name filter
        /// on "Mst" returns six of these eight.
        /// </summary>
        [Description("Mst All Masters Report")]
        MstAllMastersReport = 14199,
        [Description("Mst Products With Attributes Report")]
        MstProductsWithAttributesReport = 14200,
        [Description("Mst Products Rates Report")]
        MstProductsRatesReport = 14201,
        [Description("Mst Products Report")]
        MstProductsReport = 14202,
        [Description("Mst Customer Report")]
        MstCustomerReport = 14203,
        [Description("Mst Products Recent Price Reports")]
        ProductsRecentPriceReports = 14204,
        [Description("Day End Cash")]
        DayEndCash = 14205,
        /// <summary>
        /// MstProductsReorderLevelsReport at 14206 is the last value before the DALDEFEN region
        /// opens at 14301; no member holds 14207 to 14300.
        /// </summary>
        [Description("Mst Products Reorder Levels Report")]
        MstProductsReorderLevelsReport = 14206,
        #region DALDEFEN Reports 
        /// <summary>
        /// Titles in this region have no "DALDEFEN" prefix. They repeat titles of other members, for
        /// example "Opening Stock Report" and "Stock Ledger", so the title alone does not identify
        /// an DALDEFEN report.
        /// </summary>
        [Description("Stock Balance with NLC Report")]
        DALDEFENInvStockBalancewithNLCReport = 14301,
        /// <summary>
        /// The region spans 14301, just above, to 14340 with no gaps, forty members. Four of them,
        /// EHANLCUpdationReport, EHAHSNSummary, EHAUPISettledVouchersReport and EHAGSTSalesReport,
        /// use another name prefix, so selecting names that start with "DALDEFEN" yields 36, and
        /// only the numeric range 14301 to 14340 captures all forty.
        /// </summary>
        [Description("Stock In Out Report with NLC")]
        DALDEFENInvStockInOutReportwithNLC = 14302,
        [Description("Opening Stock Report")]
        DALDEFENInvOpeningStockReport = 14303,
        [Description("Stock Transfer To Branch Report")]
        DALDEFENInvStockTransferToBranchReport = 14304,
        /// <summary>
        /// This title ends with a trailing space, unlike "Stock Received From Branch" used by
        /// ERP_StockReceivedFromBranch at 14476, so the two strings are not equal under an exact
        /// comparison.
        /// </summary>
        [Description("Stock Received From Branch ")]
        DALDEFENInvStockReceivedFromBranch = 14305,
        [Description("Stock Ledger")]
        DALDEFENInvStockLedgerReport = 14306,
        [Description("Stock Ageing Report")]
        DALDEFENInvStockAgeingReport = 14307,
        [Description("Composite Masters Report")]
        DALDEFENInvCompositeMastersReport = 14308,
        [Description("Stock Balances")]
        DALDEFENInvStockBalances = 14309,
        [Description("Current Stock Balances")]
        DALDEFENInvCurrentStockBalances = 14310,
        [Description("Stock Balance All")]
        DALDEFENInvStockBalancesAll = 14311,
        [Description("Stock Transfer Between Bins")]
        DALDEFENInvStockTransferBetweenBins = 14312,
        [Description("Shortage sReport")]
        DALDEFENInvShortagesReport = 14313,
        [Description("Stock Ledger With Barcodes Reports")]
        DALDEFENInvStockLedgerWithBarcodesReports = 14314,
        [Description("Pending Stock Transfer To Branch Report")]
        DALDEFENInvPendingStockTransferToBranchReport = 14315,
        [Description("Stock InOut Report")]
        DALDEFENInvStockInOutReport = 14316,
        [Description("Branch wise Stock Balances")]
        DALDEFENInvBranchwiseStockBalances = 14317,
        /// <summary>
        /// Names change from the DALDEFENInv form to plain DALDEFEN at 14318, so a filter on
        /// "DALDEFENInv" returns the seventeen stock members at 14301 to 14317 and none of the
        /// purchase or sales ones that follow.
        /// </summary>
        [Description("Purchase Voucher Report")]
        DALDEFENPurchaseVoucherReport = 14318,
        [Description("Purchase Book")]
        DALDEFENPurchaseBook = 14319,
        [Description("Purchase Returns Report")]
        DALDEFENPurchaseReturnsReport = 14320,
        [Description("NLC Updation Report")]
        EHANLCUpdationReport = 14321,
        [Description("Net Profitability Report on NLC")]
        DALDEFENNetProfitabilityReportonNLC = 14322,
        [Description("Sales Book")]
        DALDEFENSalesBook = 14323,
        [Description("Customer Info Report")]
        DALDEFENCustomerInfoReport = 14324,
        [Description("Sales Invoices Report")]
        DALDEFENSalesInvoicesReport = 14325,
        /// <summary>
        /// This title is written without a space, "CollectionReport", which differs from
        /// "Collection Report" on CollectionReport at 14103 and ERP_CollectionReport at 14531.
        /// </summary>
        [Description("CollectionReport")]
        DALDEFENCollectionReport = 14326,
        [Description("WholeSale Invoice Report")]
        DALDEFENWholeSaleInvoiceReport = 14327,
        [Description("Retail And WholeSale Invoice Report")]
        DALDEFENRetailAndWholeSaleInvoiceReport = 14328,
        [Description("Customer History Report")]
        DALDEFENCustomerHistoryReport = 14329,
        [Description("Deliveries Report")]
        DALDEFENDeliveriesReport = 14330,
        [Description("Sales Returns Report")]
        DALDEFENSalesReturnsReport = 14331,
        [Description("Barcode History Report")]
        DALDEFENBarcodeHistoryReport = 14332,
        [Description("HSN Summary")]
        EHAHSNSummary = 14333,
        [Description("Card Settled Vouchers Report")]
        DALDEFENCardSettledVouchersReport = 14334,
        [Description("Retail and WholeSale Invoices Without Barcodes Report")]
        DALDEFENRetailandWholesaleinvoiceswithoutbarcodesreport = 14335,
        [Description("UPI Settled Vouchers Report")]
        EHAUPISettledVouchersReport = 14336,
        [Description("GST Sales Report")]
        EHAGSTSalesReport = 14337,
        [Description("Pending Finance Company Report")]
        DALDEFENPendingFinanceCompanyReport = 14338,
        [Description("Pending Scheme Settlements")]
        DALDEFENPendingSchemeSettlements = 14339,
        /// <summary>
        /// DALDEFENNetProfitonNLC at 14340 ends the region; the next member continues at 14341
        /// without a gap.
        /// </summary>
        [Description("Net Profit on NLC")]
        DALDEFENNetProfitonNLC = 14340,
        #endregion
        /// <summary>
        /// After the DALDEFEN region, numbering continues at 14341 with tax and summary reports. The
        /// "ZRA" prefix is in the names but not the titles.
        /// </summary>
        [Description("VAT Report")]
        ZRAVATReport = 14341,
        [Description("Tax Purchases Report")]
        ZRATaxPurchasesReport = 14342,
        [Description("Tax Sales Report")]
        ZRATaxSalesReport = 14343,
        /// <summary>
        /// LedgerAccountsStatements at 14344 is titled "Accounts Statement" and is a different code
        /// from AccountStatementLedger in the run without initializers further down.
        /// </summary>
        [Description("Accounts Statement")]
        LedgerAccountsStatements = 14344,
        /// <summary>
        /// The AccInv stock ledger and balances summaries at 14345 and 14346 are paralleled by
        /// CYRARELStockLedgerSummaryReport and CYRARELStockBalancesSummaryReport at 14347 and
        /// 14349, and by the ERP_ summaries at 14496 and 14498.
        /// </summary>
        [Description("Stock Ledger Summary Report")]
        AccInvStockLedgerSummaryReport = 14345,
        [Description("Stock Balances Summary Report")]
        AccInvStockBalancesSummaryReport = 14346,
        [Description("CYRAREL Stock Ledger Summary Report")]
        CYRARELStockLedgerSummaryReport = 14347,
        [Description("CYRAREL Stock Balances Report")]
        CYRARELStockBalancesReport = 14348,
        [Description("CYRAREL Stock Balances Summary Report")]
        CYRARELStockBalancesSummaryReport = 14349,
        [Description("CYRAREL Stock In Out Report")]
        CYRARELStockInOutReport = 14350,
        [Description("Stock Valuation")]
        AccInvStockValuation = 14351,
        /// <summary>
        /// AccInvStockValuation is 14351 and StockValuationWtAvgReport 14353; no member holds
        /// 14352.
        /// </summary>
        [Description("Stock Valuation Wt Avg Report")]
        StockValuationWtAvgReport = 14353,
        [Description("CYRAREL Stock Production Report")]
        CYRARELStockProductionReport = 14354,
        [Description("BRS Report")]
        FinBRSAsAtDateReportData = 14355,
        [Description("Receivables Payables Setoff Report")]
        ReceivablesPayablesSetoffReport = 14356,
        [Description("Pending Material Returns Report")]
        AccPendingMaterialReturnsReport = 14357,
        [Description("Sales Order With payment Details Report")]
        AccSalesOrderWithpaymentDetailsReport = 14358,
        /// <summary>
        /// The name starts with "ACc" in mixed case, unlike the "Acc" names beside it. Enum.Parse
        /// is case-sensitive unless its ignoreCase argument is true, so this name must be matched
        /// with exactly that casing.
        /// </summary>
        [Description("Pending Sales Order With payment Details Report")]
        ACcPendingSalesOrderWithpaymentDetailsReport = 14359,
        [Description("Pending Sales order delivery date wise report")]
        AccPendingSalesorderdeliverydatewisereport = 14360,
        [Description("PendingBRSReport")]
        PendingBRSReport = 14361,
        /// <summary>
        /// These CYRAREL names from 14362 to 14371 carry titles without the prefix, and several
        /// titles equal those of the Acc members just above, for example "Pending Material Returns
        /// Report" on 14357 and 14364, which ERP_PendingMaterialReturnsReport at 14519 repeats a
        /// third time.
        /// </summary>
        [Description("Pending Purchase order Report")]
        CYRARELPendingPurchaseorderReport = 14362,
        [Description("Pending Material Receipts Report")]
        CYRARELPendingMaterialReceiptsReport = 14363,
        [Description("Pending Material Returns Report")]
        CYRARELPendingMaterialReturnsReport = 14364,
        [Description("Pending Sales Orders Report")]
        CYRARELPendingSalesOrdersReport = 14365,
        [Description("Pending Deliveries Report")]
        CYRARELPendingDeliveriesReport = 14366,
        [Description("Holded Transactions Report")]
        CYRARELHoldedTransactionsReport = 14367,
        [Description("Pending Holded Transactions Report")]
        CYRARELPendingHoldedTransactionsReport = 14368,
        [Description("Sales Order With payment Details Report")]
        CYRARELSalesOrderWithpaymentDetailsReport = 14369,
        [Description("Pending Sales Order With payment Details Report")]
        CYRARELPendingSalesOrderWithpaymentDetailsReport = 14370,
        [Description("Pending Sales order delivery date wise report")]
        CYRARELPendingSalesorderdeliverydatewisereport = 14371,
        [Description("Ledger with Interest Calculation Report")]
        LedgerwithInterestCalculationReport = 14372,
        /// <summary>
        /// Declaration order and numeric order part ways here: the values read 14373, 14382, 14374,
        /// 14378, 14376, 14375, 14379, 14380, 14381, then 14383, and no member holds 14377.
        /// Enum.GetValues sorts by value, so a list built from it places
        /// FISalesReturnsAgainstSalesInvoiceReport after BookExchangeFluctuation rather than after
        /// FISalesInvoiceAgainstDeliversReport.
        /// </summary>
        [Description("Sales Invoice Against Delivers Report")]
        FISalesInvoiceAgainstDeliversReport = 14373,
        [Description("Sales Returns Against Sales Invoice Report")]
        FISalesReturnsAgainstSalesInvoiceReport = 14382,
        [Description("Purchase Vouchers Against Material Receipts")]
        FIPurchaseVouchersAgainstMaterialReceipts = 14374,
        [Description("CYRAREL Excess Report")]
        CYRARELExcessReport = 14378,
        [Description("CYRAREL Purchase Vouchers Against Material Receipts")]
        CYRARELPurchaseVouchersAgainstMaterialReceipts = 14376,
        [Description("CYRAREL Sales Invoice Against Delivers Report")]
        CYRARELSalesInvoiceAgainstDeliversReport = 14375,        
        /// <summary>
        /// This member has a CYRAREL title but an RGF name, so matching on the name prefix misses
        /// it while matching on the title prefix finds it. ERP_POSReturnsAgainstPOSReport at 14494
        /// is a separate code for a similar title.
        /// </summary>
        [Description("CYRAREL POS Returns Against POS Report")]
        RGFPOSReturnsAgainstPOSReport = 14379,
        [Description("CYRAREL Proforma Sales")]
        CYRARELProformaSales = 14380,
        [Description("Book Exchange Fluctuation")]
        BookExchangeFluctuation = 14381,
        [Description("User Login Details Report")]
        UserLoginDetailsReport = 14383,
        /// <summary>
        /// The title "Net Profitability Report" is shared with ERP_NetProfitabilityReport at 14534.
        /// </summary>
        [Description("Net Profitability Report")]
        AccSalNetProfitabilitReport = 14384,
        [Description("Voucher Log Report")]
        VoucherLogReport = 14385,
        #region Production Reports
        /// <summary>
        /// The production region holds 14386 to 14391. Production_ members also appear inside the
        /// Society region at 14426 to 14431 and after it at 14638 and 14639, so the region marker
        /// does not bound that prefix.
        /// </summary>
        [Description("Production Planning Report")]
        ProductionPlanningReport = 14386,
        [Description("Issues To Production Report")]
        IssuesToProductionReport = 14387,
        [Description("Receipts From Production Report")]
        ReceiptsFromProductionReport = 14388,
        [Description("Production Closing Report")]
        ProductionClosingReport = 14389,
        [Description("Production Pending Planning Report")]
        ProductionPendingPlanningReport = 14390,
        [Description("Section Wise Production Planning Report")]
        SectionWiseProductionPlanningReport = 14391,
        #endregion
        #region Society
        /// <summary>
        /// Society titles such as "Bank Payments Report" repeat the finance titles at 14003 to
        /// 14006 word for word, so only the Soc_ name or its value tells the two sets apart.
        /// </summary>
        [Description("Bank Payments Report")]
        Soc_BankPaymentsReport = 14392,
        [Description("Cash Payments Report")]
        Soc_CashPaymentsReport = 14393,
        [Description("Bank Receipts Report")]
        Soc_BankReceiptsReport = 14394,
        [Description("Cash Receipts Report")]
        Soc_CashReceiptsReport = 14395,
        [Description("Loans Report")]
        Soc_LoansReport = 14396,
        [Description("Loans Receipts Report")]
        Soc_LoansReceiptsReport = 14397,
        /// <summary>
        /// Numbering skips from Soc_LoansReceiptsReport at 14397 to 14401; no member holds 14398 to
        /// 14400. A later skip leaves 14403 unassigned as well.
        /// </summary>
        [Description("Transfers Report")]
        Soc_TransfersReport = 14401,
        [Description("Authorization Status Report")]
        Soc_AuthorizationStatusReport = 14402,
        [Description("Additional Shares Report")]
        Soc_AdditionalSharesReport = 14404,
        [Description("Share Transfers Report")]
        Soc_ShareTransfersReport = 14405,
        [Description("Share Withdrawals Report")]
        Soc_ShareWithdrawalsReport = 14406,
        /// <summary>
        /// Soc_DepositsReport jumps to 14411 after 14406, so 14407 to 14410 have no member; from
        /// here the values rise by one per line through 14425.
        /// </summary>
        [Description("Deposits Report")]
        Soc_DepositsReport = 14411,
        [Description("Interest Calculations Report")]
        Soc_InterestCalculationsReport = 14412,
        [Description("Account Closing Report")]
        Soc_AccountClosingReport = 14413,
        [Description("Deposits Ledger")]
        Soc_DepositsLedger = 14414,
        [Description("Deposits Ledger Detailed Report")]
        Soc_DepositsLedgerDetailedReport = 14415,
        [Description("Loans Ledger")]
        Soc_LoansLedger = 14416,
        [Description("Loans Ledger Detailed Report")]
        Soc_LoansLedgerDetailedReport = 14417,
        [Description("Pending Account Receivable Report")]
        Soc_PendingAccReceivableReport = 14418,
        [Description("Pending Account Payables Report")]
        Soc_PendingAccPayablesReport = 14419,
        [Description("Members Share Details Report")]
        Soc_MembersShareDetailsReport = 14420,
        [Description("Member Balance Report")]
        Soc_MemberBalanceReport = 14421,
        [Description("Balances Report")]
        Soc_BalancesReport = 14422,
        /// <summary>
        /// These two names end in "Pivot" while their titles do not, so the titles alone read like
        /// ordinary balance reports.
        /// </summary>
        [Description("Account Type Wise Balances Report")]
        Soc_AccountTypeWiseBalancesPivotReport = 14423,
        [Description("Mebmer Balances Report")]
        Soc_MebmerBalancesPivotReport = 14424,
        [Description("Loans Linked Transactions Report")]
        Soc_LinkedTransactionsReport = 14425,
        /// <summary>
        /// Production_ members at 14426 to 14431 sit inside the Society region, followed by
        /// Soc_AccountBalancesReport at 14432 and the Payroll_ run at 14433 to 14441, so region
        /// markers here group by position, not by prefix.
        /// </summary>
        [Description("Production Indent Report")]
        Production_ProductionIndentReport= 14426,
        [Description("Production Planning Status Report")]
        Production_ProductionPlanningStatusReport= 14427,
        [Description("Production Planning Requirements Report")]
        Production_ProductionPlanningRequirementsReport= 14428,
        [Description("Production Planning Status Tree Format Report")]
        Production_ProductionPlanningStatusTreeFormatReport= 14429,
        [Description("Production Planning Status Tree Format (Bin And Rack Wise) Report")]
        Production_ProductionPlanningStatusTreeFormatBinAndRackWiseReport= 14430,
        [Description("Production Planning Status Pivot Report")]
        Production_ProductionPlanningStatusPivotReport= 14431,
        [Description("Account Balances Report")]
        Soc_AccountBalancesReport = 14432,
        [Description("Leaves Opening Report")]
        Payroll_LeavesOpeningReport = 14433,
        [Description("Employee Joining Details Report")]
        Payroll_EmployeeJoiningDetailsReport = 14434,
        [Description("Assign Salaries Report")]
        Payroll_AssignSalariesReport = 14435,
        [Description("Generate Bulk Payslips Report")]
        Payroll_GenerateBulkPayslipsReport = 14436,
        [Description("Salary Summary Report")]
        Payroll_SalarySummaryReport = 14437,
        [Description("ESI Report")]
        Payroll_ESIReport = 14438,
        [Description("PF Report")]
        Payroll_PFReport = 14439,
        [Description("ESI Summary Pivot Report")]
        Payroll_ESISummaryPivotReport = 14440,
        [Description("PF Summary Pivot Report")]
        Payroll_PFSummaryPivotReport = 14441,
        [Description("Share Balances Report")]
        Soc_ShareBalancesReport = 14442,
        [Description("Mortgage Loans Report")]
        Soc_MortgageLoansReport = 14443,
        [Description("Ornaments Loans Report")]
        Soc_OrnamentsLoansReport = 14444,
        [Description("Shares Ledger Report")]
        Soc_SharesLedgerReport = 14445,
        /// <summary>
        /// The two members at 14446 and 14447 use the name prefix exactly as written here, which
        /// differs from the Production_ prefix above, so a Production_ name filter leaves them out.
        /// </summary>
        [Description("Production Inventory Positions Report")]
        Produciton_ProductionInventoryPositionsReport = 14446,
        /// <summary>
        /// The last value before the Automobiles region is 14447; 14448 and 14449 have no member.
        /// </summary>
        [Description("Production Multiple Costing Report")]
        Produciton_ProductionMultipleCostingReport = 14447,
        #endregion
        #region Automobiles
        /// <summary>
        /// The Automobiles region holds 14450 to 14463. Thirteen of these values, 14450 to 14462,
        /// also belong to underscore-named aliases at the end of the enum, so converting one of
        /// these values back to a name may give either spelling.
        /// </summary>
        [Description("Service Appointments Report")]
        Auto_ServiceAppointmentsReport = 14450,
        [Description("Service Estimations Report")]
        Auto_ServiceEstimationsReport = 14451,
        [Description("Jobcard Bookings Report")]
        Auto_JobcardBookingsReport = 14452,
        [Description("Jobcard Bookings Cancellation Report")]
        Auto_JobcardBookingsCancellationReport = 14453,
        [Description("Spares Request Report")]
        Auto_SparesRequestReport = 14454,
        [Description("Spares Issues Report")]
        Auto_SparesIssuesReport = 14455,
        [Description("Spares Return Report")]
        Auto_SparesReturnReport = 14456,
        [Description("Jobcard Invoices Report")]
        Auto_JobcardInvoicesReport = 14457,
        [Description("Service Appointments Cancellation Report")]
        Auto_ServiceAppointmentsCancellationReport = 14458,
        [Description("Warranty Claims Report")]
        Auto_WarrantyClaimsReport = 14459,
        [Description("Warranty Claims Receipts Report")]
        Auto_WarrantyClaimsReceiptsReport = 14460,
        [Description("Vehicle Service Receipts Report")]
        Auto_VehicleServiceReceiptsReport = 14461,
        [Description("FeedBack From Customer Report")]
        Auto_FeedBackFromCustomerReport = 14462,
        /// <summary>
        /// Auto_CustomerInfoReport at 14463 has no underscore alias, and its title "Customer Info
        /// Report" equals that of DALDEFENCustomerInfoReport at 14324.
        /// </summary>
        [Description("Customer Info Report")]
        Auto_CustomerInfoReport = 14463,
        #endregion
        /// <summary>
        /// Society members continue outside their region here at 14464 to 14468; no member holds
        /// 14469 or 14470, and the ERP region starts at 14471.
        /// </summary>
        [Description("Ledger Balances Report")]
        Soc_LedgerBalancesReport = 14464,
        [Description("Maturity Report")]
        Soc_MaturityReport = 14465,
        [Description("Deposit Loan Report")]
        Soc_DepositLoanReport = 14466,
        [Description("Loan Status Report")]
        Soc_LoanStatusReport = 14467,
        [Description("Deposit Status Report")]
        Soc_DepositStatusReport = 14468,
        #region ERP Stock Reports 
        /// <summary>
        /// ERP_ titles drop the ERP prefix and often equal the unprefixed, DALDEFEN or FSP_FMCG
        /// titles, so the name is what distinguishes these codes from the others.
        /// </summary>
        [Description("Opening Stock Report")]
        ERP_OpeningStockReport = 14471,
        [Description("Shortages Report")]
        ERP_ShortagesReport = 14472,
        [Description("Stock Transfers Report")]
        ERP_StockTransfersReport = 14473,
        [Description("Excess Report")]
        ERP_ExcessReport = 14474,
        /// <summary>
        /// The title writes "ToBranch" as one word, so it does not equal "Stock Transfer To Branch
        /// Report" used by StockTransferToBranchReport at 14089 under an exact comparison.
        /// </summary>
        [Description("Stock Transfer ToBranch Report")]
        ERP_StockTransferToBranchReport = 14475,
        [Description("Stock Received From Branch")]
        ERP_StockReceivedFromBranch = 14476,
        [Description("Stock Planning Report")]
        ERP_StockPlanningReport = 14477,
        [Description("Stock Audit Execution Report")]
        ERP_StockAuditExecutionReport = 14478,
        [Description("Purchase Order Report")]
        ERP_PurchaseOrderReport = 14479,
        [Description("Material Receipts Report")]
        ERP_MaterialReceiptsReport = 14480,
        [Description("Material Returns Report")]
        ERP_MaterialReturnReport = 14481,
        [Description("Purchase Voucher Report")]
        ERP_PurchaseVoucherReport = 14482,
        [Description("Purchase Vouchers Against Material Receipts Report")]
        ERP_PurchaseVouchersAgainstMaterialReceipts = 14483,
        [Description("Purchase Orders Cancellation Report")]
        ERP_PurchaseOrdersCancellation = 14484,
        [Description("Purchase Return Report")]
        ERP_PurchaseReturnReport = 14485,
        [Description("Sales Order Report")]
        ERP_SalesOrderReport = 14486,
        [Description("Deliveries Report")]
        ERP_DeliveriesReport = 14487,
        [Description("Sales Invoice Report")]
        ERP_SalesInvoiceReport = 14488,
        [Description("Sales OrderCancellation Report")]
        ERP_SalesOrdersCancellation = 14489,
        [Description("Deliveries Return Report")]
        ERP_DeliveriesReturnReport = 14490,
        [Description("Sales Return Report")]
        ERP_SalesReturnReport = 14491,
        [Description("Sales Invoice Against Delivers Report")]
        ERP_SalesInvoiceAgainstDeliversReport = 14492,
        [Description("Proforma Sales Report")]
        ERP_ProformaSales = 14493,
        [Description("POS Returns Against POSReport")]
        ERP_POSReturnsAgainstPOSReport = 14494,
        [Description("StockLedger Report")]
        ERP_StockLedgerReport = 14495,
        [Description("StockLedger Summary Report")]
        ERP_StockLedgerSummaryReport = 14496,
        [Description("Stock Balalnces Report")]
        ERP_StockBalancesReport = 14497,
        [Description("Stock Balalnces Summary Report")]
        ERP_StockBalancesSummaryReport = 14498,
        [Description("Stock In Out Report")]
        ERP_StockInOutReport = 14499,
        [Description("Stock Ledger With Barcode Report")]
        ERP_StockLedgerWithBarcodeReport = 14500,
        [Description("Barcode History Report")]
        ERP_BarcodeHistoryReport = 14501,
        [Description("Barcode Wise Stock In-Out Report")]
        ERP_BarcodeWiseStockInOutReport = 14502,
        [Description("Current Stock Balalnces Report")]
        ERP_CurrentStockBalancesReport = 14503,
        [Description("Opening Stock With Barcode Report")]
        ERP_OpeningStockWithBarcodeReport = 14504,
        [Description("Pending Stock Transfer To Branch Report")]
        ERP_PendingStockTransferToBranchReport = 14505,
        [Description("Stock Ageing Report")]
        ERP_StockAgeingReport = 14506,
        [Description("Stock Transfer To Branch with Barcodes Report")]
        ERP_StockTransferToBranchwithBarcodesReport = 14507,
        [Description("Stock Received from Branch with Barcodes Report")]
        ERP_StockReceivedfromBranchwithBarcodesReport = 14508,
        [Description("Stock Transfer Summary Report with WSP")]
        ERP_StockTransferSummaryReportwithWSPReport = 14509,
        [Description("Stock Transfer Summary Report With PRate")]
        ERP_StockTransferSummaryReportWithPRate = 14510,
        [Description("Current Stock Balance Pivot Format")]
        ERP_CurrentStockBalancePivotFormat = 14511,
        [Description("Current Stock Balances As On Date")]
        ERP_CurrentStockBalancesAsOnDate = 14512,
        [Description("Barcode Rates Report")]
        ERP_BarcodeRatesReport = 14513,
        [Description("Stock Production Report")]
        ERP_StockProductionReport = 14514,
        [Description("Purchase Book Report")]
        ERP_PurchaseBookReport = 14515,
        [Description("Purchase Return Book Report")]
        ERP_PurchaseReturnBookReport = 14516,
        [Description("Vendor Wise Stock Balance Report")]
        ERP_VendorWiseStockBalanceReport = 14517,
        [Description("Pending Purchase Orders Report")]
        ERP_PendingPurchaseOrdersReport = 14518,
        [Description("Pending Material Returns Report")]
        ERP_PendingMaterialReturnsReport = 14519,
        /// <summary>
        /// After ERP_PendingMaterialReceiptsReport at 14520 the next value is 14523; 14521 and
        /// 14522 have no member.
        /// </summary>
        [Description("Pending Material Receipts Report")]
        ERP_PendingMaterialReceiptsReport = 14520,
        [Description("Customers Info Report")]
        ERP_CustomersInfoReport = 14523,
        [Description("Sales Book")]
        ERP_SalesBookReport = 14524,
        [Description("Sales Commission Detailed Report")]
        ERP_SalesCommissionDetailedReport = 14525,
        [Description("Sales Movement With No Stock Report")]
        ERP_SalesMovementWithNoStockReport = 14526,
        [Description("Sales Return Book Report")]
        ERP_SalesReturnBookReport = 14527,
        [Description("SalesRate Difference For Barcodes Report")]
        ERP_SalesRateDifferenceForBarcodesReport = 14528,
        [Description("Slow Moving Product Report")]
        ERP_SlowMovingProductReport = 14529,
        [Description("Section Wise Sales Report")]
        ERP_SectionWiseSalesReport = 14530,
        [Description("Collection Report")]
        ERP_CollectionReport = 14531,
        [Description("Fast Moving Product Report")]
        ERP_FastMovingProductReport = 14532,
        [Description("Lots Status Report")]
        ERP_LotsStatusReport = 14533,
        [Description("Net Profitability Report")]
        ERP_NetProfitabilityReport = 14534,
        [Description("Net Sales Summary Report")]
        ERP_NetSalesSummaryReport = 14535,
        [Description("Sales Order With payment Details Report")]
        ERP_SalesOrderWithpaymentDetailsReport = 14536,
        [Description("Pending Sales Order With payment Details Report")]
        ERP_PendingSalesOrderWithpaymentDetailsReport = 14537,
        [Description("Pending Sales order delivery date wise report")]
        ERP_PendingSalesorderdeliverydatewisereport = 14538,
        [Description("Pending Sales Orders Report")]
        ERP_PendingSalesOrdersReport = 14539,
        [Description("Pending Deliveries Report")]
        ERP_PendingDeliveriesReport = 14540,
        [Description("Holded Transactions Report")]
        ERP_HoldedTransactionsReport = 14541,
        [Description("Pending Holded Transactions Report")]
        ERP_PendingHoldedTransactionsReport = 14542,
        /// <summary>
        /// This is the only ERP_ member whose title itself begins with "ERP"; it closes the region
        /// at 14543.
        /// </summary>
        [Description("ERP Purchase Vouchers with Barcode Report")]
        ERP_PurchaseVoucherswithBarcodeReport = 14543,
        #endregion
        /// <summary>
        /// After the ERP region, Auto_, CYRAREL, Fin_ and ASM_ members interleave by number rather than
        /// grouping by prefix.
        /// </summary>
        [Description("Receipts From Production With Barcodes Report")]
        ReceiptsFromProductionWithBarcodesReport = 14544,
        /// <summary>
        /// Auto_ members here take 14545 to 14551, after ReceiptsFromProductionWithBarcodesReport
        /// at 14544; of these, only 14548 to 14550 have underscore aliases.
        /// </summary>
        [Description("Customer Last Tracking Report")]
        Auto_CustomerLastTrackingReport = 14545,
        [Description("Insurance Company Estimation Report")]
        Auto_InsuranceCompanyEstimationReport = 14546,
        [Description("Jobcard Invoice Summary Report")]
        Auto_JobcardInvoiceSummaryReport = 14547,
        [Description("Pending Service Appointments Report")]
        Auto_PendingServiceAppointmentsReport = 14548,
        [Description("Pending Spare Request Report")]
        Auto_PendingSpareRequestReport = 14549,
        [Description("Pending Spare Issue Report")]
        Auto_PendingSpareIssueReport = 14550,
        [Description("Vehicle Service Traking")]
        Auto_VehicleServiceTrakingReport = 14551,
        [Description("CYRAREL Stock Audit Report")]
        CYRARELStockAuditReport = 14552,
        /// <summary>
        /// This title has two spaces after "CYRAREL", so an exact comparison against a
        /// single-spaced form of it fails.
        /// </summary>
        [Description("CYRAREL  Material Receipts with Barcode Report")]
        CYRARELMaterialReceiptswithBarcodeReport = 14553,
        [Description("CYRAREL Net Purchase Book Report")]
        CYRARELNetPurchaseBook = 14554,
        /// <summary>
        /// The four GST-slab books at 14555, 14556, 14558 and 14559 are split by
        /// AccOnlineStockSearchReport at 14557, so they do not form one numeric range.
        /// </summary>
        [Description("CYRAREL PurchaseBook With GST SlabReport")]
        CYRARELPurchaseBookWithGSTSlabReport = 14555,
        [Description("CYRAREL SalesBook With GST SlabReport")]
        CYRARELSalesBookWithGSTSlabReport = 14556,
        [Description("Online Stock Search Report")]
        AccOnlineStockSearchReport = 14557,
        [Description("CYRAREL Purchase Return Book With GST SlabReport")]
        CYRARELPurchaseReturnBookWithGSTSlabReport = 14558,
        [Description("CYRAREL Sales Return Book With GST SlabReport")]
        CYRARELSalesReturnBookWithGSTSlabReport = 14559,
        /// <summary>
        /// These two names start with "Auto" without the underscore, so a filter on "Auto_" misses
        /// them; AutoJobcardInvoiceReturnsWithLabourReport at 14696 is spelled the same way.
        /// </summary>
        [Description("Jobcard Invoice Returns Report")]
        AutoJobcardInvoiceReturnsReport = 14560,
        [Description("Pending Warranty Claims Report")]
        AutoPendingWarrantyClaimsReport = 14561,
        [Description("Customer Debit Notes Report")]
        Fin_CustomerDebitNotesReport = 14562,
        [Description("Supplier Credit Notes Report")]
        Fin_SupplierCreditNotesReport = 14563,
        /// <summary>
        /// These two ASM_ members at 14564 and 14565 sit before the ASM region, which starts at
        /// 14566; ASM_ members also follow it at 14596, 14598 to 14606, 14633, 14641 and 14692 to
        /// 14694.
        /// </summary>
        [Description("Vehicle Current Stock Report")]
        ASM_VehicleCurrentStockReport = 14564,
        [Description("Vehicle Opening Stock Report")]
        ASM_VehicleOpeningStockReport = 14565,
        #region ASM
        /// <summary>
        /// Inside the ASM region the values run from 14566 to 14593 with no gaps, twenty-eight
        /// members.
        /// </summary>
        [Description("Vehicle Purchase Orders Report")]
        ASM_VehiclePurchaseOrdersReport = 14566,
        [Description("Vehicle Purchase Receipts Report")]
        ASM_VehiclePurchaseReceiptsReport = 14567,
        [Description("Vehicle Purchase Vouchers Report")]
        ASM_VehiclePurchaseVouchersReport = 14568,
        [Description("Vehicle Purchase Summary Report")]
        ASM_VehiclePurchaseSummaryReport = 14569,
        [Description("Vehicle Purchase Order Cancellation Report")]
        ASM_VehiclePurchaseOrdersCancellationReport = 14570,
        [Description("Vehicle Receipts Returns Report")]
        ASM_VehicleReceiptsReturnsReport = 14571,
        [Description("Pending Vehicle Receipts Report")]
        ASM_PendingVehicleReceiptsReport = 14572,
        [Description("Pending Vehicle Purchase Order Report")]
        ASM_PendingVehiclePurchaseOrderReport = 14573,
        [Description("Vehicle Proforma Report")]
        ASM_VehicleProformaReport = 14574,
        [Description("Vehicle Bookings Report")]
        ASM_VehicleBookingsReport = 14575,
        [Description("Pending Vehicle Bookings Report")]
        ASM_PendingVehicleBookingsReport = 14576,
        [Description("Vehicle Allotment Report")]
        ASM_VehicleAllotmentReport = 14577,
        [Description("Pending Vehicle Allotment Report")]
        ASM_PendingVehicleAllotmentReport = 14578,
        [Description("Vehicle Bookings Cancellation Report")]
        ASM_VehicleBookingsCancellationReport = 14579,
        [Description("Vehicle Allotment Return Report")]
        ASM_VehicleAllotmentReturnReport = 14580,
        [Description("Vehicle Sales Invoices Report")]
        ASM_VehicleSalesInvoicesReport = 14581,
        [Description("Vehicle Sales Summary Report")]
        ASM_VehicleSalesSummaryReport = 14582,
        [Description("Vehicle Sales Invoices ChassisNo Wise Report")]
        ASM_VehicleSalesInvoicesChassisNoWiseReport = 14583,
        [Description("Vehicle Purchase Vouchers ChassisNo Wise Report")]
        ASM_VehiclePurchaseVouchersChassisNoWiseReport = 14584,
        [Description("Vehicle Transfer To Branch Report")]
        ASM_VehicleTransferToBranchReport = 14585,
        [Description("Vehicle Received From Branch Report")]
        ASM_VehicleReceivedFromBranchReport = 14586,
        [Description("Pending Vehicle Transfer To BranchReport")]
        ASM_PendingVehicleTransferToBranchReport = 14587,
        /// <summary>
        /// The name says VehicleLedger while the title says "Vehicle Stock Ledger Report".
        /// </summary>
        [Description("Vehicle Stock Ledger Report")]
        ASM_VehicleLedgerReport = 14588,
        [Description("Vehicle Stock In and Out Report")]
        ASM_VehicleStockInandOutReport = 14589,
        [Description("Vehicle Net Profitability Report")]
        ASM_VehicleNetProfitabilityReport = 14590,
        [Description("Vehicle Purchase Book With Taxes Detail All Report")]
        ASM_VehiclePurchaseBookWithTaxesDetailAllReport = 14591,
        [Description("Vehicle Balance Report")]
        ASM_VehicleBalanceReport = 14592,
        /// <summary>
        /// ASM_ChassisNoHistoryReport at 14593 closes the ASM region; the numbering carries on at
        /// 14594 with Society members.
        /// </summary>
        [Description("ChassisNo History Report")]
        ASM_ChassisNoHistoryReport = 14593,
        #endregion
        /// <summary>
        /// Between the ASM and FMCG regions, Soc_ takes 14594 and 14595, ASM_ 14596, ERP_ 14597,
        /// and ASM_ again 14598 to 14606.
        /// </summary>
        [Description("Loan Interest Calculation Report")]
        Soc_LoanInterestCalculationReport = 14594,
        [Description("Notices Report")]
        Soc_NoticesReport = 14595,
        [Description("Vehicle Valuation Report")]
        ASM_VehicleValuationReport = 14596,
        /// <summary>
        /// ERP_NetPurchaseBook at 14597 is titled "Net Purchase Book", while CYRARELNetPurchaseBook
        /// at 14554 is "CYRAREL Net Purchase Book Report".
        /// </summary>
        [Description("Net Purchase Book")]
        ERP_NetPurchaseBook = 14597,
        /// <summary>
        /// The PDI members run from 14598 to 14603, followed by vehicle sales and purchase returns
        /// and the gate pass report at 14604 to 14606.
        /// </summary>
        [Description("PDI Jobcard Booking Report")]
        ASM_PDIJobcardBookingReport = 14598,
        [Description("PDI Spares Issues Report")]
        ASM_PDISparesIssuesReport = 14599,
        [Description("PDI Spares Return Report")]
        ASM_PDISparesReturnReport = 14600,
        [Description("PDI Jobcard Closed Report")]
        ASM_PDIJobcardClosedReport = 14601,
        [Description("PDI Claim Sent Report")]
        ASM_PDIClaimSentReport = 14602,
        [Description("PDI Claim Received Report")]
        ASM_PDIClaimReceivedReport = 14603,
        [Description("Vehicle Sales Return Report")]
        ASM_VehicleSalesReturnReport = 14604,
        [Description("Vehicle Purchase Return Report")]
        ASM_VehiclePurchaseReturnReport = 14605,
        [Description("Vehicle GatePass Report")]
        ASM_VehicleGatePassReport = 14606,
        #region FMCG
        /// <summary>
        /// The FMCG region runs from 14607 to 14628, twenty-two members, twenty-one with the
        /// FSP_FMCG_ prefix. Their titles repeat ERP_ titles such as "Opening Stock Report" and
        /// "Excess Report".
        /// </summary>
        [Description("Opening Stock Report")]
        FSP_FMCG_OpeningStockReport = 14607,
        [Description("Shortages Report")]
        FSP_FMCG_ShortagesReport = 14608,
        [Description("Excess Report")]
        FSP_FMCG_ExcessReport=14609,
        [Description("Stock Transfers Report")]
        FSP_FMCG_StockTransfersReport=14610,
        [Description("Stock Transfer To Branch Report")]
        FSP_FMCG_StockTransferToBranchReport=14611,
        [Description("Stock Received From Branch Report")]
        FSP_FMCG_StockReceivedFromBranchReport=14612,
        [Description("Stock Audit Report")]
        FSP_FMCG_StockAuditReport=14613,
        [Description("Purchase Orders Report")]
        FSP_FMCG_PurchaseOrdersReport=14614,
        [Description("Material Receipts Report")]
        FSP_FMCG_MaterialReceiptsReport=14615,
        [Description("Purchase Vouchers Against Material Receipts Report")]
        FSP_FMCG_PurchaseVouchersAgainstMaterialReceiptsReport=14616,
        [Description("Purchase Vouchers Report")]
        FSP_FMCG_PurchaseVouchersReport=14617,
        [Description("Purchase Orders Cancellation Report")]
        FSP_FMCG_PurchaseOrdersCancellationReport = 14618,
        [Description("Material Returns Report")]
        FSP_FMCG_MaterialReturnsReport = 14619,
        [Description("Purchase Returns Report")]
        FSP_FMCG_PurchaseReturnsReport = 14620,
        [Description("Sales Orders Report")]
        FSP_FMCG_SalesOrdersReport = 14621,
        [Description("Deliveries Report")]
        FSP_FMCG_DeliveriesReport = 14622,
        [Description("Sales Invoices Against Deliveries Report")]
        FSP_FMCG_SalesInvoicesAgainstDeliveriesReport = 14623,
        [Description("Sales Invoices Report")]
        FSP_FMCG_SalesInvoicesReport = 14624,
        [Description("Sales Orders Cancellation Report")]
        FSP_FMCG_SalesOrdersCancellationReport = 14625,
        [Description("Delivery Returns Report")]
        FSP_FMCG_DeliveryReturnsReport = 14626,
        [Description("Sales Returns Report")]
        FSP_FMCG_SalesReturnsReport = 14627,
        /// <summary>
        /// This member ends the FMCG region with an FSP_ERP_ name, so a filter on "FSP_FMCG_"
        /// misses it; its title equals that of ERP_StockProductionReport at 14514.
        /// </summary>
        [Description("Stock Production Report")]
        FSP_ERP_StockProdcutionReport = 14628,
        #endregion
        /// <summary>
        /// From 14629 the values again rise by one per line up to 14760, while the name prefix
        /// changes every few members.
        /// </summary>
        [Description("Service Remainders Report")]
        Auto_ServiceRemaindersReport = 14629,
        [Description("Insurance Remainders Report")]
        Auto_InsuranceRemaindersReport = 14630,
        [Description("Pending JobCard Booking Report")]
        Auto_PendingJobCardBookingReport = 14631,
        /// <summary>
        /// ERP_StockAuditReport at 14632 lies outside the ERP region at 14471 to 14543.
        /// </summary>
        [Description("Stock Audit Report")]
        ERP_StockAuditReport = 14632,
        [Description("CRM Enquiry Statistics Report")]
        ASM_CRMEnquiryStatisticsReport = 14633,
        /// <summary>
        /// FSP_FMCG_ names continue outside their region at 14634, 14635 and 14637.
        /// </summary>
        [Description("Current Stock Balance Report")]
        FSP_FMCG_CurretnStockBalanceReport = 14634,
        [Description("Stock Ledger Report")]
        FSP_FMCG_StockLedgerReport = 14635,
        /// <summary>
        /// This Society member starts with FSP_, so a filter on "Soc_" as a prefix leaves it out.
        /// </summary>
        [Description("Member Account Details Report")]
        FSP_Soc_MemberAccDetailsReport = 14636,
        [Description("Stock In Out Report")]
        FSP_FMCG_StockInOutReport = 14637,
        [Description("Issues To Production Report With Barcodes Report")]
        Production_IssuesToProductionReportWithBarcodesReport = 14638,
        [Description("Additional Issues And Damage Receipts Report")]
        Production_AdditionalIssuesAndDamageReceiptsReport = 14639,
        /// <summary>
        /// FMCG-related names use three forms: FSP_FMCG_ in the region, FMCG_ at 14640, 14642 to
        /// 14646, 14699 and 14700, and FMCGLoadChartReport at 14653 with no underscore.
        /// </summary>
        [Description("Batch History Report")]
        FMCG_BatchHistoryReport = 14640,
        [Description("CRM Enquiry Report")]
        ASM_CRMEnquiryReport = 14641,
        [Description("Purchase Book Report")]
        FMCG_PurchaseBookReport = 14642,
        [Description("Purchase Return Book Report")]
        FMCG_PurchaseReturnBookReport = 14643,
        [Description("Sales Book Report")]
        FMCG_SalesBookReport = 14644,
        [Description("Sales Return Book Report")]
        FMCG_SalesReturnBookReport = 14645,
        /// <summary>
        /// The name reads SalesSummary while the title reads "Net Sales Summary Report", the same
        /// title as NetSalesSummaryReport at 14092 and ERP_NetSalesSummaryReport at 14535.
        /// </summary>
        [Description("Net Sales Summary Report")]
        FMCG_SalesSummaryReport = 14646,
        /// <summary>
        /// The production pair at 14647 and 14648 spell the Acc and Inv parts differently, one as
        /// AccInv_ and the other as Acc_Inv, and AccInvStockMovementReport at 14108 uses a third
        /// form.
        /// </summary>
        [Description("Simple Production Rpeort")]
        AccInv_SimpleProductionReport = 14647,
        [Description("Simple Production Costing And Variance Report")]
        Acc_InvSimpleProductionCostingAndVarianceReport= 14648,
        /// <summary>
        /// CYRAREL names take an underscore from here on, so a filter on "CYRAREL_" misses the
        /// older CYRAREL names, while "CYRAREL" alone catches both forms.
        /// </summary>
        [Description("Card And UPI Settlements Report")]
        CYRAREL_CardAndUPISettlementsReport = 14649,
        [Description("Pending Proforma Sales Report")]
        CYRAREL_PendingProformaSalesReport = 14650,
        [Description("CYRAREL Deliveries Against POS Report")]
        CYRAREL_DeliveriesAgainstPOSReport = 14651,
        [Description("Ledger With Narration Report")]
        LedgerWithNarrationReport = 14652,
        [Description("Load Chart Report")]
        FMCGLoadChartReport = 14653,
        [Description("User Login History Report")]
        UserLoginHistoryReport = 14654,
        /// <summary>
        /// CYRARELInvStockValuation at 14655 and CYRARELStockValuationWtAvgReport at 14656 parallel
        /// AccInvStockValuation at 14351 and StockValuationWtAvgReport at 14353, and they keep the
        /// older CYRAREL form without an underscore.
        /// </summary>
        [Description("CYRAREL Stock Valuation")]
        CYRARELInvStockValuation = 14655,
        [Description("CYRAREL Stock Valuation Wt Avg Report")]
        CYRARELStockValuationWtAvgReport = 14656,
        /// <summary>
        /// Fin names without an underscore take 14657 to 14660, and Fin_ names follow at 14661 to
        /// 14666, so both spellings are needed to select all of them by prefix.
        /// </summary>
        [Description("Supplier Bill Wise Ageing Report")]
        FinSupplierBillWiseAgeingReport = 14657,
        [Description("Customer Bill Wise Ageing Report")]
        FinCustomerBillWiseAgeingReport = 14658,
        [Description("Party Receipts With Bills Adjusted Report")]
        FinPartyReceiptsWithBillsAdjustedReport = 14659,
        [Description("Party Payments With Bills Adjusted Report")]
        FinPartyPaymentsWithBillsAdjustedReport = 14660,
        [Description("Payables Balances Report")]
        Fin_PayableBalanceReport = 14661,
        [Description("Receivables Balances Report")]
        Fin_ReceivablesBalanceReport =14662,
        [Description("Customer Bill Wise Ageing Report ByPendings")]
        Fin_CustomerBillWiseAgeingReportByPendings = 14663,
        [Description("Supplier Bill Wise Ageing Report ByPendings")]
        Fin_SupplierBillWiseAgeingReportByPendings = 14664,
        [Description("Supplier Bill Wise Ageing Report ByLedger")]
        Fin_SupplierBillWiseAgeingReportByLedger = 14665,
        [Description("Customer Bill Wise Ageing Report ByLedgers")]
        Fin_CustomerBillWiseAgeingReportByLedger = 14666,
        [Description("JobCard Proforma Invoices Report")]
        JobCardProformaInvoicesReport = 14667,
        /// <summary>
        /// Fin_LedgerWithAllAccounts at 14668 is titled "Ledger With All Accounts" and is a
        /// separate code from LedgerAllAccountsReport at 14016.
        /// </summary>
        [Description("Ledger With All Accounts")]
        Fin_LedgerWithAllAccounts=14668,
        /// <summary>
        /// The name starts with "PayRoll_" while the other payroll members use "Payroll_"; a
        /// case-sensitive prefix test on "Payroll_" misses this one.
        /// </summary>
        [Description("Bulk Pay Slip With Componets Report")]
        PayRoll_BulkPaySlipWithComponetsReport = 14669,
        [Description("Finished Good Receipts Report")]
        FinishedGoodReceiptsReport = 14670,
        [Description("Finished Good Receipts with Barcode Report")]
        FinishedGoodReceiptswithBarcodeReport = 14671,
        /// <summary>
        /// The Fin_GST members occupy 14672 to 14677, a range unrelated to the CYRAREL GST-slab
        /// books at 14555 to 14559.
        /// </summary>
        [Description("GST Purchase Book Report")]
        Fin_GSTPurchaseBookReport=14672,
        [Description("GST Purchase Return Book Report")]
        Fin_GSTPurchaseReturnBookReport =14673,
        [Description("GST Sales Book Report")]
        Fin_GSTSalesBookReport=14674,
        [Description("GST Purchase Book Report")]
        Fin_GSTSalesReturnBookReport=14675,
        [Description("GST Report")]
        Fin_GSTReport=14676,
        [Description("GST Summary Month Wise Report")]
        Fin_GSTSummaryMonthWiseReport=14677,
        /// <summary>
        /// CYRAREL_DayEndReport at 14678 and DayEndCash at 14205 are separate codes.
        /// </summary>
        [Description("CYRAREL Day End Report")]
        CYRAREL_DayEndReport=14678,
        [Description("Assign Loss Of Pay Report")]
        Payroll_AssignLossOfPayReport=14679,
        [Description("Loan Openings Report")]
        Soc_LoanOpeningsReport=14680,
        [Description("Deposit Openings Report")]
        Soc_DepositOpeningsReport=14681,
        /// <summary>
        /// The transport members at 14682 to 14690 carry CYRAREL_ names but titles without that
        /// prefix.
        /// </summary>
        [Description("Direct Transport Receipts Report")]
        CYRAREL_DirectTransportReceiptsReport=14682,
        [Description("Purchase Voucher Without Inventory Report")]
        CYRAREL_PurchaseVoucherWithoutInventoryReport=14683,
        [Description("Transport Receipts Report")]
        CYRAREL_TransportReceiptsReport=14684,
        [Description("Transport Parcel Receipts Report")]
        CYRAREL_TransportParcelReceiptsReport=14685,
        [Description("TR MRN Report")]
        CYRAREL_TRMRNReport=14686,
        [Description("TR Purchase Status Report")]
        CYRAREL_TRPurchaseStatusReport=14687,
        [Description("Direct Transport Status Report")]
        CYRAREL_DirectTransportStatusReport=14688,
        [Description("TR Purchase Status Summary Report")]
        CYRAREL_TRPurchaseStatusSummaryReport=14689,
        [Description("Direct Transport Status Summary Report")]
        CYRAREL_DirectTransportStatusSummaryReport=14690,
        [Description("Customer Outstanding Followup Report")]
        Fin_CustomerOutstandingFollowupReport=14691,
        [Description("Vehicle Transfers")]
        ASM_VehicleTransfers=14692,
        [Description("Vehicle Proforma Report With Product Details")]
        ASM_VehicleProformaReportWithProductDetails=14693,
        [Description("Vehicle Sales Invoices With Product Details Report")]
        ASM_VehicleSalesInvoicesWithProductDetailsReport=14694,
        /// <summary>
        /// Of the three labour variants at 14695 to 14697, only
        /// Auto_JobcardInvoicesWithLabourReport carries "Auto_"; the others are spelled "Auto"
        /// without an underscore or have no prefix at all.
        /// </summary>
        [Description("Jobcard Invoices With Labour Report")]
        Auto_JobcardInvoicesWithLabourReport=14695,
        [Description("Jobcard Invoice Returns With Labour Report")]
        AutoJobcardInvoiceReturnsWithLabourReport=14696,
        [Description("JobCard Proforma Invoices With Labour Report")]
        JobCardProformaInvoicesWithLabourReport=14697,
        [Description("Account Receivables Payables With Bills Adjustments")]
        AccountReceivablesPayablesWithBillsAdjustments=14698,
        /// <summary>
        /// FMCG_StockValuationWtAvgReport at 14699 has the same title as StockValuationWtAvgReport
        /// at 14353.
        /// </summary>
        [Description("Stock Valuation Wt Avg Report")]
        FMCG_StockValuationWtAvgReport = 14699,
        [Description("Pending Sales Orders Report")]
        FMCG_PendingSalesOrdersReport = 14700,
        /// <summary>
        /// SocietiesDayBook at 14701 has no Soc_ prefix, so a Soc_ name filter does not return it.
        /// </summary>
        [Description("Societies Day Book")]
        SocietiesDayBook = 14701,
        /// <summary>
        /// The CYRAREL_Production_ members run from 14702 to 14719, eighteen values; with the
        /// double prefix, a test for names starting with "Production_" misses them, while a test
        /// for the substring finds them.
        /// </summary>
        [Description("CYRAREL Production Planning Report")]
        CYRAREL_Production_ProductionPlanningReport = 14702,
        [Description("CYRAREL Production Indent Report")]
        CYRAREL_Production_ProductionIndentReport = 14703,
        [Description("CYRAREL Issues To Production Report")]
        CYRAREL_Production_IssuesToProductionReport = 14704,
        [Description("CYRAREL Receipts From Production Report")]
        CYRAREL_Production_ReceiptsFromProductionReport = 14705,
        [Description("CYRAREL Additional Issues And Damage Receipts Report")]
        CYRAREL_Production_AdditionalIssuesAndDamageReceiptsReport = 14706,
        [Description("CYRAREL Finished Good Receipts From Production Report")]
        CYRAREL_Production_FinishedGoodReceiptsFromProductionReport = 14707,
        [Description("CYRAREL Production Closing Report")]
        CYRAREL_Production_ProductionClosingReport = 14708,
        [Description("CYRAREL Issues To Production With Barcodes Report")]
        CYRAREL_Production_IssuesToProductionWithBarcodesReport = 14709,
        [Description("CYRAREL Receipts From Production With Barcodes Report")]
        CYRAREL_Production_ReceiptsFromProductionWithBarcodesReport = 14710,
        [Description("CYRAREL Finished Good Receipts With Barcodes Report")]
        CYRAREL_Production_FinishedGoodReceiptsWithBarcodesReport = 14711,
        [Description("CYRAREL Production Costing Report")]
        CYRAREL_Production_ProductionCostingReport = 14712,
        [Description("CYRAREL Production Planning Status Tree Format Report")]
        CYRAREL_Production_ProductionPlanningStatusTreeFormatReport = 14713,
        [Description("CYRAREL Production Planning Status Tree Format (Bin Wise) Report")]
        CYRAREL_Production_ProductionPlanningStatusTreeFormatBinWiseReport = 14714,
        [Description("CYRAREL Production Inventory Positions Report")]
        CYRAREL_Production_ProductionInventoryPositionsReport = 14715,
        [Description("CYRAREL Production Multiple Costing Report")]
        CYRAREL_Production_ProductionMultipleCostingReport = 14716,
        [Description("CYRAREL Section Wise Production Planning Report")]
        CYRAREL_Production_SectionWiseProductionPlanningReport = 14717,
        [Description("CYRAREL Pending Plannings Report")]
        CYRAREL_Production_PendingPlanningsReport = 14718,
        [Description("CYRAREL Production Planning Status Pivot Report")]
        CYRAREL_Production_ProductionPlanningStatusPivotReport = 14719,
        [Description("Share Dividend Report")]
        Soc_ShareDividendReport = 14720,
        /// <summary>
        /// The CYRAREL_Procurement_ members run from 14721 to 14735, fifteen values. The unprefixed
        /// procurement names in the run without initializers below, such as PurchaseIndentReport,
        /// are different codes and have no titles.
        /// </summary>
        [Description("CYRAREL Purchase Indent Report")]
        CYRAREL_Procurement_PurchaseIndentReport = 14721,
        [Description("CYRAREL Purchase Indent Authorizations Report")]
        CYRAREL_Procurement_PurchaseIndentAuthorizationsReport = 14722,
        [Description("CYRAREL Purchase Indent Auth Close Report")]
        CYRAREL_Procurement_PurchaseIndentAuthCloseReport = 14723,
        [Description("CYRAREL Purchase Indent Close Report")]
        CYRAREL_Procurement_PurchaseIndentCloseReport = 14724,
        [Description("CYRAREL Purchase Enquiry Report")]
        CYRAREL_Procurement_PurchaseEnquiryReport = 14725,
        [Description("CYRAREL Purchase Enquiry Authorizations Report")]
        CYRAREL_Procurement_PurchaseEnquiryAuthorizationsReport = 14726,
        [Description("CYRAREL Purchase Quotation Report")]
        CYRAREL_Procurement_PurchaseQuotationReport = 14727,
        [Description("CYRAREL Purchase Quotation Authorizations Report")]
        CYRAREL_Procurement_PurchaseQuotationAuthorizationsReport = 14728,
        [Description("CYRAREL Procurement Voucher History Report")]
        CYRAREL_Procurement_ProcurementVoucherHistoryReport = 14729,
        [Description("CYRAREL Pending Purchase Indent Report")]
        CYRAREL_Procurement_PendingPurchaseIndentReport = 14730,
        [Description("CYRAREL Pending Purchase Indent Authorizations Report")]
        CYRAREL_Procurement_PendingPurchaseIndentAuthorizationsReport = 14731,
        [Description("CYRAREL Pending Purchase Enquiry Report")]
        CYRAREL_Procurement_PendingPurchaseEnquiryReport = 14732,
        [Description("CYRAREL Pending Purchase Enquiry Authorizations Report")]
        CYRAREL_Procurement_PendingPurchaseEnquiryAuthorizationsReport = 14733,
        [Description("CYRAREL Pending Purchase Quotation Report")]
        CYRAREL_Procurement_PendingPurchaseQuotationReport = 14734,
        [Description("CYRAREL Pending Purchase Quotation Authorizations Report")]
        CYRAREL_Procurement_PendingPurchaseQuotationAuthorizationsReport = 14735,
        /// <summary>
        /// These seven barcode members at 14736 to 14742 share wording with the BCOAM_ members at
        /// 14926 to 14932, but not by a fixed offset: Rename goes from 14736 to 14926, a difference
        /// of 190, while Token goes from 14742 to 14930, a difference of 188.
        /// </summary>
        [Description("CYRAREL Barcode Rename")]
        CYRAREL_BarcodeRename = 14736,
        [Description("CYRAREL Barcode Rates Updation")]
        CYRAREL_BarcodeRatesUpdation = 14737,
        [Description("CYRAREL Barcode Attributes Updation")]
        CYRAREL_BarcodeAttributesUpdation = 14738,
        [Description("CYRAREL Barcode Disc Rate Updation")]
        CYRAREL_BarcodeDiscRateUpdation = 14739,
        [Description("CYRAREL Barcode WSP Updation")]
        CYRAREL_BarcodeWSPUpdation = 14740,
        [Description("CYRAREL Barcode OSP Updation")]
        CYRAREL_BarcodeOSPUpdation = 14741,
        [Description("CYRAREL Barcode Token Updation")]
        CYRAREL_BarcodeTokenUpdation = 14742,
        /// <summary>
        /// The TR pending members take 14743 to 14747, the last CYRAREL_ values before
        /// Soc_LoanTopUpReport at 14748 and ToolsSettingsHistoryReport at 14749.
        /// </summary>
        [Description("CYRAREL TR Pending PVWI Report")]
        CYRAREL_TRPendingPVWIReport = 14743,
        [Description("CYRAREL TR Pending Gate In Report")]
        CYRAREL_TRPendingGateInReport = 14744,
        [Description("CYRAREL TR Pending Parcel Receipts For MRN Report")]
        CYRAREL_TRPendingParcelReceiptsForMRNReport = 14745,
        [Description("CYRAREL TR Pending Parcel Receipts For PVWI Report")]
        CYRAREL_TRPendingParcelReceiptsForPVEWIReport = 14746,
        [Description("CYRAREL TR Parcel Receipts Status Report")]
        CYRAREL_TRParcelReceiptsStatusReport = 14747,
        [Description("Loan Top Up Report")]
        Soc_LoanTopUpReport = 14748,
        [Description("Tools Settings History Report")]
        ToolsSettingsHistoryReport = 14749,

        #region AltUnits
        /// <summary>
        /// Two regions carry the AltUnits label; region directives only group lines in an editor
        /// and have no effect on the values, which run on from 14750 to 14754 here.
        /// </summary>
        [Description("CYRAREL Current Stock Balances With Alt Units")]
        CYRARELCurrentStockBalanceswithAltUnits = 14750,
        [Description("CYRAREL Current Stock Expiry Report")]
        CYRARELCurrentStockExpiryReport = 14751,
        [Description("CYRAREL Current Stock AsAtDate With Alt Units")]
        CYRARELCurrentStockAsAtDateWithAltUnits = 14752,
        [Description("CYRAREL Barcode History With AltUnits Report")]
        CYRARELBarcodeHistoryWithAltUnitsReport = 14753,
        [Description("CYRAREL Barcode Wise Stock In-Out With Alt Units Report")]
        CYRARELBarcodeWiseStockInOutWithAltUnitsReport = 14754,
        #endregion AltUnits
        /// <summary>
        /// The bin transfer and product-attribute members at 14755 to 14757 lie between the two
        /// AltUnits regions.
        /// </summary>
        [Description("CYRAREL Stock Transfer To Bin Report")]
        CYRARELStockTransferToBinReport=14755,
        [Description("CYRAREL Stock Received From Bin Report")]
        CYRARELStockReceivedFromBinReport=14756,
        [Description("CYRAREL Current Stock Balances with Product Attributies")]
        CYRARELCurrentStockBalanceswithProductAttributies=14757,
        #region AltUnits
        /// <summary>
        /// The region ends with CurrentStockBalancesAsAtDateWithAltunits at 14760, the last
        /// explicit value before the run without initializers. That run counts on from it, so
        /// changing 14760 or adding an explicit member after it moves every value in the run.
        /// </summary>
        [Description("Current Stock Balances With Alt Units")]
        CurrentStockBalancesWithAltUnits = 14758,
        [Description("Stock In Out With Alt units Report")]
        StockInOutWithAltunitsReport = 14759,
        [Description("Current Stock Balances AsAt Date With Alt units")]
        CurrentStockBalancesAsAtDateWithAltunits = 14760,
        #endregion AltUnits

        // Named by the setup and release-update parts.
        AccBankPaymentReport,
        /// <summary>
        /// AccBankPaymentReport, just above, has no initializer and follows 14760, so it is 14761
        /// and this member is 14762; each following name adds one. Inserting, removing or
        /// reordering a name in this run renumbers every name after it, so any of these values
        /// already stored as an int would then map to a different name.
        /// </summary>
        AccBankReceiptReport,
        AccCashDayBookReport,
        AccCashReceiptReport,
        AccContraVoucherReport,
        AccDayBookReport,
        AccDeliveryNoteReport,
        AccJournalEntryReport,
        AccJournalVoucherReport,
        AccMaterialReceivedReport,
        AccPaymentReport,
        AccPurchaseCreditNoteReport,
        AccPurchaseInvoiceReport,
        AccPurchaseInvoiceReturnReport,
        AccPurchaseOrderReport,
        AccPurchaseSysReturnReport,
        AccReceiptNoteReport,
        AccRejectionOutReport,
        AccSalesCreditNoteReport,
        AccSalesInvoiceReturnReport,
        AccSalesOrderReport,
        AccSalesQuotationReport,
        AccSalesRegReport,
        AccSalesReturnReport,
        AccSalesSysReturnReport,
        /// <summary>
        /// Counting on from 14761 at AccBankPaymentReport, ActRpt is the twenty-sixth name in the
        /// run and holds 14786.
        /// </summary>
        ActRpt,
        AmendmentInvoicesinGSTR1Exclve,
        ASM_FarmerRequest,
        ASM_FarmRegister,
        ASM_FRSummaryReport,
        ASM_PDAnalysis,
        ASM_PDASummaryRpt,
        ASM_PDReport,
        ASM_PendingDoc,
        ASM_VB_NWCRpt,
        ASM_VB_OWNRpt,
        ASM_VB_Report,
        ASM_VB_WCCRpt,
        ASM_VDLCloseSummaryReport,
        ASM_VDL_Report,
        ASM_VGPPanel,
        ASM_VGP_Report,
        ASM_VGP_SummaryReport,
        ASM_VPO_Report,
        B2BAExcl,
        B2BInvoicesinGSTR1Excl,
        B2CLInvoicesinGSTR1,
        B2CSInvoicesinGSTR1,
        CommContractExtRpt,
        CreditorDebtorBill,
        DLExtRpt,
        DLWithLRExtRpt,
        DLWithoutLRExtRpt,
        ExpiredDefectiveGoodsReplacement,
        GSTAnxTaxStnExportRpt,
        GSTR1ExcelRpt,
        GSTR1Rpt,
        GSTR1_AdvReceiptSplup,
        GSTR1_DataCorrectionScreenDetails,
        GSTR1_EInvoice,
        GSTR1_ZeroRateSupply,
        LossReport,
        MRExtRpt,
        PORptExt,
        PreGSTSalesReport,
        ProductMovementAnalysisRpt,
        ProductStock,
        PurchaseReports,
        PurchaseReturns,
        RepDefExtRpt,
        RepRcvExtRpt,
        SalesReport,
        SalesReturnReport,
        SRExtRpt,
        SRFBExtRpt,
        TaxStmtRpt,
        VatSummaryReport,
        /// <summary>
        /// AccountStatementLedger holds 14838 by the same count, a different value from
        /// LedgerAccountsStatements at 14344.
        /// </summary>
        AccountStatementLedger,
        BOMReport,
        BarcodePolicy,
        BarcodePolicyReport,
        BatchIndexReport,
        BranchConfigMaster,
        /// <summary>
        /// CYRARELSalesManMaster holds 14844. It matches a "CYRAREL" name prefix like the titled
        /// members above, yet carries no DescriptionAttribute.
        /// </summary>
        CYRARELSalesManMaster,
        CardPolicy,
        ChequeDetails,
        ColorWiseSizeReport,
        Cumulative,
        CustomerCategoryWisePrice,
        DailyFGList,
        DailyProductionEntry,
        DailyProductionList,
        DailyProductlabels,
        DependantSavingsSchemeStatement,
        DepositStatement,
        DepositStatementFDM,
        DiscountMaster,
        FDRDTotalStatement,
        FFGRList,
        FGRList,
        FGRReport,
        InterestPostingStatement,
        LinenReceiptVsConsumptionReport,
        LoanStatement,
        MemberAccountStatement,
        MrVsPoPendingPVI,
        NewFloorIndexReport,
        OrderReconciliationReport,
        OtherCollectionDayBook,
        OverdueStatement,
        PDCEntry,
        PDCList,
        PendingsReport,
        PigmyStatement,
        PremiumStatement,
        ProductionPlanningList,
        ProductionPlanningListInERP,
        PurchaseEnquiryAuthorizationReport,
        PurchaseEnquiryReport,
        PurchaseIndentReport,
        PurchaseOrderCancelReport,
        PurchaseOrderEntryReport,
        PurchaseQuotationReport,
        PurchaseQuoteAuthorizationReport,
        PurchaseVendorAddressRegnReport,
        RDStatement,
        RackSizeWise,
        ReOrderLevel,
        ReOrderLevelColorWise,
        ReOrderLevelSKUCodeWise,
        SKUCodeWiseReport,
        SalesmanCommission,
        ShortClosedPendings,
        SizeIndexMaster,
        SizeSetMaster,
        StoveColorWise,
        UOMReport,
        UPIPolicy,
        UrdDetailsReport,
        /// <summary>
        /// The rptCYRAREL_ names start at 14900 and begin with lower-case "rpt", so a prefix test
        /// on "CYRAREL" does not return them.
        /// </summary>
        rptCYRAREL_DeptCloseLocationIssues_PendingsShouldBeIssued,
        rptCYRAREL_DeptIssue_Pending_Issues,
        rptCYRAREL_PP_OrderToProductionPlanning_ProcessStatus,
        rptCYRAREL_Primary_IndentInfo,
        rptCYRAREL_Primary_IndentMRP_RateCalculation,
        rptCYRAREL_Production_KanbanFGrReceipt_KanbanInfo,
        rptPP_OrderToProductionPlanning_Lising,
        rptPendinng_PP_OrderToProduction_ProcessStatus,
        /// <summary>
        /// Identifiers cannot start with a digit, so these aliases put an underscore before the
        /// number they hold. Each reuses the value and title of an Auto member: _14450 and
        /// Auto_ServiceAppointmentsReport are both 14450, titled "Service Appointments Report".
        /// With two names per value, ToString may return either, Enum.GetValues lists the value
        /// twice, and a switch cannot have case labels for both names.
        /// </summary>
        [Description("Service Appointments Report")]
        _14450 = 14450,
        [Description("Service Estimations Report")]
        _14451 = 14451,
        [Description("Jobcard Bookings Report")]
        _14452 = 14452,
        [Description("Jobcard Bookings Cancellation Report")]
        _14453 = 14453,
        [Description("Spares Request Report")]
        _14454 = 14454,
        [Description("Spares Issues Report")]
        _14455 = 14455,
        [Description("Spares Return Report")]
        _14456 = 14456,
        [Description("Jobcard Invoices Report")]
        _14457 = 14457,
        [Description("Service Appointments Cancellation Report")]
        _14458 = 14458,
        [Description("Warranty Claims Report")]
        _14459 = 14459,
        [Description("Warranty Claims Receipts Report")]
        _14460 = 14460,
        [Description("Vehicle Service Receipts Report")]
        _14461 = 14461,
        [Description("FeedBack From Customer Report")]
        _14462 = 14462,
        /// <summary>
        /// The aliases skip from 14462 to 14548: Auto_CustomerInfoReport at 14463, the Auto_
        /// members at 14545 to 14547 and Auto_VehicleServiceTrakingReport at 14551 have none.
        /// </summary>
        [Description("Pending Service Appointments Report")]
        _14548 = 14548,
        [Description("Pending Spare Request Report")]
        _14549 = 14549,
        [Description("Pending Spare Issue Report")]
        _14550 = 14550,
        [Description("Jobcard Invoice Returns Report")]
        _14560 = 14560,
        [Description("Pending JobCard Booking Report")]
        _14631 = 14631,
        [Description("JobCard Proforma Invoices Report")]
        _14667 = 14667,
        // Named by callers in the other parts.
        AgroAgencyStockSummary = 14907,
        /// <summary>
        /// These values run from 14907 to 14933 without gaps and carry no DescriptionAttribute, so
        /// a reflection lookup of the title finds no attribute for any of them.
        /// </summary>
        BillWiseAgeingByPendingVoucherReport = 14908,
        COMGStockAccount = 14909,
        /// <summary>
        /// The digits in the D names are not their values: D14414 holds 14910, while 14414 is the
        /// value of Soc_DepositsLedger. Likewise D14416 to D14468 hold 14911 to 14915.
        /// </summary>
        D14414 = 14910,
        D14416 = 14911,
        D14421 = 14912,
        D14445 = 14913,
        D14467 = 14914,
        D14468 = 14915,
        ErgoAutomobilesStockSummary = 14916,
        GadgetTradeIxtedexToolsStockSummary = 14917,
        /// <summary>
        /// Through TSTStockAccount at 14925 the names in this block are in alphabetical order
        /// ignoring case, and the numbers follow that order; the BCOAM_ and ITEM_ members after it
        /// are not sorted that way.
        /// </summary>
        General = 14918,
        INVStockAccount = 14919,
        PURStockAccount = 14920,
        RichPOSIntf_CollectionReport = 14921,
        SLSStockAccount = 14922,
        SolratiaAutoToolsStockSummary = 14923,
        TeltaRaStockSummary = 14924,
        TSTStockAccount = 14925,
        /// <summary>
        /// The BCOAM_ barcode members take 14926 to 14932, in an order that differs from the
        /// CYRAREL_ barcode members at 14736 to 14742: here the token value comes before the WSP
        /// and OSP values.
        /// </summary>
        BCOAM_Barcode_ONLY_RENAME = 14926,
        BCOAM_Barcode_ONLY_RATES_UPDATION = 14927,
        BCOAM_Barcode_ONLY_ATTRIBUTES_UPDATION = 14928,
        BCOAM_Barcode_ONLY_RSP_DISC_RATES_UPDATION = 14929,
        BCOAM_Barcode_ONLY_TOKEN_UPDATION = 14930,
        BCOAM_Barcode_ONLY_WSP_UPDATION = 14931,
        BCOAM_Barcode_ONLY_OSP_UPDATION = 14932,
        /// <summary>
        /// ITEM_BARCODE_HISTORY holds 14933, the highest value in the enum; a member added after it
        /// without an initializer would get 14934.
        /// </summary>
        ITEM_BARCODE_HISTORY = 14933
    }
}
