namespace GalveFen.Transactions
{
    /// <summary>
    /// Row and column indexes of a design's grid (TransConfigDesignData.Row/Col and HFD/BFD
    /// RowDefinitions/ColumnDefinitions), counted from 0.
    /// </summary>
    public enum FDesigns
    {
        Row0 = 0,
        Row1 = 1,
        Column0 = 0,
        Column1 = 1,
    }
}
