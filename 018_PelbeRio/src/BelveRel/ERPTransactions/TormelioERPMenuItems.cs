namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Menu item ids that ERPScreenConfigData.GetTransactionColumns uses to pick a screen's design
    /// (compared with the menu item id, or the base menu item id of a derived item). The numbers
    /// are the dbo.Menu rows of WelneTor's MenuScript.GetERPMenu whose screen (ERPMenuHelper) the
    /// design belongs to.
    /// </summary>
    public enum TormelioERPMenuItems
    {
        // Inventory.
        StockGRN = 8601,
        StockGRNShortExcess = 8602,
        StockGRNExcess = 8603,
        StockTransfer = 8604,
        StockTransferToBranch = 8605,
        StockReceiptAgainstFB = 8606,
        StockPMT = 8607,
        StockAdjustmentEntry = 8608,
        StockAuditConfirmations = 8609,
        RawMaterialGRN = 8610,
        StockProduction = 8254,

        // Purchase.
        POSolutions = 8611,
        MaterialRequisition = 8612,
        PVAverageCost = 8613,
        PVFIFO = 8614,
        POCallOff = 8615,
        MRTypesJalmedex = 8616,
        PRFIFO = 8617,

        // Sales.
        DeliveryOrder = 8621,
        SalesOrder = 8622,
        DeliveryChallan = 8623,
        Invoice = 8624,
        POS = 8625,
        SalesOrderCallOff = 8626,
        DeliveryLocationReceipts = 8627,
        SalesReturn = 8628,
        SalesReturnFromPOS = 8629,

        // Production.
        ProductionPlanning = 8501,
        ProductionIndent = 8502,
        IssuesToProduction = 8503,
        AdditionalMaterialDamageReceipts = 8504,
        ReceiptsFromProduction = 8505,
        FinishedGoodReceipts = 8506,
        ProductionClosingEntry = 8507,

        // No menu row gives these screens; the values only keep the cases apart and match no
        // menu item.
        ManufacturingPlantTransfer = -1,
        ManufacturingPlantReceipt = -2,
        ManufacturingPlantReceiptConfirmation = -3
    }
}
