namespace CalroVio.Enums
{
    /// <summary>
    /// A single member holding the property name.
    /// </summary>
    public enum CompanyProp
    {
        CompanyLogo,

        // Named by callers in the other parts.
        Logo,
        Compnay_Logo
    }
}
