namespace ZalnoLix
{
    /// <summary>
    /// The category of a GSP_MetaData row: the portal operation it logs. The other helpers pass 1
    /// for e-invoice generation and 2 for e-way bill cancellation.
    /// </summary>
    public enum EGSPTransType
    {
        EInvCancel = 3
    }

    /// <summary>
    /// The type of a GSP_MetaData row: 1 for the request sent, 3 for the error returned (the
    /// values the other helpers pass).
    /// </summary>
    public enum ETransStatus
    {
        Request = 1,
        Err = 3
    }
}
