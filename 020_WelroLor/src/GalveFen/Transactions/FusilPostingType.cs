namespace GalveFen.Transactions
{
    /// <summary>
    /// The ledger identity (LIdentity) of a posting pair: the primary row and its reversal.
    /// </summary>
    public enum FusilPostingType
    {
        PRY,
        REV
    }
}
