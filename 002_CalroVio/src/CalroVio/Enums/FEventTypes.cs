namespace CalroVio.Enums
{
    /// <summary>
    /// Implicit values from 0; None is 4, the last, so it is not the default value.
    /// </summary>
    public enum FEventTypes
    {
        LostFocus,
        RowAdd,
        CarryForwardHeaderValueToBody,
        Checked,
        None,

        // Named by callers in the other parts.
        Loading,
        NewRow
    }
}
