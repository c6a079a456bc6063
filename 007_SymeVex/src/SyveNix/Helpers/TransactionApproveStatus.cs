namespace SyveNix.Helpers
{
    /// <summary>Approval state stamped on a voucher's data; a new or edited voucher starts Pending.</summary>
    public enum TransactionApproveStatus
    {
        Pending
    }
}
