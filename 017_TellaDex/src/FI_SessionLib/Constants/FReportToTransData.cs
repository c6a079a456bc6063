namespace FI_SessionLib.Constants
{
    /// <summary>
    /// What a report hands to the transaction screen it opens (LandevelMenuItemData.Tag): the
    /// voucher to show, edit or delete and the context menu item that asked for it.
    /// </summary>
    public class FReportToTransData
    {
        public int MenuItemId { get; set; }
        public long TransId { get; set; }
        public string VS { get; set; }
        public int VNo { get; set; }
        public string VSNo { get; set; }
        public string ContextMenuItemName { get; set; }
        public bool DoNotShowMsgWhileDelete { get; set; }
        public int VoucherBulkDelete { get; set; }
    }
}
