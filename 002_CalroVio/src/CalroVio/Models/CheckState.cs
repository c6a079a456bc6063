namespace CalroVio.Models
{
    /// <summary>
    /// The value a check box flag (Inactive, AddToCost...) is stored with when it is not ticked.
    /// </summary>
    public enum CheckState
    {
        Unchecked = 0
    }
}
