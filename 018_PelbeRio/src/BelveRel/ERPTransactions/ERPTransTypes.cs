namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// The transaction type handed to the sub-window designs (GetOtherTabsColumnsInViewProcess) and
    /// to the product adding (AddButtonClickProcess): 1 purchase side, 2 sales side.
    /// </summary>
    public static class FViewWindowType
    {
        public const int User_Window = 2;
    }

    /// <summary>
    /// The out-going (sales side) product adding of the stock audit.
    /// </summary>
    public static class FPropertyType
    {
        public const int OutAdditional = 2;
    }
}
