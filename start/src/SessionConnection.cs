using System.Configuration;
using CalroVio.Enums;
using FI_SessionLib.Constants;

namespace ERPStart
{
    /// <summary>
    /// Puts the program's configuration into both session classes before the login, where the data
    /// access and the sync read it: the run mode (the "Mode" setting, which DorbeVio.HostManager reads
    /// too), the company database (the first connection string, "ConnectionString", the one the setup
    /// rewrites) and the sync server ("ServerConnectionString").
    /// </summary>
    public static class SessionConnection
    {
        public static void SetFromConfiguration(string mode, ConnectionStringSettingsCollection connectionStrings)
        {
            int.TryParse(mode, out LoginUserSessionForDataLib._appConfigFileMode);
            LoginUserSession._appConfigFileMode = LoginUserSessionForDataLib._appConfigFileMode;
            LoginUserSessionForDataLib._connectionString = LoginUserSession._connectionString = connectionStrings["ConnectionString"].ConnectionString;
            LoginUserSessionForDataLib.ServerConnectionString = LoginUserSession.ServerConnectionString = connectionStrings["ServerConnectionString"].ConnectionString;
        }
    }
}
