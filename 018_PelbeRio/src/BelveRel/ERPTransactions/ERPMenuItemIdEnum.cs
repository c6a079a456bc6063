namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Menu item ids of the ERP screens that ERPMenuHelper routes (case labels compared with
    /// dbo.Menu's MenuItemId). The numbers are the rows that WelneTor's MenuScript.GetERPMenu
    /// inserts for the screen each case opens (the same numbers as CalroVio.Enums.MenuItemId.ERP...).
    /// </summary>
    public enum ERPMenuItemIdEnum
    {
        // Inventory: Opening Stock opens the purchase-voucher screen.
        GoodsReceivedNoteMenuListItemId = 8601,
        ShortageMenuListItemId = 8602,
        ExcessMenuListItemId = 8603,
        StockTransfersMenuListItemId = 8604,
        StockTransferToBranchMenuListItemId = 8605,
        StockReceivedFromBranchMenuListItemId = 8606,
        StockPlanningMenuListItemId = 8607,
        StockAuditExecutionMenuListItemId = 8608,
        StockAuditMenuListItemId = 8609,
        BatchCreationMenuListItemId = 8610,
        // Stock Production opens ERPSPUC.
        StatePurchaseMenuListItemId = 8254,

        // Purchase.
        PurchaseOrdersMenuListItemId = 8611,
        GRNFromPOMenuListItemId = 8612,
        PurchaseInvoiceFromPOMenuListItemId = 8613,
        PurchaseInvoiceMenuListItemId = 8614,
        POClosureMenuListItemId = 8615,
        ReplacementMenuListItemId = 8616,
        ReturnsMenuListItemId = 8617,

        // Sales: Proforma Sales opens the sales-order screen; POS Against Delivery Note and POS
        // open the invoice screen.
        SalesQuotationMenuListItemId = 8621,
        SalesOrderMenuListItemId = 8622,
        DeliveryMenuListItemId = 8623,
        SalesInvoiceFromSoMenuListItemId = 8624,
        SalesInvoiceMenuListItemId = 8625,
        SalesOrderClosureMenuListItemId = 8626,
        SalesReturnMenuListItemId = 8627,
        DirectSalesReturnMenuListItemId = 8628,
        POSReturnMenuListItemId = 8629,

        // Production.
        ProductionPlanningMenuListItemId = 8501,
        ProductionIndentMenuListItemId = 8502,
        IssuesToProductionMenuListItemId = 8503,
        AdditionalIssueMenuListItemId = 8504,
        DamagesMenuListItemId = 8505,
        ReceiptsInProductionMenuListItemId = 8506,
        ProductionClosingMenuListItemId = 8507,

        // Reports, setup and masters (GetOthersUCData).
        BatchWiseSearchEmployessMenuListItemId = 8401,
        BatchWiseStockSearchMenuListItemId = 8402,
        MasterRateConversionMenuItemId = 8631,
        ExchangeDayClosureMenuItemId = 8632,
        MasterProductionStagesMenuItemId = 1226
    }
}
