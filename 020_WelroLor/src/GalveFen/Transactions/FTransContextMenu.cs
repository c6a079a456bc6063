namespace GalveFen.Transactions
{
    /// <summary>
    /// Commands of a transaction grid's context menu. A design hands the member's name to
    /// CustomMenuItem, and the screen's context-menu handler switches on that name (ToString()).
    /// The designs of these parts also write it as FTrans1CtxMnu, SystemMenuItems,
    /// LandevelMenuActionItems, CustomMenuIFunc, CYRAREL_MenuItems, FTransFunctions, MenuItems,
    /// LanguageKeyTags, ContextMenuItems, CustomMenuOptions, FContextMenuCommands, ButtonOperation,
    /// FGrdMCols and CustomMenuName (aliases in GlobalAliases.cs).
    /// </summary>
    public enum FTransContextMenu
    {
        Modify,
        Delete,
        DeleteInvalidRows,
        Save,
    }
}
