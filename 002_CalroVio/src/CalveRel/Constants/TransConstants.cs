namespace CalveRel.Constants
{
    /// <summary>
    /// Attribute names of the transaction XML handed to the stored procedures: each constant is
    /// the name itself.
    /// </summary>
    public static class TransConstants
    {
        public const string TransId = "TransId";
    }
}
