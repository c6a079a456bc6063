using GalveFen.Transactions;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Captions of the transaction designs' group boxes and tabs, and the context-menu command
    /// names that the screen's context-menu handler switches on (the FTransContextMenu names).
    /// </summary>
    public static class TransConstantData
    {
        public const string Collection = "Collection";
        public const string Products = "Products";
        public const string Modify = nameof(FTransContextMenu.Modify);
        public const string Delete = nameof(FTransContextMenu.Delete);
        public const string DeleteInvalidRows = nameof(FTransContextMenu.DeleteInvalidRows);
    }
}
