namespace SyveNix.Helpers
{
    /// <summary>
    /// The Inactive value of a master row: 0 for a master in use.
    /// </summary>
    public enum InactiveValues
    {
        Not_Inactive = 0
    }
}
