namespace GalveFen.Transactions
{
    /// <summary>
    /// Captions of a CustomWindow's OK and Cancel buttons.
    /// </summary>
    public static class FormStatus
    {
        public const string Ok = "Ok";
        public const string Cancel = "Cancel";
    }
}
