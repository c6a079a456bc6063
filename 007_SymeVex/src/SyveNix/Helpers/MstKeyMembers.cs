namespace SyveNix.Helpers
{
    /// <summary>
    /// The GroupId of a master row: 1 marks a group (the setup scripts insert top-level groups
    /// with GroupId 1, and the group screens save groups with it).
    /// </summary>
    public enum MstKeyMembers
    {
        Group = 1
    }
}
