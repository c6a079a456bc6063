namespace CalroVio.Enums
{
    /// <summary>
    /// Each single member name is the prefix text for a dynamic name, not a complete name.
    /// </summary>
    public enum DynamicSPs
    {
        FSP_,

        // Named by callers in the other parts.
        cp_
    }

    public enum DynamicTables
    {
        FS_T
    }

    public enum DynamicMstTables
    {
        FS_M
    }
}
