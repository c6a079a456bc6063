using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Menu item ids of the ERP screens that ERPMenuHelper routes (case labels compared with
    /// dbo.Menu's MenuItemId): the ids of CalroVio.Enums.MenuItemId for the rows that WelneTor's
    /// MenuScript.GetERPMenu inserts for the screen each case opens.
    /// </summary>
    public enum ERPMenuItemIdEnum
    {
        // Inventory: Opening Stock opens the purchase-voucher screen.
        GoodsReceivedNoteMenuListItemId = (int)MenuItemId.ERPOpeningStock,
        ShortageMenuListItemId = (int)MenuItemId.ERPShortages,
        ExcessMenuListItemId = (int)MenuItemId.ERPExcess,
        StockTransfersMenuListItemId = (int)MenuItemId.ERPStockTransfers,
        StockTransferToBranchMenuListItemId = (int)MenuItemId.ERPStockTransferToBranch,
        StockReceivedFromBranchMenuListItemId = (int)MenuItemId.ERPStockReceivedFromBranch,
        StockPlanningMenuListItemId = (int)MenuItemId.ERPStockPlanning,
        StockAuditExecutionMenuListItemId = (int)MenuItemId.ERPStockAuditExecution,
        StockAuditMenuListItemId = (int)MenuItemId.ERPStockAudit,
        BatchCreationMenuListItemId = (int)MenuItemId.ERPStaticBatchUpdation,
        // Stock Production opens ERPSPUC.
        StatePurchaseMenuListItemId = (int)MenuItemId.Production_ERPStockProduction,

        // Purchase.
        PurchaseOrdersMenuListItemId = (int)MenuItemId.ERPPurchaseOrders,
        GRNFromPOMenuListItemId = (int)MenuItemId.ERPMaterialReceipts,
        PurchaseInvoiceFromPOMenuListItemId = (int)MenuItemId.ERPPurchaseVouchersAgainstMaterialReceipts,
        PurchaseInvoiceMenuListItemId = (int)MenuItemId.ERPPurchseVoucher,
        POClosureMenuListItemId = (int)MenuItemId.ERPPurchaseOrdersCancellation,
        ReplacementMenuListItemId = (int)MenuItemId.ERPMaterialReturns,
        ReturnsMenuListItemId = (int)MenuItemId.ERPPurchaseReturns,

        // Sales: Proforma Sales opens the sales-order screen; POS Against Delivery Note and POS
        // open the invoice screen.
        SalesQuotationMenuListItemId = (int)MenuItemId.ERPProformaSales,
        SalesOrderMenuListItemId = (int)MenuItemId.ERPSalesOrders,
        DeliveryMenuListItemId = (int)MenuItemId.ERPDeliveries,
        SalesInvoiceFromSoMenuListItemId = (int)MenuItemId.ERPPOSAgainstDeliveries,
        SalesInvoiceMenuListItemId = (int)MenuItemId.ERPSalesInvoices,
        SalesOrderClosureMenuListItemId = (int)MenuItemId.ERPSalesOrdersCancellation,
        SalesReturnMenuListItemId = (int)MenuItemId.ERPDeliveryReturns,
        DirectSalesReturnMenuListItemId = (int)MenuItemId.ERPSalesReturns,
        POSReturnMenuListItemId = (int)MenuItemId.ERPPOSReturnsAgainstPOS,

        // Production.
        ProductionPlanningMenuListItemId = (int)MenuItemId.ProductionPlanning,
        ProductionIndentMenuListItemId = (int)MenuItemId.ProductionIndent,
        IssuesToProductionMenuListItemId = (int)MenuItemId.IssuesToProduction,
        AdditionalIssueMenuListItemId = (int)MenuItemId.Production_AdditionalIssuesAndDamageReceipts,
        DamagesMenuListItemId = (int)MenuItemId.ReceiptsFromProduction,
        ReceiptsInProductionMenuListItemId = (int)MenuItemId.Production_FinishedGoodReceipts,
        ProductionClosingMenuListItemId = (int)MenuItemId.ProductionClosing,

        // Reports, setup and masters (GetOthersUCData).
        BatchWiseSearchEmployessMenuListItemId = (int)MenuItemId.CYRARELStockProductionAttributesUpdationReport,
        BatchWiseStockSearchMenuListItemId = (int)MenuItemId.ERPStockSearchReport,
        MasterRateConversionMenuItemId = (int)MenuItemId.ERPRateConversion,
        ExchangeDayClosureMenuItemId = (int)MenuItemId.ERPExchangeDaysSetupFRateConversion,
        MasterProductionStagesMenuItemId = (int)MenuItemId.Production_ProductionStages
    }
}
