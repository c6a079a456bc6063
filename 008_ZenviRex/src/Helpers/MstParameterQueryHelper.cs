using CalroVio.Enums;
using FI_MessageLib.Helper;
using System;
using System.Data.SqlClient;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Runs a query of the masters' dialogs on the session's connection with its values as
    /// parameters: run adds them and executes the command. False, after showing the error, when
    /// it fails.
    /// </summary>
    internal static class MstParameterQueryHelper
    {
        public static bool Run(string query, Action<SqlCommand> run)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();
                    run(command);
                }
                return true;
            }
            catch (Exception ex)
            {
                new MSGHelper().MessageBox(MessageType.Error, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The name of the master, or empty when there is none (0 or an unknown id).
        /// </summary>
        public static string GetMasterName(long mstId)
        {
            string name = string.Empty;
            if (mstId > 0)
            {
                Run("Select Name From dbo.Mst Where MstId = @MstId", command =>
                {
                    command.Parameters.Add("@MstId", System.Data.SqlDbType.BigInt).Value = mstId;
                    name = Convert.ToString(command.ExecuteScalar()) ?? string.Empty;
                });
            }
            return name;
        }
    }
}
