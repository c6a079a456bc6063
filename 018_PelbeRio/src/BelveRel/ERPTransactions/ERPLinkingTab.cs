/*
 * Declares plain data shapes for ERP transactions: two structs carrying scheme rules (a scheme
 * with its branch list, and per-row attribute records), plus enums naming tables, table columns,
 * transaction columns, get actions and production columns. None of these types has behaviour. Enum
 * members without an explicit value are numbered from zero in declared order, so inserting or
 * reordering a member renumbers every member after it. The same name often appears in several
 * enums with different numbers, so casting a value from one enum to another does not land on the
 * member with the same name.
 */
using System.Collections.Generic;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// One scheme row. ProductId, Qty and SRate sit alongside FreeProductId, FreeQty and
    /// FreeProductBarcode. Being a struct, a default instance has every number at zero and
    /// FreeProductBarcode null, and assigning one copies all its fields.
    /// </summary>
    public struct ERPSchemeAttributesData
    {
        public int RNo;
        /// <summary>
        /// IsBarcodeWise, IsFreeProductBarcodeWise and IsSameProduct are int rather than bool, so
        /// the type does not restrict them to 0 and 1.
        /// </summary>
        public int IsBarcodeWise;
        public int IsFreeProductBarcodeWise;
        public int IsSameProduct;
        public decimal Qty;
        public decimal SRate;
        public decimal FreeQty;
        public long ProductId;
        public long FreeProductId;
        public string FreeProductBarcode;
    }
    /// <summary>
    /// Groups scheme rows under a SchemeType. Copying this struct copies only the List references,
    /// so both copies share one BranchList and one SchemeList. A default instance has both lists
    /// null until they are assigned.
    /// </summary>
    public struct ERPSchemeData
    {
        public List<long> BranchList;
        public int SchemeType;
        public int SchemeProType;//scheme product type
        /// <summary>
        /// The elements are structs held by value. To change a field of an element, read it out,
        /// modify the copy, then store it back at the same index.
        /// </summary>
        public List<ERPSchemeAttributesData> SchemeList;
    }

    /// <summary>
    /// Values run from FI_Trans_ERP_Header at 0 to FTransReasons at 15. For example,
    /// FLinkedDataSetoff is 13 here but 11 in AccERPTables.
    /// </summary>
    public enum ERPTables
    {
        FI_Trans_ERP_Header,
        FI_Trans_ERP_SalesHeader,
        StockProductionHeader,
        FI_Trans_ERP_Products,
        FI_Trans_ERP_RateConversion,
        FI_Trans_ERP_ExchangeDays,
        FStandingInstruction,
        FI_Trans_ProductionIndentBarcodes,
        FI_Trans_ERP_StockTransfers,
        MstBOMHeader,
        MstBOMRawMaterials,
        FProductsAltUnits,
        FLandedCost,
        FLinkedDataSetoff,
        FI_Trans_FIneligibleITC,
        FTransReasons
    }

    /// <summary>
    /// Forty members run from BillDiscAccId at 0 to IneligibleITC at 39. LocationId is 8 here but 1
    /// in ERPTransCols, and Refund is 7 here but 48 in AccERPTableColumns.
    /// </summary>
    public enum ERPTableColumns
    {
        BillDiscAccId,
        CardAccId,
        CashAccId,
        CashAmt,
        CardAmt,
        BillDiscRate,
        BillDisc,
        Refund,          //1 if return ,0 if sales
        LocationId,
        BinId,
        PriceListId,
        CB,
        CustomerId,
        MB,
        ExchangeAmt,
        RF,
        UPIAccId,
        UPI,
        CVAmt,
        BarcodePolicyId,
        FinishedGoodId,
        RawMaterialId,
        BOMId,
        FGQty,
        FGGross,
        FGRate,
        UnitId,
        CF,
        Reason,
        LWIC,
        LWC,
        RackId,
        FromRackId,
        CostCenterId,
        Details,
        Amount,
        LinkedTransId,
        LinkedRNo,
        PendingSetoffValue,
        IneligibleITC
    }

    /// <summary>
    /// Starts with LCodeId 0, LocationId 1 and BinId 2. Because every later member is positional,
    /// adding a member in the middle shifts all the values that follow it.
    /// </summary>
    public enum ERPTransCols
    {
        LCodeId,
        LocationId,
        BinId,
        ContraAccId,
        PriceListId,
        BillDiscAccId,
        CardAccId,
        CashAccId,
        CashAmt,
        CardAmt,
        BillDiscRate,
        BillDisc,
        Refund,
        CVAmount,
        CVNo,
        CVPendingId,
        FromSize,
        ToSize,
        AddProducts,
        HRawAdd,
        BBarcodes,
        HBarcode,
        HMBAdd,
        BOMMBAdd,
        BarcodeDetails,
        BarcodeName,
        SP,
        CV,
        Find,
        Refresh,
        FillQty,
        ToBranchId,
        ToLocationId,
        ToStorageBin,
        LinkedId,
        SPAvlQty,
        GarmentsAdd,
        ProductId,
        EligibleFreeQty,
        GivenFreeQty,
        CB,//currency button
        CustName,  //cust name
        CustMobileNo,  //cust mobile no
        CustEmail,  //cust email
        CustAddress1,  //(address1)
        CustAddress2,  //(address2)
        CustAddress3,  //(address3)
        CustGSTN,  //(gst no)
        Add,
        NoOfItems,
        HNoOfItems,
        MRPMargin,
        PRateIncBy,
        PRateDecBy,
        MRPIncBy,
        MRPDecBy,
        MRPCalculate,
        BaseSize,
        RSPIncBy,
        RSPDecBy,
        RSPMargin,
        RSPCalculate,
        PRateCalculate,
        TokenCalculate,
        WSPMargin,
        WSP,
        WSPIncBy,
        WSPDecBy,
        WSPCalculate,
        BCQtyToFill,
        BCTotalQty,
        TokenRate,
        TokenAmt,
        RSPDiscRate,
        RSPDisc,
        PDiscPerQty,
        EFD, //erp form disc
        WSPEFD, //erp wsp disc
        TokenEFD, //erp token disc
        RSPEFD, //erp rsp disc
        BCPrint,
        FreeProduct,
        SchemeExists,
        SchemeData,
        RateConversion,
        RoundoffBarcodeRates,
        CopyMRPToRSP,
        PCost,
        AmountReturn,
        PlanningDate,
        PlanningName,
        SystemQty,
        DiffQty,
        DiffAdd,
        DiffLess,
        PlaningData,
        DiffQtyOutForStockPosting,
        DiffQtyInForStockPosting,
        ExchangeAmt,
        NetRSP,
        EFW,
        RF,
        AS,
        PRate,
        UPIAccId,
        UPI,
        Select,
        ERPPDiscRate,
        ERPPDisc,
        PDiscRate,
        PDisc,
        DNAQWS,
        FOQFSP,
        CopyLastRow,
        GetData,
        RSPMarkup,
        AllCalculate,
        BOMId,
        Get,
        HQty,
        HRawMaterialQty,
        HRawGet,
        HBarcodes,
        FGQty,
        HBarcodesList,
        HIsUnique,
        HBarcodeId,
        HBId,
        WtAvgRates,
        UnitId,
        FGRate,
        FGGross,
        BHQty,
        BBQty,
        BHBalQty,
        BBalQty,
        SOAdd,
        CF,
        CFQty,
        LWC,
        LC,
        LCPU,
        LWIC,
        PriceListRates,
        AllowNegativeStock,
        NegativeBarcodes,
        RackId,
        HRackId,
        FromRackId,
        SICostCenter,
        SIDetails,
        SIAmount,
        LinkedTransId,
        LinkedRNo,
        HBrandId,
        HCategoryId,
        HSubCategoryId,
        HTypeId,
        HSizeId,
        HColourId,
        HPartNo,
        HDesignNo,
        HStyleNo,
        BOMGet,
        AutoFill,
        IneligibleITC,
        LastPRates,
        ProductName,
        BOMFGAdd,
        ToBinId,
        HIsSerialNoProduct,
        DisableSystemBarcode,
        ProductClassId,
        GetRawMetrials,
        Barcode,
        RMQty
    }
    /// <summary>
    /// GetRetData is pinned at 0, so ExQty is 1 and GetVoucherData is 2. AccGetEnums and the first
    /// three members of AutoGetEnums use the same names and numbers.
    /// </summary>
    public enum ERPGetEnums
    {
        GetRetData = 0,

        ExQty,

        GetVoucherData
    }
    /// <summary>
    /// GetExData is 0 and ExQty is 1, so ExQty has the same number here as in ERPGetEnums.
    /// </summary>
    public enum ERPExEnums
    {
        GetExData = 0,
        ExQty
    }

    /// <summary>
    /// FinalGoodId (0) and FinishedGoodId (3) are separate members, as are IsUnique (10) and
    /// HIsUnique (29). Members count on from 0 to SectionId at 62 and onward.
    /// </summary>
    public enum ProductionColNames
    {
        FinalGoodId = 0,
        PlanningTransId,
        BOMId,
        FinishedGoodId,
        GetBOM,
        FGQty,
        GetPendingPlannings,
        BOMAdd,
        GetPendingIssues,
        RackId,
        IsUnique,
        IsNonInventory,
        IsSerialNoProduct,
        HBarcodes,
        HSectionId,
        PendingId,
        PlanningQty,
        PlanningBalQty,
        ProductClassId,
        ExcessQty,
        IssuedQty,
        RMQty,
        IssueVNo,
        PendingQty,
        BalQty,
        ReceivedQty,
        ProductionDetails,
        BIssuedQty,
        RawMaterialId,
        HIsUnique,
        WIPQty,
        FinalStage,
        BOMFGAvlQty,
        BOMFGQty,
        TotalQty,
        HIsSerialNoProduct,
        GetIssues,
        PlanningVNo,
        IssQty,
        RecQty,
        FQty,
        UtilizedQty,
        Qty,
        HIsNonInventory,
        ReqQty,
        WIPAvlExcessQty,
        ExcessAvlQty,
        WIPBinId,
        DMBinId,
        RMIssuedQty,
        RMReceivedQty,
        RMExcessQty,
        RMDMQty,
        ITPVNO,
        RecRMQty,
        RecReqQty,
        IsDamageProduct,
        DamageBinId,
        HProductId,
        PAdd,
        HQty,
        ProductId,
        SectionId,
        ExcessBinId,
        RawMaterialCode,
        RawMaterialDesc,
        FinishedGoodCode,
        FinishedGoodDesc
    }


    /// <summary>
    /// Has a single member, SectionId, at 0. ProductionColNames.SectionId is 62, so the two cannot
    /// be swapped by number.
    /// </summary>
    public enum ProductionTableColumns
    {
        SectionId = 0
    }
}
