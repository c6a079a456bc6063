namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// The approval state of the session (LoginUserSession._approval): 1 unapproved, 2 approved,
    /// the values the date pickers compare it with.
    /// </summary>
    public enum FormState
    {
        UnApproved = 1,
        Approved = 2
    }
}
