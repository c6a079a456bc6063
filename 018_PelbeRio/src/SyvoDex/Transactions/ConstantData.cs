using SyvoDex.Transactions.ReportDesigns;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Constants of the ZRA smart invoice uploads that are sent again for saved transactions.
    /// </summary>
    public static class ConstantData
    {
        /// <summary>
        /// Menu item ids of the accounting ERP screens whose uploads failed: the ids of MenuItemIds
        /// under the screens' names. The code gives no menu row for the sales vouchers and the
        /// generic sales invoices and vouchers; their values only keep the cases apart and match no
        /// menu item.
        /// </summary>
        public static class UserMenuItems
        {
            public const int AccERPOpeningStock = MenuItemIds.AdjustMentStockIn;
            public const int AccERPShortages = MenuItemIds.StockShortages;
            public const int AccERPStockTransferToBranch = MenuItemIds.TransferToBranch;
            public const int AccERPStockReceivedFromBranch = MenuItemIds.StockReceivedFromBranch;
            public const int AccERPPurchaseVouchers = MenuItemIds.PurchaseInvoice;
            public const int AccERPPurchaseReturns = MenuItemIds.PurchaseReturnNote;
            public const int AccERPSalesInvoices = MenuItemIds.SalesInvoice;
            public const int AccERPSalesReturns = MenuItemIds.SalesReturnNote;
            public const int AccERPSalesVouchers = -21631;
            public const int AccERPGenericSalesInvoices = -21632;
            public const int AccERPgenericSalesVouchers = -21633;
        }

        /// <summary>
        /// The stock direction handed to the ZRA stock adjustment: receipts add (1), sales and
        /// issues subtract (2), as the screens pass it when they save.
        /// </summary>
        public enum ZRAStockAdjustmentType
        {
            StockAdjustAddition = 1,
            StockAdjustSubtraction = 2
        }
    }

    /// <summary>
    /// The same menu item ids, as the offline smart invoice report names them. The code gives no
    /// menu row for the cash, credit and direct sales; their values only keep the cases apart and
    /// match no menu item.
    /// </summary>
    public enum FusilMenuItemNames
    {
        AccERPOpeningStock = ConstantData.UserMenuItems.AccERPOpeningStock,
        AccERPShortages = ConstantData.UserMenuItems.AccERPShortages,
        AccERPStockTransferToBranch = ConstantData.UserMenuItems.AccERPStockTransferToBranch,
        AccERPStockReceivedFromBranch = ConstantData.UserMenuItems.AccERPStockReceivedFromBranch,
        AccERPPurchaseVouchers = ConstantData.UserMenuItems.AccERPPurchaseVouchers,
        AccERPPurchaseReturns = ConstantData.UserMenuItems.AccERPPurchaseReturns,
        AccERPSalesInvoices = ConstantData.UserMenuItems.AccERPSalesInvoices,
        AccERPSalesReturns = ConstantData.UserMenuItems.AccERPSalesReturns,
        AccERPDirectSales = -21634,
        AccERPCreditSales = -21635,
        AccERPCashSales = -21636
    }
}
