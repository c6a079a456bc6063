namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Kind of a transaction layout, handed to the FTransFeaturesData and HFD constructors.
    /// Normal is a plain layout (0).
    /// </summary>
    public static class Transtypes
    {
        public const int Normal = 0;
    }
}
