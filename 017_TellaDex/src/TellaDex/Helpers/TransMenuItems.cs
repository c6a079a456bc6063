namespace TellaDex.Helpers
{
    /// <summary>
    /// Menu items whose transactions TransConfigHelper maps to a barcode type. Their menu item ids
    /// are not in this code base; each member has a negative value, which no menu item id takes,
    /// so those screens get no barcode type (the empty string) until the ids are filled in.
    /// </summary>
    public enum FIMenuItems
    {
        GoodsReceiptAgainstPurchaseOrder = -1, PurchaseInvoiceAgainstGoodsReceiptPo = -2, PurchaseOrdeRagainstIndent = -3,
        ExpenseBooking = -4, ExpensesBreakUp = -5, AssetsBookingVendorInvoice = -6, AssetClubbing = -7, AssetUnclubbing = -8,
        ExpenseInputTax = -9, AssetsDisposalPurchase = -10, ExpenseDisposalPurchase = -11, SaleInvoiceAIW = -12, SaleOrderAOW = -13,
        SaleInvoiceAOW = -14, IncomeInvoice = -15, IncomeOtherTaxPoint = -16, PurchaseReturnAgainstInvoice = -17,
        SalesCreditNoteAgainstSalesInvoice = -18, AssetsEnterSalesForAssetsHavingLocBin = -19, AssetsEnterSalesForAssetsHavingNoLocBin = -20,
        IncomeReturn = -21, ExpenseSale = -22, PostDatedApVoucher = -23, PostDatedArVoucher = -24, VendorBouncedChequeEntry = -25,
        CustomerBouncedChequeEntry = -26
    }

    /// <summary>
    /// ERP menu items of TransConfigHelper.GetERPTransBarcodeTypes; ids unknown, see FIMenuItems.
    /// </summary>
    public enum ERPMenuItems
    {
        OpatJobWorkBilling = -1, KarigarJobWorkBilling = -2, DPRMetalVJournal = -3, DPRNonMetalVJournal = -4, DTRMetalVJournal = -5,
        DTRNonMetalVJournal = -6, DISBillingEntryLotWise = -7, ExpensesBillingEntry = -8, OpatJW = -9, KarigarjW = -10,
        MetalJWRecon = -11, NonMetalJWRecon = -12, DeliveryStatementCashMemoBilling = -13, SalesInvoiceBilling = -14,
        ExpenseSalesBilling = -15, MetalReceipt = -16, MetalIssue = -17, NonMetalReceipt = -18, NonMetalIssue = -19,
        MetalStockTransfer = -20, NonMetalStockTransfer = -21
    }

    /// <summary>
    /// SM menu items of TransConfigHelper.GetSMTransBarcodeTypes; ids unknown, see FIMenuItems.
    /// </summary>
    public enum SMMenuItems
    {
        AdvanceAdjustment = -1, SchemeMaturityBooking = -2, LotCancellation = -3, FinancialEstimate = -4, CustDraftAllocation = -5,
        CustomerPoolAllocation = -6, CustomerAllocationSwapBetweenCustomerSchemes = -7, CustomerAllocationSwapBetweenScheme = -8
    }

    /// <summary>
    /// Entities of the common FI query procedure; the member's name is the element name sent.
    /// </summary>
    public enum LandevelFiResultEntities
    {
        BranchData
    }
}

namespace TellaDex.Helpers
{
    /// <summary>
    /// Tax authority integrations (LoginUserSession.IntegrationType, read by the login from
    /// CompanyDetails). 1 is ZRA, as the login sets IsZRA for it; 3 is the ZRA smart invoice, which
    /// AccountingZRASmartInvoiceEnable (011) writes; 4 is EFRIS, whose menus the menu script adds.
    /// The id of Epi2 is not in this code base, so it has a negative value, which no company takes.
    /// </summary>
    public enum FIntegration
    {
        ZRA = 1,
        Epi2 = -1,
        ZRASmartInvoice = 3,
        EFRIS = 4
    }
}
