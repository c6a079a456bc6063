namespace CalroVio.Enums
{
    /// <summary>
    /// The implicit values run from 0 to 3 in order, so Small is the default.
    /// </summary>
    public enum PopupWindowSize
    {
        Small, Medium, Large, FullScreen,

        // Named by callers in the other parts.
        Big
    }
}
