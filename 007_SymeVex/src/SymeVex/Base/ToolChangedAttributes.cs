namespace SymeVex.Base
{
    /// <summary>
    /// Attribute names of the options rows the server returns to the options screen: each member's
    /// name is the attribute name.
    /// </summary>
    public enum ToolChangedAttributes
    {
        Module,
        OptionName,
        Enable
    }
}
