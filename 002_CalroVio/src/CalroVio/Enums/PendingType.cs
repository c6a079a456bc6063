using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Each member's value is a fixed id, and the Description holds a category digit as text, "0"
    /// to "3". Some members carry no Description, so a lookup for them finds no attribute.
    /// </summary>
    public enum PendingType
    {
        /// <summary>
        /// None is 0 and so is also default(PendingType).
        /// </summary>
        [Description("0")]
        None = 0,
        [Description("1")]
        AccountReceivables = 2012011,
        [Description("1")]
        AccountPayables = 2012012,
        [Description("1")]
        FinancerReceivables = 2232935,
        [Description("1")]
        FinancerPayables = 2232936,
        [Description("2")]
        InterBranchStockTransfers = 2022021,
        [Description("2")]
        VehicleStockTransfers = 2022946,
        [Description("2")]
        InterBranchStockTransfersRequest = 2022020,
        /// <summary>
        /// This value, 2022023, is also given to InterBranchTransfers further down. The two names
        /// are therefore equal and cannot be told apart by value.
        /// </summary>
        [Description("2")]
        ApproveStockTransfersRequest = 2022023,
        [Description("1")]
        InterBranchFundsTransfers = 2022026,
        [Description("2")]
        VehicleTransfers = 2022029,
        [Description("2")]
        PurchaseRequisition = 2032029,
        [Description("2")]
        PurchaseOrders = 2032031,
        [Description("3")]
        MaterialReceipts = 2032032,
        [Description("2")]
        VehiclePurchaseOrders = 2032906, 
        [Description("3")]
        VehicleReceipts = 2032908,        
        [Description("2")]
        MaterialReturns = 2032033,
        /// <summary>
        /// This member has no Description attribute.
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
        /// This member has the same value as ApproveStockTransfersRequest. Enum.GetName and
        /// ToString may return either name for 2022023.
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
        /// This member and the ones that follow it up to ProductionPlanning have no category
        /// Description.
        /// </summary>
        GenericPurchaseEnquiry = 2052039,
        PurchaseEnquiry = 2052041,
        PurchaseQuotation = 2052043,
        PurchaseCompareQuotation = 2052045,
        Mould = 2052046,
        ProductionPlanning = 2052047,
        [Description("2")]
        DMSInvoice = 2142130,
        /// <summary>
        /// From here to the end of the hospital, jewellery and stock items, the members have no
        /// category Description.
        /// </summary>
        JobworkPlanning = 2052049,
        BoxesReceived = 2062031,
        CheckingBoxesGRN = 2062033,
        DeliveryChallan = 2082042,
        PayableAuthorization = 2092031,
        ReceivableAuthorization = 2092032,
        StockAutorizaion = 2092035,
        BooksIssuetoStudent = 2072071,
        Forms = 2012020,
        VehicleGRN = 2012030,
        DayEnd = 2092160,
        GatePass = 2232251,
        LorryReceipts = 2232252,
        AddSanctionedWorks = 2282281,
        SMStockTransfers = 2142576,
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
        PhysicalStockEntry = 2499305,
        SalesWithoutInventory = 2049386,


        /// <summary>
        /// The Soc_ members use ids that step by 10000 in the upper digits, for example 2156001 and
        /// 2166001. These ids must not collide with any other member.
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

        [Description("2")]
        FMCG_PurchaseOrders = 2036212,
        [Description("2")]
        FMCG_MaterialReceipts = 2036213,
        [Description("2")]
        FMCG_SalesOrder = 2036225,
        [Description("2")]
        FMCG_Deliveries = 2036226,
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

    }
}
