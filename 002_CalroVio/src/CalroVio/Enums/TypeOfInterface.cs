/*
 * Plain names numbered by position, from Edit at 0 to Keyboard at 23, with no explicit values or
 * attributes.
 */
namespace CalroVio.Enums
{
    public enum TypeOfInterface
    {
        /// <summary>
        /// Edit is the default, and inserting a member shifts every later number.
        /// </summary>
        Edit,
        View,
        Reprint,
        UnHold,
        ButtonAction,
        CustomPendingsFilling,
        DraftSave,
        RowAddButton,

        // Named by callers in the other parts.
        Basic,
        DYN,
        Editing,
        EntryPos,
        FusilNew,
        HoldUnHold,
        PendingBills,
        Renewal,
        RowEdit,
        RowEditing,
        Trans,
        Transaction,
        TransEntry,
        DraftEdit,
        DEV2,
        Keyboard
    }
}
