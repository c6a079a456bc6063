namespace CalroVio.Enums
{
    /// <summary>
    /// OldMasters takes 0, so an unset value reads as OldMasters rather than Masters.
    /// </summary>
    public enum ScreenViewType
    {
        OldMasters = 0,
        Masters = 1,
        Transactions = 2,
        Reports = 3,
        Tools = 4
    }
}
