namespace WelroLor.Transactions
{
    /// <summary>
    /// Names a design hands on by their text: TrMenu, the context-menu commands that the screen's
    /// context-menu handler switches on (as FTransContextMenu); TrListViews, the default voucher
    /// series of the list screens.
    /// </summary>
    public static class GeneralConstants
    {
        public enum TrMenu
        {
            Modify,
            Delete,
            DeleteInvalidRows,
        }

        public enum TrListViews
        {
            DLAPOS,
        }
    }
}
