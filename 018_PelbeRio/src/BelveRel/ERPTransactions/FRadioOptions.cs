namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// The 0/1 switch of a grid option (footer required, row definitions, default row).
    /// </summary>
    public enum FRadioOptions
    {
        Disable,
        Enable
    }
}
