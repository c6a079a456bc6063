/*
 * Builds SQL Server connection strings that use Windows integrated security, pointing either at
 * master or at a named database on the given server.
 */
using System.Windows;

namespace InfinitySetup
{
    public class DBOperations
    {
        public string GetConnectionString(string sqlServerName)
        {
            return "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=master;Data Source="+sqlServerName;
        }
        public string GetConnectionString(string sqlServerName,string databaseName)
        {
            return "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog="+ databaseName+";Data Source="+sqlServerName;
        }
    }
}
