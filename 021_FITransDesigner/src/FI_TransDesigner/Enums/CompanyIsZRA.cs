namespace FI_TransDesigner.Enums
{
    /// <summary>
    /// The values of LoginUserSession.IsZRA: 1 when the company reports its invoices to the ZRA
    /// (the login sets it from the company details), 0 otherwise.
    /// </summary>
    public enum CompanyIsZRA
    {
        No = 0,
        Yes = 1
    }
}
