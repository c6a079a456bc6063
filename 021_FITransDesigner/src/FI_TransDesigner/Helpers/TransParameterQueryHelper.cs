using BelveLin.Helpers;
using CalveRel.Constants;
using System;
using System.Data;
using System.Data.SqlClient;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Runs a query of the transaction helpers through the data access (GetDataBaseResultHelper)
    /// with its values as parameters: addParameters adds them to a command, whose parameters the
    /// query then carries.
    /// </summary>
    internal static class TransParameterQueryHelper
    {
        /// <summary>
        /// The rows of the query; an empty table, after the data access has shown the error, when
        /// it fails.
        /// </summary>
        public static DataTable GetDataTable(string query, Action<SqlCommand> addParameters)
        {
            ParameterizedQuery parameterized = new ParameterizedQuery(query);
            using (SqlCommand command = new SqlCommand())
            {
                addParameters?.Invoke(command);
                foreach (SqlParameter parameter in command.Parameters)
                {
                    parameterized.Parameters[parameter.ParameterName] = parameter.Value;
                }
            }
            return new GetDataBaseResultHelper().GetDataTableByQuery(parameterized);
        }
    }
}
