using CalroVio.Enums;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Menu item ids of the purchase-side screens, on which CYRARELCalculationHelper fills the
    /// standard purchase rate instead of the sales rate. PurchaseOrder and PurchaseReturn are the
    /// MenuItemId members of the same names; the other names have no menu row in the sources, so
    /// they take placeholders that match no menu item (unique across the menu-id enums, as in
    /// MenuItemId).
    /// </summary>
    public enum FMenuItemNames
    {
        PurchaseOrder = (int)MenuItemId.PurchaseOrder,
        PurchaseReturn = (int)MenuItemId.PurchaseReturn,
        SalesImportMenuItem = -21001,
        PurchaseImport = -21002,
        Purchase = -21003,
        PurchaseChallan = -21004,
        PurchasePurchaseReturn = -21005,
        ProductionReceivedPurchaseReturn = -21006,
        RetailPurchaseReturn = -21007,
        RetailPurchaseReturnWorkShop = -21008,
    }
}
