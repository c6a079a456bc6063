namespace GarbeVik.Helpers
{
    /// <summary>
    /// Status values of the user log (LogHelper.WriteUserLog); 2 is written when the application
    /// is closed, as the other closing paths do.
    /// </summary>
    public enum UserLogType
    {
        Close_Application = 2
    }
}
