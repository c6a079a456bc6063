namespace CalroVio.Enums
{
    /// <summary>
    /// Purchase is 0 and Sale is 1.
    /// </summary>
    public enum TransBarcodeTypes
    {
        Purchase,
        Sale
    }
}
