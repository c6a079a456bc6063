namespace FI_TransDesigner.Rules
{
    /// <summary>
    /// The commands of the import screen's body context menu: the member's name is the menu
    /// item's Name, which the screen's IFContextMenu.MenuItemClick switches on.
    /// </summary>
    public enum IFColumnClick
    {
        Delete,
        DeleteInvalidRows,
        DeleteAndExportInvalidRows,
    }
}
