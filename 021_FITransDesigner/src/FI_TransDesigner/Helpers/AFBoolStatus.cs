namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The 0/1 int switches of a body section (RequiredFooter, RequiredDefaultRow).
    /// </summary>
    public enum AFBoolStatus
    {
        No = 0,
        Yes = 1
    }
}
