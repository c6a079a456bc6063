namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Kind of a header field group (the argument of the HFD constructor).
    /// </summary>
    public enum HFDStatus
    {
        Master
    }
}
