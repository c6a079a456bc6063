namespace ZenviRex
{
    /// <summary>
    /// Grid row numbers of the sections of a master screen.
    /// </summary>
    public enum FTabRowDefinitions
    {
        Zero,
        One,
        Two
    }

    /// <summary>
    /// Grid column numbers of the sections of a master screen.
    /// </summary>
    public enum FTabColumnDefinitions
    {
        Zero,
        One
    }

    /// <summary>
    /// The 0/1 flags of a section (footer required, filter row shown).
    /// </summary>
    public enum TabControlBoolen
    {
        False,
        True
    }

    /// <summary>
    /// Digit grouping of amounts: none, Indian (12,34,567.00) or US (1,234,567.00).
    /// </summary>
    public enum AmountFormat
    {
        None,
        India,
        US
    }
}

namespace ZenviRex
{
    /// <summary>
    /// The view a master configuration is built for (the argument of FMstFeaturesData).
    /// </summary>
    public static class EnumMstViewType
    {
        public const int List = 0;
        public const int Detail = 1;
    }
}
