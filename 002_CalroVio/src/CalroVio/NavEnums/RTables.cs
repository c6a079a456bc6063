namespace CalroVio.NavEnums
{
    /// <summary>
    /// Column names of the report-button grids (delete and edit image columns, the menu item,
    /// stored procedure and tab columns, and the hidden ids): each member's name is the column name.
    /// </summary>
    public enum RTables
    {
        Delete,
        Edit,
        EntityId,
        MenuItemId,
        MenuItemName,
        SPName,
        TabName
    }
}
