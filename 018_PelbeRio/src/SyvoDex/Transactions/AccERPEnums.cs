/*
 * Enums that name columns, tables, fetch modes and layout numbers for the transaction screens;
 * apart from EMenu's borrowed values, they hold only names and numbers, with no behaviour. Members
 * without an explicit value are numbered 0, 1, 2 and on in declaration order, so the same name can
 * carry different numbers in different enums, and inserting a member renumbers every member after
 * it. The small explicit-valued enums and EMenu fix their numbers instead.
 */
namespace SyvoDex.Transactions
{
    /// <summary>
    /// Column names, numbered implicitly from PriceListId = 0 in declaration order. A new member is
    /// best appended at the end, because inserting one mid-list shifts the number of every later
    /// member wherever the numeric value is stored or compared.
    /// </summary>
    public enum AccERPColNames
    {
        PriceListId, AddlDiscRate, CopyVNo, BB, CD, Ex, BA,
        Add, DALDEFEN, GetProducts, AgainstInvNo, FQFP,
        WithoutInverntory, InvoiceNo, Fill, DiscPercentage,
        DiscPersFill, BBAcc, IsFinance, AuthCode, Financier,
        AsAtDate, LinkedId, ContraAccId, ExSalesAccount,
        CardAccId, CashAccId, CashAmt, CardAmt, PhysicalQty,
        SystemQty, DiffQty, DiffAdd, DiffLess, DiffQtyInForStockPosting,
        DiffQtyOutForStockPosting, RMQty, FGQty, HRMQty,
        HFGQty, CustName, CustMobileNo, CustEmail, CustAddress1,
        CustAddress2, CustAddress3, CustGSTN, CDCharges,
        CDDeductions, CDTotalCharges, ExchangeAmount, BBAmt,
        TotalBillDisc, BillDiscRate, BillDisc, ApplyTotalBillDisc,
        PendingTypeId, PendingRefBillDate, PendingBalanceQty,
        PendingQty, PendingRefBillNo, PendingVNoDate, PendingVNo,
        Barcode, Barcodes, BarcodesList, FinancierBalance,
        RoundoffDr, RoundoffCr, PendingId, InvQty, AgainstTransId,
        DiscStructure, FromSize, ToSize, TotalQty, AddProducts,
        PRate, SalesRate, SaveTime, DNAQWS,
        UPIAccId, PartyTIN, BillDiscAccId, Alias,
        CustState, BaseUnit, LWC, LC, LCPU, LWIC,
        GetData, LinkedTransId, LinkedRNo, FromDate, ToDate,
        FromValue, ToValue, QtyInBase, DiffValue, DiffAddValue,
        DiffLessValue, UPIAccId2, IneligibleITC, SchemeType, SchemePropertyType, FreeProductId, FreeQty, IsScheme, 
        SchemeRowData, ApplyAll, IsComboScheme, ComboSchemeData, HParty, BCPrint, Clear, HNarration,
        HConsignmentNo, HPartNo2, BConsignmentNo, BPartNo2, BNarration, ToBranchId, ToLocationId, ToBinId, BOMId, ReqQty, FGGross, FGRate, WtAvgRates, PriceListRates, LastPRates,
        ExcessQty, CF, HQtyInBase, RMHQtyInBase, FGHQtyInBase, RMQtyInBase, FGQtyInBase, FinishedGoodId, FGCF,
        UnitId, HBarcodes, PaymentMethodId, TaxRateCode, PartyCreation, ProductCreation, HUnitId, HCF, CountryId, LPONumber, IsZRASmartInvoice, RcptNo, IntrlData, RcptSign, VsdcRcptPbctDate,
        SdcId, MRCNo, QRCodeUrl, UploadDirectSmartInvoice, DisableSmartInvoicePrompt,
        CGSTAmount, DiscAmount, IGSTAmount, ProductAlias, ProductId, Qty, SGSTAmount, UserId
    }
    /// <summary>
    /// Shares several names with AccERPColNames but not their numbers: PriceListId is 0 there and
    /// 13 here (Inclusive 0, WOI 1, through TaxClassId 12, then PriceListId 13). Convert between
    /// the two enums by name, never by casting the number.
    /// </summary>
    public enum AccERPTableColumns
    {
        Inclusive, WOI, CB, Date, BranchId, LocationId, BinId,
        AccountId, CGSTAccId, SGSTAccId, IGSTAccId, RoundoffAccId,
        TaxClassId, PriceListId, VoucherTypeId, ExecutiveId, RefBillNo,
        RefBillDate, Remarks, RoundoffTypeId, RoundoffAmt, BillValue,
        ExchangeAccId, CashAccId, CardAccId, BuyBackAccId, AuthCode,
        FinancierId, ProductId, Qty, MRP, Rate, DiscRate, Disc, AV, CGSTRate,
        SGSTRate, IGSTRate, Narration, CustomerId, CashAmt, CardAmt, ExchangeAmt,
        BuyBackAmt, BillDiscAccId, BillDisc, BillDiscRate, Refund, IsFinance,
        NLC, CompositeProductId, PRNo, LinkedId, Balance, Payment, DiscSctrAccId,
        BarcodeId, BrandId, CategoryId, ColourId, SizeId, ConsignmentNo,
        StyleNo, PRate, SalesRate, UPIAccId, UPI, Reason, LWIC, LWC, LinkedTransId,
        LinkedRNo, PendingSetoffValue, UPIAccId2, UPI2, IneligibleITC,  RawMaterialId,
        RMQty, FinishedGoodId, FGQty, Comments
    }
    /// <summary>
    /// Table names mixing short names with prefixed ones such as FI_Trans_ZRASmartInvoice; ToString
    /// returns each exactly as spelt here, so renaming a member changes that text.
    /// </summary>
    public enum AccERPTables
    {
        FHeader, AccHeader, FSecHeader, AccSalesHeader, FProducts, DALDEFENOthHeader, FCurrentStock,
                FBarcodeMst, FCompositeProducts, FLinkedData, FBarcodeAttributes, FTransReasons,
                FLandedCost, FLinkedDataSetoff, FI_Trans_FIneligibleITC, AccSchemesHeader, AccSchemesBranch, AccSchemesFreeProducts, AccComboSchemeHeader, AccComboSchemeBody,
                FI_Trans_AccSimpleProductionHeader, FI_Trans_AccSimpleProductionBody, FMultiUnits, FI_Trans_ZRASmartInvoice, FI_Trans_ZRA_TransResponse
    }
    /// <summary>
    /// Three members numbered 0 to 2; the trailing comma adds no member.
    /// </summary>
    public enum AccGetEnums
    {
        GetRetData, ExQty, GetVoucherData,
    }
    /// <summary>
    /// Names keep the case written here, EFLogin and then lower-camel names such as tin and ninBrn;
    /// ToString yields exactly this spelling, so a change of case alters the resulting text.
    /// </summary>
    public enum EFRISLogCols
    {
        EFLogin, branchCode, branchId, deviceModel, deviceNo, deviceStatus, offlineAmount,
        offlineDays, offlineValue, businessName, contactEmail, contactMobile, contactNumber,
        departmentId, id, legalName, ninBrn, placeOfBusiness, taxpayerRegistrationStatusId, taxpayerStatusId,
        taxpayerType, tin
    }
    /// <summary>
    /// Fifteen members, from Product = 0 to AvlQty = 14; the trailing comma adds none.
    /// </summary>
    public enum OSSEnum
    {
        Product, Code, Description, ProductGroup, Brand, Category, SubCategory,
        Type, SubType, Style, Variant, Branch, Location, Bin, AvlQty,
    }

    /// <summary>
    /// Layout numbers the designs write by name: the number the name ends in (R0 is row 0, C1
    /// column 1, X0 position 0, CS2 a span of two); Zero and One are 0 and 1.
    /// </summary>
    public enum FV { Zero = 0, One = 1 }
    public enum ECN { C0 = 0, C1 = 1 }
    public enum HFDEnum { R0 = 0, R1 = 1 }
    public enum XMLnPos { X0 = 0 }
    public enum FRowDefinitions { R0 = 0, R1 = 1, R2 = 2 }
    public enum FColumnDefinitions { C0 = 0 }
    public enum FColSpan { CS2 = 2 }
    /// <summary>
    /// The body grid's id and its footer: 1, as the other designs give BFD and RequiredFooter.
    /// </summary>
    public enum VisibleGridStatus { Visible = 1 }
    public enum FooterColumns { Visible = 1 }
    public enum FFooter { NetLandingCost = 1 }
    /// <summary>
    /// The header member that carries the transaction id into the header query.
    /// </summary>
    public enum FHeaders { _TransId }
    /// <summary>
    /// Group box and tab names of the purchase returns design.
    /// </summary>
    public enum FilterSetupEnums { Header, Summary, Products }
    /// <summary>
    /// The e-way bill's transaction and document type of a delivery (the invoices send SalInv and
    /// INV).
    /// </summary>
    public enum TransTypes { DL, CHL }
    /// <summary>
    /// The sales screens whose saves SalesValiations checks: their MenuItemIds ids.
    /// </summary>
    public enum EMenu
    {
        /// <summary>
        /// Both values are read from ReportDesigns.MenuItemIds at compile time, so each EMenu
        /// member has the same number as its MenuItemIds entry, and a change there carries over
        /// here on rebuild.
        /// </summary>
        Sales = ReportDesigns.MenuItemIds.SalesInvoice,
        SalesReturns = ReportDesigns.MenuItemIds.SalesReturnNote
    }
}
