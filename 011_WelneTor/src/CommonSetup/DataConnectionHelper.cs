using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace WelneTor.Helpers
{
    /// <summary>
    /// Runs the setup scripts against the database of the setup session, or of the logged-in
    /// company when no setup session is open. GetResult runs a script, split into batches on GO
    /// lines, in one transaction and returns what the batches select (first column of each row,
    /// joined; empty for plain statements), or the error text after a rollback. GetResultWithoutRollBack runs the batches outside a transaction (for statements
    /// such as ALTER DATABASE). GetResultFromDBWithQuery returns the first column of every row read.
    /// </summary>
    public class DataConnectionHelper
    {
        public DataConnectionHelper() { }

        private static string ConnectionString
        {
            get
            {
                return !string.IsNullOrEmpty(WelneTor.CommonSetup.SetupSession._connectionString)
                    ? WelneTor.CommonSetup.SetupSession._connectionString
                    : LoginUserSessionForDataLib._connectionString;
            }
        }

        internal static IEnumerable<string> SplitBatches(string script)
        {
            return Regex.Split(script ?? string.Empty, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                .Where(s => !string.IsNullOrWhiteSpace(s));
        }

        public string GetResult(string script)
        {
            return Execute(script, null, true);
        }

        /// <summary>
        /// As GetResult, the script's values bound as parameters.
        /// </summary>
        public string GetResult(CalveRel.Constants.ParameterizedQuery script)
        {
            return Execute(script.Text, script.Parameters, true);
        }

        public string GetResultWithoutRollBack(string script)
        {
            return Execute(script, null, false);
        }

        /// <summary>
        /// Runs the script with the given parameters; the result is what it selects, else the error text.
        /// </summary>
        internal string Execute(string script, IDictionary<string, object> parameters, bool inTransaction)
        {
            string result = string.Empty;
            if (string.IsNullOrWhiteSpace(script))
                return result;
            try
            {
                using (var cn = new SqlConnection(ConnectionString))
                {
                    cn.Open();
                    SqlTransaction tr = inTransaction ? cn.BeginTransaction() : null;
                    try
                    {
                        foreach (string batch in SplitBatches(script))
                        {
                            using (var cmd = new SqlCommand(batch, cn, tr))
                            {
                                cmd.CommandTimeout = 0;
                                AddParameters(cmd, parameters);
                                using (var reader = cmd.ExecuteReader())
                                {
                                    do
                                    {
                                        while (reader.Read())
                                            result += reader[0]?.ToString();
                                    } while (reader.NextResult());
                                }
                            }
                        }
                        tr?.Commit();
                    }
                    catch
                    {
                        tr?.Rollback();
                        throw;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string GetResultFromDBWithQuery(string query)
        {
            return Query(query, null);
        }

        /// <summary>
        /// Reads the first column of every row, joined; empty when nothing is read or on error.
        /// </summary>
        internal string Query(string query, IDictionary<string, object> parameters)
        {
            string result = string.Empty;
            try
            {
                using (var cn = new SqlConnection(ConnectionString))
                {
                    cn.Open();
                    using (var cmd = new SqlCommand(query, cn))
                    {
                        cmd.CommandTimeout = 0;
                        AddParameters(cmd, parameters);
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                result += reader[0]?.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        private static void AddParameters(SqlCommand cmd, IDictionary<string, object> parameters)
        {
            if (parameters == null)
                return;
            foreach (var p in parameters)
                cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
        }
    }
}
