using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Refreshes what the session keeps of the masters, so that screens opened after the login
    /// read them afresh from the database instead of an earlier cache.
    /// </summary>
    public class AppRefresh
    {
        /// <summary>
        /// Drops the cached item and vehicle master data of the session; the screens that use
        /// them prepare the lists again on first use.
        /// </summary>
        public void DoLoginUserSessionMstDataRefresh()
        {
            LoginUserSession._itemMstDataXEle = null;
            LoginUserSession._VehicleMstXEle = null;
            LoginUserSession._VehicleMstListPrepared = false;
        }
    }
}
