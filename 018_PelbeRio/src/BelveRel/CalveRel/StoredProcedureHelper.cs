namespace CalveRel.Classes
{
    /// <summary>
    /// Numbers that the ERP screens write into their queries, loops and checks by name (through
    /// <c>using static</c>), read with ToIntiger() or ToDecimal().
    /// </summary>
    public static class StoredProcedureHelper
    {
        public enum Numbers
        {
            Zero = 0,
            One = 1
        }

        /// <summary>Value of an active flag: ZeroOrNone is an active (not inactive) row.</summary>
        public enum InActive
        {
            ZeroOrNone = 0
        }

        public const Numbers Zero = Numbers.Zero;
        public const Numbers One = Numbers.One;
    }
}
