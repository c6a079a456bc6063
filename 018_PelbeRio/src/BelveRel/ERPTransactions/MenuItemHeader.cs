namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Headers of the body grid's context menu items (ERPStockProductionDesignUC), which the
    /// screen's MenuItemClick compares with the clicked item's header.
    /// </summary>
    public static class MenuItemHeader
    {
        public const string Delete = "Delete";
        public const string DeleteInvalidRows = "Delete Invalid Rows";
    }
}
