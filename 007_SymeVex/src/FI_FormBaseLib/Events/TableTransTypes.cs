namespace FI_FormBaseLib.Events
{
    /// <summary>
    /// The branch-code part of the TransIds of vouchers that are not saved in a branch's series:
    /// the currency exchange rates take their next TransId under VoucherLogin.
    /// </summary>
    public enum TableTransTypes
    {
        VoucherLogin = 0
    }
}
