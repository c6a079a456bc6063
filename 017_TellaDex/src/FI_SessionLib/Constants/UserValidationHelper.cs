using CalroVio.Enums;

namespace FI_SessionLib.Constants
{
    /// <summary>
    /// Tells whether the signed-in user is the administrator: the login sets the user's role in
    /// LoginUserSessionForDataLib._userRoleId, and role 1 is the administrator's.
    /// </summary>
    public static class UserValidationHelper
    {
        private const long AdminUserRoleId = 1;

        public static bool ValidationForAdminUser()
        {
            return LoginUserSessionForDataLib._userRoleId == AdminUserRoleId;
        }

        public static bool ValidationForNonAdminUser()
        {
            return !ValidationForAdminUser();
        }
    }
}
