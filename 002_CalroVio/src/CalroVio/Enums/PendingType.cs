/*
 * Gives each pending kind a fixed seven-digit id, with None at 0. Most members carry a
 * DescriptionAttribute whose text is a single digit ('0', '1', '2' or '3') rather than a label.
 * Many members have no Description, so reading one may find no attribute. Ids are explicit and
 * need not follow declaration order; Enum.GetValues returns them by numeric value, so None comes
 * first, then the 1988270 block. Some names are aliases of one value, and a cast from int succeeds
 * even for an id no member holds.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum PendingType
    {
        /// <summary>
        /// None is 0, the enum's default value, and it is the only member whose Description is '0'.
        /// </summary>
        [Description("0")]
        None = 0,
        /// <summary>
        /// The receivable and payable pair sit at 2012011 and 2012012. Receivable, Receivables and
        /// Payable further down are aliases of these values, not new ids.
        /// </summary>
        [Description("1")]
        AccountReceivables = 2012011,
        [Description("1")]
        AccountPayables = 2012012,
        [Description("1")]
        FinancerReceivables = 2232935,
        [Description("1")]
        FinancerPayables = 2232936,
        /// <summary>
        /// These transfer ids are not declared in numeric order. For example, VehicleStockTransfers
        /// at 2022946 comes before InterBranchStockTransfersRequest at 2022020.
        /// </summary>
        [Description("2")]
        InterBranchStockTransfers = 2022021,
        [Description("2")]
        VehicleStockTransfers = 2022946,
        [Description("2")]
        InterBranchStockTransfersRequest = 2022020,
        /// <summary>
        /// InterBranchTransfers below also holds 2022023. The two names compare equal, and only
        /// this one has a Description.
        /// </summary>
        [Description("2")]
        ApproveStockTransfersRequest = 2022023,
        /// <summary>
        /// InterBranchFundsTransfers is tagged '1', while its transfer neighbours are tagged '2'.
        /// </summary>
        [Description("1")]
        InterBranchFundsTransfers = 2022026,
        [Description("2")]
        VehicleTransfers = 2022029,
        [Description("2")]
        PurchaseRequisition = 2032029,
        [Description("2")]
        PurchaseOrders = 2032031,
        /// <summary>
        /// Only three members carry '3': MaterialReceipts, VehicleReceipts and Deliveries.
        /// FMCG_MaterialReceipts and FMCG_Deliveries carry '2'.
        /// </summary>
        [Description("3")]
        MaterialReceipts = 2032032,
        [Description("2")]
        VehiclePurchaseOrders = 2032906, 
        [Description("3")]
        VehicleReceipts = 2032908,        
        [Description("2")]
        MaterialReturns = 2032033,
        /// <summary>
        /// PurchaseIndents has no Description, unlike the members on either side of it.
        /// </summary>
        PurchaseIndents = 2032084,
        [Description("2")]
        PurchaseOrdersAdv = 2032087,
        [Description("2")]
        SalesOrders = 2042041,
        [Description("2")]
        VehicleSalesOrders = 2042931,
        [Description("2")]
        VehicleDeliveries = 2042933,
        [Description("3")]
        Deliveries = 2042042,
        [Description("2")]
        RejectedStockSentToHO = 2042043,
        [Description("2")]
        RejectedStockReceivedFromBranches = 2042044,
        [Description("2")]
        TripSheet = 2042045,
        [Description("2")]
        LoadSheet = 2042046,
        /// <summary>
        /// InterBranchTransfers has the same value as ApproveStockTransfersRequest, 2022023.
        /// Turning that number back into a name may give either one, because Enum does not define
        /// which name wins.
        /// </summary>
        InterBranchTransfers = 2022023,
        [Description("2")]
        SparesRequests = 2042050,
        [Description("2")]
        SparesIssues = 2042051,
        [Description("2")]
        PDISparesIssues = 2042921,
        [Description("2")]
        ServiceApointMents = 2042052,
        [Description("2")]
        PDIWarrantyClaims = 2042924,
        [Description("2")]
        WarrantyClaims = 2042054,
        [Description("2")]
        GeneralProductionOrder = 2052031,
        [Description("2")]
        RawMaterialProductionOrder = 2052033,
        [Description("2")]
        MaterialIndent = 2052035,
        [Description("2")]
        ProductionInvoicePendings = 2052037,
        /// <summary>
        /// From GenericPurchaseEnquiry to SalesWithoutInventory, every id has no Description except
        /// DMSInvoice at 2142130, which is tagged '2'.
        /// </summary>
        GenericPurchaseEnquiry = 2052039,
        PurchaseEnquiry = 2052041,
        PurchaseQuotation = 2052043,
        PurchaseCompareQuotation = 2052045,
        Mould = 2052046,
        ProductionPlanning = 2052047,
        [Description("2")]
        DMSInvoice = 2142130,
        JobworkPlanning = 2052049,
        BoxesReceived = 2062031,
        CheckingBoxesGRN = 2062033,
        DeliveryChallan = 2082042,
        PayableAuthorization = 2092031,
        ReceivableAuthorization = 2092032,
        StockAutorizaion = 2092035,
        BooksIssuetoStudent = 2072071,
        /// <summary>
        /// Forms at 2012020 and VehicleGRN at 2012030 fall numerically beside the account pair at
        /// 2012011 and 2012012, though they are declared far from it.
        /// </summary>
        Forms = 2012020,
        VehicleGRN = 2012030,
        DayEnd = 2092160,
        GatePass = 2232251,
        LorryReceipts = 2232252,
        AddSanctionedWorks = 2282281,
        SMStockTransfers = 2142576,
        /// <summary>
        /// The ids from PatientRegistration to HSPFinalBill share the 2352xxx range but are not
        /// declared in numeric order. For example, PatientReceipts at 2352830 comes before
        /// PatientReceiptsRequest at 2352829.
        /// </summary>
        PatientRegistration = 2352806,
        InvestigationRequests = 2352812,
        InvestigationReceipts = 2352816,
        InvestigationPendingBillCollection = 2352817,
        InvestigationReceiptsResults = 2352818,
        MedicinesRequests = 2352822,
        MedicinesReceipts = 2352826,
        OtherServicesRequests = 2352838,
        OtherServicesReceipts = 2352842,
        OperationsBookings = 2352839,
        OperationsReceipts = 2352841,
        DoctorsVisitBookings = 2352843,
        DoctorsVisit = 2352845,
        PatientReceipts = 2352830,
        PatientReceiptsRequest = 2352829,
        HSPAppointmentBookings = 2352801,
        HSPOutPatients = 2352804,
        HSPConsultation = 2352805,
        HSPFinalBill = 2352855,
        PaySlipHolding = 2362726,
        JewellerySalesOrder = 2399305,
        JewelleryOldGold = 2399314,
        /// <summary>
        /// PhysicalStockEntry at 2499305 is one below AccBranches, where the sequential block at
        /// the end begins.
        /// </summary>
        PhysicalStockEntry = 2499305,
        SalesWithoutInventory = 2049386,


        /// <summary>
        /// The six Soc_ ids step by 10000 from 2156001 to 2206001. The two SP_ ids, 2028501 and
        /// 2028502, are declared among them. All eight are tagged '1'.
        /// </summary>
        [Description("1")]
        Soc_AccountReceivable = 2156001,
        [Description("1")]
        Soc_AccoountPayable = 2166001,
        [Description("1")]
        Soc_AdditionalPrincipleAccountReceivable = 2176001,
        [Description("1")]
        Soc_AccountReceivableIntAmount = 2186001,
        [Description("1")]
        Soc_AccountPayableIntAmount = 2196001,
        [Description("1")]
        SP_ProductionPending = 2028501,
        [Description("1")]
        SP_ProductionIndent = 2028502,
        [Description("1")]
        Soc_AccountReceivableForDeductionAmt = 2206001,

        /// <summary>
        /// The four FMCG_ ids come in two pairs, 2036212 to 2036213 and 2036225 to 2036226, and all
        /// are tagged '2'.
        /// </summary>
        [Description("2")]
        FMCG_PurchaseOrders = 2036212,
        [Description("2")]
        FMCG_MaterialReceipts = 2036213,
        [Description("2")]
        FMCG_SalesOrder = 2036225,
        [Description("2")]
        FMCG_Deliveries = 2036226,
        /// <summary>
        /// CYRARELProformaSales is tagged '2', while the seven 19882xx ids that follow are tagged
        /// '1'.
        /// </summary>
        [Description("2")]
        CYRARELProformaSales = 2048323,
        /// <summary>
        /// The CYRAREL ids run in sequence from 1988270 to 1988276. They are the only ids below
        /// 2000000.
        /// </summary>
        [Description("1")]
        RGFDTRForMRN = 1988270,
        [Description("1")]
        RGFDTRForPVWI = 1988271,
        [Description("1")]
        CYRARELPurchaseWI = 1988272,
        [Description("1")]
        CYRARELTransportReceipt = 1988273,
        [Description("1")]
        RGFPVWIForPRC = 1988274,
        [Description("1")]
        RGFTPReceipts = 1988275,
        [Description("1")]
        RGFTRMRN = 1988276,

        // Named by callers in the other parts.
        AccBranches = 2499306,
        /// <summary>
        /// From AccBranches on, ids rise by one from 2499306 to 2499510 in declaration order. Only
        /// the three aliases in this run carry a Description. A new member needs 2499511 or an
        /// unused gap. Reusing a number that is already taken creates an alias without any compiler
        /// error.
        /// </summary>
        Account = 2499307,
        AccountLedgerBalance = 2499308,
        AccountwisePosting = 2499309,
        AccTypeBs = 2499310,
        Add = 2499311,
        Additive = 2499312,
        Advance = 2499313,
        AdvanceCredit = 2499314,
        AdvancePayable = 2499315,
        AdvanceReceivable = 2499316,
        Advance_Account = 2499317,
        AgainSRBills = 2499318,
        AgainstCancelledSR = 2499319,
        AgainstDirectVoucher = 2499320,
        AgianstProformaInvoice = 2499321,
        AgianstSalesInvoice = 2499322,
        APPOINTMENT_PENDING = 2499323,
        AutoOnAccountCredit = 2499324,
        AutoOnAccountDebit = 2499325,
        BalanceBills = 2499326,
        BalanceQty = 2499327,
        BillPayments = 2499328,
        BillPaymentsRemarks = 2499329,
        Bills = 2499330,
        BillsReceivable = 2499331,
        ByPendingQty = 2499332,
        CashCrV = 2499333,
        CashDrV = 2499334,
        CBEApparentBalance = 2499335,
        CBEClosingBalance = 2499336,
        ContraAccount = 2499337,
        CPend_POSReturnVSTransact = 2499338,
        CPend_POSrVSTransact = 2499339,
        CreatePending = 2499340,
        Credit = 2499341,
        CSR = 2499342,
        CustomerBA = 2499343,
        CustomerPayable = 2499344,
        CustomerPending = 2499345,
        CustomerReceivable = 2499346,
        Customer_AdvanceReceived = 2499347,
        CYRAREL_PV_WI = 2499348,
        Darkred = 2499349,
        DCPending = 2499350,
        Debit = 2499351,
        DecRowBalance = 2499352,
        Deduct = 2499353,
        Deduction = 2499354,
        DeleiveryChallan = 2499355,
        DeliveryNote = 2499356,
        DepositClosingIntDueAmt = 2499357,
        DepositClosingNetIntAmtExpired = 2499358,
        DepositClosingPeniltyAmt = 2499359,
        DocLRDetailsPendings = 2499360,
        ERPStockTransfer = 2499361,
        FillRow = 2499362,
        FinancerPending = 2499363,
        FinancerPending2 = 2499364,
        FinCheckAccGroup = 2499365,
        FinHAmount = 2499366,
        Forward = 2499367,
        FOutForCorrection20 = 2499368,
        FPurchaseOrders = 2499369,
        FPurchaseWOrders = 2499370,
        GCAccounts = 2499371,
        GenericInfo = 2499372,
        GenericWarning = 2499373,
        GridAccountQty = 2499374,
        HoldedSalesInvoice = 2499375,
        HomePDIJobcard = 2499376,
        IncRowBalance = 2499377,
        InputTypeValue = 2499378,
        InStockBC = 2499379,
        Interest = 2499380,
        InvoicingPysicalGoods_LongForm = 2499381,
        InvoicingPysicalGoods_ShortForm = 2499382,
        Item = 2499383,
        ItemPendingTransaction = 2499384,
        Javak = 2499385,
        JobOrder = 2499386,
        LEDGER = 2499387,
        Loan = 2499388,
        LoanwisePosting = 2499389,
        Masters = 2499390,
        Member = 2499391,
        MemberShareWD = 2499392,
        MRT = 2499393,
        Mutual = 2499394,
        NewRef = 2499395,
        NonRefundAdjust = 2499396,
        OnAccount = 2499397,
        OnAccountCredit = 2499398,
        OnAccountDebit = 2499399,
        OnlyForRef = 2499400,
        Orders = 2499401,
        OSOrder = 2499402,
        OtherSale = 2499403,
        PartProduct = 2499404,
        /// <summary>
        /// Payable equals AccountPayables (2012012). That leaves 2499405 unused, and the next
        /// member resumes at 2499406.
        /// </summary>
        [Description("1")]
        Payable = AccountPayables,
        PendingOSFMRN = 2499406,
        PendingPOQty = 2499407,
        PendingTran = 2499408,
        PendingTypeGroup = 2499409,
        Pending_Purchase = 2499410,
        PO = 2499411,
        PostedPendingForPurchase = 2499412,
        PostedPendingForSales = 2499413,
        PO_Against_PURCHASE_INVOICE = 2499414,
        ProductionDeliverySetoff = 2499415,
        ProductionOrderNote = 2499416,
        ProductionPlanningReference = 2499417,
        ProductTransfer = 2499418,
        ProduionPlanningZeroQty = 2499419,
        Pur2Sup = 2499420,
        Purchase = 2499421,
        PurchaseAuthorization = 2499422,
        PurchaseBill = 2499423,
        PurchaseReturn = 2499424,
        PURCHASE_CLOSE_PENDING = 2499425,
        Purchase_Order = 2499426,
        PURCHASE_SMS_ORDER = 2499427,
        PURCHASE_VEHOUT_ORDER = 2499428,
        Purple = 2499429,
        PV_Against_MerchandiseReciept = 2499430,
        PV_Against_PURCHASE_INVOICE = 2499431,
        Quotation = 2499432,
        QuotationPendings = 2499433,
        Raise = 2499434,
        /// <summary>
        /// Receivable and Receivables both equal AccountReceivables (2012011). That leaves 2499435
        /// and 2499436 unused before RefundAdjust at 2499437.
        /// </summary>
        [Description("1")]
        Receivable = AccountReceivables,
        [Description("1")]
        Receivables = AccountReceivables,
        RefundAdjust = 2499437,
        RepayLoan = 2499438,
        RetailSales = 2499439,
        Sales = 2499440,
        SalesInvoice = 2499441,
        SalesOrder = 2499442,
        SalesOrderCreation = 2499443,
        SalesOrderPendings = 2499444,
        SalesOrderWDiscount = 2499445,
        SalesPending = 2499446,
        SalesReturn = 2499447,
        SalesReturn_CashBill = 2499448,
        Sales_Orders = 2499449,
        Sales_Order_21 = 2499450,
        Screen_BillwiseVouchers = 2499451,
        SecondarySalesReturn = 2499452,
        SERVICE_ESTIMATION_PENDING = 2499453,
        SI_QtyType = 2499454,
        SI_SO = 2499455,
        SI_SO2 = 2499456,
        SI_VH = 2499457,
        SODNPending = 2499458,
        SOPending = 2499459,
        SRESCredits = 2499460,
        SRESReturns = 2499461,
        StockAuditPendings = 2499462,
        StockAwaitingInClearance = 2499463,
        StockTransfer = 2499464,
        StoreTransferPending = 2499465,
        STR_BAR_BASE_MRP = 2499466,
        Sup2Pur = 2499467,
        SupplierBA = 2499468,
        Thrift = 2499469,
        TPendingTabOwnPaymentReceipt = 2499470,
        TPendingTabOwnSale = 2499471,
        Transactions = 2499472,
        TransferOrder = 2499473,
        TransPayablePendingAmount = 2499474,
        TransReceivablePendingAmount = 2499475,
        TStockFooterStockValue = 2499476,
        VehicleMasterPendingCash = 2499477,
        VehicleServiceReceipts = 2499478,
        WagesPending = 2499479,
        WarrantyClaimSend = 2499480,
        YouWillGet = 2499481,
        YouWillGive = 2499482,
        ZeroPendings = 2499483,
        _eMaterialReceipt = 2499484,
        _ePending = 2499485,
        _JobCardBill = 2499486,
        _OutOfStock = 2499487,
        POSAmtOutstandingAgstEXBill = 2499488,
        POSAmtOutstandingAgstRTPBill = 2499489,
        POSBillQtyOutstandingAgstDLQty = 2499490,
        StockReduction = 2499491,
        ShowroomBillDue = 2499492,
        ShowRoomVehicleDue = 2499493,
        DepositLoan = 2499494,
        NewDepositPendings = 2499495,
        Payment = 2499496,
        Receipt = 2499497,
        /// <summary>
        /// This Cr and Dr (2499498 and 2499499) belong to PendingType. PendingSetoffTabIds has its
        /// own Cr and Dr at 8 and 9, and moving a value between the two enums takes an explicit
        /// cast.
        /// </summary>
        Cr = 2499498,
        Dr = 2499499,
        SupplierOutstandings = 2499500,
        Production = 2499501,
        VPVClosed = 2499502,
        VPVPending = 2499503,
        Separate = 2499504,
        PurInv = 2499505,
        FinAutOps = 2499506,
        Normal_MultipleQty = 2499507,
        PartyCreation = 2499508,
        RoundOffAmount = 2499509,
        /// <summary>
        /// Itemwise, at 2499510, is the highest id in the enum.
        /// </summary>
        Itemwise = 2499510
    }
}
