/*
 * Gives each menu screen, report, submodule and lookup a fixed int id, and on most members a
 * System.ComponentModel.Description attribute carrying display text. The number is what a member
 * stands for once it is stored or cast, so changing a value changes what every stored id means,
 * while a rename changes only how code spells it. Many values are declared more than once, either
 * by repeating a literal or by an initializer that names another member. For a shared value,
 * ToString, Enum.GetName and any description lookup that goes through the name may return either
 * member. The members from AccBankPayment onward carry no Description, and most of them hold
 * negative placeholders.
 */
using System;

namespace CalroVio.Enums
{
    /// <summary>
    /// No base type is given, so the underlying type is int and every literal below must fit
    /// between -2,147,483,648 and 2,147,483,647. Casting any int to this type succeeds even when no
    /// member has that value, so Enum.IsDefined is the test for whether a number names a member.
    /// Values are compile-time constants that get copied into the code that uses them, so changing
    /// one means recompiling that code.
    /// </summary>
    public enum MenuItemId
    {
        /// <summary>
        /// The Description text sits on the field, apart from the name and the number. A reflection
        /// lookup reads it through the field, so renaming SMItemMst keeps both the text and 1565,
        /// and editing the text leaves the stored number unchanged.
        /// </summary>
        [System.ComponentModel.Description("SM Item Mst")]
        SMItemMst = 1565,
        /// <summary>
        /// The values in this accounting run are not consecutive (2002, 2003, 2004, 2005, then
        /// 2008). A new member needs a number checked against the whole enum, the shared values
        /// near the end included, and not only against its neighbours here.
        /// </summary>
        [System.ComponentModel.Description("Party Receipts")]
        PartyReceipts = 2002,
        [System.ComponentModel.Description("Party Payments")]
        PartyPayments = 2003,
        [System.ComponentModel.Description("Cash Receipts")]
        CashReceipts = 2004,
        [System.ComponentModel.Description("Cash Payments")]
        CashPayments = 2005,
        [System.ComponentModel.Description("Bank Receipts")]
        BankReceipts = 2008,
        [System.ComponentModel.Description("Bank Payments")]
        BankPayments = 2009,
        [System.ComponentModel.Description("Book Expenses")]
        BookExpenses = 2012,
        /// <summary>
        /// BookExpensesMultiBr (2013) is one above BookExpenses (2012), and BookIncomesMultiBr
        /// (2015) is one above BookIncomes (2014). Each is its own literal, so renumbering one
        /// member of a pair does not move the other.
        /// </summary>
        [System.ComponentModel.Description("Book Expenses MultiBr")]
        BookExpensesMultiBr = 2013,
        [System.ComponentModel.Description("Book Incomes")]
        BookIncomes = 2014,
        [System.ComponentModel.Description("Book Incomes MultiBr")]
        BookIncomesMultiBr=2015,
        [System.ComponentModel.Description("Journal Entries")]
        JournalEntries = 2016,
        [System.ComponentModel.Description("Contra Entries")]
        ContraEntries = 2018,
        [System.ComponentModel.Description("Debit Notes")]
        DebitNotes = 2022,
        [System.ComponentModel.Description("Credit Notes")]
        CreditNotes = 2024,
        [System.ComponentModel.Description("Point Of Sales Party Receipts")]
        PointOfSalesPartyReceipts = 2025,
        [System.ComponentModel.Description("Party Payments Multi Branch")]
        PartyPaymentsMultiBranch = 2027,
        [System.ComponentModel.Description("Opening Balances")]
        OpeningBalances = 2028,
        /// <summary>
        /// The report counterpart, OpeningLoyalityPointsReport, is declared separately as 3029.
        /// Nothing ties the two numbers together apart from the literals.
        /// </summary>
        [System.ComponentModel.Description("Opening Loyality Points")]
        OpeningLoyalityPoints = 2029,
        [System.ComponentModel.Description("BRS")]
        BRS = 2030,
        [System.ComponentModel.Description("Bill Wise Opening Balances")]
        BillWiseOpeningBalance = 2032,
        [System.ComponentModel.Description("Book Exchange Fluctuation")]
        BookExchangeFluctuation = 2034,
        [System.ComponentModel.Description("Deposit PDC Cheques")]
        DepositPDCCheques = 2036,
        [System.ComponentModel.Description("Cheque Return To Customer")]
        ChequeReturnToCustomer = 2038,
        /// <summary>
        /// The descriptions "Opening Stock", "Excess" and "Shortages" appear again on
        /// SMOpeningStock, DALDEFENOpeningStock, FMCG_OpeningStock and others, each with its own
        /// value. A description therefore does not identify a member, and a search by Description
        /// text can match several fields.
        /// </summary>
        [System.ComponentModel.Description("Opening Stock")]
        OpeningStock = 2041,
        [System.ComponentModel.Description("Excess")]
        Excess = 2042,
        [System.ComponentModel.Description("Shortages")]
        Shortages = 2043,
        [System.ComponentModel.Description("Internal Consumption")]
        InternalConsumption = 2044,
        [System.ComponentModel.Description("Stock Returned Againest Internal Consumption")]
        StockReturnedAgainestInternalConsumption = 2045,
        /// <summary>
        /// The text "Stock Transfers" is also on EHAST (9357), FISMStockTransfers (8356) and
        /// FMCG_StockTransfers (6204). A list built from descriptions alone shows four identical
        /// entries that carry four different ids.
        /// </summary>
        [System.ComponentModel.Description("Stock Transfers")]
        StockTransfers = 2046,
        [System.ComponentModel.Description("Stock Conversion")]
        StockConversion = 2048,
        [System.ComponentModel.Description("Packaging")]
        Packaging = 2049,
        [System.ComponentModel.Description("Stock Transfer PickList")]
        StockTransferPickList = 2054,
        [System.ComponentModel.Description("Physical Stock Check")]
        PhysicalStockCheck = 2056,
        [System.ComponentModel.Description("Physical Stock Adjustments")]
        PhysicalStockAdjustments = 2057,
        [System.ComponentModel.Description("Physical Stock Entry")]
        PhysicalStockEntry = 2059,
        [System.ComponentModel.Description("Closing Stock Entry")]
        ClosingStockEntry = 2060,
        [System.ComponentModel.Description("Stock Audit")]
        StockAudit = 2061,
        [System.ComponentModel.Description("Day End-POS")]
        DayEndPOS = 2063,
        [System.ComponentModel.Description("Day End Audit")]
        DayEndAudit = 2065,
        /// <summary>
        /// 2516 is declared again as RetailBranchStockIssues. Casting 2516 to this type and calling
        /// ToString may give either name, and a switch cannot have case labels for both members
        /// because they hold the same constant.
        /// </summary>
        [System.ComponentModel.Description("Branch Stock Issues")]
        BranchStockIssues = 2516,
        /// <summary>
        /// 2518 is also RetailBranchStockReceipts. As with 2516, a dictionary keyed by this enum
        /// treats the two members as one key, so a second Add with the other name throws.
        /// </summary>
        [System.ComponentModel.Description("Branch Stock Receipts")]
        BranchStockReceipts = 2518,
        /// <summary>
        /// Declaration order does not follow value order here (2518 is followed by 2077). Order
        /// matters only for a member with no initializer, which takes the previous member's value
        /// plus one, and every member in this stretch has an explicit value.
        /// </summary>
        [System.ComponentModel.Description("Purchase Requisitions")]
        PurchaseRequisitions = 2077,
        [System.ComponentModel.Description("Purchase Requisitions Cancellation")]
        PurchaseRequisitionsCancellation = 2079,
        [System.ComponentModel.Description("Performa Purchases")]
        ProformaPurchases = 2083,
        [System.ComponentModel.Description("Purchase Indents")]
        PurchaseIndents = 2084,
        [System.ComponentModel.Description("Purchase Orders")]
        PurchaseOrders = 2086,
        [System.ComponentModel.Description("Purchase Orders Advance")]
        PurchaseOrdersAdvance = 2087,
        [System.ComponentModel.Description("Material Receipts")]
        MaterialReceipts = 2088,
        [System.ComponentModel.Description("Purchase Vouchers")]
        PurchaseVouchers = 2090,
        [System.ComponentModel.Description("Purchase Vouchers Against MR")]
        PurchaseVouchersAgainstMR = 2091,
        [System.ComponentModel.Description("Purchase Orders Cancellation")]
        PurchaseOrdersCancellation = 2092,
        [System.ComponentModel.Description("Material Returns")]
        MaterialReturns = 2094,
        [System.ComponentModel.Description("Purchase Returns")]
        PurchaseReturns = 2096,
        [System.ComponentModel.Description("Define Inventory Levels")]
        DefineInventoryLevels = 2098,
        [System.ComponentModel.Description("Define Preferred Vendors")]
        DefinePurchasePrices = 2100,
        [System.ComponentModel.Description("Define Purchase Prices")]
        DefinePreferredVendors = 2102,
        [System.ComponentModel.Description("Rejected Stock Sent To HO")]
        RejectedStockSentToHO = 2104,
        [System.ComponentModel.Description("Rejected Stock Received From Branches")]
        RejectedStockReceivedFromBranches = 2106,
        [System.ComponentModel.Description("Purchase Returns Against Rejected Stock")]
        PurchaseReturnsAgainstRejectedStock = 2108,
        /// <summary>
        /// The report for this screen is TokenSytemReport at 3383, spelled as declared. Parsing by
        /// name needs that exact spelling.
        /// </summary>
        [System.ComponentModel.Description("Token System")]
        TokenSystem = 2114,
        [System.ComponentModel.Description("Purchase CForm Issues")]
        PurchaseCFormIssues = 2116,
        [System.ComponentModel.Description("Performa Sales")]
        ProformaSales = 2123,
        [System.ComponentModel.Description("Sales Orders")]
        SalesOrders = 2126,
        [System.ComponentModel.Description("Load Sheet")]
        LoadSheet = 2127,
        [System.ComponentModel.Description("Deliveries")]
        Deliveries = 2128,
        [System.ComponentModel.Description("Sales Invoices")]
        SalesInvoices = 2130,
        [System.ComponentModel.Description("Sales Invoices NI")]
        SalesInvoicesNI = 2151,
        /// <summary>
        /// "POS" is also the description of RetailPOSUC (2532) and SMPOS (2568), and "POS Returns"
        /// is on AccountingPOSReturns, RetailPOSReturns and SMPOSReturns. Text built only from
        /// descriptions cannot show which of the three screens is meant.
        /// </summary>
        [System.ComponentModel.Description("POS")]
        AccountingPOS = 2131,
        [System.ComponentModel.Description("POS Returns")]
        AccountingPOSReturns = 2137,
        [System.ComponentModel.Description("Sales Orders Cancellation")]
        SalesOrdersCancellation = 2132,
        /// <summary>
        /// ShortageAdv (2050) and ExcessAdv (2052) are declared among the 2130s but fall between
        /// Packaging (2049) and StockTransferPickList (2054) in value. Sorting the members by value
        /// moves them there.
        /// </summary>
        [System.ComponentModel.Description("Shortage Adv")]
        ShortageAdv = 2050,
        [System.ComponentModel.Description("Delivery Returns")]
        DeliveryReturns = 2134,
        [System.ComponentModel.Description("Sales Returns")]
        SalesReturns = 2136,
        [System.ComponentModel.Description("Trip Sheet")]
        TripSheet = 2138,
        [System.ComponentModel.Description("Excess Adv")]
        ExcessAdv = 2052,
        [System.ComponentModel.Description("Stock Replacement")]
        StockReplacement = 2156,
        [System.ComponentModel.Description("Monthly Commission Structure")]
        MonthlyCommissionStructure = 2161,
        [System.ComponentModel.Description("Acc Shift System")]
        AccShiftSystem = 2171,
        [System.ComponentModel.Description("Root Plan")]
        RootPlan = 2154,
        [System.ComponentModel.Description("Seva Services")]
        SevaServices = 2195,
        [System.ComponentModel.Description("Stock Transfer Request")]
        StockTransferRequest = 2197,
        [System.ComponentModel.Description("Approve Stock Transfer Request")]
        ApproveStockTransferRequest = 2198,
        [System.ComponentModel.Description("Stock Transfers Between Bins")]
        StockTransfersBetweenBins = 2201,
        [System.ComponentModel.Description("Stock Transfer To Branch")]
        StockTransferToBranch = 2203,
        [System.ComponentModel.Description("Stock Received From Branch")]
        StockReceivedFromBranch = 2205,
        [System.ComponentModel.Description("Funds Transfer To Branch")]
        FundsTransferToBranch = 2207,
        [System.ComponentModel.Description("Funds Received From Branch")]
        FundsReceivedFromBranch = 2209,
        [System.ComponentModel.Description("Cheque Deposit Slip")]
        ChequeDepositSlip = 2220,
        [System.ComponentModel.Description("Cash Deposit Slip")]
        CashDepositSlip = 2222,
        /// <summary>
        /// ImportDerivedScreen sits here in the file, but its value of 2020 lies among the
        /// accounting vouchers near JournalEntries (2016) and ContraEntries (2018).
        /// </summary>
        [System.ComponentModel.Description("Import Derived Screen")]
        ImportDerivedScreen = 2020,
        [System.ComponentModel.Description("Import MCP Control")]
        ImportMCPControl = 2214,
        [System.ComponentModel.Description("Shop Performance Scoring")]
        ShopPerformanceScoring = 2258,
        [System.ComponentModel.Description("Monthly Incentives")]
        MonthlyIncentives = 2259,
        /// <summary>
        /// This production run covers 2351 to 2380, then 2383 to 2397, 2400 to 2415 and 2420 to
        /// 2454. The separate ProductionFWR run uses 2292 to 2343, so the two runs do not collide.
        /// </summary>
        [System.ComponentModel.Description("Production Opening Stock")]
        ProductionOpeningStock=2351,
        [System.ComponentModel.Description("Production Excess")]
        ProductionExcess=2352,
        [System.ComponentModel.Description("Production Shortages")]
        ProductionShortages=2353,
        [System.ComponentModel.Description("Production Internal Consumption")]
        ProductionInternalConsumption = 2354,
        [System.ComponentModel.Description("Production Stock Transfers")]
        ProductionStockTransfers=2355,
        [System.ComponentModel.Description("Production Stock Transfer To Branch")]
        ProductionStockTransferToBranch = 2356,
        [System.ComponentModel.Description("Production Stock Received From Branch")]
        ProductionStockReceivedFromBranch =2357,
        [System.ComponentModel.Description("Production Proforma Purchases")]
        ProductionProformaPurchases=2358,
        [System.ComponentModel.Description("Production Purchase Enquiry")]
        ProductionPurchaseEnquiry=2360,
        [System.ComponentModel.Description("Production Purchase Quotations")]
        ProductionPurchaseQuotations=2361,
        [System.ComponentModel.Description("Production Compare Quotations")]
        ProductionCompareQuotations=2362,
        [System.ComponentModel.Description("Production Purchase Orders")]
        ProductionPurchaseOrders=2364,
        [System.ComponentModel.Description("Production Material Receipts")]
        ProductionMaterialReceipts=2366,
        [System.ComponentModel.Description("Production Purchase Vouchers")]
        ProductionPurchaseVouchers=2368,
        [System.ComponentModel.Description("Production Additional Disc And Purchase")]
        ProductionAdditionalDiscAndPurchase=2369,
        [System.ComponentModel.Description("Production Purchase Enquiry Cancellation")]
        ProductionPurchaseEnquiryCancellation=2370,
        [System.ComponentModel.Description("Production Purchase Quotations Cancellation")]
        ProductionPurchaseQuotationsCancellation=2371,
        [System.ComponentModel.Description("Production Purchase Order Cancellation")]
        ProductionPurchaseOrderCancellation=2372,
        [System.ComponentModel.Description("Production Material Returns")]
        ProductionMaterialReturns=2374,
        [System.ComponentModel.Description("Production Purchase Returns")]
        ProductionPurchaseReturns=2376,
        [System.ComponentModel.Description("Additional Discount Received")]
        AdditionalDiscountReceived=2377,
        [System.ComponentModel.Description("Opening Balanc eFor Excise CG")]
        OpeningBalanceForExciseCG=2378,
        [System.ComponentModel.Description("Opening Balance Mould Wise")]
        OpeningBalanceMouldWise=2380,
        [System.ComponentModel.Description("Production Production Planning")]
        ProductionProductionPlanning=2400,
        [System.ComponentModel.Description("Production Production Order")]
        ProductionProductionOrder=2401,
        [System.ComponentModel.Description("Material Indent Against Production Order")]
        MaterialIndentAgainstProductionOrder=2402,
        [System.ComponentModel.Description("Material Issues For Production")]
        MaterialIssuesForProduction=2404,
        [System.ComponentModel.Description("Material Receipts Against Production Order")]
       MaterialReceiptsAgainstProductionOrder=2405,
        [System.ComponentModel.Description("CloseProductionOrder")]
        CloseProductionOrder=2407,
        [System.ComponentModel.Description("Production Material Indent Cancellation")]
        ProductionMaterialIndentCancellation=2408,
        [System.ComponentModel.Description("AssignStandardRatesToInventory")]
        AssignStandardRatesToInventory=2410,
        [System.ComponentModel.Description("Assign Standard Rates To Finished Products")]
        AssignStandardRatesToFinishedProducts=2412,
        [System.ComponentModel.Description("Production Stock Adjustments")]
        ProductionStockAdjustments = 2415,
        [System.ComponentModel.Description("Production Jobwork Planning")]
        JobworkPlanning=2425,
        [System.ComponentModel.Description("Material Issues to Jobwork")]
        MaterialIssuestoJobwork=2426,
        [System.ComponentModel.Description("Material Receipts from Jobwork")]
        MaterialReceiptsfromJobwork=2427,
        [System.ComponentModel.Description("InvoiceAgainstJobwork")]
        InvoiceAgainstJobwork=2428,
        [System.ComponentModel.Description("Close Jobwork Order")]
        CloseJobworkOrder=2429,
        [System.ComponentModel.Description("Material Return From Jobwork")]
        MaterialReturnFromJobwork=2430,
        [System.ComponentModel.Description("Jobwork Planning In")]
        JobworkPlanningIn=2432,
        [System.ComponentModel.Description("RM Received For JW In")]
        RMReceivedForJWIn=2434,
        [System.ComponentModel.Description("Material Issues To Production For JW In")]
        MaterialIssuesToProductionForJWIn=2436,
        [System.ComponentModel.Description("Material Receipts From Production For JW In")]
        MaterialReceiptsFromProductionForJWIn=2437,
        [System.ComponentModel.Description("Material Return To Jobwork")]
        MaterialReturnToJobwork=2438,
        [System.ComponentModel.Description("Delivery Note JB In")]
        DeliveryNoteJBIn=2439,
        [System.ComponentModel.Description("Jobwork Invoice")]
        JobworkInvoice=2441,
        [System.ComponentModel.Description("Close Jobwork Planning In")]
        CloseJobworkPlanningIn=2443,
        [System.ComponentModel.Description("F Form Receipts")]
        FFormReceiptsUC=2447,
        [System.ComponentModel.Description("F Form IssuesUC")]
        FFormIssuesUC=2448,
        [System.ComponentModel.Description("Sevice Tax Payments")]
        SeviceTaxPaymentsUC=2449,
        [System.ComponentModel.Description("Production Deliveries New")]
        ProductionDeliveriesNewUC=2452,
        [System.ComponentModel.Description("Goods Returned Againest Delivery")]
        GoodsReturnedAgainestDeliveryUC=2454,
        /// <summary>
        /// These production sales members (2383 to 2397) are declared after 2454 but lie between
        /// OpeningBalanceMouldWise (2380) and ProductionProductionPlanning (2400) in value.
        /// Enum.GetValues returns them in that numeric position, not in file order.
        /// </summary>
        [System.ComponentModel.Description("Production Proforma Sales")]
        ProductionProformaSales = 2383,
        [System.ComponentModel.Description("Production Sales Orders")]
        ProductionSalesOrders = 2385,
        [System.ComponentModel.Description("Production Deliveries")]
        ProductionDeliveries = 2387,
        [System.ComponentModel.Description("Production Sales Invoices")]
        ProductionSalesInvoices = 2389,
        [System.ComponentModel.Description("Production Sales Orders Cancellation")]
        ProductionSalesOrdersCancellation = 2391,
        [System.ComponentModel.Description("Production Delivery Returns")]
        ProductionDeliveryReturns = 2393,
        [System.ComponentModel.Description("Production Sales Returns")]
        ProductionSalesReturns = 2395,
        [System.ComponentModel.Description("Captive Invoices")]
        CaptiveInvoices = 2397,
        [System.ComponentModel.Description("Production Tax Payments")]
        ProductionTaxPayments = 2420,
        [System.ComponentModel.Description("Production Tax Adjustments")]
        ProductionTaxAdjustments = 2421,
        [System.ComponentModel.Description("C Form Receipts")]
        CFormReceipts = 2422,
        [System.ComponentModel.Description("C Form Issues")]
        CFormIssues = 2423,
        /// <summary>
        /// In file order the FWR members read 2293, 2294, 2292, 2299, 2298. Only the literals
        /// count, so the order can change without changing any id.
        /// </summary>
        [System.ComponentModel.Description("ProductionFWR Excess")]
        ProductionFWRExcess = 2293,
        [System.ComponentModel.Description("ProductionFWR Shortages")]
        ProductionFWRShortages = 2294,
        [System.ComponentModel.Description("ProductionFWR Opening Stock")]
        ProductionFWROpeningStock = 2292,
		[System.ComponentModel.Description("ProductionFWR Stock Received From Branch")]
        ProductionFWRStockReceivedFromBranch = 2299,
        /// <summary>
        /// This description ends with a space, "...To Branch ". A comparison against the text must
        /// include the space or trim it first.
        /// </summary>
        [System.ComponentModel.Description("ProductionFWR Stock Transfer To Branch ")]
        ProductionFWRStockTransferToBranch = 2298,
        [System.ComponentModel.Description("ProductionFWR Stock Adjustments")]
        ProductionFWRStockAdjustments = 2300,
        [System.ComponentModel.Description("ProductionFWR Material Receipts")]
        ProductionFWRMaterialReceipts = 2305,
        [System.ComponentModel.Description("ProductionFWR Purchase Voucher")]
        ProductionFWRPurchaseVoucher = 2307,
        [System.ComponentModel.Description("ProductionFWR Purchase Returns")]
        ProductionFWRPurchaseReturns = 2310,
        [System.ComponentModel.Description("Production PlanningPFWR Single")]
        ProductionPlanningPFWRSingle = 2316,
        [System.ComponentModel.Description("ProductionFWR Production Planning")]
        ProductionFWRProductionPlanning = 2317,
        [System.ComponentModel.Description("ProductionFWR Production Re-planning")]
        ProductionFWRProductionReplanning = 2318,
        [System.ComponentModel.Description("ProductionFWR Material Issues To Production")]
        ProductionFWRMaterialIssuesToProduction = 2319,
        [System.ComponentModel.Description("ProductionFWR Stages Execution")]
        ProductionFWRStagesExecution = 2321,
        [System.ComponentModel.Description("ProductionFWR Material Receipts From Production")]
        ProductionFWRMaterialReceiptsFromProduction = 2323,
        [System.ComponentModel.Description("ProductionFWR Sales Order")]
        ProductionFWRSalesOrder = 2331,
        [System.ComponentModel.Description("ProductionFWR Sales Invoices")]
        ProductionFWRSalesInvoices = 2335,
        [System.ComponentModel.Description("ProductionFWR Sales Order Cancellation")]
        ProductionFWRSalesOrderCancellation = 2339,
        [System.ComponentModel.Description("ProductionFWR Sales Returns")]
        ProductionFWRSalesReturns = 2343,
        /// <summary>
        /// 2414 falls between AssignStandardRatesToFinishedProducts (2412) and
        /// ProductionStockAdjustments (2415) even though it is declared among the FWR members, so
        /// it is not a free number in that run.
        /// </summary>
        [System.ComponentModel.Description("Machine BreakDown Register")]
        MachineBreakDownRegister = 2414,
        /// <summary>
        /// The imported-vehicle members use 2479 to 2496. Their reports are declared much further
        /// down in the 5898 to 5914 range.
        /// </summary>
        [System.ComponentModel.Description("Import Vehicle Transfer In")]
        ImportVehicleTransferIn=2479,
        [System.ComponentModel.Description("Import Vehicle Transfer")]
        ImportVehicleTransfer=2480,
        [System.ComponentModel.Description("Import Vehicle Opening Stock")]
        ImportVehicleOpeningStock=2481,
        [System.ComponentModel.Description("Import Material Receipts")]
        ImportMaterialReceipts=2482,
        [System.ComponentModel.Description("Import Vehicle Purchase Vouchers")]
        ImportVehiclePurchaseVouchers=2484,
        [System.ComponentModel.Description("Import Vehicle Sales Invoices")]
        ImportVehicleSalesInvoices=2487,
        [System.ComponentModel.Description("Import Customer Receipts")]
        ImportCustomerReceipts=2489,
        [System.ComponentModel.Description("Import Spares Invoices")]
        ImportSparesInvoices=2492,
        [System.ComponentModel.Description("Import Service Invoices")]
        ImportServiceInvoices=2494,
        [System.ComponentModel.Description("Import Service Receipts")]
        ImportServiceReceipts=2496,
        /// <summary>
        /// Footwear and retail screens use 2501 to 2534. Two of them, RetailBranchStockIssues and
        /// RetailBranchStockReceipts, reuse values already held by BranchStockIssues and
        /// BranchStockReceipts.
        /// </summary>
        [System.ComponentModel.Description("Footwear Sales Invoices")]
        FootwearSalesInvoices=2501,
        [System.ComponentModel.Description("Reatil Opening Stock")]
        RetailOpeningStock=2507,
        [System.ComponentModel.Description("Retail Stock Transfer")]
        RetailStockTransfer=2510,
        [System.ComponentModel.Description("Stock Adjustments")]
        RetailStockAdjustments=2512,
        /// <summary>
        /// The text "Physical Stock Check" is the same as on PhysicalStockCheck (2056), while the
        /// values differ (2514 here). Only the number separates the retail screen from the
        /// accounting one.
        /// </summary>
        [System.ComponentModel.Description("Physical Stock Check")]
        RetailPhysicalStockCheck=2514,
        /// <summary>
        /// Same value as BranchStockIssues, 2516. Enum.GetValues lists 2516 twice, once for each
        /// field, so code that builds a menu from GetValues gets two entries for one id.
        /// </summary>
        [System.ComponentModel.Description("Branch Stock Issues")]
        RetailBranchStockIssues=2516,
        /// <summary>
        /// Same value as BranchStockReceipts, 2518. Enum.GetName(typeof(MenuItemId), 2518) returns
        /// one of the two names, and the framework does not promise which one.
        /// </summary>
        [System.ComponentModel.Description("Branch Stock Receipts")]
        RetailBranchStockReceipts=2518,
        [System.ComponentModel.Description("Retail Purchase Vouchers")]
        RetailPurchaseVouchers=2506,
        [System.ComponentModel.Description("Purchase Returns")]
        RetailPurchaseReturns=2524,
        [System.ComponentModel.Description("Retail Sales Invoices")]
        RetailSalesInvoices=2502,
        /// <summary>
        /// Third member with the description "POS", after AccountingPOS (2131) and before SMPOS
        /// (2568).
        /// </summary>
        [System.ComponentModel.Description("POS")]
        RetailPOSUC=2532,
        [System.ComponentModel.Description("POS Returns")]
        RetailPOSReturns=2534,
        /// <summary>
        /// The school screens use 2603 to 2674. They are spread over several places in the file:
        /// 2603 to 2638 here, and 2631 to 2674 further down after the school reports.
        /// </summary>
        [System.ComponentModel.Description("Additional Fee Receivables")]
        AdditionalFeeReceivables=2603,
        [System.ComponentModel.Description("Class TimeTable")]
        ClassTimeTable=2606,
        [System.ComponentModel.Description("Teacher Time Table")]
        TeacherTimeTable=2607,
        [System.ComponentModel.Description("Assign Classes for Absent Teachers")]
        AssignClassesforAbsentTeachers=2608,
        [System.ComponentModel.Description("Assign Aggregate Grade Structures to Classes")]
        AssignAggregateGradeStructurestoClasses=2609,
        [System.ComponentModel.Description("Assign Marks Structures")]
        AssignMarksStructures=2617,
        [System.ComponentModel.Description("Assign Exam Time Tables")]
        AssignExamTimeTables=2619,
        [System.ComponentModel.Description("Student Registration Form")]
        StudentRegistrationForm=2621,
        [System.ComponentModel.Description("Student Admission")]
        StudentAdmission=2622,
        [System.ComponentModel.Description("Exam Fee Collections")]
        ExamFeeCollections=2624,
        [System.ComponentModel.Description("Fee Collections")]
        FeeCollections=2626,
        [System.ComponentModel.Description("School Material Issue")]
        SchoolMaterialIssue=2628,
        [System.ComponentModel.Description("Student Class Transfer")]
        StudentClassTransfer=2630,
        [System.ComponentModel.Description("Notice Board")]
        NoticeBoard=2638,
        /// <summary>
        /// The hospital screens use 2801 to 2857. Their reports follow in the 5500s, and the
        /// hospital masters (1805 to 1841) are declared near the end of the file.
        /// </summary>
        [System.ComponentModel.Description("Appointments Booking")]
        HSPAppointmentsBooking=2801,
        [System.ComponentModel.Description("Appointments Booking Cancellation")]
        HSPAppointmentBookingCancellation=2803,
        /// <summary>
        /// 2805 is declared again as HSPOutPatientsReceipts, further down. Converting 2805 back to
        /// a name may yield either member, and with it either description.
        /// </summary>
        [System.ComponentModel.Description("Consultation")]
        HSPConsultation=2805,
        [System.ComponentModel.Description("HSP IP Registration")]
        HSPIPRegistration=2806,
        /// <summary>
        /// 2810 is declared before 2808 (HSPOPOtherServicesReceipts). Ordering by value reverses
        /// the two.
        /// </summary>
        [System.ComponentModel.Description("HSP In Patient Search")]
        HSPIPSearch=2810,
        [System.ComponentModel.Description("OP Other Services Receipts")]
        HSPOPOtherServicesReceipts=2808,
        [System.ComponentModel.Description("Investigation Requests")]
        HSPInvestigationRequests=2812,
        [System.ComponentModel.Description("Investigations Requests Cancellation")]
        HSPInvestigationsRequestsCancellations=2814,
        [System.ComponentModel.Description("Investigation Receipts")]
        HSPInvestigationReceipts=2816,
        [System.ComponentModel.Description("Investigations Pending Bill Collection")]
        HSPInvestigationPendingBillsCollection=2817,
        /// <summary>
        /// This description ends with a space, "Investigations Result ", unlike
        /// InvestigationsResult's text further down. An exact text match has to include the space.
        /// </summary>
        [System.ComponentModel.Description("Investigations Result ")]
        HSPInvestigationsResult=2818,
        [System.ComponentModel.Description("Medicines Opening Stock")]
        HSPMedicinesOpeningStock=2819,
        [System.ComponentModel.Description("Medicines Purchase Vouchers")]
        HSPMedicinesPurchaseVouchers=2820,
        [System.ComponentModel.Description("Medicines Purchase Returns")]
        HSPMedicinesPurchaseReturns=2821,
        [System.ComponentModel.Description("Medicines Requests")]
        HSPMedicinesRequests=2822,
        [System.ComponentModel.Description("Medicines Requests Cancellations")]
        HSPMedicinesRequestsCancellations=2824,
        [System.ComponentModel.Description("Medicines Sales")]
        HSPMedicinesSales=2826,
        [System.ComponentModel.Description("Medicines Return")]
        HSPMedicinesReturn=2828,
        [System.ComponentModel.Description("HSP Patient Receipts Request")]
        HSPPatientReceiptsRequest=2829,
        [System.ComponentModel.Description("HSP Patient Receipts")]
        HSPPatientReceipts = 2830,
        [System.ComponentModel.Description("HSP Patient Receipts Request Cancellations")]
        HSPPatientReceiptsRequestCancellations = 2831,
        [System.ComponentModel.Description("HSP Patient Payment")]
        HSPPatientPayment = 2832,
        [System.ComponentModel.Description("HSP Room Allocation")]
        HSPRoomAllocation=2834,
        [System.ComponentModel.Description("HSP Room Transfer")]
        HSPRoomTransfer = 2836,
        [System.ComponentModel.Description("Operation Bookings")]
        HSPOperationBookings = 2839,
        [System.ComponentModel.Description("Operation Bookings Cancellation")]
        HSPOperationBookingsCancellation = 2840,
        [System.ComponentModel.Description("Operation Receipts")]
        HSPOperationReceipts = 2841,
        [System.ComponentModel.Description("Doctor Visits Request")]
        HSPDoctorVisitsRequest=2843,
        [System.ComponentModel.Description("Doctor Visits Cancellation")]
        HSPDoctorVisitsCancellation = 2844,
        [System.ComponentModel.Description("Doctor Visits")]
        HSPDoctorVisits = 2845,
        [System.ComponentModel.Description("Other Services Requests")]
        HSPOtherServicesRequests=2848,
        [System.ComponentModel.Description("Other Services Requests Cancellations")]
        HSPOtherServicesRequestsCancellations=2850,
        [System.ComponentModel.Description("Other Services Receipts")]
        HSPOtherServicesReceipts=2852,
        [System.ComponentModel.Description("HSP Final Bill")]
        HSPFinalBill = 2855,
        [System.ComponentModel.Description("HSP Discharge Summery")]
        HSPDischargeSummery=2857,
        /// <summary>
        /// The hospital reports start at 5500 and run to 5570. 5501, 5505 and 5565 are declared a
        /// second time by AppointmentsReport, DoctorsFeeCollectionsReport and
        /// InvestigationsResultReport.
        /// </summary>
        [System.ComponentModel.Description("Medicines Opening Stock Report")]
        HSPMedicinesOpeningStockReport=5500,
         /// <summary>
         /// 5501 is also AppointmentsReport. A switch over this enum can name only one of the two,
         /// because two case labels with the same constant do not compile.
         /// </summary>
         [System.ComponentModel.Description("HSP Appointments Booking Report")]
        HSPAppointmentsBookingReport=5501,
        [System.ComponentModel.Description("HSP Appointments Booking Cancellation Report")]
        HSPAppointmentsBookingCancellationReport=5503,
        [System.ComponentModel.Description("HSP Out Patients Report")]
        HSPOutPatientsReport=5504,
        /// <summary>
        /// 5505 is also DoctorsFeeCollectionsReport. Looking the value up by number returns
        /// whichever name the framework picks, and that choice is not guaranteed to stay the same.
        /// </summary>
        [System.ComponentModel.Description("HSP Pending Out Patients Report")]
        HSPPendingOutPatientsReport=5505,
        [System.ComponentModel.Description("HSP Out Patients Receipts Report")]
        HSPOutPatientsReceiptsReport=5506,
        [System.ComponentModel.Description("HSP INPatients Report")]
        HSPINPatientsReport=5507,
        [System.ComponentModel.Description("Patient Search Report")]
        HSPPatientSearchReport=5510,
        [System.ComponentModel.Description("Investigations Result Report")]
        HSPInvestigationsResultReport=5518,
        /// <summary>
        /// In value order, the reports from here read 5512, 5514, 5515, 5516, 5517, 5519, while
        /// 5518 is declared just above. The file order is not the id order.
        /// </summary>
        [System.ComponentModel.Description("Investigations Request Report")]
        HSPInvestigationsRequestReport=5512,
        [System.ComponentModel.Description("Investigations Requests Cancellation Report")]
        HSPInvestigationsRequestsCancellationReport=5514,
        [System.ComponentModel.Description("Investigation Result Status Report")]
        HSPInvestigationResultStatusReport=5515,
        [System.ComponentModel.Description("Investigations Receipts Report")]
        HSPInvestigationsReceiptsReport=5516,
        [System.ComponentModel.Description("Investigations PendingBill Collection Report")]
        HSPInvestigationsPendingBillCollectionReport=5517,
        [System.ComponentModel.Description("Investigations Pending Bills Report")]
        HSPInvestigationsPendingBillsReport=5519,
        [System.ComponentModel.Description("Medicines Purchase Voucher Report")]
        HSPMedicinesPurchaseVoucherReport=5520,
        [System.ComponentModel.Description("Medicines Purchase Returns Report")]
        HSPMedicinesPurchaseReturnsReport=5521,
        [System.ComponentModel.Description("Medicines Request Report")]
        HSPMedicinesRequestReport=5522,
        [System.ComponentModel.Description("Medicines Requests Cancellations Report")]
        HSPMedicinesRequestsCancellationsReport=5524,
        [System.ComponentModel.Description("Medicines Sales Report")]
        HSPMedicinessalesReport=5526,
        [System.ComponentModel.Description("Holded Transcation Report")]
        HoldedTranscationReport=5527,
        [System.ComponentModel.Description("Medicines Returns Report")]
        HSPMedicinesReturnsReport=5528,
        [System.ComponentModel.Description("OP Other Services Receipts Report")]
        HSPOPOtherServicesReceiptsReport=5533,
        [System.ComponentModel.Description("HSP Room Allocation Report")]
        HSPRoomAllocationReport = 5534,
        [System.ComponentModel.Description("HSP Room Transfers Report")]
        HSPRoomTransfersReport=5536,
        [System.ComponentModel.Description("Other Services Request Report")]
        HSPOtherServicesRequestReport=5538,
        [System.ComponentModel.Description("Other Services Request Cancellations Report")]
        HSPOtherServicesRequestCancellationsReport=5540,
        [System.ComponentModel.Description("Patient Recipts Request Cancellations Report")]
        HSPPatientRecieptsRequestCancellationsReport=5544,
        [System.ComponentModel.Description("Other Services Receipts Report")]
        HSPOtherServicesReceiptsReport=5542,
        /// <summary>
        /// 5529, 5530 and 5532 are declared after 5544. Any search for a free number in the 5500s
        /// has to scan the whole block.
        /// </summary>
        [System.ComponentModel.Description("HSP Patient Receipts Request Report")]
        HSPPatientReceiptsRequestReport = 5529,
        [System.ComponentModel.Description("HSP Patient Receipts Report")]
        HSPPatientReceiptsReport=5530,
        [System.ComponentModel.Description("HSP Patient Payment Report")]
        HSPPatientPaymentReport=5532,
        /// <summary>
        /// 5565 is also InvestigationsResultReport, declared further down. Only one of the two
        /// names comes back from a number-to-name conversion.
        /// </summary>
        [System.ComponentModel.Description("HSP Final Bill Report")]
        HSPFinalBillReport=5565,
        [System.ComponentModel.Description("HSP Discharge Summary Report")]
        HSPDischargeSummaryReport=5570,
        [System.ComponentModel.Description("HSP Operation Bookings Report")]
        HSPOperationBookingsReport=5546,
        [System.ComponentModel.Description("HSP Operation Bookings Request Cancellations Report")]
        HSPOperationBookingsRequestCancellationsReport=5549,
        [System.ComponentModel.Description("HSP Operation Receipts Report")]
        HSPOperationReceiptsReport=5551,
        [System.ComponentModel.Description("HSP Doctor Visits Requests Report")]
        HSPDoctorVisitRequestsReport=5555,
        [System.ComponentModel.Description("HSP Doctor Visits Requests Cancellations Report")]
        HSPDoctorVisitRequestCancellationsReport=5557,
        [System.ComponentModel.Description("HSP Doctor Visits Report")]
        HSPDoctorVisitsReport=5560,
        /// <summary>
        /// Seven-digit ids such as 2002826 still fit in int, whose limit is 2,147,483,647. The
        /// value is 2,000,000 above HSPMedicinesSales (2826), but only the literal sets it, so
        /// changing 2826 leaves this member where it is.
        /// </summary>
        [System.ComponentModel.Description("HSPMSaleHoldUnhold")]
        HSPMSaleHoldUnhold=2002826,
        /// <summary>
        /// The school reports use the 4600s: 4646 to 4656 here, and 4601 to 4680 further down.
        /// </summary>
        [System.ComponentModel.Description("Notice Board Report")]
        NoticeBoardReport=4646,
        [System.ComponentModel.Description("Class Wise Exam Report")]
        ClassWiseExamReport=4650,
        [System.ComponentModel.Description("Annual Exam Report for Notice Board")]
        AnnualExamReportforNoticeBoard=4651,
        [System.ComponentModel.Description("Class And Subject Wise Exam Report")]
        ClassAndSubjectWiseExamReport=4652,
        [System.ComponentModel.Description("Class Attendance Status Report")]
        ClassAttendanceStatusReport=4654,
        [System.ComponentModel.Description("Student Attendance Status Report")]
        StudentAttendanceStatusReport=4656,
        /// <summary>
        /// These school screens (2631 to 2674) continue the 2603 to 2638 run declared above, after
        /// the school reports. Check both places before picking a new number in this range.
        /// </summary>
        [System.ComponentModel.Description("Issue TC")]
        IssueTC=2631,
        [System.ComponentModel.Description("Fee Cancellation")]
        FeeCancellation=2632,
        [System.ComponentModel.Description("Issue Bonafied")]
        IssueBonafied=2633,
        [System.ComponentModel.Description("Student Section Transfer")]
        StudentSectionTransfer=2634,
        [System.ComponentModel.Description("Staff Attendance Daily")]
        StaffAttendanceDaily=2651,
        [System.ComponentModel.Description("Students Attendance Daily")]
        StudentsAttendanceDaily=2654,
        [System.ComponentModel.Description("Students Attendance Periodic")]
        StudentsAttendancePeriodic=2655,
        [System.ComponentModel.Description("Examwise Attendance")]
        ExamwiseAttendance=2658,
        [System.ComponentModel.Description("Issue Hall Tickets")]
        IssueHallTickets=2666,
        [System.ComponentModel.Description("Grades Entry - Subject Wise")]
         GradesEntrySubjectWise=2668,
        [System.ComponentModel.Description("Marks Entry - Subject Wise")]
         MarksEntrySubjectWise=2670,
        [System.ComponentModel.Description("Marks Entry - Student Wise")]
        MarksEntryStudentWise=2671,
        [System.ComponentModel.Description("Books Issue to Student")]
        BooksIssuetoStudent=2673,
        [System.ComponentModel.Description("Books Received from Student")]
        BooksReceivedfromStudent=2674,
        [System.ComponentModel.Description("BookIssues")]
        BookIssues=2661,
        [System.ComponentModel.Description("BookReturns")]
        BookReturns=2662,
        /// <summary>
        /// The ECM screens use 2000102 to 2000106, and their reports 3000102 to 3000110. In both
        /// runs the low part matches, but each number is written out on its own.
        /// </summary>
        [System.ComponentModel.Description("ECMEnquiry")]
         ECMEnquiry=2000102,
        [System.ComponentModel.Description("ECMAdmissionStatus")]
        ECMAdmissionStatus=2000103,
        [System.ComponentModel.Description("ECMApplication")]
        ECMApplication=2000104,
        [System.ComponentModel.Description("ECM Fee Collection")]
        ECMFeeCollection=2000106,
        /// <summary>
        /// The payroll screens use 2702 to 2741, and the payroll masters (1702 to 1743) are
        /// declared near the end. Leave numbers in both runs alone when adding one.
        /// </summary>
        [System.ComponentModel.Description("Employee Opening Info")]
        Payroll_EmployeeOpeningInfo = 2702,
        [System.ComponentModel.Description("Employee Opening Info - Bulk")]
        Payroll_EmployeeOpeningInfoBulk = 2703,
        [System.ComponentModel.Description("Salary Revisions")]
        Payroll_SalaryRevisions = 2705,
        [System.ComponentModel.Description("Employment Revisions")]
        Payroll_EmploymentRevisions = 2706,
        [System.ComponentModel.Description("Assign Salaries")]
        Payroll_AssignSalaries = 2707,
        [System.ComponentModel.Description("Assign Holiday List")]
        Payroll_AssignHolidayList = 2708,
        [System.ComponentModel.Description("Resignation Info")]
        Payroll_ResignationInfo = 2710,
        [System.ComponentModel.Description("Relieving Info")]
        Payroll_RelievingInfo = 2711,
        /// <summary>
        /// Same value as Payroll_SalaryRevisions, 2705. Storing either member stores 2705, and
        /// reading 2705 back cannot tell which one was meant.
        /// </summary>
        [System.ComponentModel.Description("Revise Emp Leave Entitlements")]
        Payroll_ReviseEmpLeaveEntitlements = 2705,
        [System.ComponentModel.Description("Leave Applications")]
        Payroll_LeaveApplications=2715,
        [System.ComponentModel.Description("Process Leave Applications")]
        Payroll_ProcessLeaveApplications=2716,
        [System.ComponentModel.Description("Detailed Leaves")]
        Payroll_DetailedLeaves=2717,
        [System.ComponentModel.Description("Leave Encashment")]
        Payroll_LeaveEncashment=2718,
        [System.ComponentModel.Description("Employee Daily Attendance")]
        Payroll_EmployeeDailyAttendance=2721,
        [System.ComponentModel.Description("Periodic-Attendance & Leaves")]
        Payroll_PeriodicAttendanceLeaves=2722,
        [System.ComponentModel.Description("Import Attendance")]
        ImportAttendance=2723,
        [System.ComponentModel.Description("Assign Loss Of Pay")]
        Payroll_AssignLossOfPay=2725,
        [System.ComponentModel.Description("Generate Payslip")]
        Payroll_GeneratePayslip=2726,
        [System.ComponentModel.Description("Generate Bulk Payslip")]
        Payroll_GenerateBulkPayslip=2727,
        [System.ComponentModel.Description("OverTimeAttendance")]
        Payroll_OverTimeAttendance=2728,
        [System.ComponentModel.Description("UnHold PaySlip")]
        Payroll_UnHoldPaySlip=2729,
        [System.ComponentModel.Description("Adhoc Earnings And Deductions")]
        Payroll_AdhocEarningsAndDeductions=2730,
        [System.ComponentModel.Description("Opening Loans")]
        Payroll_OpeningLoans=2731,
        [System.ComponentModel.Description("Loans Granted")]
        Payroll_LoansGranted=2732,
        [System.ComponentModel.Description("Loans to Deduct")]
        Payroll_LoanstoDeduct=2733,
        [System.ComponentModel.Description("Loans Pre-Closure")]
        Payroll_LoansPreClosure=2734,
        [System.ComponentModel.Description("Payroll Advances")]
        PayrollAdvances=2735,
        [System.ComponentModel.Description("Advance To Deduct")]
        Payroll_AdvanceToDeduct=2736,
        [System.ComponentModel.Description("Adhoc - Payments")]
        Payroll_AdhocPayments=2738,
        [System.ComponentModel.Description("Gratuity")]
        Payroll_Gratuity=2741,
        /// <summary>
        /// The restaurant screens use 2753 to 2768, and the room, laundry and conference hall
        /// screens 2770 to 2798. The reports for both are in the 4690s and 4700s.
        /// </summary>
        [System.ComponentModel.Description("Table Status")]
        TableStatus=2753,
        [System.ComponentModel.Description("KOT")]
        KOT=2755,
        [System.ComponentModel.Description("KOT Cancellations")]
        KOTCancellations=2756,
        [System.ComponentModel.Description("Restaurent Touch")]
        RestaurentTouch=2757,
        [System.ComponentModel.Description("Image Wise Kitchen Display")]
        ImageWiseKitchenDisplay=2758,
        [System.ComponentModel.Description("KOT Bills")]
        KOTBills=2762,
        [System.ComponentModel.Description("KOT Bill Collections")]
        KOTBillCollections=2763,
        [System.ComponentModel.Description("Take Away")]
        TakeAway=2765,
        [System.ComponentModel.Description("Home Delivery")]
        HomeDelivery=2766,
        [System.ComponentModel.Description("StockAdjustment")]
        StockAdjustment=2767,
        [System.ComponentModel.Description("Table Transfer")]
        TableTransfer=2768,
        [System.ComponentModel.Description("Room Status")]
        RoomStatus=2770,
        [System.ComponentModel.Description("Room Check In")]
        RoomCheckIn=2772,
        [System.ComponentModel.Description("Room Check Out")]
        RoomCheckOut=2774,
        [System.ComponentModel.Description("Room Status Updation")]
        RoomStatusUpdation=2776,
        [System.ComponentModel.Description("Room Reservation")]
        RoomReservation=2778,
        [System.ComponentModel.Description("Room Reservation Cancellation")]
        RoomReservationCancellation=2779,
        [System.ComponentModel.Description("Room Transfer")]
        RoomTransfer=2780,
        [System.ComponentModel.Description("Room Shift")]
        RoomShift=2781,
        [System.ComponentModel.Description("Room Services")]
        RoomServices=2782,
        [System.ComponentModel.Description("Room Receipts")]
        RoomReceipts=2784,
        [System.ComponentModel.Description("Room Retrieval")]
        RoomRetrieval=2786,
        [System.ComponentModel.Description("Group CheckIn")]
        GroupCheckIn=2787,
        [System.ComponentModel.Description("Group Check Out")]
        GroupCheckOut=2788,
        [System.ComponentModel.Description("Laundry Receipts")]
        GroupReservation=2789,
        [System.ComponentModel.Description("Group Reservation")]
        LaundryReceipts=2791,
        [System.ComponentModel.Description("Laundry Cancellation")]
        LaundryCancellation=2792,
        [System.ComponentModel.Description("Conference Hall Booking")]
        ConferenceHallBooking=2795,
        [System.ComponentModel.Description("Conference Hall CheckIn")]
        ConferenceHallCheckIn=2797,
        [System.ComponentModel.Description("Conference Hall CheckOut")]
        ConferenceHallCheckOut=2798,
        /// <summary>
        /// The finance and chit fund screens use 2881 to 2899. The gold finance, hand loan and
        /// daily finance screens declared much later fill 2871 to 2878.
        /// </summary>
        [System.ComponentModel.Description("Finance Receipts")]
        FinanceReceipts=2882,
        [System.ComponentModel.Description("Finance Receipts Multiple")]
        FinanceReceiptsMultiple=2883,
        /// <summary>
        /// This description starts with a space, " Agrements Status". Trimming before display or
        /// comparison avoids a leading gap.
        /// </summary>
        [System.ComponentModel.Description(" Agrements Status")]
        AgrementsStatus=2887,
        [System.ComponentModel.Description("Finance Receipts Settlement")]
        FinanceReceiptsSettlement=2891,
        [System.ComponentModel.Description("Chit Fund Agreements")]
        AgreementsSettlement=2893,
        [System.ComponentModel.Description("Agreements Opening")]
        ChitFundopening=2894,
        [System.ComponentModel.Description("Agreements Settlement")]
        ChitFundAgreements=2895,
        [System.ComponentModel.Description("Chit Fund Auction")]
        ChitFundAuction=2896,
        [System.ComponentModel.Description("Chit Fund Receipts")]
        ChitFundReceipts=2897,
        [System.ComponentModel.Description("Payment To Member")]
        PaymentToMember=2898,
        [System.ComponentModel.Description("Agent Commission Payment")]
        AgentCommissionPayment=2899,
        /// <summary>
        /// The vehicle screens run from 2902 to 2947. 2945 to 2947 are declared first, and then the
        /// numbering restarts at 2904.
        /// </summary>
        [System.ComponentModel.Description("Vehicle Opening Stock")]
        Auto_VehicleOpeningStock=2902,
        [System.ComponentModel.Description("Vehicle Transfers")]
        Auto_VehicleTransfers=2945,
        [System.ComponentModel.Description("Vehicle Transfer To Branch")]
        Auto_VehicleTransferToBranch=2946,
        [System.ComponentModel.Description("Vehicle Received from Branch")]
        Auto_VehicleReceivedFromBranch=2947,
        [System.ComponentModel.Description("Vehicle Stock Search Report")]
        Auto_VehicleStockSearchReport=2904,
        [System.ComponentModel.Description("Vehicle Purchase Orders")]
        Auto_VehiclePurchaseOrders=2906,
        [System.ComponentModel.Description("Vehicle Receipts")]
        Auto_VehicleReceipts=2908,
        [System.ComponentModel.Description("Vehicle Purchase Vouchers Againest Receipts")]
        Auto_VehiclePurchaseAgainestReceipts=2909,
        [System.ComponentModel.Description("Vehicle Purchase Vouchers")]
        Auto_VehiclePurchaseVouchers=2910,
        [System.ComponentModel.Description("Vehicle Purchase Orders Cancellation")]
        Auto_VehiclePurchaseOrdersCancellation=2912,
        [System.ComponentModel.Description("Vehicle Receipts Returns")]
        Auto_VehicleReceiptsReturns=2914,
        [System.ComponentModel.Description("Vehicle Purchase Returns")]
        Auto_VehiclePurchaseReturns=2916,
        [System.ComponentModel.Description("Vehicle Proforma")]
        Auto_VehicleProforma=2929,
        [System.ComponentModel.Description("Vehicle Bookings")]
        Auto_VehicleBookings=2931,
        [System.ComponentModel.Description("Vehicle Allotment")]
        Auto_VehicleAllotment=2933,
        [System.ComponentModel.Description("Vehicle Sales Invoices")]
        Auto_VehicleSalesInvoices=2935,
        [System.ComponentModel.Description("Vehicle Gate Pass")]
        Auto_VehicleGatePass=2936,
        [System.ComponentModel.Description("Vehicle Bookings Cancellation")]
        Auto_VehicleBookingsCancellation=2937,
        [System.ComponentModel.Description("Vehicle Allotment Returns")]
        Auto_VehicleAllotmentReturns=2939,
        [System.ComponentModel.Description("Vehicle Sales Returns")]
        Auto_VehicleSalesReturns=2941,
        [System.ComponentModel.Description("PDI Jobcard Bookings")]
        Auto_PDIJobcardBookings=2920,
        [System.ComponentModel.Description("PDI Spares Issues")]
        Auto_PDISparesIssues=2921,
        [System.ComponentModel.Description("PDI Spares Returns")]
        Auto_PDISparesReturns=2922,
        [System.ComponentModel.Description("Close PDI Jobcard")]
        Auto_ClosePDIJobcard=2923,
        [System.ComponentModel.Description("PDI Claim Sent")]
        Auto_PDIClaimSent=2924,
        [System.ComponentModel.Description("PDI Claim Received")]
        Auto_PDIClaimReceived=2925,
        /// <summary>
        /// The two members that follow have no initializer, so the compiler counts on from here.
        /// Changing 6002 moves both of them.
        /// </summary>
        [System.ComponentModel.Description("Sales Enquiries")]
        Auto_SalesEnquiries=6002,
        /// <summary>
        /// No initializer, so the value is 6002 + 1 = 6003. That is also the literal on
        /// Soc_LoanTypes further down, so the two share one id.
        /// </summary>
        [System.ComponentModel.Description("Enquiries FollowUp")]
        Auto_EnquiriesFollowUp,
        /// <summary>
        /// No initializer: 6003 + 1 = 6004. Inserting a member above this line, or giving
        /// Auto_EnquiriesFollowUp a value, changes this id as well.
        /// </summary>
        [System.ComponentModel.Description("Sales Enquiry Report")]
        Auto_SalesEnquiryReport,
        /// <summary>
        /// Back to explicit values, so the counting from 6002 stops here. 2951 is also held by
        /// CFIssueData, Auto_ServiceAppointments and ServiceAppointments near the end of the enum.
        /// </summary>
        [System.ComponentModel.Description("Service Appointment")]
        Auto_ServiceAppointment=2951,
        /// <summary>
        /// 2953 is also CFReceiptData.
        /// </summary>
        [System.ComponentModel.Description("Service Estimations")]
        Auto_ServiceEstimations=2953,
        /// <summary>
        /// 2955 is also CFStockLedgerData, and 2956 on the next member is also CFSummaryData.
        /// </summary>
        [System.ComponentModel.Description("Jobcard Bookings")]
        Auto_JobcardBookings=2955,
        [System.ComponentModel.Description("Spares Request")]
        Auto_SparesRequest=2956,
        /// <summary>
        /// 2957 is also OutstandingSotckReport, and 2959 on the next member is also
        /// PODeliveryPlanSummaryData.
        /// </summary>
        [System.ComponentModel.Description("Spares Issues")]
        Auto_SparesIssues=2957,
        [System.ComponentModel.Description("Spares Returns")]
        Auto_SparesReturns=2959,
        /// <summary>
        /// 2961 is declared four times: here, as ServiceDataV, as JobcardInvoice and as
        /// Auto_JobCardInvoice. Converting the number to a name picks one of the four.
        /// </summary>
        [System.ComponentModel.Description("Jobcard Invoices")]
        Auto_JobcardInvoices=2961,
        /// <summary>
        /// 2963 is also TODataV. 2967 and 2969, on the warranty members below, are also
        /// VsslAgentInvoicesReport and VesselIssueData.
        /// </summary>
        [System.ComponentModel.Description("Service Appointments Cancelation")]
        Auto_ServiceAppointmentsCancelation=2963,
        [System.ComponentModel.Description("Warranty Claims")]
        Auto_WarrantyClaims=2967,
        [System.ComponentModel.Description("Warranty Claims Receipts")]
        Auto_WarrantyClaimsReceipts=2969,
        /// <summary>
        /// 2971 is also WorkOrderData. 2974 on the next member is also Auto_VehicleCustomerData,
        /// and 2976 after it is also PaymentAndReceipts.
        /// </summary>
        [System.ComponentModel.Description("Vehicle Receipts")]
        Auto_VehicleServiceReceipts=2971,
        [System.ComponentModel.Description("Auto Customer Data")]
        Auto_CustomerData=2974,
        [System.ComponentModel.Description("Feed Back From Customer")]
        Auto_FeedBackFromCustomer=2976,
        [System.ComponentModel.Description("Production Process Manual")]
        ProductionProcessManual=2984,
        [System.ComponentModel.Description("Receive Documents")]
        Auto_ReceiveDocuments=2986,
        [System.ComponentModel.Description("Insurance Company Estimation")]
        Auto_InsuranceCompanyEstimation=2988,
        [System.ComponentModel.Description("Job Work Executions")]
        JobWorkExecution=2989,
        /// <summary>
        /// 2990 is also BankGLReport, and 2992 on the next member is also CFAndCopyAnalysisda.
        /// </summary>
        [System.ComponentModel.Description("Jobcard proforma Invoice")]
        Auto_JobcardProformaInvoice=2990,
        [System.ComponentModel.Description("Jobcard Booking Cancellation")]
        Auto_JobcardBookingCancellation=2992,
        /// <summary>
        /// 2994 is also RequestToMasterTwoData and Auto_JobcardInvoiceReturns. The latter name
        /// differs from this one by a single letter, so a lookup by name must match exactly.
        /// </summary>
        [System.ComponentModel.Description("Jobcard Invoices Returns")]
        Auto_JobcardInvoicesReturns=2994,
        [System.ComponentModel.Description("Agreements")]
        Agreements=2881,
        [System.ComponentModel.Description("Agreement Penalties and Charges")]
        AgreementPenaltiesandCharges=2889,
        /// <summary>
        /// The SM screens use 2561 to 2578, and SMBarcodeModification jumps to 9966. Their reports
        /// sit in the 4800s.
        /// </summary>
        [System.ComponentModel.Description("Opening Stock")]
        SMOpeningStock=2561,
        [System.ComponentModel.Description("Goods Receipts")]
        SMGoodsReceipts=2564,
        [System.ComponentModel.Description("SM Purchase Vouchers")]
        SMPurchaseVouchers=2565,
        [System.ComponentModel.Description("Packaging")]
        SMPackaging=2566,
        [System.ComponentModel.Description("POS")]
        SMPOS=2568,
        [System.ComponentModel.Description("POS Returns")]
        SMPOSReturns=2569,
        [System.ComponentModel.Description("SM Purchase Returns")]
        SMPurchaseReturns=2571,
        [System.ComponentModel.Description("Goods Returns")]
        SMGoodsReturns=2572,
        [System.ComponentModel.Description("Excess")]
        SMExcess=2573,
        [System.ComponentModel.Description("Shortages")]
        SMShortages=2574,
        [System.ComponentModel.Description("Stock Transfer Out")]
        SMStockTransferOut=2576,
        [System.ComponentModel.Description("Stock Tranfer IN")]
        SMStockTranferIN=2577,
        [System.ComponentModel.Description("Physical Stock Check For Barcodes")]
        PhysicalStockCheckForBarcodes=2578,
        [System.ComponentModel.Description("Barcode Modification")]
        SMBarcodeModification=9966,
        /// <summary>
        /// The report members take 3000-range values, and several are exactly 1000 above a screen
        /// (PartyReceipts 2002 and 3002 here, CashReceipts 2004 and 3004). Each is an independent
        /// literal, so renumbering one side does not move the other.
        /// </summary>
        [System.ComponentModel.Description("Party Receipts Report")]
        PartyReceiptsReport = 3002,
        [System.ComponentModel.Description("Party Payments Report")]
        PartyPaymentsReport = 3003,
        [System.ComponentModel.Description("Cash Receipts Report")]
        CashReceiptsReport = 3004,
        [System.ComponentModel.Description("Cash Payments Report")]
        CashPaymentsReport = 3005,
        [System.ComponentModel.Description("Bank Receipts Report")]
        BankReceiptsReport = 3008,
        [System.ComponentModel.Description("Bank Payments Report")]
        BankPaymentsReport = 3009,
        [System.ComponentModel.Description("Book Expenses Report")]
        BookExpensesReport = 3012,
        [System.ComponentModel.Description("Book Incomes Report")]
        BookIncomesReport=3014,
        [System.ComponentModel.Description("Journal Entries Report")]
        JournalEntriesReport = 3016,
        [System.ComponentModel.Description("Multi Journal Entries Report")]
        MultiJournalEntriesReport = 3017,
        [System.ComponentModel.Description("Contra Entries Report")]
        ContraEntriesReport = 3018,
        [System.ComponentModel.Description("Debit Notes Report")]
        DebitNotesReport = 3022,
        [System.ComponentModel.Description("Credit Notes Report")]
        CreditNotesReport = 3024,
        [System.ComponentModel.Description("Point Of Sales Party Receipts Report")]
        PointOfSalesPartyReceiptsReport = 3025,
        [System.ComponentModel.Description("Opening Balances Report")]
        OpeningBalancesReport = 3028,
        [System.ComponentModel.Description("Opening Loyality Points Report")]
        OpeningLoyalityPointsReport = 3029,
        [System.ComponentModel.Description("Bank Reconciliation Statement")]
        BankReconciliationStatement = 3030,
        [System.ComponentModel.Description("Deposit PDC Cheques Report")]
        DepositPDCChequesReport = 3034,
        [System.ComponentModel.Description("Cheque Return To Customer Report")]
        ChequeReturnToCustomerReport=3036,
        [System.ComponentModel.Description("MCP Control Report")]
        MCPControlReport=3042,
        [System.ComponentModel.Description("Cheque Deposit Slip Report")]
        ChequeDepositSlipReport=3044,
        [System.ComponentModel.Description("Cash Deposit Slip Report")]
        CashDepositSlipReport=3046,
        /// <summary>
        /// 13051 is also ReportsTrialBalance and Trial_Balance, declared near the end. The
        /// description also ends with a space, "Trial Balances ".
        /// </summary>
        [System.ComponentModel.Description("Trial Balances ")]
        TrialBalances = 13051,
        [System.ComponentModel.Description("Trail Balance Branch Wise Report")]
        TrailBalanceBranchWiseReport=3052,
        [System.ComponentModel.Description("Trial Balance Report For Date Range")]
        TrialBalanceReportForDateRange=3053,
        /// <summary>
        /// Together with 13062, 13065, 13071 and 13072, this member uses five-digit ids that lie
        /// outside the 3000-range reports around it.
        /// </summary>
        [System.ComponentModel.Description("Profit And Loss ")]
        ProfitAndLoss = 13061,
        [System.ComponentModel.Description("Profit And Loss Std")]
        ProfitAndLossStd = 13062,
        [System.ComponentModel.Description("Branch Wise Profit And Loss ")]
        BranchWiseProfitAndLoss = 3062,
        [System.ComponentModel.Description("Profit And Loss T-Form Report")]
        ProfitAndLossTFormReport=3063,
        [System.ComponentModel.Description("Profit And Loss Schedule 6")]
        ProfitAndLossSchedule6 = 3067,
        /// <summary>
        /// 13071 is also ReportsBalanceSheet. The description ends with a space, as do the other
        /// statement descriptions here.
        /// </summary>
        [System.ComponentModel.Description("Balance Sheet ")]
        BalanceSheet = 13071,
        [System.ComponentModel.Description("Balance Sheet Std")]
        BalanceSheetStd=13072,
        [System.ComponentModel.Description("Branch Wise Balance Sheet ")]
        BranchWiseBalanceSheet = 3072,
        [System.ComponentModel.Description("Balance Sheet Schedule 6")]
        BalanceSheetSchedule6 = 3075,
        [System.ComponentModel.Description("Ledger")]
        Ledger = 3081,
        [System.ComponentModel.Description("Ledger Summary")]
        LedgerSummary = 3091,
        [System.ComponentModel.Description("Ledger All Accounts")]
        LedgerAllAccounts = 3093,
        [System.ComponentModel.Description("Ledger With All Accounts Summary")]
        LedgerWithAllAccountsSummary = 3095,
        [System.ComponentModel.Description("Ledger With Product Details")]
        LedgerWithProductDetails=3096,
        /// <summary>
        /// The stock ledger and stock list members use 3212 to 3237. The balances members that
        /// follow drop back to 3101.
        /// </summary>
        [System.ComponentModel.Description("Stock Ledger")]
        StockLedger= 3212,
        [System.ComponentModel.Description("Stock List")]
        StockList = 3214,
        [System.ComponentModel.Description("Stock List Summary")]
        StockListSummary = 3215,
        [System.ComponentModel.Description("Stock Balances")]
        StockBalances = 3216,
        [System.ComponentModel.Description("Stock Balances Summary")]
        StockBalancesSummary = 3217,
        [System.ComponentModel.Description("Reorder Levels Report")]
        ReorderLevelsReport = 3237,
        [System.ComponentModel.Description("Stock Search For SM Report")]
        StockSearchForSMReport=3411,        
        [System.ComponentModel.Description("Balances All")]
        BalancesAll = 3101,
        [System.ComponentModel.Description("Customer Balances")]
        CustomerBalances = 3105,
        [System.ComponentModel.Description("Customer Balances Aging")]
        CustomerBalancesAging = 3107,
        [System.ComponentModel.Description("Supplier Balances Aging")]
        SupplierBalancesAging = 3108,
        [System.ComponentModel.Description("Customers Billwise Aging")]
        CustomersBillwiseAging = 3109,
        [System.ComponentModel.Description("Supplier Balances")]
        SupplierBalances = 3106,
        [System.ComponentModel.Description("Receivable Balances")]
        RecievableBalances = 3111,
        [System.ComponentModel.Description("Customer Bill Wise Aging Report By Ledger")]
        CustomerBillWiseAgingReportByLedger=3112,
        [System.ComponentModel.Description("Supplier Bill Wise Aging Report By Ledger")]
        SupplierBillWiseAgingReportByLedger=3113,
        [System.ComponentModel.Description("Customer Balances Aging By Pending Report")]
        CustomerBalancesAgingByPendingReport=3115,
        [System.ComponentModel.Description("Supplier Balances Aging By Pending Report")]
        SupplierBalancesAgingByPendingReport=3116,
        [System.ComponentModel.Description("Point Of Sales Customer Balances Report")]
        PointOfSalesCustomerBalancesReport=3118,
        [System.ComponentModel.Description("Executive Wise Customer Balances Report")]
        ExecutiveWiseCustomerBalancesReport=3119,
        [System.ComponentModel.Description("Payable Balances")]
        PayableBalances = 3121,
        [System.ComponentModel.Description("Cash Book")]
        CashBook = 3141,
        [System.ComponentModel.Description("Day Wise Cash Book")]
        DayWiseCashBook = 3143,
        /// <summary>
        /// Same value as DayEndCash on the next member, 3145. A switch can name only one of the
        /// two, and 3145 converts to either name.
        /// </summary>
        [System.ComponentModel.Description("User Wise Cash Book")]
        UserWiseCashBook = 3145,
        /// <summary>
        /// 3145 is shared with UserWiseCashBook, so storing this member stores the same number as
        /// storing that one.
        /// </summary>
        [System.ComponentModel.Description("Day End Cash")]
        DayEndCash = 3145,
        [System.ComponentModel.Description("Bank Book")]
        BankBook = 3151,
        [System.ComponentModel.Description("Day Wise Bank Book")]
        DayWiseBankBook = 3153,
        [System.ComponentModel.Description("Day Book")]
        DayBook = 3161,
        [System.ComponentModel.Description("Day Book Summary")]
        DayBookSummary = 3162,
        /// <summary>
        /// 3171 is also BranchwiseVATReportUC on the next member. PartyGSTReturnFilingDetails
        /// (3170) and GSTR1Validations (3172) sit on either side of it further down.
        /// </summary>
        [System.ComponentModel.Description("VAT Report")]
        VATReport=3171,
        /// <summary>
        /// Same value as VATReport. Enum.GetValues lists 3171 twice.
        /// </summary>
        [System.ComponentModel.Description("Branch wise VAT Report")]
        BranchwiseVATReportUC=3171,
        [System.ComponentModel.Description("CST Report")]
        CSTReportUC=3178,
        [System.ComponentModel.Description("Bill Wise CST Report")]
        BillWiseCSTReportUC = 3179, 
        [System.ComponentModel.Description("Opening Stock Report")]
        OpeningStockReport=3241,
        [System.ComponentModel.Description("Excess Report")]
        ExcessReport=3242,
        [System.ComponentModel.Description("Shortages Report")]
        ShortagesReport=3243,
        [System.ComponentModel.Description("Internal Consumption Report")]
        InternalConsumptionReport=3244,
        [System.ComponentModel.Description("Stock Returned Againest Internal Consumption Report")]
        StockReturnedAgainestInternalConsumptionReport=3245,
        [System.ComponentModel.Description("Stock Transfers Report")]
        StockTransfersReport=3246,
        [System.ComponentModel.Description("Stock Transfers Received Report")]
        StockTransfersReceivedReport=3247,
        /// <summary>
        /// 4530 is declared among the 3240s but belongs by value to the retail report run (4501 to
        /// 4597).
        /// </summary>
        [System.ComponentModel.Description("Retail Stock Transfers Report")]
        RetailStockTransfersReport=4530,
        [System.ComponentModel.Description("Stock Conversion Report")]
        StockConversionReport=3248,
        [System.ComponentModel.Description("Packaging Report")]
        AccPackagingReport=3249,
        [System.ComponentModel.Description("Inter Branch Receipts Report")]
        InterBranchReceiptsReport=3250,
        [System.ComponentModel.Description("Shortages Adv Report")]
        ShortagesAdvReport=3252,
        [System.ComponentModel.Description("Excess Advance Report")]
        ExcessAdvanceReport=3254,
        [System.ComponentModel.Description("Pending Inter Branch Transfers Report")]
        ClosingStockEntryReport=3255,
        [System.ComponentModel.Description("Closing Stock Entry Report")]
        PendingInterBranchTransfersReport=3256,
        [System.ComponentModel.Description("Stock Balances All Report")]
        StockBalancesAllReport=3263,
        [System.ComponentModel.Description("Stock Balances MIS Report")]
        StockBalancesMISReport=3265,
        [System.ComponentModel.Description("Stock Transfer PickList Report")]
        StockTransferPickListReport=3258,
        [System.ComponentModel.Description("Stock Transfer Request Report")]
        StockTransferRequestReport=3271,
        [System.ComponentModel.Description("Pending Stock Transfer Request Report")]
        PendingStockTransferRequestReport=3272,
        [System.ComponentModel.Description("Approve Stock Transfer Request Report")]
        ApproveStockTransferRequestReport=3273,
        [System.ComponentModel.Description("Pending Approve Stock Transfer Request Report")]
        PendingApproveStockTransferRequestReport=3274,
        /// <summary>
        /// The purchase reports use 3277 to 3322, and the sales reports that follow use 3323 to
        /// 3446. The two runs meet without overlapping.
        /// </summary>
        [System.ComponentModel.Description("Purchase Requisitions Report")]
        PurchaseRequisitionsReport=3277,
        [System.ComponentModel.Description("Pending Purchase Requisition Report")]
        PendingPurchaseRequisitionReport=3278,
        [System.ComponentModel.Description("Purchase Requisitions Cancellation Report")]
        PurchaseRequisitionsCancellationReport=3279,
        [System.ComponentModel.Description("Purchase Indents Report")]
        PurchaseIndentsReport=3280,
        [System.ComponentModel.Description("Proforma Purchases Report")]
        ProformaPurchasesReport=3283,
        [System.ComponentModel.Description("Purchase Orders Advance Report")]
        PurchaseOrdersAdvanceReport=3285,
        [System.ComponentModel.Description("Purchase Orders Report")]
        PurchaseOrdersReport=3286,
        [System.ComponentModel.Description("Material Receipts Report")]
        PendingPurchaseOrdersReport=3287,
        [System.ComponentModel.Description("Pending Purchase Orders Report")]
        MaterialReceiptsReport=3288,
        [System.ComponentModel.Description("Pending Material Receipts Report")]
        PendingMaterialReceiptsReport=3289,
        [System.ComponentModel.Description("Purchase Vouchers Report")]
        PurchaseVouchersReport=3290,
        [System.ComponentModel.Description("Purchase Vouchers Against MR Report")]
        PurchaseVouchersAgainstMRReport=3291,
        [System.ComponentModel.Description("Purchase Orders Cancellation Report")]
        PurchaseOrdersCancellationReport=3292,
        [System.ComponentModel.Description("Material Returns Report")]
        MaterialReturnsReport=3294,
        [System.ComponentModel.Description("Pending Material Returns Report")]
        PendingMaterialReturnsReport=3295,
        [System.ComponentModel.Description("Purchase Returns Report")]
        PurchaseReturnsReport=3296,
        [System.ComponentModel.Description("Purchase Book With Taxes Detailed Report")]
        PurchaseBookWithTaxesDetailedReportUC=3297,
        [System.ComponentModel.Description("Purchase Book")]
        PurchaseBook=3298,
        [System.ComponentModel.Description("Purchase Returns With Taxes Detailed Report")]
        PurchaseReturnsWithTaxesDetailedReportUC=3299,
        [System.ComponentModel.Description("Purchase Book With GST Detailed Report")]
        PurchaseBookWithGSTDetailedReport=3301,
        [System.ComponentModel.Description("Purchase Book With IGST Detailed Report")]
        PurchaseBookWithIGSTDetailedReport=3303,
        [System.ComponentModel.Description("Define Inventory Levels Report")]
        DefineInventoryLevelsReport=3300,
        [System.ComponentModel.Description("Define Preferred Vendors Report")]
        DefinePreferredVendorsReport=3304,
        [System.ComponentModel.Description("Rejected Stock Sent To HO Report")]
        RejectedStockSentToHOReport=3306,
        [System.ComponentModel.Description("Rejected Stock Received From Branches Report")]
        RejectedStockReceivedFromBranchesReport=3308,
        [System.ComponentModel.Description("Purchase Returns Against Rejected Stock Report")]
        PurchaseReturnsAgainstRejectedStockReport=3310,
        [System.ComponentModel.Description("Landed Cost On Purchase Report")]
        LandedCostOnPurchaseReport=3312,
        [System.ComponentModel.Description("Purchase Vouchers With Profit Percentage Report")]
        PurchaseVouchersWithProfitPercentageReport=3315,
        [System.ComponentModel.Description("Item Wise Executive Wise Purchase Report")]
        ItemWiseExecutiveWisePurchaseReport=3319,
        [System.ComponentModel.Description("Purchase Returns With GST Detailed Report")]
        PurchaseReturnsWithGSTDetailedReport=3322,
        [System.ComponentModel.Description("Proforma Sales Report")]
        ProformaSalesReport=3323,
        [System.ComponentModel.Description("Sales Orders Report")]
        SalesOrdersReport=3326,
        [System.ComponentModel.Description("Pending Sales Orders Report")]
        PendingSalesOrdersReport=3327,
        [System.ComponentModel.Description("Deliveries Report")]
        DeliveriesReport=3328,
        [System.ComponentModel.Description("Pending Deliveries Report")]
        PendingDeliveriesReport=3329,
        [System.ComponentModel.Description("Sales Invoices Report")]
        SalesInvoicesReport=3330,
        [System.ComponentModel.Description("Sales Invoices Time Range Report")]
        SalesInvoicesTimeRangeReport=3331,
        [System.ComponentModel.Description("Sales Orders Cancellation Report")]
        SalesOrdersCancellationReport=3332,
        [System.ComponentModel.Description("Number of Invoice Report")]
        NumberofInvoiceReport=3384,
        [System.ComponentModel.Description("Sales VS Stock Report")]
        SalesVSStockReport=3522,
        [System.ComponentModel.Description("Proforma Sales Status Report")]
        ProformaSalesStatusReport = 3525,
        [System.ComponentModel.Description("Delivery Returns Report")]
        DeliveryReturnsReport=3334,
        [System.ComponentModel.Description("Sales Returns Report")]
        SalesReturnsReport=3336,
        [System.ComponentModel.Description("Sales Book")]
        LoadSheetReport=3337,
        [System.ComponentModel.Description("Load Sheet Report")]
        SalesBook=3340,
        [System.ComponentModel.Description("Trip Sheet Report")]
        TripSheetReport=3338,
        [System.ComponentModel.Description("Sales Book With Taxes Detailed Report")]
        SalesBookWithTaxesDetailedReportUC=3339,
        [System.ComponentModel.Description("Sales Returns With Taxes Detailed Report")]
        SalesReturnsWithTaxesDetailedReportUC=3341,
        [System.ComponentModel.Description("Product Wise Net Sales Summary Report")]
        ProductWiseNetSalesSummaryReportUC=3346,
        [System.ComponentModel.Description("Party Wise Product Wise Sales Report")]
        PartyWiseProductWiseSalesReport=3351,
        [System.ComponentModel.Description("Party Wise Product Wise Sales Summary Report")]
        PartyWiseProductWiseSalesSummaryReport=3352,
        [System.ComponentModel.Description("Product Wise Sales Summary Report")]
        ProductWiseSalesSummaryReport=3353,
        [System.ComponentModel.Description("Party Wise Sales Summary Report")]
        PartyWiseSalesSummaryReport=3354,
        [System.ComponentModel.Description("Item Wise Executive Wise Sales Report")]
        ItemWiseExecutiveWiseSalesReport=3355,
        [System.ComponentModel.Description("Stock Transfers Between Bins Report")]
        StockTransfersBetweenBinsReport=3357,
        [System.ComponentModel.Description("Stock Transfer To Branch Report")]
        StockTransferToBranchReport=3359,
        /// <summary>
        /// DayEndPOSReport (3267) is declared among the 3350s and 3370s but lies by value next to
        /// StockBalancesMISReport (3265).
        /// </summary>
        [System.ComponentModel.Description("Day End-POS Report")]
        DayEndPOSReport=3267,
        [System.ComponentModel.Description("Stock Received From Branch Report")]
        StockReceivedFromBranchReport=3371,
        [System.ComponentModel.Description("Internal Consumption Valuvation Report")]
        InternalConsumptionValuvationReport=3372,
        [System.ComponentModel.Description("Funds Transfer To Branch Report")]
        FundsTransferToBranchReport=3373,
        [System.ComponentModel.Description("Funds Received From Branch Report")]
        FundsReceivedFromBranchReport=3375,
        [System.ComponentModel.Description("Purchase Returns With IGST Detailed Report")]
        PurchaseReturnsWithIGSTDetailedReport=3379,
        [System.ComponentModel.Description("Stock Search Report")]
        AccountingStockSearchReport=3395,
        [System.ComponentModel.Description("Executive Wise Sales Performance Report")]
        ExecutiveWiseSalesPerformanceReport=3405,
         [System.ComponentModel.Description("Accounting Customer Info Report")]
        AccountingCustomerInfoReport=3410,
        [System.ComponentModel.Description("Fast Moving Products Report")]
        FastMovingProductsReport=3413,
        [System.ComponentModel.Description("Barcode Wise Fast Moving Products Report")]
        BarcodeWiseFastMovingProductsReport=3414,
        [System.ComponentModel.Description("Slow Moving Products Report")]
        SlowMovingProductsReportData=3415,
        [System.ComponentModel.Description("Barcode Wise Slow Moving Products Report")]
        BarcodeWiseSlowMovingProductsReportData=3416,
        [System.ComponentModel.Description("Branch Wise Fast Moving Products Report")]
        BranchWiseFastMovingProductsReport=3418,
        [System.ComponentModel.Description("Sales Book With GST Detailed Report")]
        SalesBookWithGSTDetailedReport=3428,
        [System.ComponentModel.Description("Sales Returns With GST Detailed Report")]
        SalesReturnsWithGSTDetailedReport=3431,
        [System.ComponentModel.Description("Sales MIS Report")]
        SalesMISReport=3437,
        [System.ComponentModel.Description("Sales Book With IGST Detailed Report")]
        SalesBookWithIGSTDetailedReport=3438,
        [System.ComponentModel.Description("Sales Returns With IGST Detailed Report")]
        SalesReturnsWithIGSTDetailedReport=3439,
        [System.ComponentModel.Description("Monthly Commission Structure Report")]
        MonthlyCommissionStructureReport=3441,
        [System.ComponentModel.Description("Monthly Commission Report")]
        MonthlyCommissionReport=3442,
        [System.ComponentModel.Description("Tree View Product Group Wise Sales Summary Report")]
        TreeViewProductGroupWiseSalesSummaryReportUC=3445,
        [System.ComponentModel.Description("Branch And Month Wise Net Sales Report")]
        BranchAndMonthWiseNetSalesReport=3433,
        [System.ComponentModel.Description("Net Sales Summary With Exchange Report")]
        NetSalesSummaryWithExchangeReport=3434,
        [System.ComponentModel.Description("Sales Movement Report")]
        SalesMovementReport=3480,
        [System.ComponentModel.Description("Sales Movemen tWith No Stock Report")]
        SalesMovementWithNoStockReport=3481,
        /// <summary>
        /// 4597 belongs to the retail report run. The surrounding members are in the 3400s and
        /// 3500s.
        /// </summary>
        [System.ComponentModel.Description("Retail Customer Info ReportUC")]
        RetailCustomerInfoReportUC=4597,
        [System.ComponentModel.Description("Products Rates Report")]
        ProductRatesReport=3585,
        [System.ComponentModel.Description("Root Plan Report")]
        RootPlanReport=3417,
        [System.ComponentModel.Description("Sales Report With Company Code")]
        SalesReportWithCompanyCode=3592,
        [System.ComponentModel.Description("Seva Services Report")]
        SevaServicesReport=3595,
        [System.ComponentModel.Description("Loyality Points Report Data")]
        BonusPointsReportData=3599,
        [System.ComponentModel.Description("Sales Price MarkUp MarkDown Report")]
        SalesPriceMarkUpMarkDownReport=3606,
        [System.ComponentModel.Description("Day End Sync")]
        DayEndSync=3610,
        [System.ComponentModel.Description("Schemes And Incentives Report")]
        SchemesAndIncentivesReport=3615,
        /// <summary>
        /// 1675 and 1676 lie in the master range of the 1000s, far from the 3600s around them. A
        /// new 1600s or 1700s value also has to avoid the payroll masters (1702 to 1743).
        /// </summary>
        [System.ComponentModel.Description("Loyality Points Defination")]
        LoyalityPointsDefination=1675,        
        [System.ComponentModel.Description("Pendings Reposting")]
        PendingsReposting=1676,
        /// <summary>
        /// 1685 is also ProductBarcodePolicy near the end, so the two names share one menu id.
        /// </summary>
        [System.ComponentModel.Description("Barcode Policy")]
        BarcodePolicy=1685,
        [System.ComponentModel.Description("Loyality Points Defination Report")]
        LoyalityPointsDefinationReport=3625,
        /// <summary>
        /// The retail reports run from 4501 to 4597. OpeningStockReportRetail and
        /// PurchaseVouchersReportRetail reuse the descriptions of OpeningStockReport and
        /// PurchaseVouchersReport while keeping their own numbers.
        /// </summary>
        [System.ComponentModel.Description("Footwear Sales Invoices Report")]
        FootwearSalesInvoicesReport=4501,
        [System.ComponentModel.Description("Fwr Collections Report")]
        FwrCollectionsReport=4506,
        [System.ComponentModel.Description("All Masters Report")]
        AllMastersReport=3581,
        [System.ComponentModel.Description("Products Report With Attributes")]
        ProductsReportWithAttributes=3582,
        [System.ComponentModel.Description("Retail Sales Invoices Report")]
        RetailSalesInvoicesReport=4502,
        [System.ComponentModel.Description("Retail Sales Report")]
        RetailSalesReport=4503,
        [System.ComponentModel.Description("Sales Summary Report")]
        SalesSummaryReport=4504,
        [System.ComponentModel.Description("Size Wise Stock Ledger")]
        SizeWiseStockLedger=4512,
        [System.ComponentModel.Description("Size Wise Stock List")]
        SizeWiseStockList=4514,
        [System.ComponentModel.Description("Size Wise Stock List Summary")]
        SizeWiseStockListSummary=4515,
        [System.ComponentModel.Description("Size Wise Stock Balances")]
        SizeWiseStockBalances=4516,
        [System.ComponentModel.Description("Size Wise Stock Balances Summary")]
        SizeWiseStockBalancesSummary=4517,
        [System.ComponentModel.Description("Opening Stock Report")]
        OpeningStockReportRetail=4520,
        [System.ComponentModel.Description("Branch Stock Issues Report")]
        BranchStockIssuesReport=4526,
        [System.ComponentModel.Description("Pending Branch Stock Issues Report")]
        PendingBranchStockIssuesReport=4527,
        [System.ComponentModel.Description("Branch Stock Receipts Report")]
        BranchStockReceiptsReport=4528,
        [System.ComponentModel.Description("Purchase Vouchers Report")]
        PurchaseVouchersReportRetail=4532,
        [System.ComponentModel.Description("Purchase Returns Report")]
        RetailPurchaseReturnsReport=4534,
        [System.ComponentModel.Description("Retail Physical Stock Check Report")]
        RetailPhysicalStockCheckReport=4524,
        [System.ComponentModel.Description("POS Returns Report")]
        POSReturnsReport=4544,
        [System.ComponentModel.Description("Stock Search Report")]
        RetailStockSearchReport=4545,
        [System.ComponentModel.Description("Barcode History Report")]
        BarcodeHistoryReport=4548,
        [System.ComponentModel.Description("Retail Fast Moving Products Report")]
        RetailFastMovingProductsReport=4582,
        [System.ComponentModel.Description("Retail Slow Moving Products Report")]
        RetailSlowMovingProductsReport=4584,
        /// <summary>
        /// The school reports 4601 to 4680 sit beside the 4646 to 4656 reports declared earlier, so
        /// the 4600s are shared between two places in the file.
        /// </summary>
        [System.ComponentModel.Description("Class TimeTable Report")]
        ClassTimeTableReport=4601,
        [System.ComponentModel.Description("Teacher TimeTable Report")]
        TeacherTimeTableReport=4603,
        [System.ComponentModel.Description("Assign Classes for Absent Teachers Report")]
        AssignClassesforAbsentTeachersReport=4604,
        [System.ComponentModel.Description("Assign Aggregate Grade Structures To Class Report UC")]
        AssignAggregateGradeStructuresToClassReportUC=4605,
        [System.ComponentModel.Description("Assign Marks Structure Report")]
        AssignMarksStructureReport=4609,
        [System.ComponentModel.Description("Assign Exam Time Table Report")]
        AssignExamTimeTableReport=4610,
        [System.ComponentModel.Description("Student Registration Form Report")]
        StudentRegistrationFormReport=4611,
        [System.ComponentModel.Description("Student Admission Report")]
        StudentAdmissionReport=4612,
        [System.ComponentModel.Description("Marks Entry Subject Wise Report")]
        MarksEntrySubjectWiseReport=4613,
        [System.ComponentModel.Description("Marks Entry Student Wise Report")]
        MarksEntryStudentWiseReport=4614,
        [System.ComponentModel.Description("Student Class Transfer Report")]
        StudentClassTransferReport=4616,
        [System.ComponentModel.Description("Student Section Transfer Report")]
        StudentSectionTransferReport=4617,
        [System.ComponentModel.Description("Fee Collection Report")]
        FeeCollectionReport=4622,
        [System.ComponentModel.Description("Exam Fee Collection Report")]
        ExamFeeCollectionReport=4626,
        [System.ComponentModel.Description("Fee Balances Report")]
        FeeBalancesReport=4632,
        [System.ComponentModel.Description("EduMgmt Fee Cancellation Report")]
        EduMgmtFeeCancellationReport=4635,
        [System.ComponentModel.Description("School Material Issue Report")]
        SchoolMaterialIssueReport=4636,
        [System.ComponentModel.Description("Issue TC Report UC")]
        IssueTCReportUC=4638,
        [System.ComponentModel.Description("Issue Bonafied Report UC")]
        IssueBonafiedReportUC=4639,
        [System.ComponentModel.Description("Staff Attendance Daily Report")]
        StaffAttendanceDailyReport=4665,
        [System.ComponentModel.Description("Students Attendance Daily Report")]
        StudentsAttendanceDailyReport=4668,
        [System.ComponentModel.Description("Exam Wise Attendance Report")]
        ExamWiseAttendanceReport=4672,
        [System.ComponentModel.Description("Issue Hall Tickets Report")]
        IssueHallTicketsReport=4676,
        [System.ComponentModel.Description("Books Issue to Student Report")]
        BooksIssuetoStudentReport=4678,
        [System.ComponentModel.Description("Books Received from Student Report")]
        BooksReceivedfromStudentReport=4679,
        [System.ComponentModel.Description("Pending Books Report")]
        PendingBooksReport=4680,
        /// <summary>
        /// The conference hall and hotel reports use 4728 to 4737. The room reports declared near
        /// the end use 4692 to 4724.
        /// </summary>
        [System.ComponentModel.Description("Conference Hall Booking Report")]
        ConferenceHallBookingReport=4728,
        [System.ComponentModel.Description("Conference Hall CheckIn Report")]
        ConferenceHallCheckInReport=4731,
        [System.ComponentModel.Description("Conference Hall CheckOut Report")]
        ConferenceHallCheckOutReport=4732,
        [System.ComponentModel.Description("Hotel Room Daily Sales Report")]
        HotelRoomDailySalesReport=4737,
        /// <summary>
        /// The KOT and restaurant reports use 4755 to 4794, declared out of order (4787, 4792 and
        /// 4794 before 4775).
        /// </summary>
        [System.ComponentModel.Description("KOT Report")]
        KOTReport=4755,
        [System.ComponentModel.Description("KOT Cancellation Report")]
        KOTCancellationReport=4760,
        [System.ComponentModel.Description("KOT Pendings Report")]
        KOTPendingsReport=4763,
        [System.ComponentModel.Description("KOT Bills Report")]
        KOTBillsReport=4770,
        [System.ComponentModel.Description("KOT Bills Summary Report")]
        KOTBillsSummaryReport=4771,
        [System.ComponentModel.Description("KOT Bill Pendings Report")]
        KOTBillPendingsReport=4773,
       [System.ComponentModel.Description("Kitchen Department Wise Sales Report")]
        KitchenDepartmentWiseSalesReport=4787,
        [System.ComponentModel.Description("Sales Summary User Wise Report")]
        SalesSummaryUserWiseReport=4792,
        [System.ComponentModel.Description("User Wise Collections Report")]
        UserWiseCollectionsReport=4794,
        [System.ComponentModel.Description("KOT Bill Collections Report")]
        KOTBillCollectionsReport=4775,
        [System.ComponentModel.Description("Take Away Report")]
        TakeAwayReport=4777,
        [System.ComponentModel.Description("Home Delivery Report")]
        HomeDeliveryReport=4780,
        [System.ComponentModel.Description("Department Wise Sales And Inventory Report")]
        DepartmentWiseSalesAndInventoryReport=4783,
        /// <summary>
        /// The SM reports use 4802 to 4846. SMPackagingReport (4812) is declared much further down.
        /// </summary>
        [System.ComponentModel.Description("SM Opening Stock Reprot")]
        SMOpeningStockReprot=4802,
        /// <summary>
        /// 4809 is also SMPurchaseVouchersReport on the next member.
        /// </summary>
        [System.ComponentModel.Description("SM Goods Receipts Report")]
        SMGoodsReceiptsReport=4809,
        /// <summary>
        /// Same value as SMGoodsReceiptsReport. A menu built from GetValues shows 4809 twice, and
        /// number-to-name conversion returns only one of the names.
        /// </summary>
        [System.ComponentModel.Description("SM Purchase Vouchers Report")]
        SMPurchaseVouchersReport=4809,
        [System.ComponentModel.Description("SM POS Report")]
        SMPOSReport=4815,
        [System.ComponentModel.Description("SM POS Return Report")]
        SMPOSReturnReport=4816,
        [System.ComponentModel.Description("SM Purchase Returns Report")]
        SMPurchaseReturnsReport=4818,
        [System.ComponentModel.Description("SM Goods Returns Report")]
        SMGoodsReturnsReport=4819,
        [System.ComponentModel.Description("SM Excess Report")]
        SMExcessReport=4820,
        [System.ComponentModel.Description("SM Shortage Report")]
        SMShortageReport=4821,
        [System.ComponentModel.Description("SM Stock Transfer Out Report")]
        SMStockTransferOutReport=4824,
        [System.ComponentModel.Description("SM Pending Stock Transfer Out Report")]
        SMPendingStockTransferOutReport=4825,
        [System.ComponentModel.Description("SM Stock Transfer IN Report")]
        SMStockTransferINReport=4826,
        [System.ComponentModel.Description("SM Modify Barcodes Report")]
        SMModifyBarcodesReport=4846,
        [System.ComponentModel.Description("VehicleTransferToBranchReport")]
        VehicleTransferToBranchReport=5020,
        [System.ComponentModel.Description("VehicleReceivedFromBranchReport")]
        VehicleReceivedFromBranchReport=5022,
        [System.ComponentModel.Description("Shop Performance Scoring Report")]
        ShopPerformanceScoringReport=5258,
        [System.ComponentModel.Description("Monthly Incentives Report")]
        MonthlyIncentivesReportUC=5259,
        /// <summary>
        /// 5597 is also FinanceReceiptsReport, declared further down with the description "Finance
        /// Receipts Report".
        /// </summary>
        [System.ComponentModel.Description("FinanceReceiptsReportUC")]
        FinanceReceiptsReportUC=5597,
        [System.ComponentModel.Description("AutoFinanceAgreementsStatusReportUC")]
        AutoFinanceAgreementsStatusReportUC=5601,
        [System.ComponentModel.Description("AutoFinanceAgreementsSettlementsReportUc")]
        AutoFinanceAgreementsSettlementsReportUc=5602,
        [System.ComponentModel.Description("AutoFinanceReceiptsBasedOnAgreementNoReportUC")]
        AutoFinanceReceiptsBasedOnAgreementNoReportUC=5603,
        /// <summary>
        /// The import and update tools use 9811 to 9837. Among the settings members,
        /// GeneralSettings (9855) is also ZRAUploadExistsProducts.
        /// </summary>
        [System.ComponentModel.Description("Import Masters")]
        ImportMasters=9811,
        [System.ComponentModel.Description("Import Products")]
        ImportProducts=9812,
        [System.ComponentModel.Description("Import Accounts")]
        ImportAccounts=9813,
        [System.ComponentModel.Description("Import Students")]
        ImportStudents=9814,
        [System.ComponentModel.Description("Import Products Ver1")]
        ImportProductsVer1=9816,
        [System.ComponentModel.Description("Import DiscStructures")]
        ImportDiscStructures=9825,
        [System.ComponentModel.Description("Import Conversion Process")]
        ImportConversionProcess=9827,
        [System.ComponentModel.Description("Update Product Rates")]
        UpdateProductRates=9830,
        [System.ComponentModel.Description("Update Product Taxes")]
        UpdateProductTaxes=9835,
        [System.ComponentModel.Description("Loyality Opening Balance")]
        LoyalityOpeningBalance=9837,
        [System.ComponentModel.Description("Print Barcode")]
        PrintBarcode=9850,
        /// <summary>
        /// 9855 is also ZRAUploadExistsProducts. Reading the description through the name that 9855
        /// converts to can return "General Settings" or "ZRA Upload Exists Products".
        /// </summary>
        [System.ComponentModel.Description("General Settings")]
        GeneralSettings=9855,
        /// <summary>
        /// 1620 lies in the master range of the 1000s, while the members around it are in the 9800s
        /// and 9900s.
        /// </summary>
        [System.ComponentModel.Description("Institute Profile Master")]
        InstituteProfileMaster=1620,
        [System.ComponentModel.Description("Company Info")]
        CompanyInfo=9900,
        [System.ComponentModel.Description("Email Configuration")]
        EmailConfiguration=9917,
        [System.ComponentModel.Description("User Report Creation")]
        UserReportCreation=9914,
        [System.ComponentModel.Description("Options")]
        Options=9921,
        [System.ComponentModel.Description("Preferences")]
        Preferences=9927,
        /// <summary>
        /// 5050 lies among the report numbers, while the members around it are settings in the
        /// 9900s.
        /// </summary>
        [System.ComponentModel.Description("Scheduling Reports")]
        SchedulingReports=5050,
        [System.ComponentModel.Description("Set Offline Transactions")]
        SetOfflineTransactions=9936,
        [System.ComponentModel.Description("Set Party Discounts")]
        SetPartyDiscounts=9939,
        [System.ComponentModel.Description("Set Transaction UDC Layout")]
        SetTransactionUDCLayout=9946,
        /// <summary>
        /// 9952 is also Acc_OnlineCurrentStockSearchReport, declared near the end.
        /// </summary>
        [System.ComponentModel.Description("Year End Process")]
        YearEndProcess=9952,
        [System.ComponentModel.Description("Voucher Renumbering")]
        VoucherRenumbering=9954,
        [System.ComponentModel.Description("Bonus Points")]
        BonusPoints=9963,
        [System.ComponentModel.Description("Financial Year End")]
        FinancialYearEnd=9948,
        [System.ComponentModel.Description("Book Issues Report")]
        BookIssuesReport=3661,
        [System.ComponentModel.Description("Book Returns Report")]
        BookReturnsReport=3662,
        /// <summary>
        /// 2804 is free, but HSPOutPatientsReceipts on the next member reuses HSPConsultation's
        /// 2805.
        /// </summary>
        [System.ComponentModel.Description("Out Patients")]
        HSPOutPatients=2804,
        /// <summary>
        /// Same value as HSPConsultation, 2805. Either name can come back when 2805 is converted to
        /// the enum and printed.
        /// </summary>
        [System.ComponentModel.Description("Out Patients Receipts")]
        HSPOutPatientsReceipts=2805,
        [System.ComponentModel.Description("Investigations Registration")]
        InvestigationsRegistration=2861,
        /// <summary>
        /// 2865 is also JobWorkAllocations. InvestigationsRegistration (2861) and the TMS Bookings
        /// (2863) sit nearby.
        /// </summary>
        [System.ComponentModel.Description("Investigations Result")]
        InvestigationsResult=2865,
        /// <summary>
        /// Same value as HSPAppointmentsBookingReport, 5501.
        /// </summary>
        [System.ComponentModel.Description("Appointments Report")]
        AppointmentsReport=5501,
        /// <summary>
        /// Same value as HSPPendingOutPatientsReport, 5505.
        /// </summary>
        [System.ComponentModel.Description("Doctor's Fee Collections Report")]
        DoctorsFeeCollectionsReport=5505,
        [System.ComponentModel.Description("Patient History Report")]
        PatientHistoryReport=5508,
        [System.ComponentModel.Description("Investigations Registration Report")]
        InvestigationsRegistrationReport=5561,
        /// <summary>
        /// Same value as HSPFinalBillReport, 5565.
        /// </summary>
        [System.ComponentModel.Description("Investigations Result Report")]
        InvestigationsResultReport=5565,
        /// <summary>
        /// The vehicle reports use 4901 to 4946, and the service reports 4951 to 4979.
        /// ServiceRemaindersReport (4978) and InsuranceRemaindersReport (4979) are declared before
        /// 4951.
        /// </summary>
        [System.ComponentModel.Description("Vehicle Opening Stock Report")]
        VehicleOpeningStockReport=4901,
        [System.ComponentModel.Description("Vehicle Purchase Orders Report")]
        VehiclePurchaseOrdersReport=4904,
        [System.ComponentModel.Description("Vehicle Purchase Receipts Report")]
        VehiclePurchaseReceiptsReport=4906,
        [System.ComponentModel.Description("Vehicle Purchase Vouchers Report")]
        VehiclePurchaseVouchersReport=4908,
        [System.ComponentModel.Description("Vehicle Purchase Orders Cancellation Report")]
        VehiclePurchaseOrdersCancellationReport=4910,
        [System.ComponentModel.Description("Vehicle Returns Report")]
        VehicleReturnsReport=4912,
        [System.ComponentModel.Description("Vehicle Purchase Returns Report")]
        VehiclePurchaseReturnsReport=4914,
        [System.ComponentModel.Description("Purchase Book With Taxes Detailed All Report")]
        PurchaseBookWithTaxesDetailedAllReport=4916,
        [System.ComponentModel.Description("PDI JobCard Bookings Report")]
        PDIJobCardBookingsReport=4918,
        [System.ComponentModel.Description("PDI Spares Issues Report")]
        PDISparesIssuesReport=4920,
        [System.ComponentModel.Description("PDI Spares Returns Report")]
        PDISparesReturnsReport=4922,
        [System.ComponentModel.Description("Close PDI Jobcard Report")]
        ClosePDIJobcardReport=4924,
        [System.ComponentModel.Description("PDI Claim Sent Report")]
        PDIClaimSentReport=4926,
        [System.ComponentModel.Description("PDI Claim Received Report")]
        PDIClaimReceivedReport=4928,
        [System.ComponentModel.Description("Vehicle Proforma Report UC")]
        VehicleProformaReportUC=4932,
        [System.ComponentModel.Description("Vehicle Bookings Report UC")]
        VehicleBookingsReportUC=4934,
        [System.ComponentModel.Description("Vehicle Deliveries Report UC")]
        VehicleDeliveriesReportUC=4936,
        [System.ComponentModel.Description("Vehicle Sales Invoices Report UC")]
        VehicleSalesInvoicesReportUC=4938,
        [System.ComponentModel.Description("Vehicle Bookings Cancellation Report UC")]
        VehicleBookingsCancellationReportUC=4940,
        [System.ComponentModel.Description("Vehicle Delivery Returns Report UC")]
        VehicleDeliveryReturnsReportUC=4942,
        [System.ComponentModel.Description("Vehicle Sales Returns Report UC")]
        VehicleSalesReturnsReportUC = 4944,
        [System.ComponentModel.Description("Sales Book With Taxes Detailed All Report")]
        SalesBookWithTaxesDetailedAllReportUC = 4946,
        [System.ComponentModel.Description("Service Remainders Report")]
        ServiceRemaindersReport=4978,
        [System.ComponentModel.Description("Insurance Remainders Report")]
        InsuranceRemaindersReport=4979,
        [System.ComponentModel.Description("Service Appointments Report")]
        ServiceAppointmentsReport=4951,
        [System.ComponentModel.Description("Service Estimations Report")]
        ServiceEstimationsReport=4953,
        [System.ComponentModel.Description("Jobcard Bookings Report")]
        JobcardBookingsReport=4954,
        [System.ComponentModel.Description("Jobcard Booking Cancellation Report")]
        JobcardBookingCancellationReport=4955,
        [System.ComponentModel.Description("Spares Request Report")]
        SparesRequestReport=4956,
        [System.ComponentModel.Description("Spares Issues Report")]
        SparesIssuesReport=4957,
        [System.ComponentModel.Description("Spares Returns Report")]
        SparesReturnsReport=4959,
        [System.ComponentModel.Description("Jobcard Invoices Report")]
        JobcardInvoicesReport=4961,
        [System.ComponentModel.Description("Jobcard Status Report")]
        JobcardStatusReport=4962,
        [System.ComponentModel.Description("Service Appointment Cacel Report")]
        ServiceAppointmentCacelReport=4963,
        [System.ComponentModel.Description("Jobcard Invoice Returns Report")]
        JobcardInvoiceReturnsReport=4964,
        [System.ComponentModel.Description("Vehicle Service Receipts Report")]
        VehicleServiceReceiptsReport=4973,
        [System.ComponentModel.Description("Receive Documents Report")]
        ReceiveDocumentsReport=4974,
        [System.ComponentModel.Description("Insurance Company Estimation Report")]
        InsuranceCompanyEstimationReport=4976,
        [System.ComponentModel.Description("Insurance Company Proforma Invoice Report")]
        InsuranceCompanyProformaInvoiceReport=4977,
        [System.ComponentModel.Description("Pending Received Documents Report")]
        PendingReceivedDocumentsReport=4975,
        /// <summary>
        /// The chit fund reports use 5582 to 5589. 5587 is declared before 5586.
        /// </summary>
        [System.ComponentModel.Description("Chit Fund Agreements Report")]
        ChitFundAgreementsReport=5582,
        [System.ComponentModel.Description("Chit Fund Auction Report")]
        ChitFundAuctionReport=5583,
        [System.ComponentModel.Description("Chit Fund Receipts Report")]
        ChitFundReceiptsReport=5587,
        [System.ComponentModel.Description("Chit Fund Member History")]
        ChitFundMemberHistory=5586,
        [System.ComponentModel.Description("Payment To Members Report")]
        PaymentToMembersReport=5588,
        [System.ComponentModel.Description("Agent Commission Payment Report")]
        AgentCommissionPaymentReport=5589,
        /// <summary>
        /// The production reports use 5630 to 5742 across several places: 5634 to 5639 here, and
        /// 5630 to 5727 near the gold finance members.
        /// </summary>
        [System.ComponentModel.Description("Production Internal Consumption Report")]
        ProductionInternalConsumptionReport=5634,
        [System.ComponentModel.Description("Production Stock Transfers Report")]
        ProductionStockTransfersReport=5635,
        [System.ComponentModel.Description("Production Stock Transfer To Branch Report")]
        ProductionStockTransferToBranchReport=5637,
        [System.ComponentModel.Description("Production Stock Received From Branch Report")]
        ProductionStockReceivedFromBranchReport=5639,
        [System.ComponentModel.Description("Production Managers Report")]
        ProductionManagerReport=5716,
        [System.ComponentModel.Description("Material Return From Jobwork Report")]
        MaterialReturnFromJobworkReport=5729,
        [System.ComponentModel.Description("Jobwork Planning In Report")]
        JobworkPlanningInReport=5731,
        [System.ComponentModel.Description("RM Received For JW In Report")]
        RMReceivedForJWInReport=5733,
        [System.ComponentModel.Description("MI To Production For JW In Report")]
        MIToProductionForJWInReport=5734,
        [System.ComponentModel.Description("MR From Production For JW In Report")]
        MRFromProductionForJWInReport=5735, 
        [System.ComponentModel.Description("Delivery Note JW In Report")]
        DeliveryNoteJWInReport=5737,
        [System.ComponentModel.Description("Invoice For JW In Report")]
        InvoiceForJWInReport=5739,
        [System.ComponentModel.Description("Material Return To Jobwork Report")]
        MaterialReturnToJobworkReport=5741,
        [System.ComponentModel.Description("Close Jobwork Planning In Report")]
        CloseJobworkPlanningInReport=5742,
        /// <summary>
        /// The FWR reports use 5751 to 5807. This description and the stock ledger one end with a
        /// space.
        /// </summary>
        [System.ComponentModel.Description("Production FWR Opening Stock Report ")]
        ProductionFWROpeningStockReport=5751,
        [System.ComponentModel.Description("Production FWR Excess Report")]
        ProductionFWRExcessReport=5752,
        [System.ComponentModel.Description("Production FWR Shortages Report")]
        ProductionFWRShortagesReport=5753, 
        [System.ComponentModel.Description("Production FWR Stock Transfer To Branch Report")]
        ProductionFWRStockTransfersReportUC=5755,
        [System.ComponentModel.Description("Production FWR Stock Transfers ReportUC")]
        ProductionFWRStockTransferToBranchReport=5757,
        [System.ComponentModel.Description("Production FWR Pending Stock Transfer To Branch ReportUC")]
        ProductionFWRPendingStockTransferToBranchReportUC=5758,
        [System.ComponentModel.Description("Production FWR Stock Received From Branch Report")]
        ProductionFWRStockReceivedFromBranchReport=5759,
        [System.ComponentModel.Description("Production FWR Stock Adjustments Report")]
        ProductionFWRStockAdjustmentsReport=5760,
        [System.ComponentModel.Description("Production FWR Stock Ledger ReportUC ")]
        ProductionFWRStockLedgerReportUC=5763,
        [System.ComponentModel.Description("Production FWR Stock Balances ReportUC")]
        ProductionFWRStockBalancesReportUC=5765,
        [System.ComponentModel.Description("Production FWR Purchase Vouchers Report")]
        ProductionFWRPurchaseVouchersReport=5772,
        [System.ComponentModel.Description("Production FWR Purchase Returns Report")]
        ProductionFWRPurchaseReturnsReport=5776,
        [System.ComponentModel.Description("Production FWR Production Planning Report")]
        ProductionFWRProductionPlanningReport=5782, 
        [System.ComponentModel.Description("Production FWR Stages Execution Report")]
        ProductionFWRStagesExecutionReport=5784,
        [System.ComponentModel.Description("Production FWR Material Issues To Production Report")]
        ProductionFWRMaterialIssuesToProductionReport=5785,
        [System.ComponentModel.Description("Production FWR Packs Wise Pending Material Receipts From Production Report")]
        ProductionFWRPacksWisePendingMaterialReceiptsFromProductionReport=5789,
        [System.ComponentModel.Description("Production FWR Material Receipts From Production Report")]
        ProductionFWRMaterialReceiptsFromProductionReport=5790,
        [System.ComponentModel.Description("Production FWR Sales Order Report")]
        ProductionFWRSalesOrderReport=5795,
        [System.ComponentModel.Description("Production FWR Pending Sales Order Report UC")]
        ProductionFWRPendingSalesOrderReportUC=5796,
        [System.ComponentModel.Description("Production FWR Sales Invoice Report")]
        ProductionFWRSalesInvoiceReport=5800,
        [System.ComponentModel.Description("Production FWR Sales Order Cancellation Report")]
        ProductionFWRSalesOrderCancellationReport=5803,
        [System.ComponentModel.Description("Production FWR Sales Returns Report")]
        ProductionFWRSalesReturnsReport=5807,
        /// <summary>
        /// The import vehicle reports use 5898 to 5914, declared out of order (5900 before 5898,
        /// 5904 before 5902).
        /// </summary>
        [System.ComponentModel.Description("Import Vehicle Transfer Report")]
        ImportVehicleTransferReport=5900,
        [System.ComponentModel.Description("Import Vehicle Opening Stock Report")]
        ImportVehicleOpeningStockReport=5898,
        [System.ComponentModel.Description("Import Vehicle Purchases Report")]
        ImportVehiclePurchasesReport=5904,
        [System.ComponentModel.Description("Import Vehicle GRN Report")]
        ImportVehicleGRNReport=5902,
        [System.ComponentModel.Description("Import Vehicle Sales Report")]
        ImportVehicleSalesReport=5906,
        [System.ComponentModel.Description("Import Customer Receipts Report")]
        ImportCustomerReceiptsReport=5908,
        [System.ComponentModel.Description("Import Spares Invoice Report")]
        ImportSparesInvoiceReport=5910,
        [System.ComponentModel.Description("Import Service Receipts Report")]
        ImportServiceReceiptsReport=5914,
        /// <summary>
        /// 9988 is also CYRARELLineWiseAdhocReposting further down.
        /// </summary>
        [System.ComponentModel.Description("Payment Updation")]
        PaymentUpdation=9988,
        /// <summary>
        /// The cab reports use 9990 to 9994, just above PaymentUpdation (9988) and CYRARELSchemes
        /// (9989).
        /// </summary>
        [System.ComponentModel.Description("Bookings Pending Report")]
        BookingsPendingReport=9990,
        [System.ComponentModel.Description("Cabs Payment and Receipts Report")]
        CabsPaymentandReceiptsReport=9991,
        [System.ComponentModel.Description("Cabs Payment and Receipts Summary Report")]
        CabsPaymentandReceiptsSummaryReport=9992,
        [System.ComponentModel.Description("Cabs Current Status Report")]
        CabsCurrentStatusReport=9993,
        [System.ComponentModel.Description("Cabs Running Status Report")]
        CabsRunningStatusReport=9994,
        /// <summary>
        /// The settings members from here use 9956 to 9961. Synchronization (9960) and the later
        /// _9960 hold the same value.
        /// </summary>
        [System.ComponentModel.Description("Dashboard Configuration")]
        DashboardConfiguration=9956,
       [System.ComponentModel.Description("Backup Scheduler")]
       BackupScheduler = 9957,
       [System.ComponentModel.Description("Sync Scheduler")]
       SyncScheduler = 9961,
       /// <summary>
       /// 1189 and 1190 sit in the master range next to FICurrencies (1187) and FITaxTypes (1191).
       /// </summary>
       [System.ComponentModel.Description("Assign Exchange Rates")]
       AssignExchangeRates = 1189,
       [System.ComponentModel.Description("Assign Exchange Rates Reports")]
       AssignExchangeRatesReports = 1190,
       /// <summary>
       /// 9960 is also _9960 near the end.
       /// </summary>
       [System.ComponentModel.Description("Synchronization")]
       Synchronization = 9960,
       /// <summary>
       /// 9923 is also _9923.
       /// </summary>
       [System.ComponentModel.Description("ReleaseUpation")]
       ReleaseUpation = 9923,
       /// <summary>
       /// 9980 is also _9980.
       /// </summary>
       [System.ComponentModel.Description("About Us")]
       AboutUs = 9980,
       /// <summary>
       /// -1 is the only negative value outside the placeholder range. Enum.GetValues orders by
       /// unsigned value, and -1 as unsigned is 4,294,967,295, so File comes last in that list.
       /// </summary>
       [System.ComponentModel.Description("File")]
        File = -1,
       /// <summary>
       /// 96 is also _96, 97 (Fusil) is also _97 and 98 (Settings) is also _98. These small values
       /// sit far below every screen id.
       /// </summary>
       [System.ComponentModel.Description("Exit")]
        Exit = 96,
       [System.ComponentModel.Description("Fusil")]
        Fusil = 97,
       [System.ComponentModel.Description("Settings")]
        Settings = 98,
       /// <summary>
       /// 100 is also _100. Converting 100 to a name can give Help or _100.
       /// </summary>
       [System.ComponentModel.Description("Help")]
        Help = 100,
        /// <summary>
        /// 3032 is 1000 above BillWiseOpeningBalance (2032), but as elsewhere each number is a
        /// separate literal.
        /// </summary>
        [System.ComponentModel.Description("Bill Wise Opening Balances Report")]
        BillWiseOpeningBalancesReport = 3032,
        /// <summary>
        /// 4692 is also RoomStatusReport on the next member.
        /// </summary>
        [System.ComponentModel.Description("Occupied Customers Status Report")]
        OccupiedCustomersStatusReport = 4692,
        /// <summary>
        /// Same value as OccupiedCustomersStatusReport. The room reports then read 4694, 4696,
        /// 4698, 4699, 4702, 4697, so file order is not id order.
        /// </summary>
        [System.ComponentModel.Description("Room Status Report")]
        RoomStatusReport = 4692,
        [System.ComponentModel.Description("Room Check In Report")]
        RoomCheckInReport = 4694,
        [System.ComponentModel.Description("Room Check Out Report")]
        RoomCheckOutReport = 4696,
        [System.ComponentModel.Description("Room Reservation Report")]
        RoomReservationReport = 4698,
        [System.ComponentModel.Description("Pending Reservation Report")]
        PendingReservationReport = 4699,
        [System.ComponentModel.Description("Room Services Report")]
        RoomServicesReport = 4702,
        [System.ComponentModel.Description("Room Status Updation Report")]
        RoomStatusUpdationReport = 4697,
        [System.ComponentModel.Description("Room Transfer Report")]
        RoomTransferReport=4701,
        [System.ComponentModel.Description("Room Receipts Report")]
        RoomReceiptsReport=4707,
        [System.ComponentModel.Description("Room Reservation Cancellation Report")]
        RoomReservationCancellationReport=4715,
        [System.ComponentModel.Description("Laundry Receipts Report")]
        LaundryReceiptsReport=4721,
        [System.ComponentModel.Description("Pending Laundry Receipts Report")]
        PendingLaundryReceiptsReport=4722,
        [System.ComponentModel.Description("Laundry Cancellation Report")]
        LaundryCancellationReport=4724,
        /// <summary>
        /// SetPrices and the two members after it (1192 to 1196) sit in the master range, between
        /// FITaxTypes (1191) and FIGiftVouchers (1199).
        /// </summary>
        [System.ComponentModel.Description("Set Prices")]
        SetPrices=1192,
        [System.ComponentModel.Description("Set Prices Report")]
        SetPricesReport=1194,
        [System.ComponentModel.Description("Disc Structure Mst")]
        DiscStructureMst=1196,
        [System.ComponentModel.Description("Sales Price MarkUp MarkDown")]
        SalesPriceMarkUpMarkDown=1222,
        [System.ComponentModel.Description("Warranty Claims Report")]
        WarrantyClaimsReport=4967,
        [System.ComponentModel.Description("Warranty Claims Receipts Report")]
        WarrantyClaimsReceiptsReport=4969,
        [System.ComponentModel.Description("Quality Check Report")]
        QualityCheckReport=4971,
        /// <summary>
        /// The gold finance, hand loan, interest and daily finance screens use 2871 to 2878, just
        /// below the finance run of 2881 to 2899.
        /// </summary>
        [System.ComponentModel.Description("Gold Finance Agreements")]
        GoldFinanceAgreements=2871,
        /// <summary>
        /// 2872 is also HandLoanReceipts, declared a few members down.
        /// </summary>
        [System.ComponentModel.Description("Gold Finance Agreements Closing")]
        GoldFinanceAgreementsClosing=2872,
        [System.ComponentModel.Description("Gold Finance Agreements Report")]
        GoldFinanceAgreementsReport=5610,
        [System.ComponentModel.Description("Gold Finance Agreements Closing Report")]
        GoldFinanceAgreementsClosingReport=5611,
        [System.ComponentModel.Description("Hand Loan Agreements")]
        HandLoanAgreements=2873,
        /// <summary>
        /// Same value as GoldFinanceAgreementsClosing, 2872, even though HandLoanAgreements (2873)
        /// and HandLoanClosing (2874) have values of their own.
        /// </summary>
        [System.ComponentModel.Description("Hand Loan Receipts")]
        HandLoanReceipts=2872,
        [System.ComponentModel.Description("Hand Loan Closing")]
        HandLoanClosing=2874,
        [System.ComponentModel.Description("Hand Loan Agreements Report")]
        HandLoanAgreementsReport=5613,
        [System.ComponentModel.Description("Hand Loan Receipts Report")]
        HandLoanReceiptsReport=5614,
        [System.ComponentModel.Description("Hand Loan Closing Report")]
        HandLoanClosingReport=5615,
        [System.ComponentModel.Description("Interest Collection")]
        InterestCollection=2878,
        [System.ComponentModel.Description("Interest Collection Report")]
        InterestCollectionReport=5612,
        /// <summary>
        /// The finance reports run from 5595 to 5621. FinanceReceiptsReport on the next member
        /// shares 5597 with FinanceReceiptsReportUC.
        /// </summary>
        [System.ComponentModel.Description("Finance Agreements Report")]
        FinanceAgreementsReport=5595,
        /// <summary>
        /// Same value as FinanceReceiptsReportUC, 5597.
        /// </summary>
        [System.ComponentModel.Description("Finance Receipts Report")]
        FinanceReceiptsReport=5597,
        [System.ComponentModel.Description("Daily Finance Agreements")]
        DailyFinanceAgreements=2875,
        [System.ComponentModel.Description("Daily Finance Closing")]
        DailyFinanceClosing=2876,
        [System.ComponentModel.Description("Daily Finance Agreements Report")]
        DailyFinanceAgreementsReport=5620,
        [System.ComponentModel.Description("Daily Finance Closing Reportt")]
        DailyFinanceClosingReport=5621,
        [System.ComponentModel.Description("Agreements Penalties And Charges Report")]
        AgreementsPenaltiesAndChargesReport=5599,
        [System.ComponentModel.Description("Opening Stock Tunnage Report")]
        OpeningStocTunnagekReport=5630,
        [System.ComponentModel.Description("Production Opening Stock Report")]
        ProductionOpeningStockReport=5631,
        [System.ComponentModel.Description("Production Excess Report")]
        ProductionExcessReport=5632,
        [System.ComponentModel.Description("Production Shortages Report")]
        ProductionShortagesReport=5633,
        [System.ComponentModel.Description("Production Proforma Purchases Report")]
        ProductionProformaPurchasesReport=5641,
        [System.ComponentModel.Description("Production Purchase Enquiry Report")]
        ProductionPurchaseEnquiryReport=5643,
        [System.ComponentModel.Description("Production Purchase Quotations Report")]
        ProductionPurchaseQuotationsReport=5645,
        [System.ComponentModel.Description("Production Compare Quotations Report")]
        ProductionCompareQuotationsReport=5647,
        [System.ComponentModel.Description("Production Purchase Orders Report")]
        ProductionPurchaseOrdersReport=5649,
        [System.ComponentModel.Description("Production Pending Purchase Orders Report")]
        ProductionPendingPurchaseOrdersReport=5650,
        [System.ComponentModel.Description("Production Purchase Vouchers Report")]
        ProductionMaterialReceiptsReport=5651,
        [System.ComponentModel.Description("Production Pending Material Receipts Report")]
        ProductionPendingMaterialReceiptsReport=5652,
        [System.ComponentModel.Description("Production Purchase Vouchers Report")]
        ProductionPurchaseVouchersReport=5653,
        [System.ComponentModel.Description("Production Purchase Vouchers With Cost Report")]
        ProductionPurchaseVouchersWithCostReport=5654,
        [System.ComponentModel.Description("Production AddlDisc and Purchases Report")]
        ProductionAddlDiscAndPurchasesReport=5655,
        [System.ComponentModel.Description("Production Purchase Enquiry Cancellation Report")]
        ProductionPurchaseEnquiryCancellationReport=5656,
        [System.ComponentModel.Description("Production Purchase Quotations Cancellation Report")]
        ProductionPurchaseQuotationsCancellationReport=5657,
        [System.ComponentModel.Description("Production Purchase Order Cancellation Report")]
        ProductionPurchaseOrderCancellationReport=5659,
        [System.ComponentModel.Description("Production Material Returns Report")]
        ProductionMaterialReturnsReport=5661,
        [System.ComponentModel.Description("Production Purchase Returns Report")]
        ProductionPurchaseReturnsReport=5663,
        [System.ComponentModel.Description("Production Additional Discount Receipts Report")]
        ProductionAdditionalDiscountReceiptsReport=5664,
        [System.ComponentModel.Description("Production Purchase Book Report")]
        ProductionPurchaseBookReport=5665,
        [System.ComponentModel.Description("Capital Good Exice CG Report")]
        CapitalGoodExiceCGReport=5667,
        [System.ComponentModel.Description("Pending Additional Disc And Purchase Report")]
        PendingAdditionalDiscAndPurchaseReport=5669,
        /// <summary>
        /// 5863 and 5868 lie among the form reports (5850 to 5869) and not among the production
        /// reports declared around them.
        /// </summary>
        [System.ComponentModel.Description("Opening Balance Mould Wise Report")]
        OpeningBalanceMouldWiseReport=5863,
        [System.ComponentModel.Description("Pending Balances Mould Wise Report")]
        PendingBalancesMouldWiseReport=5868,
        [System.ComponentModel.Description("Production Proforma Sales Report")]
        ProductionProformaSalesReport=5670,
        [System.ComponentModel.Description("Production Sales Orders Report")]
        ProductionSalesOrdersReport=5672,
        [System.ComponentModel.Description("Production Pending Sales Orders Report")]
        ProductionPendingSalesOrdersReport=5673,
        [System.ComponentModel.Description("Production Deliveries Report")]
        ProductionDeliveriesReport=5674,
        [System.ComponentModel.Description("Production Pending Deliveries Report")]
        ProductionPendingDeliveriesReport=5675,
        [System.ComponentModel.Description("Production Sales Invoices Report")]
        ProductionSalesInvoicesReport=5676,
        [System.ComponentModel.Description("Production Sales Orders Cancellation Report")]
        ProductionSalesOrdersCancellationReport=5678,
        [System.ComponentModel.Description("Production Delivery Returns Report")]
        ProductionDeliveryReturnsReport=5680,
        [System.ComponentModel.Description("Production Sales Returns Report")]
        ProductionSalesReturnsReport=5682,
        [System.ComponentModel.Description("Sales Tunnage Report")]
        SalesTunnageReport=5683,
        [System.ComponentModel.Description("Production Sales Book Report")]
        ProductionSalesBookReport=5684,
        [System.ComponentModel.Description("Production Production Planning Report")]
        ProductionProductionPlanningReport=5685,
        [System.ComponentModel.Description("Production Production Order Report")]
        ProductionProductionOrderReport=5686,
        [System.ComponentModel.Description("Production Material Indent Againest Production Order Report")]
        ProductionMaterialIndentAgainestProductionOrderReport=5687,
        [System.ComponentModel.Description("Production Material Issues For Production Report")]
        ProductionMaterialIssuesForProductionReport=5689,
        [System.ComponentModel.Description("Production Material Receipts Against Order Report")]
        ProductionMaterialReceiptsAgainstOrderReport=5690,
        [System.ComponentModel.Description("Production Close Production Order Report")]
        ProductionCloseProductionOrderReport=5692,
        [System.ComponentModel.Description("Production Material Indent Cancellation Report")]
        ProductionMaterialIndentCancellationReportUC=5693,
        [System.ComponentModel.Description("Machine BreakDown Register Report")]
        MachineBreakDownRegisterReport=5694,
        [System.ComponentModel.Description("Production Assaign Standard Rates To Inventory Report")]
        ProductionAssaignStandardRatesToInventoryReport=5695,
        [System.ComponentModel.Description("Assign Standard Rates to Finished Products Report")]
        AssignStandardRatestoFinishedProductsReport=5696,
        [System.ComponentModel.Description("Pending Production Production Order Report")]
        PendingProductionProductionOrderReport=5697,
        [System.ComponentModel.Description("Pending Production Material Indents Report")]
        PendingProductionMaterialIndentsReport=5698,
        [System.ComponentModel.Description("Pending Close Production Order Report")]
        PendingCloseProductionOrderReport=5699,
        [System.ComponentModel.Description("Production Tunnage Report")]
        ProductionTunnageReport=5704,
        [System.ComponentModel.Description("RG 1 Daily Stock Account Report")]
        RG1DailyStockAccountReport=5705,
        [System.ComponentModel.Description("RG 23 A Part 1 Report")]
        RG23APart1Report=5706,
        [System.ComponentModel.Description("RG 23 A Part 2 Report")]
        RG23APart2Report=5707,
        [System.ComponentModel.Description("RG 23 C Part 1 Report")]
        RG23CPart1Report=5708,
        [System.ComponentModel.Description("RG 23 C Part 2 Report")]
        RG23CPart2Report=5709,
        [System.ComponentModel.Description("Production Personal Ledger Account Report")]
        ProductionPersonalLedgerAccountReport=5710,
        [System.ComponentModel.Description("Production Tax Payments Report")]
        ProductionTaxPaymentsReport=5711,
        [System.ComponentModel.Description("Jobwork Issued Report")]
        JobworkIssuedReportUC=5713,
        [System.ComponentModel.Description("Jobwork Received Report")]
        JobworkReceivedReportUC=5714,
        [System.ComponentModel.Description("Form ER1 Report")]
        FormER1ReportUC=5715,
        [System.ComponentModel.Description("Service Tax Payments Report")]
        ServiceTaxPaymentsReportUC=5850,
        [System.ComponentModel.Description("CForm Receipts Report")]
        CFormReceiptsReportUC=5851,
        [System.ComponentModel.Description("Pending CForm Receipts Report")]
        PendingCFormReceiptsReportUC=5852,
        [System.ComponentModel.Description("CForm Payments Report")]
        CFormPaymentsReportUC=5853,
        [System.ComponentModel.Description("Pending CForm Payments Report")]
        PendingCFormPaymentsReportUC=5854,
        [System.ComponentModel.Description("FForm Receipts Report")]
        FFormReceiptsReportUC=5857,
        [System.ComponentModel.Description("Pending FForm Receipts Report")]
        PendingFFormReceiptsReportUC=5858,
        [System.ComponentModel.Description("FForm Issues Report")]
        FFormIssuesReportUC=5859,
        [System.ComponentModel.Description("Pending FForm Issues Report")]
        PendingFormIssuesReportUC=5860, 
        [System.ComponentModel.Description("Form ER6 Report")]
        FormER6ReportUC=5862,
        [System.ComponentModel.Description("Production Deliveries New Report")]
        ProductionDeliveriesNewReportUC=5865,
        [System.ComponentModel.Description("Pending Production Deliveries New Report")]
        PendingProductionDeliveriesNewReportUC=5867,
        [System.ComponentModel.Description("Goods Returned Againest Delivery Report")]
        GoodsReturnedAgainestDeliveryReportUC=5869,
        /// <summary>
        /// The jobwork reports (5723 to 5727) are declared after the form reports but fill the gap
        /// below MaterialReturnFromJobworkReport (5729).
        /// </summary>
        [System.ComponentModel.Description("Jobwork Planning Report")]
        JobworkPlanningReport=5723,
        [System.ComponentModel.Description("Material Issues to Jobwork Report")]
        MaterialIssuestoJobworkReport=5724,
        [System.ComponentModel.Description("Material Receipts from Jobwork Report")]
        MaterialReceiptsfromJobworkReport=5725,
        [System.ComponentModel.Description("Invoice Against Jobwork Report")]
        InvoiceAgainstJobworkReport=5726,
        [System.ComponentModel.Description("Close Jobwork Order Report")]
        CloseJobworkOrderReport=5727,
        /// <summary>
        /// 3385 is also CustomerBusinessAnalysisReport on the next member.
        /// </summary>
        [System.ComponentModel.Description("Stock Replacement Report")]
        StockReplacementReport=3385,    
        /// <summary>
        /// Same value as StockReplacementReport. Enum.GetName on 3385 returns one of the two.
        /// </summary>
        [System.ComponentModel.Description("Customer Business Analysis Report")]
        CustomerBusinessAnalysisReport=3385,
        /// <summary>
        /// These online order ids (3000253, 3000255) are seven-digit and fit in int. They lie
        /// outside every other report run.
        /// </summary>
        [System.ComponentModel.Description("Online Sales Order Report")]
        OnlineSalesOrderReport=3000253,
        [System.ComponentModel.Description("Sales Invoice For Online Order Report")]
        SalesInvoiceForOnlineOrderReport=3000255,
        /// <summary>
        /// This description ends with a space, "Receivables Payables Set Off ".
        /// </summary>
        [System.ComponentModel.Description("Receivables Payables Set Off ")]
        ReceivablesPayablesSetOff=2039,
        [System.ComponentModel.Description("ReceivablesPayablesSetOffRepotr")]
        ReceivablesPayablesSetOffRepotr=3038,
        /// <summary>
        /// 2000237 and the report 3000249 are seven-digit values. Each is its own literal.
        /// </summary>
        [System.ComponentModel.Description("Retail ERP POS")]
        RetailERPPOS=2000237,
        [System.ComponentModel.Description("Retail ERP POS Report")]
        RetailERPPOSReport=3000249,
        [System.ComponentModel.Description("Auto Customer Info Report")]
        AutoCustomerInfoReport=4986,
        [System.ComponentModel.Description("FeedBack From Customer Report")]
        FeedBackFromCustomerReport=4988,
        /// <summary>
        /// The creation screens use 9807 to 9840 and sit beside the import tools (9811 to 9837)
        /// without colliding.
        /// </summary>
        [System.ComponentModel.Description("Account Creation")]
        AccountCreation=9807,
        [System.ComponentModel.Description("Product Creation")]
        ProductCreation=9808,
        [System.ComponentModel.Description("Vehicle Creation")]
        VehicleCreation=9810,        
        [System.ComponentModel.Description("Student Creation")]
        StudentCreation = 9840,
        /// <summary>
        /// 2002131 is 2,000,000 above AccountingPOS (2131), and 2002059 and 2002568 below are
        /// 2,000,000 above PhysicalStockEntry and SMPOS. Each is written as a literal, so they do
        /// not follow a change to the smaller value.
        /// </summary>
        [System.ComponentModel.Description("Accounitng POS Hold and UnHold")]
        AccountingPOSHoldandUnHold=2002131,
        [System.ComponentModel.Description("FI Accounting POS Hold and UnHold")]
        FIAccountingPOSHoldandUnHold=2002141,
        [System.ComponentModel.Description("Physical Stock Entry Hold and UnHold")]
        PhysicalStockEntryHoldandUnHold=2002059,
        /// <summary>
        /// The employee reports use 5450 to 5495. ProcessLeaveApplicationReport (5456) is declared
        /// much further down.
        /// </summary>
        [System.ComponentModel.Description("Employee Opening Info Report")]
        EmployeeOpeningInfoReport = 5450,
        [System.ComponentModel.Description("Employee Periodic Attendance Report")]
        EmployeePeriodicAttendanceReport=5453,
        [System.ComponentModel.Description("Employee PaySlip Report")]
        EmployeePaySlipReport=5462,
        [System.ComponentModel.Description("Unhold PaySlip Report")]
        UnHoldPaySlipReport=5468,
        [System.ComponentModel.Description("Adhoc Earnings And Deductions Report")]
        AdhocEarningsAndDeductionsReport = 5472,
        [System.ComponentModel.Description("Employee Loans Report")]
        EmployeeLoansReport=5484,
        [System.ComponentModel.Description("Employee Loan Ledger Report")]
        EmployeeLoanLedgerReport=5488,
        [System.ComponentModel.Description("Employee Advances Report")]
        EmployeeAdvancesReport=5489,
        [System.ComponentModel.Description("Employee Advance Ledger Report")]
        EmployeeAdvanceLedgerReport=5495,
        /// <summary>
        /// The parking screens use 2591 to 2598 and their reports 5101 to 5109.
        /// </summary>
        [System.ComponentModel.Description("Vehicle In")]
        VehicleIn=2591,
        [System.ComponentModel.Description("Vehicle Out")]
        VehicleOut=2593,
        [System.ComponentModel.Description("Vehicle In And Out")]
        VehicleInAndOut=2595,
        [System.ComponentModel.Description("Parking Configuration")]
        ParkingConfiguration=2598,
        [System.ComponentModel.Description("Vehicle In Report")]
        VehicleInReport=5101,
        [System.ComponentModel.Description("Vehicle Out Report")]
        VehicleOutReport=5103,
        [System.ComponentModel.Description("Vehicles Delivered Report")]
        VehiclesDeliveredReport=5105,
        [System.ComponentModel.Description("Daily Collection Report")]
        DailyCollectionReport=5107,
        [System.ComponentModel.Description("Amount Settlement Report")]
        AmountSettlementReport=5109,
        [System.ComponentModel.Description("Purchase CForm Issues Report")]
        PurchaseCFormIssuesReport=3380,
        [System.ComponentModel.Description("Purchase Pending CForm Issues Report")]
        PurchasePendingCFormIssuesReport=3381,
        [System.ComponentModel.Description("Token Sytem Report")]
        TokenSytemReport=3383,
        [System.ComponentModel.Description("SM Packaging Report")]
        SMPackagingReport=4812,
        [System.ComponentModel.Description("Process Leave Application")]
        ProcessLeaveApplicationReport=5456,
        [System.ComponentModel.Description("ECM Enquiry Report")]
        ECMEnquiryReport=3000102,
        [System.ComponentModel.Description("ECM Admission Report")]
        ECMAdmissionReport=3000106,
        [System.ComponentModel.Description("ECM Fee Collection Report")]
        ECMFeeCollectionReport=3000110,
        [System.ComponentModel.Description("SM POS Hold and UnHold")]
        SMPOSHoldandUnHold=2002568,
        /// <summary>
        /// The transport screens use 2541 to 2559 and their reports 5151 to 5184.
        /// </summary>
        [System.ComponentModel.Description("Commission Booking")]
        CommissionBooking=2541,
        [System.ComponentModel.Description("Bill To Customer")]
        BillToCustomer=2543,
        [System.ComponentModel.Description("Gate Pass")]
        GatePass=2552,
        [System.ComponentModel.Description("Lorry Receipts")]
        LorryReceipts=2553,
        [System.ComponentModel.Description("Transport Contract")]
        TransportContract=2555,
        [System.ComponentModel.Description("Rake Handling")]
        RakeHandling=2557,
        [System.ComponentModel.Description("RLoading And Unloading")]
        LoadingAndUnloading=2559,
        [System.ComponentModel.Description("Commission Booking Report")]
        CommissionBookingReport=5151,
        [System.ComponentModel.Description("Bill To Customer Report")]
        BillToCustomerReport=5153,
        [System.ComponentModel.Description("Gate Pass Report")]
        GatePassReport=5176,
        [System.ComponentModel.Description("Lorry Receipts Report")]
        LorryReceiptsReport=5178,
        [System.ComponentModel.Description("Transport Contract Report")]
        TransportContractReport=5180,
        [System.ComponentModel.Description("Rake Handling Report")]
        RakeHandlingReport=5182,
        [System.ComponentModel.Description("Loading And UnLoading Report")]
        LoadingAndUnLoadingReport=5184,
        /// <summary>
        /// The sanctioned works screens use 2282 to 2286 and their reports 5203 to 5217.
        /// </summary>
        [System.ComponentModel.Description("Add Sanctioned Works")]
        AddSanctionedWorks=2282,
        [System.ComponentModel.Description("Expenditure")]
        Expenditure=2283,
        [System.ComponentModel.Description("Close Sanctioned Works")]
        CloseSanctionedWorks=2285,
        [System.ComponentModel.Description("Refund")]
        Refund=2286,
        [System.ComponentModel.Description("Add Sanctioned Works Report")]
        AddSanctionedWorksReport=5203,
        [System.ComponentModel.Description("Pending Add Sanctioned Works Report")]
        PendingAddSanctionedWorksReport=5204,
        [System.ComponentModel.Description("Expenditure Report")]
        ExpenditureReport=5207,
        [System.ComponentModel.Description("Close Sanctioned Works Report")]
        CloseSanctionedWorksReport=5209,
        [System.ComponentModel.Description("Refund Report")]
        RefundReport=5211,
        [System.ComponentModel.Description("Budget Report")]
        BudgetReport=5213,
        [System.ComponentModel.Description("Expenditure Monthly Report")]
        ExpenditureMonthlyReport=5215,
        [System.ComponentModel.Description("Sanctioned Work Progress Report")]
        SanctionedWorkProgressReport=5217,
        [System.ComponentModel.Description("Gift Vouchers Issue")]
        GiftVouchersIssue=2230,
        [System.ComponentModel.Description("Gift Vouchers Issue Report")]
        GiftVouchersIssueReport=3198,
        /// <summary>
        /// The TMS screens use 2863 to 2868. 2865 is also InvestigationsResult.
        /// </summary>
        [System.ComponentModel.Description("Bookings")]
        Bookings=2863,
        /// <summary>
        /// Same value as InvestigationsResult, 2865.
        /// </summary>
        [System.ComponentModel.Description("JobWorkAllocations")]
        JobWorkAllocations=2865,
        [System.ComponentModel.Description("TmsDeliveries")]
        TmsDeliveries=2866,
        [System.ComponentModel.Description("Expenses")]
        Expenses=2868,
        /// <summary>
        /// The TMS reports are 1000 above their screens (3863, 3866, 3865, 3868) and are declared
        /// out of order.
        /// </summary>
        [System.ComponentModel.Description("TMSBookings Report")]
        TMSBookingsReport=3863,
        [System.ComponentModel.Description("TMSDeliveries Report")]
        TMSDeliveriesReport=3866,
        [System.ComponentModel.Description("TMSJobWorkAllocation Report")]
        TMSJobWorkAllocationReport=3865,
        [System.ComponentModel.Description("TMSExpensesReport Report")]
        TMSExpensesReport=3868,
        /// <summary>
        /// The luggage, cloak room and hall screens and their reports use 9211 to 9284. The hall
        /// members lie between luggage (to 9231) and cloak room (from 9271).
        /// </summary>
        [System.ComponentModel.Description("LuggageBooking")]
        LuggageBooking=9211,
        [System.ComponentModel.Description("LuggageDelivery")]
        LuggageDelivery=9213,
        [System.ComponentModel.Description("Luggage Bookings Report")]
        LuggageBookingsReport=9221,
        [System.ComponentModel.Description("Luggage Deliveries Report")]
        LuggageDeliveriesReport=9223,
        [System.ComponentModel.Description("Pending Luggage Report")]
        PendingLuggageReport=9224,
        [System.ComponentModel.Description("Luggage Daily Collection Report")]
        LuggageDailyCollectionReport=9226,
        [System.ComponentModel.Description("Luggage Unsettlement Report")]
        LuggageUnsettlementReport=9228,
        [System.ComponentModel.Description("Luggage Settlement Report")]
        LuggageSettlementReport=9229,
        [System.ComponentModel.Description("User Shift Wise Luggage Booking And Delivery Report")]
        UserShiftWiseLuggageBookingAndDeliveryReport=9231,
        [System.ComponentModel.Description("HallIn")]
        HallIn=9241,
        [System.ComponentModel.Description("HallOut")]
        HallOut=9243,
        [System.ComponentModel.Description("Hall Configuration")]
        HallConfiguration=9248,
        [System.ComponentModel.Description("Hall In Report")]
        HallInReport=9251,
        [System.ComponentModel.Description("Hall Out Report")]
        HallOutReport=9253,
        [System.ComponentModel.Description("Hall Unsettlement Report")]
        HallUnsettlementReport=9259,
        [System.ComponentModel.Description("Hall Settlement Report")]
        HallSettlementReport=9261,
        [System.ComponentModel.Description("User Shift Wise Hall In And Out Report")]
        UserShiftWiseHallInAndOutReport=9263,
        /// <summary>
        /// These jewellery members use 9301 to 9345. The Jwl members near the end use 9403 to 9419
        /// and repeat several of these descriptions with different numbers.
        /// </summary>
        [System.ComponentModel.Description("Jewellery Opening Stock")]
        JewelleryOpeningStock=9301,
        [System.ComponentModel.Description("Jewellery Shortages")]
        JewelleryShortages=9302,
        [System.ComponentModel.Description("Jewellery Purchase Vouchers")]
        JewelleryPurchaseVouchers=9303,
        [System.ComponentModel.Description("Jewellery Stock Transfer")]
        JewelleryStockTransfer=9304,
        [System.ComponentModel.Description("Jewellery Sales Orders")]
        JewellerySalesOrders=9305,
        [System.ComponentModel.Description("Jewellery Sales Invoices")]
        JewellerySalesInvoices=9307,
        [System.ComponentModel.Description("Jewellery Sales Returns")]
        JewellerySalesReturns=9310,
        [System.ComponentModel.Description("Jewellery Purchase Returns")]
        JewelleryPurchaseReturns=9313,
        [System.ComponentModel.Description("Jewellery Old Gold Credit Voucher")]
        JewelleryOldGoldCreditVoucher=9314,
        [System.ComponentModel.Description("Jewellery Opening Stock Report")]
        JewelleryOpeningStockReport=9321,
        [System.ComponentModel.Description("Jewellery Shortages Report")]
        JewelleryShortagesReport=9322,
        [System.ComponentModel.Description("Jewellery Purchase Voucher Report")]
        JewelleryPurchaseVoucherReport=9323,
        [System.ComponentModel.Description("Jewellery Stock Transfer Report")]
        JewelleryStockTransferReport=9324,
        [System.ComponentModel.Description("Jewellery Sales Orders Report")]
        JewellerySalesOrdersReport=9325,
        [System.ComponentModel.Description("Jewellery Sales Invoice Report")]
        JewellerySalesInvoiceReport=9329,
        [System.ComponentModel.Description("Sales Return Report")]
        SalesReturnReport=9331,
        [System.ComponentModel.Description("Jewellery Purchase Returns Report")]
        JewelleryPurchaseReturnsReport=9332,
        [System.ComponentModel.Description("Stock Ledger Jewellery")]
        StockLedgerJewellery=9333,
        [System.ComponentModel.Description("Rack Wise Inventory Report")]
        RackWiseInventoryReport=9339,
        [System.ComponentModel.Description("OldGold Credit Voucher Report")]
        OldGoldCreditVoucherReport=9345,
        /// <summary>
        /// The DALDEFEN, EHAST, EHASTTB and EHASRFB members use 9351 to 9398. Their descriptions
        /// repeat the plain inventory texts, so only the values tell them apart from StockTransfers
        /// and the rest.
        /// </summary>
        [System.ComponentModel.Description("Opening Stock")]
        DALDEFENOpeningStock=9351,
        [System.ComponentModel.Description("Excess")]
        DALDEFENExcess=9352,
        [System.ComponentModel.Description("Shortages")]
        DALDEFENShortages=9353,
        [System.ComponentModel.Description("Stock Transfers")]
        EHAST=9357,
        [System.ComponentModel.Description("Stock Transfer To Branch")]
        EHASTTB=9358,
        [System.ComponentModel.Description("Stock Received From Branch")]
        EHASRFB=9359,
        [System.ComponentModel.Description("Purchase Orders")]
        DALDEFENPurchaseOrders=9364,
        [System.ComponentModel.Description("Material Receipts")]
        DALDEFENMaterialReceipts=9366,
        [System.ComponentModel.Description("Purchase Vouchers")]
        DALDEFENPurchaseVouchers=9368,
        [System.ComponentModel.Description("Purchase Orders Cancellation")]
        DALDEFENPurchaseOrdersCancellation=9370,
        [System.ComponentModel.Description("Material Returns")]
        DALDEFENMaterialReturns=9372,
        [System.ComponentModel.Description("Purchase Returns")]
        DALDEFENPurchaseReturns=9374,
        [System.ComponentModel.Description("Proforma Sales")]
        DALDEFENProformaSales=9380,
        [System.ComponentModel.Description("Sales Orders")]
        DALDEFENSalesOrders=9382,
        [System.ComponentModel.Description("Deliveries")]
        DALDEFENDeliveries=9384,
        [System.ComponentModel.Description("Sales Invoices")]
        DALDEFENSalesInvoices=9386,
        [System.ComponentModel.Description("Sales Orders Cancellation")]
        DALDEFENSalesOrdersCancellation=9389,
        [System.ComponentModel.Description("Delivery Returns")]
        DALDEFENDeliveryReturns=9391,
        [System.ComponentModel.Description("Sales Returns")]
        DALDEFENSalesReturns=9393,
        [System.ComponentModel.Description("Sales Returns Against Sales Invoices")]
        DALDEFENSalesReturnsAgainstSalesInvoice=9394,
        [System.ComponentModel.Description("Card Settlements")]
        DALDEFENCardSettlements=9395,
        [System.ComponentModel.Description("DALDEFEN Schemes")]
        DALDEFENSchemes=9398,
        /// <summary>
        /// 1572 and 1590 sit in the master range. SchemesAndOffers, CYRARELSchemes (9989) and the
        /// later Schemes (8150) are three different numbers.
        /// </summary>
        [System.ComponentModel.Description("FI Schemes")]
        FISchemes=1572,
        [System.ComponentModel.Description("Schemes And Offers")]
        SchemesAndOffers=1590,
        /// <summary>
        /// The cloak room and locker screens use 9271 and 9273, and their reports 9278 to 9284.
        /// </summary>
        [System.ComponentModel.Description("CR And LR Bookings")]
        CloakRoomAndLockerBookings=9271,
        [System.ComponentModel.Description("CR And LR Deliveries")]
        CloakRoomAndLockerDeliveries=9273,
        [System.ComponentModel.Description("CR And LR Bookings Report")]
        CloakRoomAndLockerBookingsReport=9278,
        [System.ComponentModel.Description("CR And LR Delivery Report")]
        CloakRoomAndLockerDeliveryReport=9279,
        [System.ComponentModel.Description("CR And LR Remaining Luggage Report")]
        CloakRoomAndLockerRemainingLuggageReport=9280,
        [System.ComponentModel.Description("CR And LR Daily Collection Report")]
        CloakRoomAndLockerDailyCollectionReport=9281,
        [System.ComponentModel.Description("CR And LR Unsettlement Report")]
        CloakRoomAndLockerUnsettlementReport=9282,
        [System.ComponentModel.Description("CR And LR Settlement Report")]
        CloakRoomAndLockerSettlementReport=9283,
        [System.ComponentModel.Description("User Shift Wise CR And LR Booking And Delivery Report")]
        UserShiftWiseCloakRoomAndLockerBookingAndDeliveryReport=9284,
        [System.ComponentModel.Description("New Report Generation")]
        NewReportGeneration=9916,
        [System.ComponentModel.Description("Transaction Tool")]
        TransactionTool=9920,
        /// <summary>
        /// 8041 is also AccERPOpeningStockUC. That member is written as FIOpeningStock, so it
        /// follows any change made here.
        /// </summary>
        [System.ComponentModel.Description("FI Opening Stock")]
        FIOpeningStock=8041,
        [System.ComponentModel.Description("FI Excess")]
        FIExcess=8042,
        [System.ComponentModel.Description("FI Shortages")]
        FIShortages=8043,
        [System.ComponentModel.Description("FI Stock Transfers")]
        FIStockTransfers=8046,
        /// <summary>
        /// 8203 is also LOCATION_TRANSFER.
        /// </summary>
        [System.ComponentModel.Description("FI Stock Transfer To Branch")]
        FIStockTransferToBranch=8203,
        [System.ComponentModel.Description("FI Stock Received From Branch")]
        FIStockReceivedFromBranch=8205,
        [System.ComponentModel.Description("FI Stock Audit")]
        FIStockAudit=8061,
        [System.ComponentModel.Description("FI Stock Conversion")]
        FIStockConversion=8048,
        [System.ComponentModel.Description("FI Simple Production")]
        FISimpleProduction=8050,
        /// <summary>
        /// 8086 is also AccPurchaseOrder.
        /// </summary>
        [System.ComponentModel.Description("FI Purchase Orders")]
        FIPurchaseOrders=8086,
        /// <summary>
        /// 8088 is also AccMaterialReceived and MaterialReceiptVoucher.
        /// </summary>
        [System.ComponentModel.Description("FI Material Receipts")]
        FIMaterialReceipts=8088,
        [System.ComponentModel.Description("FI Purchase Vouchers Against MR")]
        FIPurchaseVouchersAgainstMR=8089,
        /// <summary>
        /// 8090 is also AccPurchaseInvoice and PURCHASE_INVOICE, both written as literals, so they
        /// stay at 8090 even if this member is renumbered.
        /// </summary>
        [System.ComponentModel.Description("FI Purchase Vouchers")]
        FIPurchaseVouchers=8090,
        [System.ComponentModel.Description("FI Purchase Imports")]
        FIPurchaseImports=8091,        
        [System.ComponentModel.Description("FI Purchase Orders Cancellation")]
        FIPurchaseOrdersCancellation=8092,
        [System.ComponentModel.Description("FI Material Returns")]
        FIMaterialReturns=8094,
        /// <summary>
        /// 8096 is also PURCHASE_RETURN.
        /// </summary>
        [System.ComponentModel.Description("FI Purchase Returns")]
        FIPurchaseReturns=8096,
        [System.ComponentModel.Description("Upload Pending Purchase Vouchers")]
        UploadPendingPurchaseVouchers=8097,
        [System.ComponentModel.Description("Get Purchases")]
        ZRAGetPurchases = 8098,
        [System.ComponentModel.Description("FI Performa Sales")]
        FIProformaSales=8123,
        /// <summary>
        /// 8126 is also AccSalesOrder, and 8128 on FIDeliveries is also AccDeliveryNote.
        /// </summary>
        [System.ComponentModel.Description("FI Sales Orders")]
        FISalesOrders=8126,
        [System.ComponentModel.Description("FI Deliveries")]
        FIDeliveries=8128,
        [System.ComponentModel.Description("FI Sales Invoices Against Deliveries")]
        FISalesInvoicesAgainstDeliveries=8129,
        /// <summary>
        /// 8130 is also AccSalesInvoice, and 8132 on the next member is also
        /// SalesOrderCancellation.
        /// </summary>
        [System.ComponentModel.Description("FI Sales Invoices")]
        FISalesInvoices=8130,
        [System.ComponentModel.Description("FI Sales Orders Cancellation")]
        FISalesOrdersCancellation=8132,
        [System.ComponentModel.Description("FI Delivery Returns")]
        FIDeliveryReturns=8134,
        /// <summary>
        /// 8136 is also AccSalesReturn.
        /// </summary>
        [System.ComponentModel.Description("FI Sales Returns")]
        FISalesReturns=8136,
        [System.ComponentModel.Description("FI Sales Returns Against Sales Invoice")]
        FISalesReturnsAgainstSalesInvoice=8137,
        [System.ComponentModel.Description("Upload Pending Sales Invoices")]
        UploadPendingSalesInvoices=8138,
        [System.ComponentModel.Description("FI Debit Note After Sales Invoices")]
        FIDebitNoteAfterSalesInvoices=8141,
        [System.ComponentModel.Description("FI Sales Invoices LPO")]
        FISalesInvoicesLPO=8142,
        [System.ComponentModel.Description("FI Sales Invoices Exports")]
        FISalesInvoicesExports=8143,
        [System.ComponentModel.Description("Sales Return Status Updation")]
        SalesReturnStatusUpdation=8145,
        [System.ComponentModel.Description("Sales Return Status Update To Voided")]
        SalesReturnStatusUpdateToVoided=8146,
        /// <summary>
        /// 8150 is also Schemes, declared near the end with a literal.
        /// </summary>
        [System.ComponentModel.Description("FI Accounting Schemes")]
        FIAccountingSchemes = 8150,
        [System.ComponentModel.Description("FI Accounting Combo Schemes")]
        FIAccountingComboSchemes = 8152,
        [System.ComponentModel.Description("Static Barcode Printing")]
        FIAccountingStaticBarcodePrinting = 8153,
        [System.ComponentModel.Description("Ledger Reposting")]
        FIAccountingLedgerReposting = 8154,
        /// <summary>
        /// The e-invoice and e-way bill members use 2181 to 2185. They lie between AccShiftSystem
        /// (2171) and SevaServices (2195) in value.
        /// </summary>
        [System.ComponentModel.Description("E-Invoice Cancellation")]
        EInvoiceCancellation=2181,
        [System.ComponentModel.Description("E-Waybill GenerationBy IRN")]
        EWaybillGenerationByIRN=2182,
        [System.ComponentModel.Description("E-Way Bill Cancellation")]
        EWayBillCancellation=2183,
        [System.ComponentModel.Description("E-Invoice Generation")]
        EInvoiceGeneration=2184,
        [System.ComponentModel.Description("E-Waybill GenerationWithout IRN")]
        EWaybillGenerationWithoutIRN=2185,
        /// <summary>
        /// The GST members use 3170 to 3186. They are placed around VATReport (3171), CSTReportUC
        /// (3178) and BillWiseCSTReportUC (3179), which already take those numbers.
        /// </summary>
        [System.ComponentModel.Description("Party GST Return Filing Details")]
        PartyGSTReturnFilingDetails=3170,
        [System.ComponentModel.Description("GSTR1 Validations")]
        GSTR1Validations=3172,
        [System.ComponentModel.Description("GSTR2 Validations")]
        GSTR2Validations=3173,
        [System.ComponentModel.Description("GSTR3B")]
        GSTR3B=3183,
        [System.ComponentModel.Description("GSTR1")]
        GSTR1=3184,
        [System.ComponentModel.Description("GSTR2")]
        GSTR2=3185,
        [System.ComponentModel.Description("GSTR9")]
        GSTR9=3186,
        /// <summary>
        /// 8002 is also ReceiptVoucher, which is written as FIPartyReceipts and therefore follows
        /// this value.
        /// </summary>
        [System.ComponentModel.Description("FI Party Receipts")]
        FIPartyReceipts = 8002,
        /// <summary>
        /// 8003 is also PaymentVoucher, written as FIPartyPayments.
        /// </summary>
        [System.ComponentModel.Description("FI Party Payments")]
        FIPartyPayments = 8003,
        /// <summary>
        /// 8004 is also Cashreceipt, written as FICashReceipts. CashReceipt, which differs only in
        /// the case of one letter, is 6110 instead.
        /// </summary>
        [System.ComponentModel.Description("FI Cash Receipts")]
        FICashReceipts = 8004,
        /// <summary>
        /// 8005 is also CashPayment, written as FICashPayments.
        /// </summary>
        [System.ComponentModel.Description("FI Cash Payments")]
        FICashPayments = 8005,
        [System.ComponentModel.Description("FI Bank Receipts")]
        FIBankReceipts = 8008,
        [System.ComponentModel.Description("FI Bank Payments")]
        FIBankPayments = 8009,
        [System.ComponentModel.Description("FI Book Expenses")]
        FIBookExpenses = 8012,
        [System.ComponentModel.Description("FI Book Incomes")]
        FIBookIncomes = 8014,
        [System.ComponentModel.Description("FI Journal Entries")]
        FIJournalEntries = 8016,
        [System.ComponentModel.Description("FI Contra Entries")]
        FIContraEntries = 8018,
        /// <summary>
        /// 8022 is also DebitNote, written as FISupplierDebitNotes.
        /// </summary>
        [System.ComponentModel.Description("FI Supplier Debit Notes")]
        FISupplierDebitNotes = 8022,
        [System.ComponentModel.Description("FI Supplier Credit Notes")]
        FISupplierCreditNotes = 8023,
        /// <summary>
        /// 8024 is also CreditNote, written as FICustomerCreditNotes.
        /// </summary>
        [System.ComponentModel.Description("FI Customer Credit Notes")]
        FICustomerCreditNotes = 8024,
        [System.ComponentModel.Description("FI Customer Debit Notes")]
        FICustomerDebitNotes = 8025,
        [System.ComponentModel.Description("FI Opening Balances")]
        FIOpeningBalances = 8028,
        [System.ComponentModel.Description("FI BRS")]
        FIBRS = 8030,
        [System.ComponentModel.Description("FI Book Exchange Fluctuation")]
        FIBookExchangeFluctuation = 8034,
        [System.ComponentModel.Description("FI Receivables Payables SetOff")]
        FIReceivablesPayablesSetOff = 8039,
        /// <summary>
        /// The CYRAREL screens use 8241 to 8339, and its reports 8400 to 8406. 8254
        /// (Production_ERPStockProduction) is declared near the end.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Opening Stock")]
        CYRARELOpeningStock = 8241,
        [System.ComponentModel.Description("CYRAREL Shortages")]
        CYRARELShortages = 8243,
        [System.ComponentModel.Description("CYRAREL Excess")]
        CYRARELExcess = 8244,
        [System.ComponentModel.Description("CYRAREL Stock Transfers")]
        CYRARELStockTransfers = 8246,
        [System.ComponentModel.Description("CYRAREL Stock Transfer To Branch")]
        CYRARELStockTransferToBranch = 8251,
        [System.ComponentModel.Description("CYRAREL Stock Received From Branch")]
        CYRARELStockReceivedFromBranch = 8253,
        [System.ComponentModel.Description("CYRAREL Stock Transfer To Bin")]
        CYRARELStockTransferToBin = 8255,
        [System.ComponentModel.Description("CYRAREL Stock Received From Bin")]
        CYRARELStockReceivedFromBin = 8256,
        [System.ComponentModel.Description("CYRAREL Stock Planning")]
        CYRARELStockPlanning = 8260,
        [System.ComponentModel.Description("CYRAREL Stock Audit Execution")]
        CYRARELStockAuditExecution = 8261,
        [System.ComponentModel.Description("CYRAREL Stock Audit")]
        CYRARELStockAudit = 8262,
        [System.ComponentModel.Description("CYRAREL Simple Production")]
        CYRARELSimpleProduction = 8263,
        [System.ComponentModel.Description("CYRAREL Direct Transport Receipts")]
        CYRARELDirectTransportReceipts = 8271,
        /// <summary>
        /// 8272 is also PurchaseVoucher_WithoutInventory.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Purchase Voucher Without Inventory")]
        CYRARELPurchaseVoucherWithoutInventory = 8272,
        [System.ComponentModel.Description("CYRAREL Transport Receipts")]
        CYRARELTransportReceipts = 8273,
        [System.ComponentModel.Description("CYRAREL Transport Receipts Approval")]
        CYRARELTransportReceiptsApproval = 8274,
        [System.ComponentModel.Description("CYRAREL Transport Parcel Receipts")]
        CYRARELTransportParcelReceipts = 8275,
        [System.ComponentModel.Description("CYRAREL TR MRN")]
        RGFTRMRN = 8276,
        /// <summary>
        /// 8286 is also _PurchaseOrderEntry, written as CYRARELPurchaseOrders.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Purchase Orders")]
        CYRARELPurchaseOrders = 8286,
        [System.ComponentModel.Description("CYRAREL Material Receipts")]
        CYRARELMaterialReceipts = 8288,
        /// <summary>
        /// 8289 is also PV_AgnstMR, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Purchase Vouchers Against Material Receipts")]
        CYRARELPurchaseVouchersAgainstMaterialReceipts = 8289,
        [System.ComponentModel.Description("CYRAREL Purchase Voucher")]
        CYRARELPurchseVoucher = 8290,
        [System.ComponentModel.Description("CYRAREL Purchase Orders Cancellation")]
        CYRARELPurchaseOrdersCancellation = 8292,
        [System.ComponentModel.Description("CYRAREL Material Returns")]
        CYRARELMaterialReturns = 8294,
        [System.ComponentModel.Description("CYRAREL Purchase Returns")]
        CYRARELPurchaseReturns = 8296,
        [System.ComponentModel.Description("CYRAREL Production Production Planning")]
        CYRAREL_Production_ProductionPlanning = 8301,
        [System.ComponentModel.Description("CYRAREL Production Production Indent")]
        CYRAREL_Production_ProductionIndent = 8302,
        [System.ComponentModel.Description("CYRAREL Production Issues To Production")]
        CYRAREL_Production_IssuesToProduction = 8303,
        [System.ComponentModel.Description("CYRAREL Production Additional Issues And Damage Receipts For Production")]
        CYRAREL_Production_AdditionalIssuesAndDamageReceiptsForProduction = 8304,
        [System.ComponentModel.Description("CYRAREL Production Receipts From Production")]
        CYRAREL_Production_ReceiptsFromProduction = 8305,
        [System.ComponentModel.Description("CYRAREL Production Finished Good Receipts")]
        CYRAREL_Production_FinishedGoodReceipts = 8306,
        [System.ComponentModel.Description("CYRAREL Production Production Closing")]
        CYRAREL_Production_ProductionClosing = 8307,
        /// <summary>
        /// 8311 is also PurchaseIndent and _PurchaseIndent, both written as literals.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Indent")]
        CYRAREL_Procurement_PurchaseIndent = 8311,
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Indent Authorizations")]
        CYRAREL_Procurement_PurchaseIndentAuthorizations = 8312,
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Indent Auth Close")]
        CYRAREL_Procurement_PurchaseIndentAuthClose = 8313,
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Indent Close")]
        CYRAREL_Procurement_PurchaseIndentClose = 8314,
        /// <summary>
        /// 8315 and 8316 are also PurchaseEnquiry and PurchaseEnquiryAuth.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Enquiry")]
        CYRAREL_Procurement_PurchaseEnquiry = 8315,
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Enquiry Authorizations")]
        CYRAREL_Procurement_PurchaseEnquiryAuthorizations = 8316,
        /// <summary>
        /// 8317 and 8318 are also PurchaseQuotation and PurchaseQuotationAuth.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Quotation")]
        CYRAREL_Procurement_PurchaseQuotation = 8317,
        [System.ComponentModel.Description("CYRAREL Procurement Purchase Quotation Authorizations")]
        CYRAREL_Procurement_PurchaseQuotationAuthorizations = 8318,
        [System.ComponentModel.Description("CYRAREL  Proforma Sales")]
        CYRARELProformaSales = 8323,
        [System.ComponentModel.Description("CYRAREL Sales Orders")]
        CYRARELSalesOrders = 8326,
        [System.ComponentModel.Description("CYRAREL Deliveries")]
        CYRARELDeliveries = 8328,
        [System.ComponentModel.Description("CYRAREL POS Against Deliveries")]
        RGFPOSAgainstDeliveries = 8329,
        [System.ComponentModel.Description("CYRAREL Sales Invoices")]
        CYRARELSalesInvoices = 8330,
        [System.ComponentModel.Description("CYRAREL Deliveries Against POS")]
        CYRARELDeliveriesAgainstPOS = 8331,
        [System.ComponentModel.Description("CYRAREL Sales Orders Cancellation")]
        CYRARELSalesOrdersCancellation = 8332,
        [System.ComponentModel.Description("CYRAREL Delivery Returns")]
        CYRARELDeliveryReturns = 8334,
        [System.ComponentModel.Description("SPOS")]
        RGFSPOS = 8335,
        [System.ComponentModel.Description("CYRAREL Sales Returns")]
        CYRARELSalesReturns = 8336,
        [System.ComponentModel.Description("CYRAREL POS Returns Against POS")]
        RGFPOSReturnsAgainstPOS = 8337,
        [System.ComponentModel.Description("CYRAREL Card And UPI Settlements")]
        CYRARELCardAndUPISettlements = 8338,
        [System.ComponentModel.Description("Fusil Retail POS")]
        CYRARELFusilRetailPOS = 8339,
        /// <summary>
        /// The FISM members use 8353 to 8399 and repeat the plain descriptions ("Shortages", "Sales
        /// Invoices" and so on).
        /// </summary>
        [System.ComponentModel.Description("Shortages")]
        FISMShortages = 8353,
        [System.ComponentModel.Description("Stock Transfers")]
        FISMStockTransfers = 8356,
        [System.ComponentModel.Description("Stock Transfer To Branch")]
        FISMStockTransferToBranch = 8361,
        [System.ComponentModel.Description("Stock Received From Branch")]
        FISMStockReceivedFromBranch = 8363,
        [System.ComponentModel.Description("Purchase Voucher")]
        FISMPurchseVoucher = 8375,
        [System.ComponentModel.Description("Purchase Returns")]
        FISMPurchaseReturns = 8380,
        [System.ComponentModel.Description("Sales Invoices")]
        FISMSalesInvoices = 8392,
        [System.ComponentModel.Description("Sales Returns")]
        FISMSalesReturns = 8399,
        /// <summary>
        /// The Jwl members use 9403 to 9419. Their descriptions repeat those of the Jewellery
        /// members at 9303 to 9314, and only the numbers differ.
        /// </summary>
        [System.ComponentModel.Description("Jewellery Purchase Voucher")]
        JwlPurchaseVoucher = 9403,
        [System.ComponentModel.Description("Jewellery Stock Transfer")]
        JwlStockTransfer = 9404,
        [System.ComponentModel.Description("Jewellery Sales Orders")]
        JwlSalesOrders = 9405,
        [System.ComponentModel.Description("Jewellery Sales Invoices")]
        JwlSalesInvoices = 9407,
        [System.ComponentModel.Description("Jewellery Sales Returns")]
        JwlSalesReturns = 9410,
        [System.ComponentModel.Description("Jewellery Purchase Returns")]
        JwlPurchaseReturns = 9413,
        [System.ComponentModel.Description("Jewellery Old Gold Credit Voucher")]
        JwlOldGoldCreditVoucher = 9414,
        [System.ComponentModel.Description("Assign MetalType Wise Rate")]
        JwlAssignMetalTypeWiseRate = 9419,
        /// <summary>
        /// The hospital masters use 1805 to 1841, in the master range away from the hospital
        /// screens at 2801 to 2857.
        /// </summary>
        [System.ComponentModel.Description("HSP Patients")]
        HSPPatients = 1805,
        [System.ComponentModel.Description("HSP Doctors")]
        HSPDoctors = 1810,
        [System.ComponentModel.Description("HSP ReferalDoctors")]
        HSPReferalDoctors = 1811,
        [System.ComponentModel.Description("HSP Disease")]
        HSPDisease = 1815,
        [System.ComponentModel.Description("HSP Medicines")]
        HSPMedicines = 1818,
        [System.ComponentModel.Description("HSP Investigations")]
        HSPInvestigations = 1820,
        [System.ComponentModel.Description("HSP Service")]
        HSPService = 1822,
        [System.ComponentModel.Description("HSP Operations")]
        HSPOperations = 1823,
        [System.ComponentModel.Description("HSP InvestigationsPackages")]
        HSPInvestigationsPackages = 1824,
        [System.ComponentModel.Description("HSP Insurances")]
        HSPInsurances = 1827,
        [System.ComponentModel.Description("HSP Room")]
        HSPRoom = 1840,
        [System.ComponentModel.Description("HSP RoomTypes")]
        HSPRoomTypes = 1841,
        /// <summary>
        /// The FI account masters use 1002 to 1008, and the FI branch and setup masters 1101 to
        /// 1199.
        /// </summary>
        [System.ComponentModel.Description("FI Accounts")]
        FIAccounts = 1002,
        /// <summary>
        /// 1003 is also Customer, Customers and CustomerCreation, all written as
        /// FICustomerAccounts, and CUSTOMER through Customer. Renumbering this member moves all
        /// five.
        /// </summary>
        [System.ComponentModel.Description("FI CustomerAccounts")]
        FICustomerAccounts = 1003,
        [System.ComponentModel.Description("FI SupplierAccounts")]
        FISupplierAccounts = 1004,
        [System.ComponentModel.Description("FI CashAccounts")]
        FICashAccounts = 1005,
        [System.ComponentModel.Description("FI BankAccounts")]
        FIBankAccounts = 1006,
        [System.ComponentModel.Description("FI SalesAccounts")]
        FISalesAccounts = 1007,
        [System.ComponentModel.Description("FI PurchaseAccount")]
        FIPurchaseAccount = 1008,
        [System.ComponentModel.Description("FI Branches")]
        FIBranches = 1101,
        [System.ComponentModel.Description("FI Locations")]
        FILocations = 1102,
        [System.ComponentModel.Description("FI VoucherTypes")]
        FIVoucherTypes = 1105,
        [System.ComponentModel.Description("FI Executives")]
        FIExecutives = 1106,
        [System.ComponentModel.Description("FI TaxRates")]
        FITaxRates = 1108,
        [System.ComponentModel.Description("FI StorageBins")]
        FIStorageBins = 1147,
        [System.ComponentModel.Description("FI DocumentStructures")]
        FIDocumentStructures = 1171,
        [System.ComponentModel.Description("FI Agents")]
        FIAgents = 1181,
        [System.ComponentModel.Description("FI TaxTypes")]
        FITaxTypes = 1191,
        [System.ComponentModel.Description("FI Currencies")]
        FICurrencies = 1187,
        [System.ComponentModel.Description("FI Shifts")]
        FIShifts = 1175,
        [System.ComponentModel.Description("P ProductSizes")]
        PProductSizes = 1136,
        [System.ComponentModel.Description("P ProductSizeSets")]
        PProductSizeSets = 1137,
        [System.ComponentModel.Description("HSN")]
        ProductHSN = 1138,
        [System.ComponentModel.Description("FI SalesMan")]
        FISalesMan = 1117,
        /// <summary>
        /// 1119 is also Product and _Product, written as literals, and Products, written as
        /// Product. Only Products follows a change made here.
        /// </summary>
        [System.ComponentModel.Description("P Products")]
        PProducts = 1119,
        [System.ComponentModel.Description("P ProductBrands")]
        PProductBrands = 1121,
        [System.ComponentModel.Description("FI GiftVouchers")]
        FIGiftVouchers = 1199,
        /// <summary>
        /// The payroll masters use 1702 to 1743. Payroll screens at 2702 to 2741 are a different
        /// run.
        /// </summary>
        [System.ComponentModel.Description("Pay Location Types")]
        Payroll_PayLocationTypes = 1702,
        [System.ComponentModel.Description("Pay Locations")]
        Payroll_PayLocations = 1703,
        [System.ComponentModel.Description("Periodicities")]
        Payroll_Periodicities = 1705,
        [System.ComponentModel.Description("Pay Periods")]
        Payroll_PayPeriods = 1706,
        [System.ComponentModel.Description("PayRoll Years")]
        PayrollYears = 1707,
        [System.ComponentModel.Description("PayRoll HolidayLists")]
        Payroll_HolidayList = 1709,
        [System.ComponentModel.Description("Attendance Types")]
        Payroll_AttendanceTypes = 1712,
        [System.ComponentModel.Description("Shifts")]
        Payroll_Shifts = 1713,
        [System.ComponentModel.Description("Leave Types")]
        Payroll_LeaveTypes = 1716,
        [System.ComponentModel.Description("Leave Structure")]
        Payroll_LeaveStructure = 1717,
        [System.ComponentModel.Description("Pay Component Types")]
        Payroll_PayComponentTypes = 1721,
        [System.ComponentModel.Description("Pay Component")]
        Payroll_PayComponent = 1722,
        [System.ComponentModel.Description("Pay Structures")]
        Payroll_PayStructures = 1723,
        [System.ComponentModel.Description("Departments")]
        Payroll_Departments = 1726,
        [System.ComponentModel.Description("Designations")]
        Payroll_Designations = 1730,
        [System.ComponentModel.Description("Employment Types")]
        Payroll_EmploymentTypes = 1732,
        [System.ComponentModel.Description("Employee Types")]
        Payroll_EmployeeTypes = 1733,
        [System.ComponentModel.Description("Employees")]
        Payroll_Employees = 1734,
        [System.ComponentModel.Description("Loan Types")]
        Payroll_LoanTypes = 1740,
        [System.ComponentModel.Description("Advance Types")]
        Payroll_AdvanceTypes = 1741,
        [System.ComponentModel.Description("Visa Types")]
        Payroll_VisaTypes = 1742,
        [System.ComponentModel.Description("Gratuity Types")]
        Payroll_GratuityTypes = 1743,
        /// <summary>
        /// The CYRAREL reports use 8400 to 8406. ERPStockSearchReport (8402), CYRARELBarcodes
        /// (8405) and CouponsMaster (8407) are declared elsewhere in the same run.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Stock Search Report")]
        CYRARELStockSearchReport = 8400,
        [System.ComponentModel.Description("CYRAREL Stock Production Serial No Updation Report")]
        CYRARELStockProductionAttributesUpdationReport = 8401,
        [System.ComponentModel.Description("CYRAREL Void Stock Report")]
        CYRARELVoidStockReport = 8403,
        [System.ComponentModel.Description("CYRAREL Detailed Barcode History Report")]
        CYRARELDetailedBarcodeHistoryReport = 8404,
        [System.ComponentModel.Description("CYRAREL Bin Wise Current Stock Balances Report")]
        CYRARELBinWiseCurrentStockBalancesReport = 8406,
        /// <summary>
        /// The user and system tools use 9801 to 9806, and the user and voucher tools 9901 to 9989,
        /// with gaps filled from several places in the file.
        /// </summary>
        [System.ComponentModel.Description("Change Password")]
        ChangePassword=9801,
        [System.ComponentModel.Description("Backup")]
        Backup=9802,
        [System.ComponentModel.Description("Application Settings")]
        ApplicationSettings=9803,
        [System.ComponentModel.Description("User Shortcuts")]
        UserShortcuts=9804,
        /// <summary>
        /// 9805 is also USERSTARTUPSCREEN.
        /// </summary>
        [System.ComponentModel.Description("User Startup Screen")]
        UserStartupScreen=9805,
        /// <summary>
        /// 9806 is also _9806.
        /// </summary>
        [System.ComponentModel.Description("Branch Preferences")]
        BranchPreferences=9806,
        [System.ComponentModel.Description("Modify Product of Barcode")]
        ModifyProductofBarcode=9848,
        [System.ComponentModel.Description("EWB API Settings")]
        EWBAPISettings=9860,
        [System.ComponentModel.Description("EInvoice API Settings")]
        EInvoiceAPISettings=9861,
        [System.ComponentModel.Description("ZRA Upload Failed Transactions")]
        ZRAUploadFailedTransactions=9862,
        [System.ComponentModel.Description("Users")]
        Users=9901,
        [System.ComponentModel.Description("User Roles")]
        UserRoles=9902,
        /// <summary>
        /// 9903 is also _9903.
        /// </summary>
        [System.ComponentModel.Description("Client Registration")]
        ClientRegistration=9903,
        [System.ComponentModel.Description("User and UserRole Status Report")]
        UserandUserRoleStatusReport=9904,
        [System.ComponentModel.Description("User Rights")]
        UserRights=9905,
        [System.ComponentModel.Description("Edited Vouchers")]
        EditedVouchers=9906,
        [System.ComponentModel.Description("Deleted Vouchers")]
        DeletedVouchers=9907,
        [System.ComponentModel.Description("Saved Vouchers")]
        SavedVouchers=9908,
        [System.ComponentModel.Description("Linked Transactions")]
        LinkedTransactions=9909,
        [System.ComponentModel.Description("DA Updation")]
        DAUpdation=9910,
        /// <summary>
        /// 9911 is also BULKDELETE, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("Voucher Bulk Delete")]
        VoucherBulkDelete=9911,
        [System.ComponentModel.Description("Edited Mst")]
        EditedMst=9912,
        [System.ComponentModel.Description("Cancelled Vouchers")]
        CancelledVouchers=9913,
        [System.ComponentModel.Description("Mobile Report Generation")]
        MobileReportGeneration=9915,
        [System.ComponentModel.Description("SMS Configuration")]
        SMSConfiguration=9918,
        [System.ComponentModel.Description("Barcode Configuration")]
        BarcodeConfiguration=9919,
        [System.ComponentModel.Description("Mst Infinity Creator")]
        MstInfinityCreator=9922,
        [System.ComponentModel.Description("Voucher Series Configuration")]
        VoucherSeriesConfiguration=9925,
        [System.ComponentModel.Description("Create Company Template")]
        CreateCompanyTemplate=9930,
        [System.ComponentModel.Description("Menu Configuration")]
        MenuConfiguration=9938,
        [System.ComponentModel.Description("Clear Log Data")]
        ClearLogData=9942,
        [System.ComponentModel.Description("Authorization Configuration")]
        AuthorizationConfiguration=9943,
        [System.ComponentModel.Description("Pending Authorizations")]
        PendingAuthorizations=9944,
        [System.ComponentModel.Description("Authorize Report")]
        AuthorizeReport=9945,
        [System.ComponentModel.Description("Pending Authorizations Report")]
        PendingAuthorizationsReport=9947,
        [System.ComponentModel.Description("UnAuthorize Report")]
        UnAuthorizeReport=9949,
        [System.ComponentModel.Description("Delete Authorize And UnAuthorize Vouchers")]
        DeleteAuthorizeAndUnAuthorizeVouchers=9951,
        /// <summary>
        /// 9950 is declared after 9951, so ordering by value swaps it with
        /// DeleteAuthorizeAndUnAuthorizeVouchers.
        /// </summary>
        [System.ComponentModel.Description("Restore The Deleted Voucher")]
        RestoreTheDeletedVoucher=9950,
        [System.ComponentModel.Description("YearEnd Voucher Series Configuration")]
        YearEndVoucherSeriesConfiguration=9953,
        [System.ComponentModel.Description("Set Branch Status")]
        SetBranchStatus=9958,
        /// <summary>
        /// 9959 is also _9959.
        /// </summary>
        [System.ComponentModel.Description("Features")]
        Features=9959,
        [System.ComponentModel.Description("Modify Voucher User")]
        ModifyVoucherUser=9968,
        [System.ComponentModel.Description("SMS URI")]
        SMSURI=9970,
        [System.ComponentModel.Description("FMCG Schemes")]
        FMCG_Schemes = 9971,
        [System.ComponentModel.Description("Index Rebuild")]
        IndexRebuild=9978,
        /// <summary>
        /// 9982 is also RateConversion, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Rate Conversion")]
        CYRARELRateConversion = 9982,
        [System.ComponentModel.Description("CYRAREL Settings")]
        CYRARELSettings = 9983,
        /// <summary>
        /// 9984 is also ADHOCDELETE, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Adhoc Sales")]
        CYRARELAdhocSales = 9984,
        [System.ComponentModel.Description("CYRAREL Adhoc Reposting")]
        CYRARELAdhocReposting = 9986,
        /// <summary>
        /// 9987 is also _9987.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL Create Batch Or Barcode Master Data In Main Server")]
        CYRARELCreateBatchOrBarcodeMasterDataInMainServer = 9987,
        /// <summary>
        /// 9988 is shared with PaymentUpdation, so converting 9988 to a name can yield either
        /// member.
        /// </summary>
        [System.ComponentModel.Description("CYRAREL LIine Wise Adhoc Reposting")]
        CYRARELLineWiseAdhocReposting = 9988,
        [System.ComponentModel.Description("Schemes")]
        CYRARELSchemes = 9989,
        /// <summary>
        /// 13065 lies among the 13051 to 13072 statements declared near the top.
        /// </summary>
        [System.ComponentModel.Description("Trading and Profit and Loss")]
        TradingandProfitandLoss = 13065,
        [System.ComponentModel.Description("Print Barcodes")]
        PrintBarcodes=9851,
        /// <summary>
        /// The EFRIS members use 9651 to 9670, with gaps at 9654, 9662 to 9665 and 9667.
        /// </summary>
        [System.ComponentModel.Description("EFRISCheck Server Time")]
        EFRISCheckServerTime = 9651,
        [System.ComponentModel.Description("EFRIS LogIn")]
        EFRISLogIn = 9652,
        [System.ComponentModel.Description("EFRIS Get All Branches")]
        EFRISGetAllBranches = 9653,
        [System.ComponentModel.Description("EFRIS Goods Upload Verification")]
        EFRISGoodsUploadVerification = 9655,
        [System.ComponentModel.Description("EFRIS Goods Services Inquiry")]
        EFRISGoodsServicesInquiry = 9656, 
        [System.ComponentModel.Description("EFRIS Stock Quantity By Goods Id")]
        EFRISStockQuantityByGoodsId = 9657,
        [System.ComponentModel.Description("EFRIS Goods Services Inquiry By Goods Code")]
        EFRISGoodsServicesInquiryByGoodsCode = 9658,
        [System.ComponentModel.Description("EFRIS Server And Client Current Stock Balances")]
        EFRISServerAndClientCurrentStockBalances = 9659,
        [System.ComponentModel.Description("EFRIS Stock Variance Report")]
        EFRISStockVarianceReport = 9660,
        [System.ComponentModel.Description("EFRIS Taxpayer Information By TIN")]
        EFRISTaxpayerInformationByTIN = 9661,
        [System.ComponentModel.Description("EFRIS System Dictionary Update")]
        EFRISSystemDictionaryUpdate = 9666,
        [System.ComponentModel.Description("EFRIS Get All Exchange Rates")]
        EFRISGetAllExchangeRates = 9668,
        [System.ComponentModel.Description("EFRIS Query Excise Duty")]
        EFRISQueryExciseDuty = 9669,
        [System.ComponentModel.Description("EFRIS Configuration")]
        EFRISConfiguration = 9670,
        /// <summary>
        /// The ZRA and device members use 9852 to 9859. They share the 9850s with PrintBarcode
        /// (9850), PrintBarcodes (9851) and GeneralSettings (9855).
        /// </summary>
        [System.ComponentModel.Description("ZRA Device Initilazation")]
        ZRADeviceInitilazation = 9852,
        [System.ComponentModel.Description("ESD Registration")]
        ESDRegistration = 9853,
        [System.ComponentModel.Description("VEFD Configuration")]
        VEFDConfiguration = 9854,
        /// <summary>
        /// Same value as GeneralSettings, 9855.
        /// </summary>
        [System.ComponentModel.Description("ZRA Upload Exists Products")]
        ZRAUploadExistsProducts = 9855,
        [System.ComponentModel.Description("Upload Offline Transactions")]
        ZRAUploadOfflineTransactions = 9856,
        [System.ComponentModel.Description("ZRA Smart Invoice Log")]
        ZRASmartInvoiceLog = 9857,
        [System.ComponentModel.Description("ZRA Transaction Response")]
        ZRATransactionResponse = 9858,
        [System.ComponentModel.Description("ZRA Updated Imports Report")]
        ZRAUpdatedImportsReport = 9859,
        /// <summary>
        /// The submodule members have three-digit values (341 to 345, 490 to 493, 661 to 663, 319,
        /// 400, 619 to 624), below every screen id except the small 96 to 100 values.
        /// </summary>
        [System.ComponentModel.Description("FI Inventory SubModule")]
        FIInventorySubModule = 341,
        [System.ComponentModel.Description("FI Purchase SubModule")]
        FIPurchaseSubModule = 342,
        [System.ComponentModel.Description("FI Sales SubModule")]
        FISalesSubModule = 343, 
        [System.ComponentModel.Description("CYRAREL Inventory SubModule")]
        CYRARELInventorySubModule = 490,
        [System.ComponentModel.Description("CYRAREL Purchase SubModule")]
        CYRARELPurchaseSubModule = 491,
        [System.ComponentModel.Description("CYRAREL Sales SubModule")]
        CYRARELSalesSubModule = 492,
        [System.ComponentModel.Description("CYRAREL Stock Reports")]
        CYRARELStockReports = 493, 
        [System.ComponentModel.Description("FI Finance")]
        FIFinance = 345,
        [System.ComponentModel.Description("Racks")]
        Racks = 1141,
        /// <summary>
        /// 6001 is the value of MemberMaster, Memebers, SocietyMembers and Soc_MemberMst, which are
        /// all written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("Members Creation")]
        Soc_MembersCreation = 6001,
        /// <summary>
        /// 6003 is also Auto_EnquiriesFollowUp, whose value comes from counting on from 6002.
        /// </summary>
        [System.ComponentModel.Description("LoanTypes")]
        Soc_LoanTypes = 6003,
        [System.ComponentModel.Description("Loan Sub Types")]
        Soc_LoanSubTypes = 6005, 
        /// <summary>
        /// 6007 is also T6007, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("Interest Types")]
        Soc_InterestTypes = 6007,
        [System.ComponentModel.Description("Penal Types")]
        Soc_PenalTypes = 6010,
        [System.ComponentModel.Description("Soc_ Configuration")]
        Soc_Configuration = 6012,
        [System.ComponentModel.Description("Member Openings")]
        Soc_MemberOpenings = 6014,
        /// <summary>
        /// 6016 is also LoanOpenings, written as a literal.
        /// </summary>
        [System.ComponentModel.Description("Loan Openings")]
        Soc_LoanOpenings = 6016,
        [System.ComponentModel.Description("Ornaments")]
        Soc_Ornaments = 6018,
        [System.ComponentModel.Description("Notice Types")]
        Soc_NoticeType = 6020,
        /// <summary>
        /// 6022 is also SocietiesDepositOpenings, written as a literal.
        /// </summary>
        [System.ComponentModel.Description("Deposit Openings")]
        Soc_DepositOpenings = 6022,
        /// <summary>
        /// 6101 is also Soc_Loans, Loans and Soc_LoanTransaction, all written as this member's
        /// name.
        /// </summary>
        [System.ComponentModel.Description("Loans")]
        Soc_Loan = 6101,
        [System.ComponentModel.Description("Cash Payments")]
        Soc_CashPayments = 6104,
        [System.ComponentModel.Description("Loan Receipts")]
        Soc_LoanReceipts = 6107,
        /// <summary>
        /// 6110 is also CashReceipt, written as this member's name. It is not Cashreceipt, which is
        /// 8004.
        /// </summary>
        [System.ComponentModel.Description("Cash Receipts")]
        Soc_CashReceipts = 6110,
        /// <summary>
        /// 400 lies with the three-digit submodule values, not with the societies members around
        /// it.
        /// </summary>
        [System.ComponentModel.Description("Production")]
        ProductionReports = 400,
        /// <summary>
        /// 6103 is also Bank_Payments, written as a literal.
        /// </summary>
        [System.ComponentModel.Description("Bank Payments")]
        Soc_BankPayments = 6103,
        [System.ComponentModel.Description("Bank Receipts")]
        Soc_BankReceipts = 6109,
        [System.ComponentModel.Description("Loan")]
        Soc_LoanReports = 619,
        [System.ComponentModel.Description("Transfers")]
        Soc_Transfers = 6111,
        /// <summary>
        /// 6120 is also SocietiesERP_Deposits, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("Deposits")]
        Soc_Deposits = 6120,
        [System.ComponentModel.Description("Interest Calculations")]
        Soc_InterestCalculations = 6122,
        [System.ComponentModel.Description("Account Closing")]
        Soc_AccountClosing = 6124,
        [System.ComponentModel.Description("Operative Type")]
        Soc_OperativeType = 6013,
        [System.ComponentModel.Description("Account Type")]
        Soc_AccountType = 6019,
        [System.ComponentModel.Description("Loan Interest Calculations")]
        Soc_LoanInterestCalculations = 6106,
        [System.ComponentModel.Description("FI Financial Year")]
        FIFinancialYear = 1148,
        [System.ComponentModel.Description("Pending Authorizations")]
        Soc_PendingAuthorizations = 6140,
        [System.ComponentModel.Description("Delete Authorize And UnAuthorize Vouchers")]
        Soc_DeleteAuthorizeAndUnAuthorizeVouchers = 6142,
        [System.ComponentModel.Description("Dues List Report")]
        Soc_DuesListReport = 6143,
        [System.ComponentModel.Description("Additional Shares")]
        Soc_AdditionalShares = 6113,
        [System.ComponentModel.Description("Share Transfers")]
        Soc_ShareTransfers = 6115,
        [System.ComponentModel.Description("Share Withdrawals")]
        Soc_shareWithdrawls = 6117,
        [System.ComponentModel.Description("Share Dividend")]
        Soc_ShareDividend = 6126,
        /// <summary>
        /// 6118 is also TopUp_Loan_Entry, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("Loan Top Up")]
        Soc_LoanTopUp = 6118,
        [System.ComponentModel.Description("Notices")]
        Soc_Notices = 6119,
        [System.ComponentModel.Description("Deposits")]
        Soc_DepositReports = 621,
        [System.ComponentModel.Description("Members")]
        Soc_MembersReports = 623,
        [System.ComponentModel.Description("Ledger")]
        Soc_LedgerReports = 624,
        /// <summary>
        /// The production members here use 8501 to 8507. 8502 is also Production_Indent and 8503 is
        /// also _IssueToProduction, both written as literals.
        /// </summary>
        [System.ComponentModel.Description("Production Planning")]
        ProductionPlanning = 8501,
        [System.ComponentModel.Description("Production Indent")]
        ProductionIndent = 8502,
        [System.ComponentModel.Description("Issues To Production")]
        IssuesToProduction = 8503,
        [System.ComponentModel.Description("Receipts From Production")]
        ReceiptsFromProduction = 8505,
        [System.ComponentModel.Description("Production Closing")]
        ProductionClosing = 8507,
        [System.ComponentModel.Description("Charges Details Import")]
        Soc_ChargesDetailsImport = 6023,
        [System.ComponentModel.Description("Ornament Details Import")]
        Soc_OrnamentDetailsImport = 6024,
        [System.ComponentModel.Description("Deposit Details Import")]
        Soc_DepositDetailsImport = 6026,
        [System.ComponentModel.Description("Accounts Ledger Import")]
        Soc_AccountsLedgerImport = 6028,
        /// <summary>
        /// 1225 is also BOMMaster, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("BOM")]
        Production_BOM = 1225,
        [System.ComponentModel.Description("Production Stages")]
        Production_ProductionStages = 1226,
        [System.ComponentModel.Description("CYRAREL Stock Production")]
        Production_ERPStockProduction = 8254,
        [System.ComponentModel.Description("Vehicle Models")]
        Auto_VehicleModels = 1940,
        /// <summary>
        /// 1942 is also Vehicle and VehiclesMaster, both written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("Vehicles")]
        Auto_Vehicles = 1942,
        [System.ComponentModel.Description("Service Executives")]
        Auto_ServiceExecutives = 1958,
        [System.ComponentModel.Description("Auto Service SubModule")]
        AutoServiceSubModule = 319,
        [System.ComponentModel.Description("Service Sehedule")]
        Auto_ServiceSchedule = 1951,
        /// <summary>
        /// The ERP members use 8601 to 8632.
        /// </summary>
        [System.ComponentModel.Description("ERP Opening Stock")]
        ERPOpeningStock = 8601,
        [System.ComponentModel.Description("ERP Shortages")]
        ERPShortages = 8602,
        [System.ComponentModel.Description("ERP Excess")]
        ERPExcess = 8603,
        [System.ComponentModel.Description("ERP Stock Transfers")]
        ERPStockTransfers = 8604,
        [System.ComponentModel.Description("ERP Stock Transfer To Branch")]
        ERPStockTransferToBranch = 8605,
        [System.ComponentModel.Description("ERP Stock Received From Branch")]
        ERPStockReceivedFromBranch = 8606,
        [System.ComponentModel.Description("ERP Stock Planning")]
        ERPStockPlanning = 8607,
        /// <summary>
        /// 8608 is also SupplierStockAuditExecution, written as a literal.
        /// </summary>
        [System.ComponentModel.Description("ERP Stock Audit Execution")]
        ERPStockAuditExecution = 8608,
        [System.ComponentModel.Description("ERP Stock Audit")]
        ERPStockAudit = 8609,
        [System.ComponentModel.Description("ERP Static Batch Updation")]
        ERPStaticBatchUpdation = 8610,
        [System.ComponentModel.Description("ERP Purchase Orders")]
        ERPPurchaseOrders = 8611,
        [System.ComponentModel.Description("ERP Material Receipts")]
        ERPMaterialReceipts = 8612,
        /// <summary>
        /// 8613 is also PVAgainstMaterialReceipt, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("ERP Purchase Vouchers Against Material Receipts")]
        ERPPurchaseVouchersAgainstMaterialReceipts = 8613,
        [System.ComponentModel.Description("ERP Purchase Voucher")]
        ERPPurchseVoucher = 8614,
        [System.ComponentModel.Description("ERP Purchase Orders Cancellation")]
        ERPPurchaseOrdersCancellation = 8615,
        [System.ComponentModel.Description("ERP Material Returns")]
        ERPMaterialReturns = 8616,
        /// <summary>
        /// 8617 is also _PurchaseReturn, written as this member's name.
        /// </summary>
        [System.ComponentModel.Description("ERP Purchase Returns")]
        ERPPurchaseReturns = 8617,
        [System.ComponentModel.Description("ERP  Proforma Sales")]
        ERPProformaSales = 8621,
        [System.ComponentModel.Description("ERP Sales Orders")]
        ERPSalesOrders = 8622,
        [System.ComponentModel.Description("ERP Deliveries")]
        ERPDeliveries = 8623,
        [System.ComponentModel.Description("ERP POS Against Deliveries")]
        ERPPOSAgainstDeliveries = 8624,
        [System.ComponentModel.Description("ERP Sales Invoices")]
        ERPSalesInvoices = 8625,
        [System.ComponentModel.Description("ERP Sales Orders Cancellation")]
        ERPSalesOrdersCancellation = 8626,
        [System.ComponentModel.Description("ERP Delivery Returns")]
        ERPDeliveryReturns = 8627,
        [System.ComponentModel.Description("ERP Sales Returns")]
        ERPSalesReturns = 8628,
        [System.ComponentModel.Description("ERP POS Returns Against POS")]
        ERPPOSReturnsAgainstPOS = 8629,
        [System.ComponentModel.Description("ERP Rate Conversion")]
        ERPRateConversion = 8631,
        [System.ComponentModel.Description("ERP Exchange Days Setup")]
        ERPExchangeDaysSetupFRateConversion = 8632,
        [System.ComponentModel.Description("ERP Inventory SubModule")]
        ERP_InventorySubModule = 661,
        [System.ComponentModel.Description("ERP Purchase SubModule")]
        ERP_PurchaseSubModule = 662,
        [System.ComponentModel.Description("ERP Sales SubModule")]
        ERP_SalesSubModule = 663,
        [System.ComponentModel.Description("Stock Search Report")]
        ERPStockSearchReport = 8402,
        [System.ComponentModel.Description("FI Accounting Migration")]
        FIAccountingMigration = 8151,
        [System.ComponentModel.Description("CYRAREL Current Stock Regenration")]
        CYRAREL_CurrentStockRegenration = 9985,
        /// <summary>
        /// Same value as YearEndProcess, 9952.
        /// </summary>
        [System.ComponentModel.Description("Online Current Stock Search Report")]
        Acc_OnlineCurrentStockSearchReport = 9952,
        /// <summary>
        /// The FMCG members use 6185 to 6250, between the societies run (6001 to 6143) and the
        /// 8000s.
        /// </summary>
        [System.ComponentModel.Description("Opening Stock")]
        FMCG_OpeningStock = 6201,
        [System.ComponentModel.Description("Shortages")]
        FMCG_Shortages = 6202,
        [System.ComponentModel.Description("Excess")]
        FMCG_Excess = 6203,
        [System.ComponentModel.Description("Stock Transfers")]
        FMCG_StockTransfers = 6204,
        [System.ComponentModel.Description("Stock Audit")]
        FMCG_StockAudit = 6210,
        [System.ComponentModel.Description("Purchase Orders")]
        FMCG_PurchaseOrders = 6212,
        [System.ComponentModel.Description("Material Receipts")]
        FMCG_MaterialReceipts = 6213,
        [System.ComponentModel.Description("Purchase Vouchers Against Material Receipts")]
        FMCG_PurchaseVouchersAgainstMaterialReceipts = 6214,
        [System.ComponentModel.Description("Purchase Vouchers")]
        FMCG_PurchaseVouchers = 6216,
        [System.ComponentModel.Description("Purchase Orders Cancellation")]
        FMCG_PurchaseOrdersCancellation = 6218,
        [System.ComponentModel.Description("Material Returns")]
        FMCG_MaterialReturns = 6219,
        [System.ComponentModel.Description("Purchase Returns")]
        FMCG_PurchaseReturns = 6220,
        [System.ComponentModel.Description("Sale Invoices")]
        FMCG_SaleInvoices = 6230,
        [System.ComponentModel.Description("Sale Returns")]
        FMCG_SaleReturns = 6235,
        [System.ComponentModel.Description("Batches")]
        FMCG_Batches = 6185,
        [System.ComponentModel.Description("Load Chart Report")]
        FMCG_LoadChartReport = 6250,
        [System.ComponentModel.Description("Sales Orders")]
        FMCG_SalesOrder = 6225,
        [System.ComponentModel.Description("Deliveries")]
        FMCG_Deliveries = 6226,
        [System.ComponentModel.Description("Sales Invoices Against Deliveries")]
        FMCG_SaleInvoicesAgainstDeliveries = 6227,
        [System.ComponentModel.Description("Sales Orders Cancellation")]
        FMCG_SalesOrderCancellation = 6232,
        [System.ComponentModel.Description("Delivery Returns")]
        FMCG_DeliveryReturns = 6233,
        [System.ComponentModel.Description("Additional Issues And Damage Receipts")]
        Production_AdditionalIssuesAndDamageReceipts = 8504,
        [System.ComponentModel.Description("Finished Good Receipts")]
        Production_FinishedGoodReceipts = 8506,
        [System.ComponentModel.Description("CYRAREL Barcodes")]
        CYRARELBarcodes= 8405,
        [System.ComponentModel.Description("Coupons Master")]
        CouponsMaster = 8407,
        [System.ComponentModel.Description("Whatsapp Configuration")]
        WhatsappConfiguration = 9926,
        [System.ComponentModel.Description("Pendings Notifications Configuration")]
        PendingsNotificationsConfiguration = 9928,
        [System.ComponentModel.Description("Transporters")]
        Transporters = 1182,
        /// <summary>
        /// The five-digit ids from here (14368, 14691 to 14742) lie outside every other run in the
        /// enum.
        /// </summary>
        [System.ComponentModel.Description("Pending Holded Transactions Report")]
        CYRARELPendingHoldedTransactionsReport = 14368,
        [System.ComponentModel.Description("Customer Outstanding Followup Report")]
        Fin_CustomerOutstandingFollowupReport = 14691,
        [System.ComponentModel.Description("Customer Outstanding BillWise Detailed Report")]
        Fin_CustomerOutstandingBillWiseDetailedReport = 14692,
        [System.ComponentModel.Description("CYRAREL Barcode Rename")]
        CYRAREL_BarcodeRename = 14736,
        [System.ComponentModel.Description("CYRAREL Barcode Rates Updation")]
        CYRAREL_BarcodeRatesUpdation = 14737,
        [System.ComponentModel.Description("CYRAREL Barcode Attributes Updation")]
        CYRAREL_BarcodeAttributesUpdation = 14738,
        [System.ComponentModel.Description("CYRAREL Barcode Disc Rate Updation")]
        CYRAREL_BarcodeDiscRateUpdation = 14739,
        [System.ComponentModel.Description("CYRAREL Barcode WSP Updation")]
        CYRAREL_BarcodeWSPUpdation = 14740,
        [System.ComponentModel.Description("CYRAREL Barcode OSP Updation")]
        CYRAREL_BarcodeOSPUpdation = 14741,
        [System.ComponentModel.Description("CYRAREL Barcode Token Updation")]
        CYRAREL_BarcodeTokenUpdation = 14742,

        // Named by the setup and release-update parts, and below by callers in the other parts.
        // A positive value is the id of the dbo.Menu row the member names (the comment gives the
        // row or the source). A negative value means the id is not in the sources: it is a
        // placeholder, unique across the menu-id enums, that matches no menu item (-20001
        // downwards).
        AccBankPayment = -20001,
        /// <summary>
        /// From the start of this run to the end of the enum, no member carries a Description
        /// attribute, so reading DescriptionAttribute from these fields returns null. In
        /// Enum.GetValues the negative placeholders come after every positive value, because the
        /// ordering uses unsigned values.
        /// </summary>
        AccBankReceipt = -20002,
        AccBilling = -20003,
        AccCashDayBook = -20004,
        AccCashReceipt = -20005,
        AccContraVoucher = -20006,
        AccDayBook = -20007,
        /// <summary>
        /// Written as the literal 8128 and not as FIDeliveries, so it keeps 8128 even if
        /// FIDeliveries is renumbered. Members written as another member's name move with that
        /// member.
        /// </summary>
        AccDeliveryNote = 8128, // FI Accounting 'Deliveries'
        AccJournalEntry = -20008,
        AccJournalVoucher = -20009,
        AccMaterialReceived = 8088, // FI Accounting 'Material Receipts'
        AccPayment = -20010,
        AccPurchase = -20011,
        AccPurchaseCreditNote = -20012,
        AccPurchaseInvoice = 8090, // FI Accounting 'Purchase Vouchers'
        AccPurchaseInvoiceReturn = -20013,
        AccPurchaseOrder = 8086, // FI Accounting 'Purchase Orders'
        AccPurchaseSysReturn = -20014,
        AccReceiptNote = -20015,
        AccRejectionOut = -20016,
        AccSalesCreditNote = -20017,
        AccSalesInvoice = 8130, // FI Accounting 'Sales Invoices'
        AccSalesInvoiceReturn = -20018,
        AccSalesOrder = 8126, // FI Accounting 'Sales Orders'
        AccSalesQuotation = -20019,
        AccSalesRegReport = -20020,
        AccSalesReturn = 8136, // FI Accounting 'Sales Returns'
        AccSalesSysReturn = -20021,
        ActDCRpt = -20022,
        ASM_FarmerRequest = -20023,
        ASM_FarmRegister = -20024,
        ASM_FRSummary = -20025,
        ASM_PDAnalysis = -20026,
        ASM_PDASummary = -20027,
        ASM_PDReport = -20028,
        ASM_PendingDoc = -20029,
        ASM_VB_NWCommodities = -20030,
        ASM_VB_OWN = -20031,
        ASM_VB_WCCommodities = -20032,
        ASM_VGP_Summary = -20033,
        B2CLRpt = -20034,
        /// <summary>
        /// Like the other CF, PO, TO and vessel members beside it, this uses a literal from the
        /// 2951 to 2994 Auto run, so each shares its id with an Auto service member declared near
        /// the top.
        /// </summary>
        BankGLReport = 2990, // comment beside the caller (Auto_InsertionProcess)
        CFAndCopyAnalysisda = 2992, // comment beside the caller (Auto_InsertionProcess)
        CFIssueData = 2951, // comment beside the caller (Auto_InsertionProcess)
        CFReceiptData = 2953, // comment beside the caller (Auto_InsertionProcess)
        CFStockLedgerData = 2955, // comment beside the caller (Auto_InsertionProcess)
        CFSummaryData = 2956, // comment beside the caller (Auto_InsertionProcess)
        CommissionContractRpt = -20035,
        DCRpt = -20036,
        DLWithLRRpt = -20037,
        DLWithoutLRRpt = -20038,
        ExDefReplaceRpt = -20039,
        GSTAnx1Rpt = -20040,
        GSTR1AdvReceipt = -20041,
        GSTR1Amendment = -20042,
        GSTR1B2B = -20043,
        GSTR1B2BA = -20044,
        GSTR1B2CL = -20045,
        GSTR1DCSDetails = -20046,
        GSTR1EInvoice = -20047,
        GSTR1Rpt = -20048,
        GSTR1ZeroRateSupply = -20049,
        GSTR3BRpt = -20050,
        LossRpt = -20051,
        MRRpt = -20052,
        OutstandingSotckReport = 2957, // comment beside the caller (Auto_InsertionProcess)
        PaymentAndReceipts = 2976, // comment beside the caller (Auto_InsertionProcess)
        PBRpt = -20053,
        PODeliveryPlanSummaryData = 2959, // comment beside the caller (Auto_InsertionProcess)
        PORpt = -20054,
        PreGSTSBRpt = -20055,
        ProductMovementRpt = -20056,
        ProductStockRpt = -20057,
        PRSRpt = -20058,
        Purchases = -20059,
        ReplaceDefect = -20060,
        ReportRpt = -20061,
        RepRcvRpt = -20062,
        RequestToMasterTwoData = 2994, // comment beside the caller (Auto_InsertionProcess)
        Sales = -20063,
        SalesReturnRpt = -20064,
        SBRpt = -20065,
        ServiceDataV = 2961, // comment beside the caller (Auto_InsertionProcess)
        SRFBRpt = -20066,
        SRRpt = -20067,
        Statutory = -20068,
        TaxStnRpt = -20069,
        TODataV = 2963, // comment beside the caller (Auto_InsertionProcess)
        VatSummaryRpt = -20070,
        VB_Invoice = -20071,
        VDL_Invoice = -20072,
        VesselIssueData = 2969, // comment beside the caller (Auto_InsertionProcess)
        VGP_Invoice = -20073,
        VPO_Invoice = -20074,
        VsslAgentInvoicesReport = 2967, // comment beside the caller (Auto_InsertionProcess)
        WorkOrderData = 2971, // comment beside the caller (Auto_InsertionProcess)
        /// <summary>
        /// The placeholder numbering continues from -20074 to -20075, so the two runs of
        /// placeholders do not overlap.
        /// </summary>
        Admin_Enable_Feature = -20075,
        BOMReport = -20076,
        BatchIndexReport = -20077,
        BranchConfigurationMaster = -20078,
        CYRAREL_Production_DeptCloseIssues = -20079,
        CYRAREL_Production_IssueEntry = -20080,
        CYRAREL_Production_KanbanFGReceipt = -20081,
        CardPolicy = -20082,
        ChequeDetailsReport = -20083,
        ColorWiseSizeReport = -20084,
        CustomerCategoryWisePrice = -20085,
        DailyProductionEntry = -20086,
        DailyProductionList = -20087,
        DailyProductionTag = -20088,
        FGRList = -20089,
        IndentReconciliationReport = -20090,
        LinenReceiptVsConsumptionReport = -20091,
        MrVsPoPendingPVI = -20092,
        NewFloor = -20093,
        OrderReconciliationReport = -20094,
        OrderToProductionPlanning_List = -20095,
        PDCEntry = -20096,
        PDCList = -20097,
        PP_Materials_RequirementPlanning = -20098,
        PP_NonRGPorAssemblyIndent = -20099,
        PP_OrderToProductionPlanning = -20100,
        /// <summary>
        /// 1685 is the literal that BarcodePolicy holds, so the two names share one id.
        /// </summary>
        ProductBarcodePolicy = 1685, // 'Barcode Policy' (BarcodePolicy)
        ProductBarcodePolicyReport = -20101,
        ProductClassification = -20102,
        ProductCumulative = -20103,
        ProductDiscountMaster = -20104,
        ProductReorderLevel = -20105,
        ProductionPlanningList = -20106,
        PurchaseEnquiry = 8315, // CYRAREL Procurement 'Purchase Enquiry'
        PurchaseEnquiryAuth = 8316, // CYRAREL Procurement 'Purchase Enquiry Authorizations'
        PurchaseIndent = 8311, // CYRAREL Procurement 'Purchase Indent'
        PurchaseOrderEntry = -20107,
        PurchaseOrderVoucherCancel = -20108,
        PurchaseQuotation = 8317, // CYRAREL Procurement 'Purchase Quotation'
        PurchaseQuotationAuth = 8318, // CYRAREL Procurement 'Purchase Quotation Authorizations'
        PurchaseVendorAddressRegn = -20109,
        RackSizeWise = -20110,
        ReorderLevelMappingColorWise = -20111,
        ReorderLevelSKUCodeWise = -20112,
        SKUCodeWiseReport = -20113,
        SalesManMaster = -20114,
        SalesmanCommissionPolicy = -20115,
        ShortClosedPendings = -20116,
        SizeMaster = -20117,
        SizeSetMaster = -20118,
        SocDDS = -20119,
        SocFDMaster = -20120,
        SocFixedDepositMaster = -20121,
        SocIntersetPostingEntry = -20122,
        SocLoan = -20123,
        SocLoanPayable = -20124,
        SocMemberAccount = -20125,
        SocMemberEntry = -20126,
        SocOtherCollection = -20127,
        SocPigmyScheme = -20128,
        SocPremiumScheme = -20129,
        SocRDMaster = -20130,
        SocRenewFixedDepositMaster = -20131,
        SocSavingsScheme = -20132,
        StoveColorWise = -20133,
        UOMConv = -20134,
        UPIPolicy = -20135,
        UrdDetailsReport = -20136,
        // Named by callers in the other parts.
        Academic = -20137,
        /// <summary>
        /// Written as FIOpeningStock, so the value is 8041 and follows that member. Around it the
        /// placeholder run steps from -20137 (Academic) to -20139.
        /// </summary>
        AccERPOpeningStockUC = FIOpeningStock, // FI Accounting 'Opening Stock'
        AccountDataAccMasGodown = -20139,
        AccountDataAccMasItems = -20140,
        AccountMasters = -20141,
        Accounts = -20142,
        AccountsAccountingGroup = -20143,
        AccountsGLAccounts = -20144,
        Acc_SalesBill_Retail = -20145,
        Acc_SalesBill_Wholesale_CreditNote = -20146,
        Acc_SalesBill_Wholesale_Invoice = -20147,
        Acc_SalesBill_Wholesale_Invoice_CF = -20148,
        AcPurchaseGST = -20149,
        AcPurchaseGSTLimitedSingleRate = -20150,
        AcPurchaseGSTOther = -20151,
        AcPurchaseReturnGST = -20152,
        AcPurchaseReturnGSTLimitedSingleRate = -20153,
        AcPurchaseReturnGSTOther = -20154,
        AcSalesGST = -20155,
        AcSalesGSTLimitedSingleRate = -20156,
        AcSalesGSTOther = -20157,
        AcSalesReturnGST = -20158,
        AcSalesReturnGSTLimitedSingleRate = -20159,
        AcSalesReturnGSTOther = -20160,
        AddOn = -20161,
        AdhocSalesReposting = -20162,
        ADM_RS_ONLINE_STOCK = -20163,
        AdobeCNNIIAMGOM1301LinknewReport = -20164,
        AdobeCNNIIAMGOM1301Report = -20165,
        AdobeCNNLTSOMAMGOM1301LReports = -20166,
        AdobeNLTSOMAMGOM1301TReports = -20167,
        AdobePRTAXLinkNLTSOMAMGOM1301TReport = -20168,
        AdobePurchaseInvoiceWithOutLinkingToRSYSINDZ05269REport = -20169,
        AdobePurchaseReportMenu = -20170,
        AdobePurchaseReturnReportMenu = -20171,
        AdobePurchaseReturnWithoutLinkReportMenu = -20172,
        AdobeSalesCreditNoteChallanofGSTItemAgainstOriginalDebitNote = -20173,
        AdobeSalesReportMenu = -20174,
        AdobeSalesReturnDebitNoteLinkedToSalesInvoiceReport = -20175,
        AdobeSalesReturnDebitNoteReport = -20176,
        AdvanceAdjustment = -20177,
        AdvanceAdjustmentReturn = -20178,
        /// <summary>
        /// Sits outside the alphabetical placeholder run, whose values end at -20760. A value cast
        /// to the enum as -20765 gives Agent, and 1181 gives FIAgents.
        /// </summary>
        Agent = -20765, // a distinct case beside Agents (1181) in MstMenuHelper; its own id is not in the sources
        AssignCrateTypeToDimensionsUlb = -20179,
        AssignLotDimensionULBtCratesNRPN = -20180,
        AtlassianCNNoRefNIIAMGOM1301T0Report = -20181,
        AtlassianInvoiceRSYSIND202425001ReportMenu = -20182,
        AtlassianPurchaseATLServicesSGCGReportMenu = -20183,
        AtlassianPurchaseNIIAMGOM1301Report = -20184,
        AtlassianPurchaseReportMenu = -20185,
        AtlassianPurchaseReturnNLTSOMAMGOM1301TReport = -20186,
        AtlassianPurchaseReturnReportMenu = -20187,
        AtlassianPurchaseReturnWithoutLinkReportMenu = -20188,
        AtlassianPurchaseSGSTCGSTUTGSTReportMenu = -20189,
        AtlassianSalesCNNLTSOMAMGOM1301LReport = -20190,
        AtlassianSalesReportMenu = -20191,
        AtlassianSalesRSYSIND2024Report = -20192,
        /// <summary>
        /// -20766, like Agent, is outside the main placeholder run.
        /// </summary>
        AuthorizationPendings = -20766, // a distinct case beside PendingAuthorizations (9944) in FinHelper; its own id is not in the sources
        AutomobileMaster = -20193,
        AutomobileShowroom = -20194,
        AutomobileTransactions = -20195,
        AutoSales = -20196,
        AutoSalesInvoice = -20197,
        AutoShowroom = -20198,
        AutoShowroomOtherViews = -20199,
        AutoShowroomSettings = -20200,
        AutoWarrantyClaimSend = -20201,
        BankBookReport = -20202,
        BankRVsndFurthHRcfMonths = -20203,
        /// <summary>
        /// 6103 is the literal on Soc_BankPayments, so this member does not follow a change made to
        /// that member.
        /// </summary>
        Bank_Payments = 6103, // Societies ERP 'Bank Payments' (Soc_CashPaymentsDesign)
        BarcodeStockPostingCS = -20204,
        BillSundry = -20205,
        BillwiseOnPendingPaymentReport = -20206,
        BinLocationwiseStockRegister = -20207,
        /// <summary>
        /// Value 1225, through Production_BOM.
        /// </summary>
        BOMMaster = Production_BOM, // 'BOM'
        BOMRGFProduction = -20209,
        Branch = -20210,
        BRSReport = -20211,
        BUILDING = -20212,
        Campus = -20213,
        CashAndBankBookReport = -20214,
        CashBookReport = -20215,
        CashHandover = -20216,
        /// <summary>
        /// Value 8005, through FICashPayments. The next member gives 8004 through FICashReceipts.
        /// </summary>
        CashPayment = FICashPayments, // FI Finance 'Cash Payments'
        Cashreceipt = FICashReceipts, // FI Finance 'Cash Receipts'
        CatWisePLInStock = -20219,
        CatWisePLInStockPercentage = -20220,
        Charity = -20221,
        ChequeBookView = -20222,
        ChOfAcc = -20223,
        City = -20224,
        CNNIIAMGOM1301LinknewReport = -20225,
        CNNIIAMGOM1301Report = -20226,
        ConsignmentCurrentStockRegisterCustomerwise = -20227,
        ContraVoucher = -20228,
        Country = -20229,
        CrateCheckInRawMaterialConsumption = -20230,
        CrateFlowWithLots = -20231,
        /// <summary>
        /// Value 8024, through FICustomerCreditNotes.
        /// </summary>
        CreditNote = FICustomerCreditNotes, // FI Finance 'Customer Credit Notes'
        CreditNoteForSales = -20233,
        CreditNoteInvoice = -20234,
        /// <summary>
        /// Value 1003, through FICustomerAccounts. Customers on the next member has the same value,
        /// and CUSTOMER at the end reaches it through this member.
        /// </summary>
        Customer = FICustomerAccounts, // 'Customer Accounts'
        Customers = FICustomerAccounts, // 'Customer Accounts'
        CYRAREL1CashSalesBillManual = -20237,
        CYRAREL1CashSalesReturnManual = -20238,
        CYRARELProduction = -20239,
        CYRARELSaleInvoiceAginstDL = -20240,
        CYRARELSalesBillManual = -20241,
        CYRARELSalesInvoicesUC = -20242,
        CYRARELSalesReturnManual = -20243,
        CYRARELStockAuditHold = -20244,
        CYRARELTransferMR = -20245,
        CYRAREL_OUTPUT_FROM_FACTORY = -20246,
        CYRAREL_OUTPUT_FROM_JOBWORKER = -20247,
        DataCollecting = -20248,
        DataCollectingSend = -20249,
        DataDeleteUNAuthorize = -20250,
        DataGatheringHub = -20251,
        DC = -20252,
        DebitDocument = -20253,
        /// <summary>
        /// Value 8022, through FISupplierDebitNotes.
        /// </summary>
        DebitNote = FISupplierDebitNotes, // FI Finance 'Supplier Debit Notes'
        DebitNoteForSales = -20255,
        DebitNoteInvoice = -20256,
        Decant = -20257,
        DecantMultiFrmrmAndPartyIntoOtherTypeOfKegs = -20258,
        DefaultView = -20259,
        DeliveryChallan = -20260,
        DeliveryNote = -20261,
        DocIdModify = -20262,
        DocIdRollBackDefinition = -20263,
        DressSI = -20264,
        DressSKU = -20265,
        DressSP = -20266,
        EasyAccountsMasterData = -20267,
        EditableAcPurchaseGST = -20268,
        EditableAcSalesGST = -20269,
        EInvoice = -20270,
        EInvoiceCancel = -20271,
        EInvoiceSRV = -20272,
        EmployeeMaster = -20273,
        ERP = -20274,
        ESalesInvoice = -20275,
        ESalesReturnInvoice = -20276,
        Ewb_Settings = -20277,
        Exception = -20278,
        ExpensesContractorsRepotringMenu = -20279,
        ExpensesRepotringMenu = -20280,
        ExportInvoice = -20281,
        ExportNote = -20282,
        ExportsInvoice = -20283,
        ExportsInvoiceReturn = -20284,
        FabricPurchaseAreaBasedUC = -20285,
        FabricPurchaseReturnUC = -20286,
        FabricPurchaseUC = -20287,
        FandE = -20288,
        Favourites = -20289,
        FCLStatement = -20290,
        FGItemRawMaterialConsumption = -20291,
        FIAutoJCOut = -20292,
        FIAutoProforma = -20293,
        Finance = -20294,
        FinishedProductReceivedIndent = -20295,
        FIPRD = -20296,
        FIPRD_UnPack = -20297,
        FIPROD = -20298,
        FIRDN = -20299,
        FIRFP = -20300,
        FISDN_Free = -20301,
        FI_Trans_Soc_Loan = -20302,
        FMAPOSales_MIG = -20303,
        FMAPOSSalesReturn_MIG = -20304,
        FMASalesReturn_MIG = -20305,
        FMCG = -20306,
        FMCGPurchaseChallan = -20307,
        FMCGPurchaseCrOS = -20308,
        FMCGSalesAgainstInvoice = -20309,
        FORMAN = -20310,
        FPurchaseAdjustmentY = -20311,
        FPurchaseY = -20312,
        FrmOptions = -20313,
        FSalesAdjustmentY = -20314,
        FScreenUnAuthorization = -20315,
        GeneralOptions = -20316,
        GoodsRecieptNotePrint = -20317,
        Groups = -20318,
        GroupWiseTrialBalReport = -20319,
        GSTCustomersRegister = -20320,
        GstPIN = -20321,
        GSTR1List = -20322,
        GSTR2List = -20323,
        GSTSuppliersRegister = -20324,
        GstValues = -20325,
        Hajj = -20326,
        HiddenOSStockVerification = -20327,
        HoldedSalesInvoice = -20328,
        Home = -20329,
        HOStockEffectEntry = -20330,
        IBBills = -20331,
        IBCNotes = -20332,
        IBContraVouchers = -20333,
        IBDirectBills = -20334,
        IBDNotes = -20335,
        IBJobOrders = -20336,
        IBJobWorkIssues = -20337,
        IBJobWorkReceives = -20338,
        IBJVouchers = -20339,
        IBPayments = -20340,
        IBPurchaseChallans = -20341,
        IBPurchaseInvoices = -20342,
        IBPurchaseOrders = -20343,
        IBPurchaseQuotations = -20344,
        IBPurchaseReturnChallans = -20345,
        IBPurchaseReturnInvoices = -20346,
        IBReceipts = -20347,
        IBSalesChallans = -20348,
        IBSalesInvoices = -20349,
        IBSalesOrders = -20350,
        IBSalesQuotation = -20351,
        IBSalesReturnChallans = -20352,
        IBSalesReturnInvoices = -20353,
        ICS = -20354,
        ImmigrationManager = -20355,
        ImportCashPayment = -20356,
        ImportCreditNote = -20357,
        ImportDebitNote = -20358,
        ImportJournalVoucher = -20359,
        ImportPaymentVoucher = -20360,
        ImportPurchaseInvoiceWithAddItem = -20361,
        ImportPurchaseReturn = -20362,
        ImportPurchaseWithAddTax = -20363,
        ImportReceiptVoucher = -20364,
        ImportsInvoice = -20365,
        ImportsInvoiceReturn = -20366,
        InambPurchaseReturnWithAddTax = -20367,
        InambPurchaseWithAddTax = -20368,
        Invoice = -20369,
        InvoiceCreditNote = -20370,
        InvoiceDebitNote = -20371,
        InvoicewithDeliveryChallan = -20372,
        Inward = -20373,
        InwardDelivery = -20374,
        InwardOrder = -20375,
        INWARDS_FROM_FACTORY = -20376,
        INWARD_FROM_JOBWORKER = -20377,
        /// <summary>
        /// Literal 2961, the value Auto_JobcardInvoices, ServiceDataV and Auto_JobCardInvoice also
        /// hold.
        /// </summary>
        JobcardInvoice = 2961, // Auto Service 'Jobcard Invoices'
        JobcardToVehicleInspection = -20379,
        JobcardTravelTaxirePurchase = -20380,
        JobcardVehicleInspection = -20381,
        JobWorkConsumption = -20382,
        JobWorkDC_Inward = -20383,
        JobWorkDC_Outward = -20384,
        JournalVoucher = -20385,
        LastGRTransactionDateStockAgingReport = -20386,
        LoanDisbursement = -20387,
        LoanOpenings = 6016, // Societies ERP 'Loan Openings'
        LOPNote = -20388,
        MANUFACTURER_PURCHASE_ORDER_FOR_PRODUCT_LINE = -20389,
        MappingandDownloadMobilityVoucher = -20390,
        Masonary = -20391,
        MasterDataAccountsCategory = -20392,
        MasterDataAccountsLedgerGroup = -20393,
        MasterDataCashDisc = -20394,
        MasterDataInvDisc = -20395,
        MasterDataItemMaster = -20396,
        MasterDataItemMasterBarcode = -20397,
        MasterDataItemMasterCategory = -20398,
        MasterDataItemMasterMake = -20399,
        MasterDataItemMasterModel = -20400,
        MasterDataItemMasterUnits = -20401,
        MasterDataItemPriceList = -20402,
        MasterDataItemsDetail = -20403,
        MasterDataLedgerAccounts = -20404,
        MasterDataProcess = -20405,
        MaterialInwards = -20406,
        MaterialProforma = -20407,
        /// <summary>
        /// Value 6001, through Soc_MembersCreation. Memebers, SocietyMembers and Soc_MemberMst
        /// reach the same number the same way.
        /// </summary>
        MemberMaster = Soc_MembersCreation, // Societies ERP 'Members Creation'
        MemberPunchWiseTransaction = -20409,
        MemberShip_Opening_Transaction = -20410,
        Memebers = Soc_MembersCreation, // Societies ERP 'Members Creation'
        Menu_277 = -20412,
        Menu_500 = -20413,
        Mercantile = -20414,
        MISPerson = -20415,
        MISPersonGroups = -20416,
        MISPersonOne = -20417,
        MI_SetCurrencyExchangeRates = -20418,
        MI_Society_LoanEntry = -20419,
        MStyleSaleInvoice = -20420,
        MultipleDeposit = -20421,
        MultipleWithdraw = -20422,
        MWZWEmployeeMst = -20423,
        OpenningStock = -20424,
        OSMaterialReceipt = -20425,
        OSStockVerification = -20426,
        OtherViews = -20427,
        OUTPUT_FROM_CYRAREL = -20428,
        Outward = -20429,
        OutwardDelivery = -20430,
        OutwardOrder = -20431,
        OutwardSlip = -20432,
        PaintPurchaseReturnUC = -20433,
        PaintPurchaseUC = -20434,
        Parties = -20435,
        Partners = -20436,
        PartsUsedInCreationOfRMandWP = -20437,
        PartyWiseTaxableValuesUploadUpdate = -20438,
        PartyWiseTaxableValuesUploadXl = -20439,
        /// <summary>
        /// Value 8003, through FIPartyPayments.
        /// </summary>
        PaymentVoucher = FIPartyPayments, // FI Finance 'Party Payments'
        Payroll = -20441,
        PayrollAdHocPayment = -20442,
        PayrollMonthlyPayment = -20443,
        PayrollPayslip = -20444,
        Payslip = -20445,
        PayslipSalaryPaid = -20446,
        PF_AssetEntryWOPurchase = -20447,
        Pharmacy = -20448,
        PhysicalStockRegister = -20449,
        POCPDI = -20450,
        PointofSaleInvoice = -20451,
        POM = -20452,
        PortalSales = -20453,
        POS = -20454,
        POSHold = -20455,
        PosMultiRoomOrdering = -20456,
        PosMultiRoomPurchase = -20457,
        PosOtherTypeSalesReturn = -20458,
        /// <summary>
        /// PosPurchase and posPurchase differ only in case and have separate values (-20459 and
        /// -20460). An Enum.Parse with ignoreCase true matches both spellings and returns only one
        /// member, so only a case-sensitive parse reaches each of them reliably.
        /// </summary>
        PosPurchase = -20459,
        posPurchase = -20460,
        PosPurchaseReturn = -20461,
        /// <summary>
        /// PosSales and posSales differ only in case (-20462 and -20463), and the same limit on
        /// case-insensitive parsing applies.
        /// </summary>
        PosSales = -20462,
        posSales = -20463,
        POSSalesInvoice = -20464,
        PosSalesReturn = -20465,
        PPR = -20466,
        PrintCodeMaker = -20467,
        /// <summary>
        /// Literal 1119, so it stays put if PProducts is renumbered. Products at the end is written
        /// as this member and so follows this literal, not PProducts.
        /// </summary>
        Product = 1119, // 'Products'
        ProductGroup = -20468,
        ProductionIssueM2PI = -20469,
        ProductionIssueMI = -20470,
        ProductionPlanningReport = -20471,
        Programs = -20472,
        Projected_SalesVoucher = -20473,
        PSalesReturnNote = -20474,
        PurApprovalOrder = -20475,
        PurchaseAgainstPaymentsReport = -20476,
        PurchaseCreditNotes = -20477,
        PurchaseDebitNotes = -20478,
        PurchaseInput = -20479,
        PurchaseInvoice = -20480,
        PurchaseInvoiceAreaBasedUC = -20481,
        PurchaseInvoiceNS = -20482,
        PurchaseInvoiceThroughExcel = -20483,
        PurchaseInvoiceUC = -20484,
        PurchaseInvoiceWithAddItem = -20485,
        PurchaseInvoiceWithAddItem_2_Qty = -20486,
        PurchaseInvoiceWith_2_Qty = -20487,
        PurchaseLedgerReport = -20488,
        PurchaseOrder = -20489,
        PurchaseOrderOS = -20490,
        PurchaseOrderUC = -20491,
        PurchaseRegister = -20492,
        PurchaseRegisterCompositionScheme = -20493,
        PurchaseRegisterReverse = -20494,
        PurchaseRegisterReverseCompositionScheme = -20495,
        PurchaseRegisterReverseUT = -20496,
        PurchaseRegisterUT = -20497,
        PurchaseReportSummary = -20498,
        PurchaseReturn = -20499,
        PurchaseReturnCompositionScheme = -20500,
        PurchaseReturnIndianReport = -20501,
        PurchaseReturnInvoiceThroughExcel = -20502,
        PurchaseReturnInvoiceUC = -20503,
        PurchaseReturnLedgerReposting = -20504,
        PurchaseReturnUT = -20505,
        PurchaseReturnWithAddItem = -20506,
        /// <summary>
        /// Literal 8272, the value CYRARELPurchaseVoucherWithoutInventory holds.
        /// </summary>
        PurchaseVoucher_WithoutInventory = 8272, // CYRAREL 'Purchase Voucher Without Inventory'
        PURCHASE_ORDER = -20507,
        PURCHASE_WITH_BARCODE = -20508,
        /// <summary>
        /// Value 8613, through ERPPurchaseVouchersAgainstMaterialReceipts. PVAgainstMR on the next
        /// member is a separate placeholder.
        /// </summary>
        PVAgainstMaterialReceipt = ERPPurchaseVouchersAgainstMaterialReceipts, // ERP 'Purchase Vouchers Against Material Receipts'
        PVAgainstMR = -20510,
        /// <summary>
        /// Value 8289, through CYRARELPurchaseVouchersAgainstMaterialReceipts, not the ERP value
        /// that PVAgainstMaterialReceipt holds.
        /// </summary>
        PV_AgnstMR = CYRARELPurchaseVouchersAgainstMaterialReceipts, // CYRAREL 'Purchase Vouchers Against Material Receipts'
        PwithBOM = -20512,
        QCTransactionsNRGPRGPRegister = -20513,
        QualityControlTransactionsConsumptionRegister = -20514,
        QualityControlTransactionsStockRegister = -20515,
        QuickPOSSales_MIP = -20516,
        Quotation = -20517,
        RawMaterialConsumptionAsPerRPN = -20518,
        Receipt = -20519,
        ReceiptNote = -20520,
        ReceiptResponsePortal = -20521,
        /// <summary>
        /// Value 8002, through FIPartyReceipts.
        /// </summary>
        ReceiptVoucher = FIPartyReceipts, // FI Finance 'Party Receipts'
        Refresh = -20523,
        Renewals = -20524,
        RentalPurchaseVoucher = -20525,
        /// <summary>
        /// Literal 13071, the value BalanceSheet holds. ReportsTrialBalance below uses the literal
        /// 13051.
        /// </summary>
        ReportsBalanceSheet = 13071, // FI Finance 'Balance Sheet'
        ReportsLedger = -20526,
        ReportsStockSummary = -20527,
        ReportsTrialBalance = 13051, // FI Finance 'Trial Balance'
        Reserve = -20528,
        RestoredVouchers = -20529,
        RetailInvoice = -20530,
        RetailPOSBill = -20531,
        RetailReturnInvoice = -20532,
        RichPOSIntf = -20533,
        RMR = -20534,
        RoadSignMark = -20535,
        SalaryMaster = -20536,
        SaleInvoice = -20537,
        SaleInvoiceHO = -20538,
        SaleInvoiceJobWork = -20539,
        SaleInvoiceRetail = -20540,
        SalePack = -20541,
        SalePackBill = -20542,
        SalePickList = -20543,
        SalePosScreen = -20544,
        SalesAdvanceReversal = -20545,
        SalesAdvanceReversalReturn = -20546,
        SalesAgainstReceiptsReport = -20547,
        SalesBill = -20548,
        SalesCreditNotes = -20549,
        SalesDebitNotes = -20550,
        SalesInvoice = -20551,
        SalesInvoiceRepost = -20552,
        SalesLedgerReport = -20553,
        SalesOrder = -20554,
        SalesRegister = -20555,
        SalesRegisterCompositionScheme = -20556,
        SalesRegisterReverse = -20557,
        SalesRegisterReverseCompositionScheme = -20558,
        SalesRegisterReverseUT = -20559,
        SalesRegisterUT = -20560,
        SalesReportSummary = -20561,
        SalesReturn = -20562,
        SalesReturnCompositionScheme = -20563,
        SalesReturnLedgerReposting = -20564,
        SalesReturnReverseCompositionScheme = -20565,
        SalesReturnReverseUT = -20566,
        SalesReturnUT = -20567,
        SalesVsPurchaseMrn = -20568,
        SampleNote = -20569,
        ScanBarcodeReceipts = -20570,
        ScreenConfiguration = -20571,
        Select = -20572,
        SEL_LD_Statement_Report = -20573,
        SemiFinishedGoodsIssues = -20574,
        ServiceSales = -20575,
        ServiceSalesReturn = -20576,
        SetPriceAndMRP_TransactionMenu = -20577,
        ShortageRepost = -20578,
        SingleDeposit = -20579,
        SingleWithdraw = -20580,
        SINP = -20581,
        SMCreditNote = -20582,
        SMDebitNote = -20583,
        SMFctryPressG2 = -20584,
        SMRegular = -20585,
        /// <summary>
        /// Literal 6022, the value Soc_DepositOpenings holds.
        /// </summary>
        SocietiesDepositOpenings = 6022, // Societies ERP 'Deposit Openings'
        SocietyAccountTypes = -20586,
        /// <summary>
        /// Value 6001, through Soc_MembersCreation, as with Soc_MemberMst below.
        /// </summary>
        SocietyMembers = Soc_MembersCreation, // Societies ERP 'Members Creation'
        SocietyOperatives = -20588,
        SocietyOperativeTypes = -20589,
        SocLoanIntroductionOpenings = -20590,
        Soc_LoanType = -20591,
        Soc_MemberMst = Soc_MembersCreation, // Societies ERP 'Members Creation'
        Soc_Membership_Transaction = -20593,
        SparePartsOfASeller = -20594,
        SRCB = -20595,
        SRTOW = -20596,
        SSReversalSaleA = -20597,
        State = -20598,
        StockAgingReport = -20599,
        StockAgingReport1Year = -20600,
        StockAgingReport2Year = -20601,
        StockAgingReport90Days = -20602,
        StockJournalVoucher = -20603,
        StockTaking = -20604,
        StockTransfer_Deliver_CustomerBilled = -20605,
        StockValuation = -20606,
        StockValuationReport = -20607,
        Stock_Journal_Sales = -20608,
        Storage = -20609,
        StorageBinWiseStockReport = -20610,
        StorageGroup = -20611,
        Stores = -20612,
        SubCon_Stock_Production_Issue = -20613,
        SubTax = -20614,
        Supplier = -20615,
        SupplierRefundVoucher = -20616,
        /// <summary>
        /// Literal 8608, the value ERPStockAuditExecution holds.
        /// </summary>
        SupplierStockAuditExecution = 8608, // ERP 'Stock Audit Execution'
        Synchronization_ToolsAndSystem_VoucherConfiguration = -20617,
        Tax = -20618,
        TaxPayable = -20619,
        TaxSalesInvoice = -20620,
        TechnicalSales = -20621,
        TechnicalSalesReturn = -20622,
        TinyPOSProduct = -20623,
        toolReport = -20624,
        TPIN = -20625,
        TransactionbinLocationwiseconsignmentstockreg = -20626,
        TransactionBinLocationwiseStocksAging = -20627,
        TransactionMasterDataBatch = -20628,
        TransactionScreenSaveHistory = -20629,
        TransfertoBranchForSales = -20630,
        TrialBalReport = -20631,
        /// <summary>
        /// Literal 13051, so three names (TrialBalances, ReportsTrialBalance and this one) now
        /// share one id.
        /// </summary>
        Trial_Balance = 13051, // FI Finance 'Trial Balance'
        TriMaster = -20632,
        TriMasterGroup = -20633,
        UniqueFlow = -20634,
        Unit = -20635,
        UnitGroup = -20636,
        UserAddOn = -20637,
        /// <summary>
        /// Literal 9805, so converting 9805 to a name can return UserStartupScreen or
        /// USERSTARTUPSCREEN.
        /// </summary>
        USERSTARTUPSCREEN = 9805, // same item as UserStartUpScreen
        USM = -20638,
        /// <summary>
        /// Value 1942, through Auto_Vehicles. VehiclesMaster below is written the same way.
        /// </summary>
        Vehicle = Auto_Vehicles, // Auto 'Vehicles'
        VEHICLEGP_BILL_REGISTRATION = -20640,
        VehicleOB = -20641,
        VehiclePurchase = -20642,
        VehiclePurchaseDCNote = -20643,
        VehiclePurchaseSCNote = -20644,
        VehiclesMaster = Auto_Vehicles, // Auto 'Vehicles'
        /// <summary>
        /// Literal 2945, the value Auto_VehicleTransfers holds.
        /// </summary>
        VehicleTransfer = 2945, // Auto Showroom 'Vehicle Transfers'
        VehicleVoucher = -20646,
        /// <summary>
        /// Literal 2906, the value Auto_VehiclePurchaseOrders holds.
        /// </summary>
        VEHICLE_PURCHASE_ORDER = 2906, // Auto Showroom 'Vehicle Purchase Orders'
        VEHICLE_PURCHASE_ORDER_OTHER_STOCK = -20647,
        VelvorixSalesReturnDebitNoteLinkedToSalesInvoiceReport = -20648,
        VelvorixSalesReturnDebitNoteReport = -20649,
        VoucherReposting = -20650,
        VSeries = -20651,
        VStockReceivedFromBranch = -20652,
        WholeSaleInvoice = -20653,
        WholeSaleOrder = -20654,
        WholesaleSaleInvoice = -20655,
        WorksManager = -20656,
        XN_ASM_PI = -20657,
        XN_ASM_SI = -20658,
        XN_ASM_SR = -20659,
        YearlyRewardAwarding = -20660,
        ZRA = -20661,
        ZRACreditNote = -20662,
        ZRADebitNote = -20663,
        ZRAPurchase = -20664,
        ZRASales = -20665,
        ZRASelectedCustomers = -20666,
        ZRASend = -20667,
        // The members named by a number are the menu items of that id.
        _100 = 100,
        /// <summary>
        /// Each of these members repeats the value of a named member: 96 Exit, 97 Fusil, 98
        /// Settings, 9806 BranchPreferences, 9903 ClientRegistration, 9923 ReleaseUpation, 9954
        /// VoucherRenumbering, 9959 Features, 9960 Synchronization, 9980 AboutUs and 9987
        /// CYRARELCreateBatchOrBarcodeMasterDataInMainServer.
        /// </summary>
        _96 = 96,
        _97 = 97,
        _98 = 98,
        _9806 = 9806,
        _9903 = 9903,
        _9923 = 9923,
        _9954 = 9954,
        _9959 = 9959,
        _9960 = 9960,
        _9980 = 9980,
        _9987 = 9987,
        /// <summary>
        /// The placeholders restart at -20680 after ZRASend's -20667.
        /// </summary>
        _AddPartyAccount = -20680,
        _Approval = -20681,
        _BranchReceipt = -20682,
        _BranchTransfer = -20683,
        _DeliveryChallanBackup = -20684,
        _InvCalbyMonthInvoiceBackup = -20685,
        _InvCalForAndFreeOfChargeBackup = -20686,
        _InvCalManyInvoiceBackup = -20687,
        _InvInputbyDayInvoiceBackup = -20688,
        _InvInputbyMonthInvoiceBackup = -20689,
        _InvInputExcelBackupsChallanInvoiceAmount = -20690,
        _InvInputExcelBackupsChallanInvoiceQty = -20691,
        _InvInputExcelBackupsInvoices = -20692,
        _InvInputExcelBackupsSplitChallansAndInvoiceQty = -20693,
        _InvInputManyInvoiceBackup = -20694,
        _IssuesToExternalProcessing = -20695,
        /// <summary>
        /// Literal 8503, the value IssuesToProduction holds.
        /// </summary>
        _IssueToProduction = 8503, // ERP 'Issues To Production'
        _Planning = -20696,
        _POApprovalDoneSuccess = -20697,
        _POApprovalFailureList = -20698,
        _POApprovalFailureListCC = -20699,
        _POApprovalNotifications = -20700,
        _POEmailDoneSuccess = -20701,
        _POEmailFailureList = -20702,
        _POEmailNotifications = -20703,
        _POExpDelvDoneSuccess = -20704,
        _POExpDelvFailureList = -20705,
        _POExpDelvsNotifications = -20706,
        /// <summary>
        /// Literal 1119, like Product.
        /// </summary>
        _Product = 1119, // 'Products'
        _PurchaseIndent = 8311, // CYRAREL Procurement 'Purchase Indent'
        /// <summary>
        /// Value 8286, through CYRARELPurchaseOrders. _PurchaseReturn on the next member gives 8617
        /// through ERPPurchaseReturns.
        /// </summary>
        _PurchaseOrderEntry = CYRARELPurchaseOrders, // CYRAREL 'Purchase Orders'
        _PurchaseReturn = ERPPurchaseReturns, // ERP 'Purchase Returns'
        _PurchaseTransaction = -20709,
        _PVAgainstMaterialRequest = -20710,
        _QuotationsBackup = -20711,
        _Receipts = -20712,
        _UNKNOWN = -20713,
        _zalneVo_PurchaseVoucher = -20714,
        /// <summary>
        /// SALESRETURN and SalesReturn differ only in case and have separate values (-20715 and
        /// -20562). The same holds for PURCHASERETURN and PurchaseReturn, and for SALESCREDITNOTE
        /// and SalesCreditNotes, which also differ in spelling.
        /// </summary>
        SALESRETURN = -20715,
        PURCHASERETURN = -20716,
        SALESMANINCENTIVE = -20717,
        DEBITNOTEMENU = -20718,
        CREDITNOTEMENU = -20719,
        SALEOFF = -20720,
        PURCHASEOFF = -20721,
        LOANMENU = -20722,
        SALES_BRANCH = -20723,
        PURCHASEDEBITNOTE = -20724,
        PURCHASECREDITNOTE = -20725,
        SALESCREDITNOTE = -20726,
        SALESDEBITNOTE = -20727,
        PURCHASE = -20728,
        ANALYSISNOTESBALANCEADJ = -20729,
        ERPDeliveryList = -20730,
        Production_Voucher = -20731,
        SemiFinishedGoods_Issue = -20732,
        /// <summary>
        /// Literal 8502, the value ProductionIndent holds.
        /// </summary>
        Production_Indent = 8502, // ERP 'Production Indent' (ProductionIndent)
        OtherOfficialsExpensesVoucher = -20733,
        SalesInvoiceAgainstDeliveryChallan = -20734,
        FI_Menu_Auto_JobCardPaymentInvoice = -20735,
        AccountClosingLReceipts = -20736,
        StockTransferNote = -20737,
        QuickSales = -20738,
        SalesEstimation = -20739,
        /// <summary>
        /// Value 1003, through FICustomerAccounts.
        /// </summary>
        CustomerCreation = FICustomerAccounts, // 'Customer Accounts'
        FDbNote = -20741,
        JobSheetBilling = -20742,
        JobSheetDelivery = -20743,
        JobSheetBillingReturn = -20744,
        JobSheetDeliveryReturn = -20745,
        HospBill = -20746,
        SurgeryBill = -20747,
        HospBillReturn = -20748,
        SurgeryBillReturn = -20749,
        LeadProInvoiceGeneration = -20750,
        LeadProInvoiceGenerationReturn = -20751,
        ServiceBilling = -20752,
        ServiceBillingReturn = -20753,
        PurchaseSetoff = -20754,
        ProductionPlanningEntry = -20755,
        CYRARELSendTransactions = -20756,
        MASTER_APPSETTINGSANDPREFERNCES = -20757,
        ESTIMATIONLIST = -20758,
        AGAINSTTAXINVOICE = -20759,
        AccSchemes = -20760,
        /// <summary>
        /// Value 9911, through VoucherBulkDelete, so it follows that member.
        /// </summary>
        BULKDELETE = VoucherBulkDelete, // 'Voucher Bulk Delete', the id BulkDeleteUC tags its vouchers with
        /// <summary>
        /// Value 9984, through CYRARELAdhocSales.
        /// </summary>
        ADHOCDELETE = CYRARELAdhocSales, // 'CYRAREL Adhoc Sales', the id AdhocSalesUC tags its vouchers with
        // Accounting ERP purchase screens (SyvoDex MenuItemIds: PurchaseInvoice, PurchaseReturnNote,
        // TransferToBranch); the export ids are not given by the code.
        PURCHASE_INVOICE = 8090,
        PURCHASE_RETURN = 8096,
        LOCATION_TRANSFER = 8203,
        PURCHASE_INVOICE_EXPORT = -20763,
        PURCHASE_RETURN_EXPORT = -20764,
        // The societies' membership lookup (its popup shows membership no, name and mobile no);
        // the sources give no id.
        MemberShip = -22503,
        // Automobile service and showroom and accounting ERP screens (018 PelbeRio, SyvoDex).
        Auto_ServiceAppointments = 2951, // Auto Service 'Service Appointments'
        ServiceAppointments = 2951, // Auto Service 'Service Appointments'
        Auto_JobCardInvoice = 2961, // Auto Service 'Jobcard Invoices'
        Auto_JobcardInvoiceReturns = 2994, // Auto Service 'Jobcard Invoice Returns'
        /// <summary>
        /// Literal 2974, the value Auto_CustomerData holds.
        /// </summary>
        Auto_VehicleCustomerData = 2974, // AutoScreenConfigData's case for the vehicle customer data design
        /// <summary>
        /// Literal 2931, the value Auto_VehicleBookings holds.
        /// </summary>
        AutoSR_Sales_VehicleBookings = 2931, // Auto Showroom 'Vehicle Bookings'
        /// <summary>
        /// Literal 8088, now shared by FIMaterialReceipts, AccMaterialReceived and this member.
        /// </summary>
        MaterialReceiptVoucher = 8088, // FI Accounting 'Material Receipts'
        /// <summary>
        /// Literal 8132, the value FISalesOrdersCancellation holds.
        /// </summary>
        SalesOrderCancellation = 8132, // FI Accounting 'Sales Orders Cancellation'
        /// <summary>
        /// Literal 8150, the value FIAccountingSchemes holds.
        /// </summary>
        Schemes = 8150, // FI Accounting 'Simple Scheme' (SyvoDex MenuItemIds.SchemeMaster)
        // Not given by the code: placeholders that match no menu item.
        Auto_ServiceBill = -21601,
        /// <summary>
        /// These placeholders run from -21601 to -21612, well clear of the -20001 to -20766 run.
        /// </summary>
        NoviceJobcard = -21602,
        Vehicle_Sales_Invoice_V2 = -21603,
        AutoSR_Sales_OwnStock_TaxInvoice = -21604,
        VehicleOrderSheet = -21605,
        VEHSSBIL = -21606,
        PostedPendingforPO = -21607,
        PostedPendingforSL = -21608,
        SalesInvoiceWeb = -21609,
        ReturnableChallans = -21610,
        RRP = -21611,
        ERPStockTransferTOBranchSetoff = -21612,
        // Menus that 020's GST returns, year end, sales returns and duplicate barcodes ask for; the
        // sources give no ids.
        SalesTransaction = -21801,
        /// <summary>
        /// These placeholders run from -21801 to -21819.
        /// </summary>
        SalesReturnTransaction = -21802,
        DeliveryReceiptIssue = -21803,
        DeliveryInvoiceIssue = -21804,
        DeliveryReceiptReceive = -21805,
        POSQuickCashReceipt = -21806,
        RetailOutlet = -21807,
        RetailSalesReturnInvoice = -21808,
        ProjectSalesTransaction = -21809,
        ProjectSalesReturnTransaction = -21810,
        BrokerageInvoiceClaim = -21811,
        FixedAssetTransactionCRUD = -21812,
        MiSalesOrder = -21813,
        MiProformaInvoice = -21814,
        RTailSales = -21815,
        /// <summary>
        /// Value 9982, through CYRARELRateConversion. The placeholder run skips -21816 around it.
        /// </summary>
        RateConversion = CYRARELRateConversion,
        SalesDC = -21817,
        SalesDCAPIV2 = -21818,
        SalesDCRGF = -21819,
        // Menus that 018's societies and FMCG screens ask for under these names: the ids of the menu
        // scripts where they name the menu, placeholders where the sources give no id.
        Soc_Loans = Soc_Loan,
        Loans = Soc_Loan,
        Soc_LoanTransaction = Soc_Loan,
        /// <summary>
        /// Value 6110, through Soc_CashReceipts. Cashreceipt, which differs only in the case of one
        /// letter, is 8004, so a case-insensitive parse cannot tell which of the two ids was meant.
        /// </summary>
        CashReceipt = Soc_CashReceipts,
        /// <summary>
        /// Value 6120, through Soc_Deposits.
        /// </summary>
        SocietiesERP_Deposits = Soc_Deposits,
        /// <summary>
        /// Value 6118, through Soc_LoanTopUp.
        /// </summary>
        TopUp_Loan_Entry = Soc_LoanTopUp,
        /// <summary>
        /// Value 6007, through Soc_InterestTypes.
        /// </summary>
        T6007 = Soc_InterestTypes,
        /// <summary>
        /// Value 1119, through Product, which is itself the literal 1119 and not a reference to
        /// PProducts.
        /// </summary>
        Products = Product,
        /// <summary>
        /// These placeholders run from -22501 to -22503, together with MemberShip above.
        /// </summary>
        DepositOutStanging = -22501,
        PendingBillEntry = -22502,
        /// <summary>
        /// Value 1003 through a chain of two: Customer is FICustomerAccounts. The compiler resolves
        /// the chain, and a cycle of such references would not compile.
        /// </summary>
        CUSTOMER = Customer
    }
}
