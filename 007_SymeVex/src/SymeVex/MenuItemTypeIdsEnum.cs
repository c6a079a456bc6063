namespace SymeVex
{
    /// <summary>
    /// The MenuItemTypeId of dbo.Menu that each user-rights grid saves its rows under: the ids of
    /// the root menu rows (1 Masters, 2 Transactions, 3 Reports, 98 Settings, 99 Tools).
    /// </summary>
    public enum MenuItemTypeIdsEnum
    {
        MastersGridReport = 1,
        TransactionsGridReport = 2,
        ReportsGridReport = 3,
        SettingsGridReport = 98,
        ToolsGridReport = 99
    }
}
