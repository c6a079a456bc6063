namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Number of rows of a header field group (HFD.RowDefinitions).
    /// </summary>
    public enum HFDRowDefinitions
    {
        Zero,
        One,
        Two,
        Three
    }
}
