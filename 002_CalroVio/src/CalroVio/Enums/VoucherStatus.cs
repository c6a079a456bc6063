namespace CalroVio.Enums
{
    /// <summary>
    /// Status of a row of dbo.Voucher: 0 is a live voucher (the queries read v.Status = 0).
    /// </summary>
    public enum VoucherStatus
    {
        Active = 0
    }
}
