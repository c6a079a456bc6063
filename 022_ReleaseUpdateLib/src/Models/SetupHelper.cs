using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ReleaseUpdateLib.Models
{
    /// <summary>
    /// Database facts the release update needs: the release the database is on, and whether its
    /// connection is a cloud one (whose SQL login comes from the client authorization server).
    /// </summary>
    public class SetupHelper
    {
        /// <summary>
        /// The release number of the newest ReleaseInfo row (0 when there is none or it is not a
        /// number); minorRelNo gets its MinorReleaseNo the same way.
        /// </summary>
        public int GetLCurrentVersion(out int minorRelNo)
        {
            int releaseNo = 0;
            minorRelNo = 0;
            if (string.IsNullOrEmpty(FISetupSession._ConnectionString))
                return releaseNo;
            try
            {
                using (var cn = new SqlConnection(FISetupSession._ConnectionString))
                using (var cmd = new SqlCommand("select top(1) ReleaseNo, MinorReleaseNo from dbo.ReleaseInfo order by EntityId desc", cn))
                {
                    cn.Open();
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            int.TryParse(Convert.ToString(reader[0]), out releaseNo);
                            int.TryParse(Convert.ToString(reader[1]), out minorRelNo);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return releaseNo;
        }

        /// <summary>
        /// Opens the session on the company database: the setup session's when it has one (a
        /// company just created), else the first connection string of the ERP program's
        /// configuration beside this program, which the setup writes (a cloud database gets its
        /// SQL login first): the connection string, server and database name. True when a
        /// database is named.
        /// </summary>
        public async Task<bool> GetDataBaseName()
        {
            string cs = FISetupSession._ConnectionString;
            if (string.IsNullOrEmpty(cs))
            {
                cs = GetProgramConnectionString();
                if (string.IsNullOrEmpty(cs))
                    return false;
                cs = await GetCloudConnectionString(cs);
            }
            var builder = new SqlConnectionStringBuilder(cs);
            FISetupSession._ConnectionString = cs;
            FISetupSession.ServerName = builder.DataSource;
            FISetupSession.DataBaseName = builder.InitialCatalog;
            return !string.IsNullOrEmpty(builder.InitialCatalog);
        }

        /// <summary>
        /// The first connection string of the ERP program's configuration (Landevel.exe.config,
        /// FUSILINFINITY.exe.config or Gallanor.exe.config, the first found, as the setup's
        /// ReplaceDataConnectionInConfigFile writes it); empty when there is none.
        /// </summary>
        public string GetProgramConnectionString()
        {
            foreach (string name in new[] { "Landevel.exe.config", "FUSILINFINITY.exe.config", "Gallanor.exe.config" })
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (File.Exists(path))
                {
                    XElement connection = XElement.Load(path).Elements("connectionStrings").Elements().FirstOrDefault();
                    return connection?.Attribute("connectionString")?.Value ?? string.Empty;
                }
            }
            return string.Empty;
        }

        public async Task<string> GetCloudConnectionString(string connectionString)
        {
            return (await new BelveLin.Helpers.DBHelper().GetCloudConnectionString(connectionString)).ConnString;
        }

        public async Task<bool> GetCloudConnectionStringIsCloud(string connectionString)
        {
            return (await new BelveLin.Helpers.DBHelper().GetCloudConnectionString(connectionString)).isCloud;
        }
    }
}
