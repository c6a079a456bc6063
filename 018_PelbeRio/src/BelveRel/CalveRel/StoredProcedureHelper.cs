namespace CalveRel.Classes
{
    /// <summary>
    /// Numbers that the ERP screens write into their queries and loops by name (through
    /// <c>using static</c>), read with ToIntiger().
    /// </summary>
    public enum StoredProcedureHelper
    {
        Zero = 0,
        One = 1
    }
}
