namespace SyvoDex.Transactions.ReportDesigns
{
    /// <summary>
    /// Menu item ids of the accounting ERP screens, compared with the ids of dbo.Menu (case labels
    /// in AccERPMenuHelper and AccERPScreenConfigData). The numbers are the rows that WelneTor's
    /// MenuScript inserts (FI Accounting, ZRA smart invoice, EFRIS and general blocks) for the
    /// screen each case opens; the touch library's menu helper shows 8130 and 8136 the same way.
    /// </summary>
    public static class MenuItemIds
    {
        // Inventory. The two adjustments both open the opening-stock screen, which the ZRA
        // re-upload names AccERPOpeningStock: stock in is Opening Stock (8041). No row is a stock
        // out (Excess, 8042, is a stock in too), so AdjustMentStockOut matches no menu item.
        public const int AdjustMentStockIn = 8041;
        public const int AdjustMentStockOut = -2;
        public const int StockShortages = 8043;
        public const int StockTransfers = 8046;
        public const int StockConversion = 8048;
        public const int SimpleProduction = 8050;
        public const int StockAudit = 8061;
        public const int TransferToBranch = 8203;
        public const int StockReceivedFromBranch = 8205;

        // Purchase. PurchaseExpense and ExcisePVNetOff open the purchase-voucher screen with its
        // design like PurchaseInvoice; no source gives them a row (Purchase Vouchers Against
        // Material Receipts, 8089, and the ZRA Get Purchases, 8098, are neither), so they match no
        // menu item.
        public const int PurchaseOrder = 8086;
        public const int MaterialReceiptNote = 8088;
        public const int PurchaseExpense = -3;
        public const int PurchaseInvoice = 8090;
        public const int ZRAGetImportsAndUpdate = 8091;
        public const int PurchaseOrderCancellation = 8092;
        public const int MaterialReturnNote = 8094;
        public const int PurchaseReturnNote = 8096;
        public const int ExcisePVNetOff = -4;

        // Sales. CO opens the sales-order screen like SO, as Proforma Sales does in the CYRAREL
        // (8323) and ERP (8621) menus: Proforma Sales (8123). SalesInvoiceMgt opens the invoice
        // screen like SalesInvoice, as the e-way bill screen opens Sales Invoices Against
        // Deliveries (8129). The three EFRIS excise entries open the invoice screen too; no source
        // gives them a row (the ZRA sales rows 8141-8143 are not EFRIS's), so they match no menu
        // item.
        public const int CO = 8123;
        public const int SO = 8126;
        public const int DeliveryNote = 8128;
        public const int SalesInvoiceMgt = 8129;
        public const int SalesInvoice = 8130;
        public const int SOCancellation = 8132;
        public const int DeliveryReturnNote = 8134;
        public const int SalesReturnNote = 8136;
        public const int SalesReturnAgainstSI = 8137;
        public const int EFRISExcisePVNetOffDebitNote = -5;
        public const int SavedExcisePVNetOff = -6;
        public const int EFRISExcisePVNetOff = -7;

        // FI Accounting setup.
        public const int SchemeMaster = 8150;
        public const int ComboMaster = 8152;
        public const int StaticBarcodePrinting = 8153;
        public const int LedgerRepost = 8154;

        // EFRIS menu.
        public const int EFRISServerTimeChecking = 9651;
        public const int EFRISLoginTime = 9652;
        public const int EFRISGetAllBranches = 9653;
        public const int EFRISGoodsUploadVerification = 9655;
        public const int EFRISGoodsServicesInqunquiry = 9656;
        public const int EFRISEditGoods = 9657;
        public const int EFRISGoodsServiceInquiryByGoodsCode = 9658;
        public const int EFRISCurrentStockSearch = 9659;
        public const int EFRISGetUsersByTaxPayerDetails = 9661;
        public const int EFRISSystemDictionaryUpdate = 9666;
        public const int EFRISGetAllExchangeRates = 9668;
        public const int EFRISQueryExciseDuty = 9669;
        public const int EFRISConfig = 9670;

        // ZRA smart invoice menu. OfflineSmartInvoiceTransStatus, the offline transactions' report
        // that uploads them, is Upload Offline Transactions (9856).
        public const int ZRAProductsUpload = 9855;
        public const int OfflineSmartInvoiceTransStatus = 9856;
        public const int ZRASmartInvoiceLog = 9857;
        public const int ZRATransactionResponse = 9858;
        public const int ZRAUpdatedImports = 9859;
        public const int ZRAUploadFailedTransactions = 9862;

        // General menu. GarbeVik's ViewsUCHelper hands 2182 (E-Way Bill Generation by IRN) to a
        // GetUCData(menu item, out screenViewType) of the same form as AccERPMenuHelper's and
        // opens 2185 (generation without IRN) itself. SynchronizationData starts the sync
        // scheduler: Sync Scheduler (9961, MenuItemId.SyncScheduler).
        public const int EWBEwaybillGeneration = 2182;
        public const int OnlineStockSearch = 9952;
        public const int BackupScheduler = 9957;
        public const int SynchronizationData = 9961;

        // No menu row or other code gives this id; the value only keeps the case apart from the
        // others and matches no menu item.
        public const int DayClosing = -1;
    }
}
