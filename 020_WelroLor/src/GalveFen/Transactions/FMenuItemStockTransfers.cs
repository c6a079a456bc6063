using CalroVio.Enums;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Menu item ids of the e-way bill and e-invoice settings screens that FinHelper opens: the
    /// "EWB API Settings" and "EInvoice API Settings" menu rows.
    /// </summary>
    public static class FMenuItemStockTransfers
    {
        public const int EWB_Configuration = (int)MenuItemId.EWBAPISettings;
        public const int EInvoice_Configuration = (int)MenuItemId.EInvoiceAPISettings;
    }
}
