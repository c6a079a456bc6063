/*
 * Declares only enums, grouping names for the CYRAREL transactions: a broad column set, two small
 * sets, table column names, production and procurement column names, table names, unhold criteria
 * and scheme settings. Every enum except SchemeType numbers its members from zero in declaration
 * order. Many names recur across these enums, so a member's number only means something within its
 * own enum. Casting a value from one enum to another picks whatever member holds that number
 * there, not the member with the same name.
 */
using TellaDex.Classes;
using WelroLor.Transactions;

namespace WelroLor.Transactions
{
    /// <summary>
    /// With no explicit values, LocationId is 0 and BinId is 1. Adding members after Time, the last
    /// one, leaves every earlier value unchanged, but inserting one in the middle shifts every
    /// member after it.
    /// </summary>
    public enum CYRARELColNames
    {
        LocationId, BinId,
        ContraAccId, PriceListId, BillDiscAccId, CardAccId, CashAccId, CashAmt, CardAmt,
        BillDiscRate, BillDisc, Refund, CVAmount, CVNo, CVPendingId,
        FromSize, ToSize, AddProducts, SP, CV, Find, Refresh, FillQty, ToBranchId, ToLocationId, ToBinId,
        LinkedId, SPAvlQty, GarmentsAdd, ProductId, EligibleFreeQty, GivenFreeQty, CB, CustomerId, CustName, CustMobileNo, CustEmail, CustAddress1, CustAddress2, CustAddress3,
        CustGSTN, Add, NoOfItems, MRPMargin, PRateIncBy, PRateDecBy, MRPIncBy, MRPDecBy, MRPCalculate,
        BaseSize, RSPIncBy, RSPDecBy, RSPMargin, RSPCalculate, PRateCalculate, TokenCalculate, WSPMargin, WSP, WSPIncBy,
        WSPDecBy, WSPCalculate, BCQtyToFill, BCTotalQty, TokenRate, TokenAmt, RSPDiscRate, RSPDisc, PDiscPerQty, EFD, WSPEFD, TokenEFD, RSPEFD,
        BCPrint, FreeProduct, SchemeExists, SchemeData, RateConversion, RSPMRPRoundoffType, CopyMRPToRSP, PCost, AmountReturn,
        PlanningDate, PlanningName, SystemQty, DiffQty, DiffAdd, DiffLess, PlaningData, DiffQtyOutForStockPosting, DiffQtyInForStockPosting, ExchangeAmt, NetRSP, EFW, DisableMarginsWindow, RF, AS, PRate,
        UPIAccId, UPI, Select, RGFPDiscRate, RGFPDisc, PDiscRate, PDisc, DNAQWS, FOQFSP, CopyLastRow, GetData, RSPMarkup, AllCalculate, LinkedRNo, LinkedTransId, IneligibleITC,
        BarcodeDetails, BarcodeName, BarcodeQty, AddOrChange, MarginCalculateOnPCost, HExpiryDate, ExpiryDate, BG, PROutBarcode, RGFPROutBarcode, ReGenerate, Or, HPCost, HMRPMargin, HRSPDisc, HRSPDiscRate,
        HRSP, HNetRSP, HRSPMargin, HTokenAmt, HTokenRate, HWSPMargin, HWSP, Article, HRSPMarkup, DisableSystemBarcode, AutoFill, ProductName, BOMAdd, CYRARELProductId, Fill, DiscFill, ShowSalesMan, LinkedQty,
        SplDiscRate, SplDisc, FromDate, ToDate, PendingBalance, ChargesAccount, CSBalanceTotal, CSCardAccount, Charges, Settled, CSPendingBalance, CSRemarks, PendingTransId, UPIPendingBalance, PDCAccount,
        AgentId, TransporterId, ShowQty, GVNo, GVName, GVExpiryDate, GiftVoucher, GV, GVForSaleValue, LDiscRate, PartyAdd1, PartyAdd2, PartyMobile, PartyEmail, PartyGST, IsFinance, AuthCode, FinancierId, FinancierBalance, WOI,
        PSAV, PSSplDisc, PSAddlDisc, PSDisc, PSRate, PSQty, PSProductId, PSBarcodes, PSNarration, PSHSN, PSUnit, PSNet, PSGross, PSSGST, PSCGST, PSIGST, PSGMD, PSCGSTRate, PSSGSTRate, PSIGSTRate, IsSerialNoProduct,
        BarcodesAdd, CopyWSPToRate, CopyPRateToRate, CopyMRPToRate, CopyPCostToRate, ProductGroupId, HPhysicalQty, PhyQtyFill, LBNo, LBQty, LBValue, LBRefund,
        Tender, Save, Print, PrintDesign,Reprint, Configuration, Delete, More, Discounts, ProductRate,
        FinishedGoodId, FGQty, FGRate, FGMRP, FGRSP, FGWSP, BOMId, BaseUnit, RMQty, ReqQty, HIsUnique,
        HMBAdd, HBarcodes, HBarcode, HBarcodesList, HBarcodeId, HBId, ExcessQty, HIsSerialNoProduct,EnableProductBarcodes, ApplySchemes, IsScheme, SchemeRowData,
        ProductGroup, VendorId, CreatedDate, SplTender, UPI3, UPI4, ByUPI3, ByUPI4, TotalLots, TotalQty, LRNo, PendingId, PVWITransId, LRTransId, LRATransId, LRRTransId, DLRTransId, 
        BarcodePriceTypeId, AccountId_BarcodePriceTypeId, DisableMarginsCalculation, HamaliId, VehicleNo, Driver, OSP, HOSP, OSPCalculate, CopyOSPToRate, Details, HLRNo, DisableMRPValidate, HOSPMargin, OSPMargin, OSPIncBy, OSPDecBy, RaisedLots, SetoffLots, PendingLots, 
        DirectPRC, EnableProductCode, ReGenerateAll, LRDate, HLRDate, ExcessDisc, BOMFGAdd, RackId, HRackId, BOMMBAdd, WtAvgRates,PriceListRates,
        FGGross, HNoOfItems, DueOn, DirectPO, NewRate, LastPRate, Merge,FocusOnRate, ReverseCalcOnGMDBV, NextBillNo, EnableSingaporeShortcuts,

        /// <summary>
        /// The blank line before this group means nothing to the compiler; BtnByCash is simply one
        /// more than EnableSingaporeShortcuts.
        /// </summary>
        BtnByCash, BtnByUPI, BtnByUPI3, BtnByCard, BtnByUPI2, BtnByUPI4, TotalNet, Report, ShowRatePopup, PrintLB, DiscStructure, DiscSctrAccId,
        DNSPopupAndAppendQtyForThanBarcode, ShowChangeAmtWinInCashBtnClick,
        OfferAmount, OfferQty, HOfferQty, HOfferAmount, LWIC, LCPU, LC, LWC, MarginCalculateOnLCPBU, CDCharges, CDDeductions, CDTotalCharges, HLCPU, UnitId, CF, QtyInBU, LCPBU, ShowUnitPopup,
        RateInBU, SyncBarcodesDataWhileSave, DonotApplySchemeWhileSave, SyncBarcodesRates,
        BBinId, HBinId, HUnitId,BranchWiseRates, CopyBRSP1ToRate, CopyBRSP2ToRate, BRSP1, BRSP2,ReqId,
        FRate, LastPRates, PendingSetoffValue, UserId, Date, Time

    }
    public enum CYRARELExEnums
    {
        /// <summary>
        /// GetExData is 0 and ExQty is 1, and ExQty is also 1 in CYRARELGetEnums, so the two cannot
        /// be told apart by number alone.
        /// </summary>
        GetExData,
        ExQty
    }
    /// <summary>
    /// ExQty is in both this enum and CYRARELExEnums, so write the enum type out wherever both are in
    /// scope.
    /// </summary>
    public enum CYRARELGetEnums
    {
        GetRetData,
        ExQty,
        GetVoucherData
    }
    /// <summary>
    /// Column names as stored in tables, which can differ from the screen columns in CYRARELColNames
    /// (for example CVAmt here against CVAmount there).
    /// </summary>
    public enum CYRARELTableColumns
    {
        BillDiscAccId, CardAccId, CashAccId, CashAmt, CardAmt,
        /// <summary>
        /// LocationId is 8 here but 0 in CYRARELColNames, and CVAmt is 18. This set also holds
        /// names such as MB, BarcodePolicyId, Reason, FGUnitId and FGCF that CYRARELColNames does
        /// not have.
        /// </summary>
        BillDiscRate, BillDisc, Refund, LocationId, BinId, PriceListId, CB, CustomerId, MB, ExchangeAmt, RF, UPIAccId, UPI, CVAmt,
        BarcodePolicyId, LinkedTransId, LinkedRNo, PendingSetoffValue, IneligibleITC, Reason, GiftVoucher, FinishedGoodId, FGQty,
        BOMId, FGRate, FGGross, FGUnitId, FGCF, RMQty, ReqQty, ExcessQty
    }
    public enum CYRARELProductionColNames
    {
        /// <summary>
        /// BOMId is 3 here but 28 in CYRARELTableColumns. FGQty, RMQty, ReqQty and ExcessQty also
        /// recur in CYRARELTableColumns and CYRARELColNames as separate values.
        /// </summary>
        HRackId, FinalGoodId, PlanningTransId, BOMId, FinishedGoodId, GetBOM, FGQty, GetPendingPlannings,
        BOMAdd, GetPendingIssues, RackId, IsUnique, IsNonInventory, IsSerialNoProduct, HBarcodes,HSectionId,
        PendingId, PlanningQty, PlanningBalQty, ProductClassId, ExcessQty, IssuedQty,RMQty,IssueVNo,
        PendingQty, BalQty, ReceivedQty,ProductionDetails, BIssuedQty, RawMaterialId,HIsUnique,WIPQty,FinalStage,BOMFGAvlQty,
        BOMFGQty, TotalQty, HIsSerialNoProduct,GetIssues,PlanningVNo,IssQty,RecQty,FQty,UtilizedQty,
        Qty,HIsNonInventory,ReqQty,WIPAvlExcessQty,ExcessAvlQty,WIPBinId,DMBinId,RMIssuedQty,RMReceivedQty,RMExcessQty,RMDMQty, ITPVNO,RecRMQty,RecReqQty,
        IsDamageProduct, DamageBinId,HProductId,PAdd,HQty, ProductId, SectionId,ExcessBinId,RawMaterialCode,RawMaterialDesc,
        FinishedGoodCode, FinishedGoodDesc
    }
    /// <summary>
    /// Production table columns. This holds only SectionId, which is also in CYRARELProductionColNames.
    /// </summary>
    public enum CYRARELProductionTableColumns
    {
        /// <summary>
        /// As the only member, SectionId is 0, which is also the default value of
        /// CYRARELProductionTableColumns.
        /// </summary>
        SectionId
    }
    /// <summary>
    /// Production table names. Some also appear in CYRARELTables, so write the enum type out wherever
    /// both are in scope.
    /// </summary>
    public enum CYRARELProductionTables
    {
        /// <summary>
        /// FLinkedDataSetoff is 1 here but 5 in CYRARELTables.
        /// </summary>
        FI_Trans_ProductionIndentHeader,FLinkedDataSetoff,FI_Trans_ProductionHeader,FI_Trans_ProductionPlanningHeader,FI_Trans_ProductionBody, 
        FI_Trans_ReceiptsFromProductionBody, FI_Trans_AdditionalIssuesAndReceipts,CYRARELProductBarcodeDetails,FStockValuation,FI_Trans_ProductionIndentBarcodes
    }
    /// <summary>
    /// Procurement screen columns. DirectPO is also in CYRARELColNames.
    /// </summary>
    public enum CYRARELProcureColNames
    {
        /// <summary>
        /// ROLQty is 0 and DirectPO is 4, following declaration order.
        /// </summary>
        ROLQty,BPCode,PIdBalQty,HPCode,DirectPO
    }
    
    public enum CYRARELTables
    {
        /// <summary>
        /// The names mix several prefixes, and RGFconf is last at 20; appending after it keeps
        /// every earlier value.
        /// </summary>
        CYRARELHeader,CYRARELSalesHeader,CYRARELProducts,
        CYRARELRateConversion,CYRARELSettings,
        FLinkedDataSetoff,FI_Trans_FIneligibleITC,CYRARELProductBarcodeDetails,FTransReasons,
        FI_Trans_AgentTransporter,FI_Trans_CYRARELSimpleProductionHeader,FI_Trans_CYRARELSimpleProductionBody,
        FI_Trans_CYRAREL_TRHeader,FI_Trans_CYRAREL_TRLinkedData,FI_Trans_CYRAREL_TRProducts,FI_Trans_CYRAREL_ProcurementBody, FI_Trans_CYRAREL_ProcurementHeader,
        FI_Trans_CYRAREL_LandedCost,FI_Trans_CYRAREL_StockPreReqData,FI_Trans_CYRAREL_ReqLinkedData,
        RGFconf
    }
    public enum UnHoldEnum
    {
        /// <summary>
        /// Select, FromDate, ToDate, Or and CustName also exist in CYRARELColNames as separate
        /// values of another type.
        /// </summary>
        AllUsers,Select,VoucherDate,FromDate,ToDate,Get, BillNo, GetBillNo,TransId,CustomerName,GetCID,Or,Clear,BillValue,
        MobileNo,Barcode,CustName, CustMobileNo,BCustName, BCustMobileNo
    }
    /// <summary>
    /// Values are explicit, so Buy is 2 and ValueBased is 3; a default or uninitialized SchemeType
    /// is 0 and matches neither member. The System.ComponentModel Description attribute carries
    /// display text such as "Value Based", which is read through reflection and not through
    /// ToString.
    /// </summary>
    public enum SchemeType { [System.ComponentModel.Description("Buy")] Buy = 2, [System.ComponentModel.Description("Value Based")] ValueBased = 3 }
    public enum SchemesCols
    {
        /// <summary>
        /// SchemeType here is a member of SchemesCols and is separate from the SchemeType enum. An
        /// unqualified SchemeType in this namespace names the enum type, so the column is written
        /// as SchemesCols.SchemeType.
        /// </summary>
        SchemeType,BuyProductGroupId,BuyProductId,BuyBrandId,BuyCategoryId,BuyBarcode,GetProductId,GetProductGroupId,GetBrandId,
        GetCategoryId,GetBarcode,FromQty,ToQty,GetQty,FromValue,ToValue,DiscRate,Disc,FixedRate,DiscOn,FromDate,ToDate,Branch,SchemeName
    }
}
