namespace WelroLor.Transactions
{
    /// <summary>
    /// Row indexes of a design's row list (TransConfigDesignData.Row and HFD/BFD RowDefinitions),
    /// from the top: Row0 is the first row.
    /// </summary>
    public enum FGetDesignRow
    {
        Row0 = 0,
        Row1 = 1,
        Row2 = 2,
        Row3 = 3,
    }
}
