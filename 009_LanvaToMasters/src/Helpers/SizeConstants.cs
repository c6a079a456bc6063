namespace ZenviRex.Structs
{
    /// <summary>
    /// Sizes shared by the master column classes.
    /// </summary>
    public static class SizeConstants
    {
        /// <summary>
        /// The default width of a master column (the width most master columns set).
        /// </summary>
        public const double MstColumnWidth = 200;
    }
}
