namespace CalveRel.ViewModels
{
    /// <summary>
    /// Messages shown when the program refuses to go on after the login. Written from its callers,
    /// MainPanel and TouchMainPanel, which show the text and then close the main window.
    /// </summary>
    public class FIMsgs
    {
        public FIMsgs() { }

        /// <summary>
        /// Names only the error code, so the user can quote it to support. Example: 41504 gives
        /// "Login failed (error 41504). Please contact your software provider."
        /// </summary>
        public string RandomErrorMessagesForLoginFail(int errorCode)
        {
            return "Login failed (error " + errorCode.ToString() + "). Please contact your software provider.";
        }
    }
}
