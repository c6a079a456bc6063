namespace GalveFen.Transactions
{
    /// <summary>
    /// Where a report's data is read from, stored in the report design's UseSP: 1 runs the stored
    /// procedure named in SPName (the value the other report designs write as UseSP = 1).
    /// </summary>
    public enum SPRunPlace
    {
        DESIGNER = 1,
    }
}
