namespace CalroVio.Enums
{
    /// <summary>
    /// Members have implicit values from 0 upward, so Message is the default; inserting members
    /// shifts stored numbers.
    /// </summary>
    public enum MessageType
    {
        Message,
        Error,
        Warning,
        Success,
    }
}
