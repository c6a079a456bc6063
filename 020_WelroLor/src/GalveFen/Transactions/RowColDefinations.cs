namespace GalveFen.Transactions
{
    /// <summary>
    /// Row and column indexes a header group is placed at. The trade screens' header sits in the
    /// first row and the first (300 wide) column of a design with no other rows or columns.
    /// </summary>
    public enum RowColDefinations
    {
        RowHeaderTradeSHead = 0,
        ColumnWidth300 = 0,
    }
}
