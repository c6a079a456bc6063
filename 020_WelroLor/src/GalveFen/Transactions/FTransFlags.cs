namespace GalveFen.Transactions
{
    /// <summary>
    /// Int switches of a design's grid options (BFD.SetDonotShowFilterRow and the like): OT, one
    /// (true), turns the option on.
    /// </summary>
    public static class FTransFlags
    {
        public const int OT = 1;
    }
}
