namespace CalroVio.Enums
{
    /// <summary>
    /// No values are given, so each member's number is its position; inserting or reordering
    /// members changes column indexes.
    /// </summary>
    public enum StatementCols
    {
        /// <summary>
        /// Liability and asset members come first, followed by the expense and income sets.
        /// </summary>
        LiabilitiesAccountName,
        LiabilitiesBalance,
        LiabilitiesBalanceInCC,
        LiabilitiesTotal,
        LiabilitiesTotalInCC,
        AssetsAccountName,
        AssetsBalance,
        AssetsBalanceInCC,
        AssetsTotal,
        AssetsTotalInCC,
        LRowBold,
        ARowBold,
        ExpenseAccount,
        ExBal,
        ExBalInCC,
        ExGroupTotals,
        ExGroupTotalsNInCC,
        IncomeAccountName,
        IncBal,
        IncBalInCC,
        IncGroupTotals,
        IncGroupTotalsNInCC,
        /// <summary>
        /// Bold and IsBold are separate members with separate numbers.
        /// </summary>
        Bold,
        IsBold
    }
}
