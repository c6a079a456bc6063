using System.Collections.Generic;
using WelneTor.CommonSetup;

namespace WelneTor.Helpers
{
    /// <summary>
    /// Opens the setup session for the module-wise setup steps: the connection string, module
    /// list, integration type, version and database mode ("Online"/"Offline") that the insertion
    /// processes read from SetupSession.
    /// </summary>
    public class FIModuleWIseSetup
    {
        public FIModuleWIseSetup(string connectionString, List<string> modulesList, int integrationType, int version, string lMode)
        {
            SetupSession._connectionString = connectionString;
            SetupSession._modulesList = modulesList;
            SetupSession._IntegrationType = integrationType;
            SetupSession._Version = version;
            SetupSession._LMode = lMode;
        }
    }
}
