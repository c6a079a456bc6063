namespace WelroLor.Transactions
{
    /// <summary>
    /// Group box and tab captions of the transaction designs, shown by the member's name.
    /// </summary>
    public enum FLabels
    {
        Header,
        Collection,
        Products,
    }
}
