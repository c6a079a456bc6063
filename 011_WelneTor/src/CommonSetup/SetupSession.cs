using System.Collections.Generic;

namespace WelneTor.CommonSetup
{
    /// <summary>
    /// Process-wide mutable settings for setup; every caller shares the same values.
    /// </summary>
    public static class SetupSession
    {
        public static string _connectionString;
        public static List<string> _modulesList;
        public static int _IntegrationType;
        public static int _Version;
        public static string _LMode;
        /// <summary>
        /// The values the release scripts name as parameters (@...), by name; the release updation
        /// binds to each batch the ones it names (FISetupSession.ScriptParameters is this one).
        /// </summary>
        public static Dictionary<string, object> _scriptParameters = new Dictionary<string, object>();
    }
}
