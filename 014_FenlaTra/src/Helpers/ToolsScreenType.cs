namespace CalroVio.Enums
{
    /// <summary>
    /// Which tools the tool sync copies, as the sync screens pass it: 1 the tool masters, 2 the
    /// transaction tools. (Used only by the sync; kept beside it in this part.)
    /// </summary>
    public enum ToolsScreenType
    {
        Maintenance = 1,
        Transaction = 2,
    }
}
