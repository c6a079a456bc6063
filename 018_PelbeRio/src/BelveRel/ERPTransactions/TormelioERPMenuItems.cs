using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Menu item ids that ERPScreenConfigData.GetTransactionColumns uses to pick a screen's design
    /// (compared with the menu item id, or the base menu item id of a derived item): the ids of
    /// CalroVio.Enums.MenuItemId for the dbo.Menu rows of WelneTor's MenuScript.GetERPMenu whose
    /// screen (ERPMenuHelper) the design belongs to.
    /// </summary>
    public enum TormelioERPMenuItems
    {
        // Inventory.
        StockGRN = (int)MenuItemId.ERPOpeningStock,
        StockGRNShortExcess = (int)MenuItemId.ERPShortages,
        StockGRNExcess = (int)MenuItemId.ERPExcess,
        StockTransfer = (int)MenuItemId.ERPStockTransfers,
        StockTransferToBranch = (int)MenuItemId.ERPStockTransferToBranch,
        StockReceiptAgainstFB = (int)MenuItemId.ERPStockReceivedFromBranch,
        StockPMT = (int)MenuItemId.ERPStockPlanning,
        StockAdjustmentEntry = (int)MenuItemId.ERPStockAuditExecution,
        StockAuditConfirmations = (int)MenuItemId.ERPStockAudit,
        RawMaterialGRN = (int)MenuItemId.ERPStaticBatchUpdation,
        StockProduction = (int)MenuItemId.Production_ERPStockProduction,

        // Purchase.
        POSolutions = (int)MenuItemId.ERPPurchaseOrders,
        MaterialRequisition = (int)MenuItemId.ERPMaterialReceipts,
        PVAverageCost = (int)MenuItemId.ERPPurchaseVouchersAgainstMaterialReceipts,
        PVFIFO = (int)MenuItemId.ERPPurchseVoucher,
        POCallOff = (int)MenuItemId.ERPPurchaseOrdersCancellation,
        MRTypesJalmedex = (int)MenuItemId.ERPMaterialReturns,
        PRFIFO = (int)MenuItemId.ERPPurchaseReturns,

        // Sales.
        DeliveryOrder = (int)MenuItemId.ERPProformaSales,
        SalesOrder = (int)MenuItemId.ERPSalesOrders,
        DeliveryChallan = (int)MenuItemId.ERPDeliveries,
        Invoice = (int)MenuItemId.ERPPOSAgainstDeliveries,
        POS = (int)MenuItemId.ERPSalesInvoices,
        SalesOrderCallOff = (int)MenuItemId.ERPSalesOrdersCancellation,
        DeliveryLocationReceipts = (int)MenuItemId.ERPDeliveryReturns,
        SalesReturn = (int)MenuItemId.ERPSalesReturns,
        SalesReturnFromPOS = (int)MenuItemId.ERPPOSReturnsAgainstPOS,

        // Production.
        ProductionPlanning = (int)MenuItemId.ProductionPlanning,
        ProductionIndent = (int)MenuItemId.ProductionIndent,
        IssuesToProduction = (int)MenuItemId.IssuesToProduction,
        AdditionalMaterialDamageReceipts = (int)MenuItemId.Production_AdditionalIssuesAndDamageReceipts,
        ReceiptsFromProduction = (int)MenuItemId.ReceiptsFromProduction,
        FinishedGoodReceipts = (int)MenuItemId.Production_FinishedGoodReceipts,
        ProductionClosingEntry = (int)MenuItemId.ProductionClosing,

        // No menu row gives these screens; the values only keep the cases apart and match no
        // menu item.
        ManufacturingPlantTransfer = -1,
        ManufacturingPlantReceipt = -2,
        ManufacturingPlantReceiptConfirmation = -3
    }
}
