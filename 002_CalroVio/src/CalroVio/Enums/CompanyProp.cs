namespace CalroVio.Enums
{
    /// <summary>
    /// A single member holding the property name.
    /// </summary>
    public enum CompanyProp
    {
        CompanyLogo
    }
}
