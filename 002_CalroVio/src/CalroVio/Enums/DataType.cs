namespace CalroVio.Enums
{
    /// <summary>
    /// The kind of value a multi-text column's bound member holds (its BndMemDataTypeId); 0 means
    /// not set, which the column shows as text.
    /// </summary>
    public enum DataType
    {
        Text = 1,
        Number,
        Quntity,
        Amount,
        Rate
    }
}
