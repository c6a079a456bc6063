/*
 * Identifies stock ledger tabs by number: 74 members take 1 and 3 to 75, leaving 2 unused, so
 * Enum.IsDefined reports false for 2 and for the default 0. Only the first five members have
 * Description text, so any other member has no display text apart from its identifier.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum StockLedgerTabIds
    {
        /// <summary>
        /// The Description ProductionHQty drops the underscore of the identifier Production_HQty,
        /// so the display text and the ToString text differ.
        /// </summary>
        [Description("ProductionHQty")]
        Production_HQty = 1,

        [Description("Exchange")]
        Exchange = 3,

        [Description("Qty")]
        Qty = 4,

        [Description("FQty")]
        FQty = 5,

        [Description("ASMSIProduct")]
        ASMSIProduct = 6,

        // Named by callers in the other parts.
        ACC = 7,
        AccERPBillDC = 8,
        Barcode = 9,
        BarcodeSalesReturned = 10,
        BBarcodeSplit = 11,
        BizTab1Header = 12,
        BizTab2 = 13,
        /// <summary>
        /// Body (14) and body (15) differ only by case. Case-sensitive parsing, the default, keeps
        /// them apart, but parsing with ignoreCase cannot be relied on to return a particular one.
        /// </summary>
        Body = 14,
        body = 15,
        BodyTab = 16,
        Branch = 17,
        CYRARELBinTransfer = 18,
        CYRARELGarmentsAccessoryFootWearProductInfo = 19,
        Debit = 20,
        Default = 21,
        FBConfigBarcodes = 22,
        FinalProdQtyTab = 23,
        FinishedProducts = 24,
        FTbDetails = 25,
        GridTab = 26,
        H6 = 27,
        HD = 28,
        H_Products2 = 29,
        IN = 30,
        IStockSales = 31,
        JCRInvoice = 32,
        Main = 33,
        MaterialReceipt = 34,
        MBody = 35,
        OutputTab = 36,
        PartyCreditors = 37,
        PBBase = 38,
        Product = 39,
        ProductDetailsStockLedgerTab = 40,
        Production_Issue = 41,
        Products = 42,
        ProductsTab = 43,
        ProductWise = 44,
        Purchase = 45,
        QtySourceTab = 46,
        RegularSales = 47,
        Sale = 48,
        Sales = 49,
        SalesDistributionInvoice = 50,
        SalesInvoice = 51,
        SIPSUCT = 52,
        SIVPUCT = 53,
        SRESProducts = 54,
        StockAccount = 55,
        StockDetails = 56,
        StockLedger = 57,
        StockLedgerTab = 58,
        T = 59,
        /// <summary>
        /// Tab4 (60), TabId4 (61) and Tab_4 (62) are three distinct members.
        /// </summary>
        Tab4 = 60,
        TabId4 = 61,
        Tab_4 = 62,
        Transactions = 63,
        TransTabSlfs = 64,
        tStockTrans = 65,
        _BarcodeMaster = 66,
        _PendingBillTab7 = 67,
        _Production = 68,
        _SalesTab5 = 69,
        _StockLedger = 70,
        ProductsTable = 71,
        FBody = 72,
        TabProduction = 73,
        RGFS = 74,
        /// <summary>
        /// Value 75, the highest. Members from ACC onward take one value per line, starting at 7.
        /// </summary>
        SLTId5 = 75
    }
}
