namespace SyvoDex.Transactions
{
    /// <summary>
    /// Column names of the user-form buttons on the sales screens; the member names serve as the
    /// keys (the screens switch on "EWaybillDetails" and "OSS").
    /// </summary>
    public enum GetUserFormEnums
    {
        EWaybillDetails, OSS
    }
}
