namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Kind of a body grid (the argument of the BFD constructor): a grid of several rows under
    /// one master, each row posting to a sub ledger, is 1, like the other body grids.
    /// </summary>
    public enum BFDStatus
    {
        SingleRow,
        MultipleRowMasterSubLedger
    }
}
