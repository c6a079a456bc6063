using System.Linq;

namespace VelleVo
{
    /// <summary>
    /// Static Class to hold the values need to use across application.
    /// </summary>
    public static class SSLoginSession
    {
        /// <summary>
        /// Public variable to hold the Connection string
        /// <para>made as public to access it from all the classes.</para>
        /// </summary>
        public static string ConnectionString = string.Empty;
        
        /// <summary>
        /// Flag for the sync scheduler page.
        /// </summary>
        public static bool IsSyncSchedule = false;

        /// <summary>
        /// Global variable for username from login
        /// </summary>
        public static string userName = string.Empty;

        /// <summary>
        /// Global variable for user password from login
        /// </summary>
        public static string userPassword = string.Empty;

        /// <summary>
        /// taskName and tasktime are plain static fields shared by the whole process; any
        /// assignment replaces the value for every reader, and both stay empty until set.
        /// </summary>
        public static string taskName = string.Empty;

        public static string tasktime = string.Empty;
    }
}
