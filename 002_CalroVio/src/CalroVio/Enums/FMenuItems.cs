namespace CalroVio.Enums
{
    /// <summary>
    /// Menu item ids the FMCG and CYRAREL menu helpers and screen configs switch on (cast to int),
    /// the side-tab ids of their other tabs, and two context-menu captions read by name. No two
    /// members share a value, so ToString() gives back the member's own name.
    /// </summary>
    public enum FMenuItems
    {
        // Context-menu captions, read with ToString(); not menu ids.
        Delete = -1,
        DeleteInvalidRows = -2,

        // FMCG menu: the values are the ones written beside each case in FMCGMenuHelper and
        // FMCGScreenConfigData.
        PURCHASE_INVOICE = 6201,
        SHORTAGES = 6202,
        EXCESS = 6203,
        STOCK_TRANSFER = 6204,
        STOCK_ADJUSTMENT = 6210,
        // CYRARELScreenConfigData uses this member too, where its purchase orders are 8286.
        PURCHASE_ORDER = 6212,
        MATERIAL_RECEIPTS = 6213,
        PURCHASE_INVOICE_AGAINST_PURCHASE_ORDER = 6214,
        PURCHASE_INVOICE_AGAINST_MR = 6216,
        PURCHASE_ORDER_CANCELLATION = 6218,
        MATERIAL_RETURNS = 6219,
        PURCHASE_RETURNS = 6220,
        SALES_ORDER_2 = 6225,
        DELIVERY = 6226,
        SALES_INVOICE = 6227,
        SALES_INVOICE_2 = 6230,
        SALES_ORDER_CANCELLATION = 6232,
        DELIVERY_RETURN = 6233,
        SALES_RETURN = 6235,
        BATCHES_MASTER = 6185,
        SCHEMES_MASTER = 9971,

        // CYRAREL menu: the id CYRARELMenuHelper opens the screen of each design with (menu rows
        // in WelneTor's MenuScript.GetCYRARELMenu). The code does not show which member of a group
        // that builds one design takes which of its ids (the purchase vouchers 8241/8289/8290,
        // material receipt and sampling 8288/8276, the sales orders 8326/8323, the invoices
        // 8330/8329): they follow the menu names, and the group builds the same design either way.
        SAMPLE_PURCHASE_VOUCHER = 8241,
        S_HEIGHTVOUCHER = 8243,
        EXCESSRECEIPT_VOUCHER = 8244,
        S_TAGvOUCHER = 8246,
        STTBOUTVOUCHER = 8251,
        SRFBOUTVOUCHER = 8253,
        STTBVOUCHER = 8255,
        SRFBVOUCHER = 8256,
        PDIN = 8260,
        S_ADJUSTMENTENTRY = 8261,
        StockAudit = 8262,
        SIMPLE_PRODUCTION = 8263,
        Lorry = 8271,
        PVLRAndPO = 8272,
        LorryReceipt = 8273,
        LorryReceiptApprove = 8274,
        LORRY_RECEIVE = 8275,
        SAMPLING = 8276,
        MaterialReceipt = 8288,
        DIRECT_PV = 8289,
        PURCHASE_VOUCHER = 8290,
        PURCHASEORDERCLOSE = 8292,
        REVERTMATERIALRECEIPT = 8294,
        PurchaseReturn = 8296,
        PRODUCTIONPLANNING = 8301,
        PRODUCTIONINDENT = 8302,
        ISSUE_TO_PRODUCTION = 8303,
        ADDITIONAL_ISSUE_N_DAMAGE_RECIEPT = 8304,
        RECEIPTFROMPRODUCTION = 8305,
        FINISHEDGOODSRECEIPTS = 8306,
        PRODUCTION_CLOSING = 8307,
        Procur_PurchaseIndent = 8311,
        Procur_PurchaseIndentAuth = 8312,
        Procur_PurchaseIndentAuthClose = 8313,
        Procur_PurchaseIndentClose = 8314,
        Procur_PurchaseEnquiry = 8315,
        Procur_PurchaseEnquiryAuth = 8316,
        Procur_PurchaseQuotation = 8317,
        Procur_PurchaseQuotationAuth = 8318,
        SO_INTERNAL = 8323,
        SALESORDER = 8326,
        DELIVERYNOTE = 8328,
        SI_INTERNAL = 8329,
        SALESINVOICETABS = 8330,
        DELIVERYNOTE_MULTIPLEAGAINSTPLO = 8331,
        SALESORDERCLOSE = 8332,
        SALESINVOICEWITHSO_MULTIPLEAGPOS = 8334,
        SALESRETURN = 8336,
        POSReturnAgainstPOS = 8337,
        CardAndUPISettlement = 8338,

        // Other tabs: the FOtherTabs id whose design the same case builds in the other modules'
        // screen configs.
        PAYMENTS = (int)FOtherTabs.Pay,
        CHARGES_DEDUCTION = (int)FOtherTabs.CD,
        BILLADJUSTMENT = (int)FOtherTabs.BA,
        CC1 = (int)FOtherTabs.CC,
        CC2 = (int)FOtherTabs.CS,
        HSNTaxSummaryWindow = (int)FOtherTabs.RGFHSNSummary,
        CREIDT_VOUCHER = (int)FOtherTabs.RGFCV,
        GIFT_VOUCHER = (int)FOtherTabs.RGFGV,
        AccDocAttachment = (int)FOtherTabs.DA,
        BarcodeDetailsWindow = (int)FOtherTabs.CYRARELBarcodeDetailsButton,
        FieldsBranchWiseRates = (int)FOtherTabs.RGFFBBranchRates
    }
}
