namespace CalroVio.Enums
{
    /// <summary>
    /// Edit is 0 and is the default value. Numbers follow declaration order.
    /// </summary>
    public enum TypeOfInterface
    {
        Edit,
        View,
        Reprint,
        UnHold,
        ButtonAction,
        CustomPendingsFilling,
        DraftSave,
        RowAddButton
    }
}
