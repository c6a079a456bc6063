using CalroVio.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Runs a query of the transaction helpers on the session's connection with its values as
    /// parameters: addParameters adds them to the command before it runs.
    /// </summary>
    internal static class TransParameterQueryHelper
    {
        /// <summary>
        /// The rows of the query; an empty table, after showing the error, when it fails.
        /// </summary>
        public static DataTable GetDataTable(string query, Action<SqlCommand> addParameters)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(LoginUserSessionForDataLib._connectionString))
                using (SqlCommand command = new SqlCommand(query, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    addParameters?.Invoke(command);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new DataTable();
            }
        }
    }
}
