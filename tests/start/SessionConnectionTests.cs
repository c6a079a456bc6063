using System;
using System.Configuration;
using System.IO;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// The connection the start gives the session from the program's configuration (start/App.config):
    /// its mode and its two connection strings, in both session classes, on this machine.
    /// </summary>
    [Collection("Cluster session")]
    public class SessionConnectionTests : IDisposable
    {
        private readonly string local = LoginUserSessionForDataLib._connectionString;
        private readonly string server = LoginUserSessionForDataLib.ServerConnectionString;
        private readonly int mode = LoginUserSessionForDataLib._appConfigFileMode;
        private readonly string sessionLocal = LoginUserSession._connectionString;
        private readonly string sessionServer = LoginUserSession.ServerConnectionString;
        private readonly int sessionMode = LoginUserSession._appConfigFileMode;

        public void Dispose()
        {
            LoginUserSessionForDataLib._connectionString = local;
            LoginUserSessionForDataLib.ServerConnectionString = server;
            LoginUserSessionForDataLib._appConfigFileMode = mode;
            LoginUserSession._connectionString = sessionLocal;
            LoginUserSession.ServerConnectionString = sessionServer;
            LoginUserSession._appConfigFileMode = sessionMode;
        }

        [Fact]
        public void The_configuration_gives_both_sessions_its_mode_and_its_database_and_sync_server_on_this_machine()
        {
            // Tests.dll is in tests/bin/Release/net48/.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "start", "App.config") };
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

            global::ERPStart.SessionConnection.SetFromConfiguration(configuration.AppSettings.Settings["Mode"].Value, configuration.ConnectionStrings.ConnectionStrings);

            Assert.Equal(1, LoginUserSessionForDataLib._appConfigFileMode);
            Assert.Equal(1, LoginUserSession._appConfigFileMode);
            Assert.Equal(configuration.ConnectionStrings.ConnectionStrings["ConnectionString"].ConnectionString, LoginUserSessionForDataLib._connectionString);
            Assert.Equal(LoginUserSessionForDataLib._connectionString, LoginUserSession._connectionString);
            Assert.Equal(LoginUserSessionForDataLib.ServerConnectionString, LoginUserSession.ServerConnectionString);
            Assert.NotEqual(LoginUserSessionForDataLib._connectionString, LoginUserSessionForDataLib.ServerConnectionString);
            Assert.Equal("localhost", new System.Data.SqlClient.SqlConnectionStringBuilder(LoginUserSessionForDataLib._connectionString).DataSource);
            Assert.Equal("localhost", new System.Data.SqlClient.SqlConnectionStringBuilder(LoginUserSessionForDataLib.ServerConnectionString).DataSource);
        }
    }
}
