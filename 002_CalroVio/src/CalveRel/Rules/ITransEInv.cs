namespace CalveRel.Rules
{
    /// <summary>
    ///         To view the transactions in e-Invoice and e-Way Billing
    /// </summary>
    public interface ITransEInv
    {
        /// <summary>
        /// All e-invoice views take the menu item id so the handler knows which transaction type
        /// the record belongs to.
        /// </summary>
        bool ViewTransactionEInv(int menuItemId, string vs, int vn);
        bool ViewTransactionEWB(int menuItemId, string vs, int vn);
    }
}
